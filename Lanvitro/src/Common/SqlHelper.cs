using System;

namespace Lanvitro.Common
{
    public static class SqlHelper
    {
        // SELECT <columns> FROM GLAccounts [WHERE <where>] [ORDER BY <orderBy>].
        public static string GetGLAccountsSQL(string psSelectColumns, string psWhere, string psOrderBy)
        {
            string sSql = "SELECT " + psSelectColumns + " FROM GLAccounts";
            if (!string.IsNullOrWhiteSpace(psWhere))
            {
                sSql += " WHERE " + psWhere;
            }
            if (!string.IsNullOrWhiteSpace(psOrderBy))
            {
                sSql += " ORDER BY " + psOrderBy;
            }
            return sSql;
        }

        // A SELECT of Code and Name of the cost centres the job may post to: those of the job's
        // cost-centre group (Jobs.CCBank), all of them for an empty job or a job without a group,
        // none for a job that does not exist. The job is looked up with a parameter; only its
        // numeric group goes into the returned text.
        public static string GetFilteredCostCentreSelectCommand(string psJobNo, string psUserId, int piCompanyNumber)
        {
            const string csSelect = "SELECT Code, Name FROM CostCentres";
            const string csOrder = " ORDER BY Code";
            string sJobNo = (psJobNo ?? string.Empty).Trim();
            if (sJobNo.Length == 0)
            {
                return csSelect + csOrder;
            }

            object oCCBank;
            try
            {
                using (var oConnection = ServiceDb.Open(DatabaseTypeEnum.Taskmaster))
                using (var oCommand = ServiceDb.Command(oConnection,
                           "SELECT IFNULL(CCBank, 0) FROM Jobs WHERE Job_No = @JobNo", "@JobNo", sJobNo))
                {
                    oCCBank = oCommand.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("SqlHelper.GetFilteredCostCentreSelectCommand", ex);
                return csSelect + csOrder;
            }

            if (oCCBank == null || oCCBank == DBNull.Value)
            {
                return csSelect + " WHERE 1 = 0" + csOrder;
            }
            int iCCBank = Convert.ToInt32(oCCBank);
            if (iCCBank == 0)
            {
                return csSelect + csOrder;
            }
            return csSelect + " WHERE CCBank = " + iCCBank.ToString() + csOrder;
        }
    }
}
