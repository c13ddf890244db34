using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Lanvitro.Common;
using MySqlConnector;

// Reads one table through a SELECT and writes its changes back. The SELECT runs as soon as the
// handler is built; the connection is opened and closed by each Fill and Update, so a handler
// that is dropped without CloseDataHandler holds no connection.
public class DataHandler
{
    #region Declarations

    public const string csNotAssigned = "{0} has not been assigned in {1}.";

    private MySqlConnection mConnection;
    private MySqlDataAdapter mDataAdapter;
    private MySqlCommandBuilder mCommandBuilder;
    private DataSet mDataSet;
    private string msDataTableName = "Table";

    #endregion

    #region Properties

    public DatabaseTypeEnum DatabaseType { get; set; }
    public string UserId { get; set; }
    public int CompanyNumber { get; set; }
    public string SelectCommandText { get; set; }
    public string InsertCommandText { get; set; }
    public string UpdateCommandText { get; set; }
    public string DeleteCommandText { get; set; }
    public List<string> PrimaryKeyDataFieldList { get; set; }

    public DataSet DataSet
    {
        get { return mDataSet; }
    }

    public string DataTableName
    {
        get { return msDataTableName; }
    }

    // Never null: an empty table stands in when nothing was read.
    public DataRowCollection DataRows
    {
        get { return Table.Rows; }
    }

    public int DataRowCount
    {
        get { return DataRows.Count; }
    }

    public DataRow FirstDataRow
    {
        get { return DataRows.Count > 0 ? DataRows[0] : null; }
    }

    private DataTable Table
    {
        get
        {
            if (mDataSet == null)
            {
                mDataSet = new DataSet();
            }
            if (mDataSet.Tables.Count == 0)
            {
                mDataSet.Tables.Add(msDataTableName);
            }
            return mDataSet.Tables[0];
        }
    }

    #endregion

    #region Instantiation

    public DataHandler()
    {
        PrimaryKeyDataFieldList = new List<string>();
    }

    public DataHandler(DatabaseTypeEnum peDatabaseType, string psUserId, int piCompanyNumber,
                       string psSelectCommandText, bool pbAutoGenerateInsertUpdateDeleteCommands = false)
        : this()
    {
        if (string.IsNullOrWhiteSpace(psSelectCommandText))
        {
            throw new Exception(string.Format(csNotAssigned, "psSelectCommandText", "DataHandler.New"));
        }
        DatabaseType = peDatabaseType;
        UserId = psUserId;
        CompanyNumber = piCompanyNumber;
        SelectCommandText = psSelectCommandText;
        InstantiateDataObjects(pbAutoGenerateInsertUpdateDeleteCommands);
    }

    // Fills the DataSet from SelectCommandText, with the table's primary key taken from the
    // database. With the flag set, the INSERT/UPDATE/DELETE texts are generated and recorded in
    // the three command text properties.
    public void InstantiateDataObjects(bool pbAutoGenerateInsertUpdateDeleteCommands)
    {
        if (PrimaryKeyDataFieldList == null)
        {
            PrimaryKeyDataFieldList = new List<string>();
        }
        msDataTableName = GetTableName(SelectCommandText);
        mDataSet = new DataSet();
        mDataSet.Tables.Add(msDataTableName);

        try
        {
            CreateAdapter();
            mDataAdapter.FillSchema(mDataSet.Tables[msDataTableName], SchemaType.Source);
            PrepareColumns();
            mDataAdapter.Fill(mDataSet, msDataTableName);
        }
        catch (Exception ex)
        {
            ReportError("DataHandler.InstantiateDataObjects", ex);
            return;
        }

        if (pbAutoGenerateInsertUpdateDeleteCommands && CreateCommandBuilder())
        {
            try
            {
                InsertCommandText = mCommandBuilder.GetInsertCommand().CommandText;
                UpdateCommandText = mCommandBuilder.GetUpdateCommand().CommandText;
                DeleteCommandText = mCommandBuilder.GetDeleteCommand().CommandText;
            }
            catch (Exception ex)
            {
                // A result without a key cannot be written back; it stays readable.
                ReportError("DataHandler.InstantiateDataObjects", ex);
            }
        }
    }

    #endregion

    #region Methods

    public bool IsValidDataSet()
    {
        return mDataSet != null && mDataSet.Tables.Count > 0 && mDataSet.Tables[0].Rows.Count > 0;
    }

    public DataRow GetNewDataRow()
    {
        return Table.NewRow();
    }

    // Adds the row and writes it to the database at once.
    public void AddDataRow(DataRow pDataRow)
    {
        if (pDataRow == null)
        {
            return;
        }
        if (pDataRow.RowState == DataRowState.Detached)
        {
            Table.Rows.Add(pDataRow);
        }
        UpdateDatabase();
    }

    // Marks every row deleted; the next UpdateDatabase deletes them.
    public void DeleteAllDataRows()
    {
        List<DataRow> oRows = new List<DataRow>();
        foreach (DataRow oRow in DataRows)
        {
            oRows.Add(oRow);
        }
        foreach (DataRow oRow in oRows)
        {
            if (oRow.RowState != DataRowState.Deleted && oRow.RowState != DataRowState.Detached)
            {
                oRow.Delete();
            }
        }
    }

