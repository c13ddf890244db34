using System;

namespace Lanvitro.Models.JobData
{
    // One ledger row, as the pay run controllers build it and TransBuilder posts it.
    public class Transactions
    {
        // Given by TransBuilder.UpdateTransaction.
        public int TranNo { get; set; }

        // 0 for timesheet job-costing journals, > 0 for every other pay run part; negated when
        // the row is marked deleted.
        public int TType { get; set; }

        public int KeyPayPayRunID { get; set; }

        // The TranNo of the wages journal this row closes against; 0 for an unlinked row.
        // Null asks the import to link the row to the earnings journal.
        public int? ClosingTran { get; set; } = 0;

        public DateTime Date { get; set; }
        public double GL { get; set; }
        public string JobNo { get; set; } = string.Empty;
        public string CostCentre { get; set; } = string.Empty;
        public string Supplier { get; set; } = string.Empty;

        // Debit positive, credit negative.
        public decimal Amount { get; set; }

        public string Description { get; set; } = string.Empty;
    }
}
