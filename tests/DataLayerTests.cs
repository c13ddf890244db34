/*
 * Tests the data layer (DataHandler, CsDataBinder, DataMethods and SqlHelper) against the database
 * prepared by TestEnv.Init. The "db" collection stops these tests from running in parallel with
 * other tests in that collection that share the database. The database is not reset here, so each
 * test that changes rows restores them or deletes its own rows at the end, and each later test
 * relies on the starting values: WagesGL 4.1, TaxGL 2.2 and WagesJob J100 on the PaySetup row with
 * Counter 1.
 */
using System;
using System.Data;
using C1.Win.C1TrueDBGrid;
using Lanvitro.Common;
using Xunit;

[Collection("db")]
public class DataLayerTests
{
    /// <summary>
    /// The tests read this row back as Counter = 1 after editing it through this query.
    /// </summary>
    private const string csDefaultsRow = "SELECT * FROM PaySetup WHERE EmpID = 0 AND TypeID = 1";

    public DataLayerTests()
    {
        TestEnv.Init();
    }

    [Fact]
    public void NoRowsIsNotAValidDataSet()
    {
        // Counter = 0 matches no row, so the data set holds no rows.
        var oHandler = new DataHandler(DatabaseTypeEnum.Live, "ADMIN", 1, "SELECT * FROM PayRuns WHERE Counter = 0", true);
        Assert.False(oHandler.IsValidDataSet());
    }

    [Fact]
    public void FailingQueryLeavesAnEmptyTableInsteadOfThrowing()
    {
        // The WHERE clause runs "7" into "and", so the query fails, and the handler is expected to
        // give an empty DataRows rather than throw.
        var oHandler = new DataHandler(DatabaseTypeEnum.SQL, "ADMIN", 1, "SELECT * FROM PaySetup WHERE ItemID = 7and TypeID = 3");
        Assert.False(oHandler.IsValidDataSet());
        Assert.Empty(oHandler.DataRows);
    }

    [Fact]
    public void AddDataRowIsInTheDatabaseAtOnceWithItsKeyAndColumnDefaults()
    {
        var oHandler = new DataHandler(DatabaseTypeEnum.KeyPayPayroll, "ADMIN", 1, "SELECT * FROM PayOptions WHERE ID = 0", true);
        DataRow oRow = oHandler.GetNewDataRow();
        oRow["PostTimesheets"] = true;
        // AddDataRow writes at once. The generated ID is read back from the same DataRow after the
        // handler is closed, and the row is deleted afterwards.
        oHandler.AddDataRow(oRow);
        oHandler.CloseDataHandler();

        int iId = (int)oRow["ID"];
        Assert.True(iId > 1);
        Assert.Equal(1, Convert.ToInt32(TestEnv.Scalar("SELECT PostTimesheets FROM PayOptions WHERE ID = " + iId)));
        TestEnv.Sql("DELETE FROM PayOptions WHERE ID = " + iId);
    }

    [Fact]
    public void UpdateWorksWithoutGeneratedCommandsAndAfterClose()
    {
        // Passing false builds no insert, update or delete commands, as the empty
        // UpdateCommandText shows, yet UpdateDatabase still saves one row.
        var oBinder = new CsDataBinder(DatabaseTypeEnum.SqlDataBase, "ADMIN", 1, csDefaultsRow, false);
        Assert.True(string.IsNullOrEmpty(oBinder.UpdateCommandText));
        oBinder.FirstDataRow["WagesGL"] = 4.2;
        Assert.Equal(1, oBinder.UpdateDatabase());

        oBinder.CloseDataHandler();
        // Closing twice and then updating again must still save; both edits land on Counter 1, and
        // the statement at the end restores them.
        oBinder.CloseDataHandler();
        oBinder.FirstDataRow["TaxGL"] = 2.3;
        Assert.Equal(1, oBinder.UpdateDatabase());
        Assert.Equal(4.2, (double)TestEnv.Scalar("SELECT WagesGL FROM PaySetup WHERE Counter = 1"));
        Assert.Equal(2.3, (double)TestEnv.Scalar("SELECT TaxGL FROM PaySetup WHERE Counter = 1"));
        TestEnv.Sql("UPDATE PaySetup SET WagesGL = 4.1, TaxGL = 2.2 WHERE Counter = 1");
    }

    [Fact]
    public void BinderFillSetsTheKeyAndCommandTexts()
    {
        // Passing true sets the primary key from the table (Counter) and builds the command texts,
        // so Find by key 1 works.
        var oBinder = new CsDataBinder(DatabaseTypeEnum.KeyPayPayroll, "ADMIN", 1, "Select * From PaySetup Where TypeID = 1", true);
        Assert.Equal("Counter", oBinder.DataSet.Tables[0].PrimaryKey[0].ColumnName);
        Assert.NotNull(oBinder.DataRows.Find(new object[] { 1 }));
        Assert.False(string.IsNullOrEmpty(oBinder.InsertCommandText));
        Assert.False(string.IsNullOrEmpty(oBinder.DeleteCommandText));
    }