    // Writes pending changes, whether or not the handler was opened with generated commands.
    // Returns the number of rows written (0 on failure).
    public int UpdateDatabase()
    {
        // A bound control writes through the row's view, which leaves the row in an open edit;
        // ending it makes the change one to write.
        foreach (DataRow oRow in Table.Rows)
        {
            if (oRow.HasVersion(DataRowVersion.Proposed))
            {
                oRow.EndEdit();
            }
        }
        if (!HasChanges())
        {
            return 0;
        }
        try
        {
            if (mDataAdapter == null)
            {
                CreateAdapter();
            }
            if (mCommandBuilder == null && !CreateCommandBuilder())
            {
                return 0;
            }
            return mDataAdapter.Update(Table);
        }
        catch (Exception ex)
        {
            ReportError("DataHandler.UpdateDatabase", ex);
            return 0;
        }
    }

    public void CloseConnection()
    {
        if (mConnection != null)
        {
            mConnection.Close();
        }
    }

    // Releases the adapter and connection; the DataSet stays for controls still bound to it.
    // Safe to call more than once; a later UpdateDatabase reconnects.
    public void CloseDataHandler()
    {
        if (mCommandBuilder != null)
        {
            mCommandBuilder.Dispose();
            mCommandBuilder = null;
        }
        if (mDataAdapter != null)
        {
            mDataAdapter.RowUpdated -= DataAdapter_RowUpdated;
            mDataAdapter.Dispose();
            mDataAdapter = null;
        }
        if (mConnection != null)
        {
            mConnection.Dispose();
            mConnection = null;
        }
    }

    #endregion

    #region Helpers

    internal static string GetConnectionString(DatabaseTypeEnum peDatabaseType)
    {
        string sConnection = IniFileMethods.ReadValue("Databases", peDatabaseType.ToString());
        if (string.IsNullOrWhiteSpace(sConnection))
        {
            sConnection = IniFileMethods.ReadValue("Databases", "Default");
        }
        if (string.IsNullOrWhiteSpace(sConnection))
        {
            throw new Exception(string.Format("No connection string for {0} or Default in [Databases] of {1}.",
                                              peDatabaseType, IniFileMethods.INIFile));
        }
        return sConnection;
    }

    internal static void ReportError(string psWhere, Exception ex)
    {
        Console.Error.WriteLine("{0}: {1}", psWhere, ex.Message);
    }

    private static string GetTableName(string psSelectCommandText)
    {
        Match oMatch = Regex.Match(psSelectCommandText ?? "", @"\bFROM\s+`?([A-Za-z_][A-Za-z0-9_]*)", RegexOptions.IgnoreCase);
        return oMatch.Success ? oMatch.Groups[1].Value : "Table";
    }

    private void CreateAdapter()
    {
        mConnection = new MySqlConnection(GetConnectionString(DatabaseType));
        mDataAdapter = new MySqlDataAdapter(new MySqlCommand(SelectCommandText, mConnection));
        mDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
        mDataAdapter.RowUpdated += DataAdapter_RowUpdated;
    }

    private bool CreateCommandBuilder()
    {
        try
        {
            mCommandBuilder = new MySqlCommandBuilder(mDataAdapter);
            // Rows are found by their key alone, so an edit made elsewhere since the fill does
            // not make the write fail.
            mCommandBuilder.ConflictOption = ConflictOption.OverwriteChanges;
            return true;
        }
        catch (Exception ex)
        {
            ReportError("DataHandler.CreateCommandBuilder", ex);
            mCommandBuilder = null;
            return false;
        }
    }

    private bool HasChanges()
    {
        foreach (DataRow oRow in Table.Rows)
        {
            if (oRow.RowState != DataRowState.Unchanged)
            {
                return true;
            }
        }
        return false;
    }

    // New rows take negative temporary keys, replaced by the database's key once inserted; a
    // column the database does not allow to be NULL starts with its type's default value.
    private void PrepareColumns()
    {
        foreach (DataColumn oColumn in Table.Columns)
        {
            if (oColumn.AutoIncrement)
            {
                oColumn.AutoIncrementSeed = -1;
                oColumn.AutoIncrementStep = -1;
            }
            else if (!oColumn.AllowDBNull && oColumn.DefaultValue == DBNull.Value)
            {
                oColumn.DefaultValue = TypeDefault(oColumn.DataType);
            }
        }
    }

    private static object TypeDefault(Type pType)
    {
        if (pType == typeof(string)) return string.Empty;
        if (pType == typeof(DateTime)) return DateTime.MinValue;
        if (pType == typeof(byte[])) return new byte[0];
        return pType.IsValueType ? Activator.CreateInstance(pType) : DBNull.Value;
    }

    // Gives an inserted row the key the database assigned to it.
    private void DataAdapter_RowUpdated(object sender, MySqlRowUpdatedEventArgs e)
    {
        if (e.StatementType != StatementType.Insert || e.Status != UpdateStatus.Continue || e.Row == null)
        {
            return;
        }
        MySqlCommand oCommand = e.Command as MySqlCommand;
        if (oCommand == null || oCommand.LastInsertedId <= 0)
        {
            return;
        }
        foreach (DataColumn oColumn in e.Row.Table.Columns)
        {
            if (oColumn.AutoIncrement)
            {
                bool bReadOnly = oColumn.ReadOnly;
                oColumn.ReadOnly = false;
                e.Row[oColumn] = Convert.ChangeType(oCommand.LastInsertedId, oColumn.DataType);
                oColumn.ReadOnly = bReadOnly;
            }
        }
    }

    #endregion
}
