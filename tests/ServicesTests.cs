/*
 * Tests the transaction, pay-rate, business-id and grid-sort services directly against the shared
 * test database, with no window involved. The constructor reinitialises the test environment
 * before each test. Each test posts or reads rows through the service under test and then checks
 * the stored rows with plain SQL through TestEnv. Pay run ids in the 7000s keep each test's
 * Transactions rows apart from the others.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Lanvitro.Common;
using Lanvitro.Models.JobData;
using Xunit;

/// <summary>
/// Tests in the same xUnit collection never run in parallel, so tests that share the database run
/// one after another.
/// </summary>
[Collection("db")]
public class ServicesTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so TestEnv.Init runs before each one.
    /// </summary>
    public ServicesTests()
    {
        TestEnv.Init();
    }

    /// <summary>
    /// Only pay run, type and amount vary; GL, date and description are fixed, so the SQL checks
    /// can tell rows apart by KeyPayPayRunID and TType.
    /// </summary>
    private static Transactions Row(int piPayRunId, int piType, decimal pAmount)
    {
        return new Transactions
        {
            KeyPayPayRunID = piPayRunId, TType = piType, Amount = pAmount, GL = 4.1,
            Date = new DateTime(2026, 3, 31), Description = "test"
        };
    }

    [Fact]
    public void PostingNumbersEachRowAndLinksOnlyThatPayRunsEarningsToTheClosingRow()
    {
        // Two rows of pay run 7001 are posted with a 7002 row between them, so the range
        // iFirst..iLast contains a row from another pay run that the closing link must skip.
        var oBuilder = new TransBuilder("ADMIN", 1);
        var oFirst = Row(7001, 1, 100m);
        oBuilder.UpdateTransaction(oFirst);
        int iFirst = oBuilder.GetLastTransactionNumber();
        // Another pay run's row posted in between must not be linked.
        new TransBuilder("OTHER", 1).UpdateTransaction(Row(7002, 1, 5m));
        oBuilder.UpdateTransaction(Row(7001, 1, 50m));
        int iLast = oBuilder.GetLastTransactionNumber();

        // UpdateTransaction writes the assigned number back into the object it was given, and
        // GetLastTransactionNumber reports the same number.
        Assert.Equal(iFirst, oFirst.TranNo);
        // A gap of more than one shows that the other builder's row took a number inside the
        // range.
        Assert.True(iLast > iFirst + 1);
        oBuilder.SetEarningsTransClosingTransField(iFirst, iLast, iFirst);

        // Both 7001 rows, including the first one, which is itself the closing row, point at
        // iFirst, while the 7002 row keeps ClosingTran 0.
        Assert.Equal(2L, Convert.ToInt64(TestEnv.Scalar(
            "SELECT COUNT(*) FROM Transactions WHERE KeyPayPayRunID = 7001 AND ClosingTran = " + iFirst)));
        Assert.Equal(0, Convert.ToInt32(TestEnv.Scalar("SELECT ClosingTran FROM Transactions WHERE KeyPayPayRunID = 7002")));
    }

    [Fact]
    public void FailedPostGivesNoNumber()
    {
        // After a successful post, a 300-character description fails. UpdateTransaction returns
        // false, and the last number goes back to 0 instead of keeping the earlier post's number.
        var oBuilder = new TransBuilder("ADMIN", 1);
        oBuilder.UpdateTransaction(Row(7003, 1, 1m));
        var oBad = Row(7003, 1, 1m);
        oBad.Description = new string('x', 300);   // longer than the column
        Assert.False(oBuilder.UpdateTransaction(oBad));
        Assert.Equal(0, oBuilder.GetLastTransactionNumber());
    }

    [Fact]
    public void MarkingAPayRunDeletedNegatesItsLiveRowsOnce()
    {
        // Earnings (type 1), tax (type 5) and timesheet journal (type 0) rows are posted for pay
        // run 7010, and the returned map is then checked against TranNo and original type.
        var oBuilder = new TransBuilder("ADMIN", 1);
        oBuilder.UpdateTransaction(Row(7010, 1, 10m));
        int iEarnings = oBuilder.GetLastTransactionNumber();
        oBuilder.UpdateTransaction(Row(7010, 5, 20m));
        int iTax = oBuilder.GetLastTransactionNumber();
        oBuilder.UpdateTransaction(Row(7010, 0, 30m));       // timesheet journal
        Assert.Equal(new DateTime(2026, 3, 31), oBuilder.GetTransactionDate("7010"));

        var oMarked = oBuilder.MarkPayRunTransactionsAsDeleted("7010");

        // Only types 1 and 5 are marked. The map goes from TranNo to the type before negation, and
        // the stored TType becomes negative, for example 5 becomes -5.
        Assert.Equal(2, oMarked.Count);
        Assert.Equal(1, oMarked[iEarnings]);
        Assert.Equal(5, oMarked[iTax]);
        Assert.Equal(-5, Convert.ToInt32(TestEnv.Scalar("SELECT TType FROM Transactions WHERE TranNo = " + iTax)));
        Assert.Equal(1L, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM Transactions WHERE KeyPayPayRunID = 7010 AND TType = 0")));
        // Once its rows are marked, the pay run has no date. A second call finds nothing left to
        // mark, and a non-numeric id gives an empty map rather than an exception.
        Assert.Null(oBuilder.GetTransactionDate("7010"));
        Assert.Empty(oBuilder.MarkPayRunTransactionsAsDeleted("7010"));
        Assert.Empty(oBuilder.MarkPayRunTransactionsAsDeleted("not a number"));
    }

    [Fact]
    public void PayRateEncodingRoundTripsAndLeavesEmptyValues()
    {
        var oEncryption = new PayRateEncryption();
        // Encoding followed by decoding returns the text unchanged, and both empty and null input
        // decode to an empty string.
        Assert.Equal("32.75", oEncryption.Base64Decode(oEncryption.Base64Encode("32.75")));
        Assert.Equal("", oEncryption.Base64Decode(""));
        Assert.Equal("", oEncryption.Base64Decode(null));
    }

    [Fact]
    public void BusinessIdComesFromPayOptionsAndIsZeroWithoutIt()
    {
        // The id is read from PayOptions.KeyPayBusID. The finally block puts 1001 back so later
        // tests in the collection still see it.
        Assert.Equal(1001, new KeyPayBusinessData("ADMIN", 1).GetKeyPayBusinessID());
        TestEnv.Sql("UPDATE PayOptions SET KeyPayBusID = 0");
        try
        {
            Assert.Equal(0, new KeyPayBusinessData("ADMIN", 1).GetKeyPayBusinessID());
        }
        finally
        {
            TestEnv.Sql("UPDATE PayOptions SET KeyPayBusID = 1001");
        }
    }

    [Fact]
    public void GridSortIsSavedAndReplacesTheOrderByOfTheRecordSource()
    {
        // The saved sort is keyed by the form and grid names, so the form is initialised before
        // the sort is set.
        using (var oForm = new Form { Name = "frmSortTest" })
        using (var oGrid = new C1TrueDBGrid { Name = "TPayRun" })
        {
            oForm.Controls.Add(oGrid);
            csFormMethods.InitialiseForm(oForm, new double[50], "ADMIN", 1);
            string sSource = "SELECT * FROM PayRuns WHERE Schedule = 1 ORDER BY StartDate DESC ";
            // Saving "PaidDate ASC" also rewrites the ORDER BY part of sSource, and the trailing
            // space is kept.
            C1GridMethods.SetGridSortOrder(oGrid, ref sSource, "PaidDate ASC", oForm.Name);

            string sReloaded = "SELECT * FROM PayRuns WHERE Schedule = 1 ORDER BY StartDate DESC ";
            // A fresh copy of the same source, given the saved sort, comes out identical to the
            // string rewritten when the sort was saved.
            C1GridMethods.GetGridSortOrder(oGrid, ref sReloaded, oForm.Name);
            Assert.Equal("SELECT * FROM PayRuns WHERE Schedule = 1 ORDER BY PaidDate ASC ", sReloaded);
            Assert.Equal(sReloaded, sSource);
        }
    }
}