    [Fact]
    public void CloseDataBinderSavesAPendingEditOnlyWithGeneratedCommands()
    {
        var oReadOnly = new CsDataBinder(DatabaseTypeEnum.KeyPayPayroll, "ADMIN", 1, csDefaultsRow, false);
        oReadOnly.FirstDataRow["WagesJob"] = "J300";
        // Without generated commands the pending edit is dropped on close, so WagesJob stays J100.
        // With them, the next block saves J200, and the test then puts J100 back.
        oReadOnly.CloseDataBinder();
        Assert.Equal("J100", TestEnv.Scalar("SELECT WagesJob FROM PaySetup WHERE Counter = 1"));

        var oBinder = new CsDataBinder(DatabaseTypeEnum.KeyPayPayroll, "ADMIN", 1, csDefaultsRow, true);
        oBinder.FirstDataRow["WagesJob"] = "J200";
        oBinder.CloseDataBinder();
        Assert.Equal("J200", TestEnv.Scalar("SELECT WagesJob FROM PaySetup WHERE Counter = 1"));
        TestEnv.Sql("UPDATE PaySetup SET WagesJob = 'J100' WHERE Counter = 1");
    }

    [Fact]
    public void DeleteSelectedGridRowsDeletesTheSelectedRowsInTheDatabase()
    {
        // With ORDER BY ItemID, grid rows 0, 1 and 2 hold ItemID 11, 12 and 13.
        TestEnv.Sql("INSERT INTO PaySetup (EmpID, TypeID, ItemID) VALUES (0, 4, 11), (0, 4, 12), (0, 4, 13)");
        using (var oGrid = new C1TrueDBGrid())
        {
            var oBinder = new CsDataBinder(DatabaseTypeEnum.KeyPayPayroll, "ADMIN", 1, "Select * From PaySetup Where TypeID = 4 ORDER BY ItemID", true);
            oBinder.TrueGrid = oGrid;
            // Counter is the key used to find the selected rows in the database.
            oBinder.PrimaryKeyDataFieldList.Add("Counter");
            Assert.True(oBinder.BindControl(oGrid, oBinder.DataTableName));
            oGrid.Row = 0;
            oGrid.SelectedRows.Add(2);
            oGrid.SelectedRows.Add(0);

            // Selecting rows 2 and 0 deletes ItemID 13 and 11 and returns 2. GROUP_CONCAT over the
            // single row left gives "12".
            Assert.Equal(2, oBinder.DeleteSelectedGridRows());
        }
        Assert.Equal(12, Convert.ToInt32(TestEnv.Scalar("SELECT GROUP_CONCAT(ItemID) FROM PaySetup WHERE TypeID = 4")));
        TestEnv.Sql("DELETE FROM PaySetup WHERE TypeID = 4");
    }

    [Fact]
    public void DataMethodsGiveDefaultsForDBNullMissingColumnsAndNullRows()
    {
        var oTable = new DataTable();
        oTable.Columns.Add("N", typeof(int));
        oTable.Columns.Add("Flag", typeof(int));
        // N holds DBNull and Flag holds -1; the calls below also cover an empty column name and a
        // null row.
        DataRow oRow = oTable.Rows.Add(DBNull.Value, -1);

        Assert.Equal(0, DataMethods.GetInteger(oRow, "N"));
        Assert.Equal("", DataMethods.GetString(oRow, "N"));
        Assert.Equal(DateTime.MinValue, DataMethods.GetDate(oRow, "N"));
        Assert.False(DataMethods.GetBoolean(oRow, "N"));
        Assert.True(DataMethods.GetBoolean(oRow, "Flag"));     // Access Yes = -1
        Assert.Equal(0d, DataMethods.GetDouble(oRow, ""));
        Assert.Equal(0L, DataMethods.GetLong(null, "N"));
        Assert.Equal("", DataMethods.GetString(null, "N"));
    }

    [Fact]
    public void CostCentresFollowTheJobsGroupWithTheJobTakenAsAValue()
    {
        // Each call joins the Code column of the rows that the filtered cost-centre query returns.
        Func<string, string> fCodes = psJob => string.Join(",", Codes(SqlHelper.GetFilteredCostCentreSelectCommand(psJob, "ADMIN", 1)));
        Assert.Equal("LAB,SUP", fCodes("J200"));
        Assert.Equal("ADM,FIT,LAB,SUP", fCodes(""));
        Assert.Equal("ADM,FIT,LAB,SUP", fCodes("J100"));        // a job without a group
        // The quoted text is matched as one job code, which matches no job, so no cost centre
        // comes back; an empty or ungrouped job gives all four.
        Assert.Equal("", fCodes("J200' OR '1'='1"));
    }

    /// <summary>
    /// Returns the Code values of the rows that the SQL returns, in row order.
    /// </summary>
    private static string[] Codes(string psSql)
    {
        var oHandler = new DataHandler(DatabaseTypeEnum.TransEnt, "ADMIN", 1, psSql);
        var asCodes = new string[oHandler.DataRowCount];
        for (int i = 0; i < asCodes.Length; i++)
        {
            asCodes[i] = DataMethods.GetString(oHandler.DataRows[i], "Code");
        }
        return asCodes;
    }
}
