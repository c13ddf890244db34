/*
 * Binds WinForms and ComponentOne grid, dropdown, text box and combo controls to the DataSet
 * loaded by the DataHandler base class, and deletes or reads DataSet rows through the grid. A
 * constructor records the select command, runs InstantiateDataObjects, and may wire a dropdown
 * into a grid column. BindControl then attaches controls and keeps them in a list, which
 * CloseDataBinder unbinds after an optional final UpdateDatabase and before CloseConnection. Row
 * lookups and deletes turn a grid row into a DataRow by reading the PrimaryKeyDataFieldList
 * columns from the grid, so both TrueGrid and that list must be set before any of them is called.
 */
using C1.Win.C1Input;
using C1.Win.C1List;
using C1.Win.C1TrueDBGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

// This class builds on top of the base DataHandler class.

public class CsDataBinder : DataHandler
{
    #region Declarations

    /// <summary>
    /// Every control that BindControl accepted; UnbindAllControls clears the bindings of each one
    /// and then empties the list.
    /// </summary>
    private List<Control> mBoundControlList;
    /// <summary>
    /// Grid used for row lookups and deletes; it stays null after the first two constructors until
    /// the TrueGrid setter assigns it.
    /// </summary>
    private C1TrueDBGrid mTrueGrid;
    /// <summary>
    /// Set only by the dropdown constructor; RefreshDropDownColumnWidths does nothing while it is
    /// null.
    /// </summary>
    private C1TrueDBDropdown mTrueDropDown;
    /// <summary>
    /// Grid column that hosts the dropdown; its width sets the width of each visible dropdown
    /// column.
    /// </summary>
    private string msNameOfGridColumnContainingDropDown;

    #endregion

    #region Properties

    /// <summary>
    /// Returns the live list, so changes a caller makes to it also change what UnbindAllControls
    /// will clear.
    /// </summary>
    public List<Control> BoundControls
    {
        get { return mBoundControlList; }
    }

    /// <summary>
    /// Must be assigned before any row lookup, delete or typed getter, as each one throws while
    /// this is null.
    /// </summary>
    public C1TrueDBGrid TrueGrid
    {
        get { return mTrueGrid; }
        set { mTrueGrid = value; }
    }

    #endregion

    #region Instantiation

    // Instantiates a new CsDataBinder object for most situations.
    public CsDataBinder(DatabaseTypeEnum peDatabaseType, string psUserId, int piCompanyNumber,
                           string psSelectCommandText, bool pbAutoGenerateInsertUpdateDeleteCommands = true)
    {
        // Record parameters.
        DatabaseType = peDatabaseType;
        // These values are recorded before validation, so they are already set on the object when
        // the select text check throws.
        UserId = psUserId;
        CompanyNumber = piCompanyNumber;

        // Validate.
        if (string.IsNullOrWhiteSpace(psSelectCommandText))
        {
            throw new Exception(string.Format(csNotAssigned, "psSelectCommandText", "DataBinder.New"));
        }

        // Initialize member fields, properties and other variables.
        mTrueGrid = null;
        // PrimaryKeyDataFieldList starts empty; callers must add the key field names before using
        // the grid row methods, which throw on an empty list.
        PrimaryKeyDataFieldList = new List<string>();
        mBoundControlList = new List<Control>();

        // Assign CommandText values.
        SelectCommandText = psSelectCommandText;

        // The flag is passed straight through; with false, the insert, update and delete texts
        // stay unset here.
        InstantiateDataObjects(pbAutoGenerateInsertUpdateDeleteCommands);
    }

    // Instantiates a new CsDataBinder object for use when the all commands are
    // to be input by the user of the CsDataBinder class.
    public CsDataBinder(string psDatabaseName, string psSelectCommandText, string psInsertCommandText,
                           string psUpdateCommandText, string psDeleteCommandText)
    {
        // Validate.
        if (string.IsNullOrWhiteSpace(psDatabaseName))
        {
            // Unlike the other constructors, this one sets no DatabaseType, UserId or
            // CompanyNumber and requires only a database name.
            throw new Exception(string.Format(csNotAssigned, "psDatabaseName", "DataBinder.New"));
        }

        if (string.IsNullOrWhiteSpace(psSelectCommandText))
        {
            throw new Exception(string.Format(csNotAssigned, "psSelectCommandText", "DataBinder.New"));
        }

        // Initialize member fields, properties and other variables.
        mTrueGrid = null;
        PrimaryKeyDataFieldList = new List<string>();
        mBoundControlList = new List<Control>();

        // Assign CommandText values.
        SelectCommandText = psSelectCommandText;
        // These three texts are not checked; CloseDataBinder writes changes only when all three
        // are non-blank.
        InsertCommandText = psInsertCommandText;
        UpdateCommandText = psUpdateCommandText;
        DeleteCommandText = psDeleteCommandText;
        // False is passed because the caller supplies the insert, update and delete commands.
        InstantiateDataObjects(false);
    }

    // Instantiates a new CsDataBinder object use when the parent grid includes a child dropdown.
    public CsDataBinder(DatabaseTypeEnum peDatabaseType, string psUserId, int piCompanyNumber,
                           string psSelectCommandText, C1TrueDBGrid pTrueGrid, C1TrueDBDropdown pTrueDropDown,
                           string psNameOfGridColumnContainingDropDown, string psNameOfDropDownDataMemberForGridDataValue,
                           string psNameOfDropDownDataMemberForGridDisplayValue = null)
    {
        // Record parameters.
        DatabaseType = peDatabaseType;
        UserId = psUserId;
        CompanyNumber = piCompanyNumber;

        // Validate.
        if (pTrueGrid == null)
        {
            throw new Exception(string.Format(csNotAssigned, "pTrueGrid", "DataBinder.New"));
        }

        if (pTrueDropDown == null)
        {
            throw new Exception(string.Format(csNotAssigned, "pTrueDropDown", "DataBinder.New"));
        }

        if (string.IsNullOrWhiteSpace(psNameOfGridColumnContainingDropDown))
        {
            throw new Exception(string.Format(csNotAssigned, "psNameOfGridColumnContainingDropDown", "DataBinder.New"));
        }

        if (string.IsNullOrWhiteSpace(psNameOfDropDownDataMemberForGridDataValue))
        {
            throw new Exception(string.Format(csNotAssigned, "psNameOfDropDownDataMemberForGridDataValue", "DataBinder.New"));
        }

        // Assign CommandText values.
        SelectCommandText = psSelectCommandText;
        // The data objects are created before the grid fields are set, because the dropdown below
        // reads DataSet.Tables[0].
        InstantiateDataObjects(false);

        // Initialize member fields, properties and other variables.
        mTrueGrid = pTrueGrid;
        mTrueDropDown = pTrueDropDown;
        // RefreshDropDownColumnWidths returns early unless the grid, the dropdown and this column
        // name are all set, so it is called only after all three are assigned.
        msNameOfGridColumnContainingDropDown = psNameOfGridColumnContainingDropDown;

        // Set datasource.
        mTrueDropDown.DataSource = DataSet.Tables[0];

        // With no display member, the dropdown shows and stores the same field and translation is
        // off. With one, for example value "Code" and display "Name", the cell stores Code while
        // the dropdown and grid column translate it to Name.
        if (string.IsNullOrWhiteSpace(psNameOfDropDownDataMemberForGridDisplayValue))
        {
            mTrueDropDown.ValueMember = psNameOfDropDownDataMemberForGridDataValue;
            mTrueDropDown.DisplayMember = psNameOfDropDownDataMemberForGridDataValue;
            mTrueDropDown.ValueTranslate = false;
            mTrueGrid.Columns[msNameOfGridColumnContainingDropDown].ValueItems.Translate = false;
        }
        else
        {
            mTrueDropDown.ValueMember = psNameOfDropDownDataMemberForGridDataValue;
            mTrueDropDown.DisplayMember = psNameOfDropDownDataMemberForGridDisplayValue;
            mTrueDropDown.ValueTranslate = true;
            mTrueGrid.Columns[msNameOfGridColumnContainingDropDown].ValueItems.Translate = true;
        }

        // Connect Control DropDown to TrueGrid column.
        mTrueGrid.Columns[msNameOfGridColumnContainingDropDown].DropDown = mTrueDropDown;

        // Initialize column widths.
        RefreshDropDownColumnWidths();
    }

    #endregion

    #region Binding

    /// <summary>
    /// Returns null when the property name or data member is blank or when no DataSet exists.
    /// Otherwise the binding path is "table.field": a DataTableName of "Orders" and a member of
    /// "Qty" give "Orders.Qty", with formatting enabled.
    /// </summary>
    private Binding GetNewBinding(string psControlProperty, string psDataMember, object pDefaultNullValue,
                                     object pCustomNullValue = null)
    {
        if (string.IsNullOrWhiteSpace(psControlProperty) || string.IsNullOrWhiteSpace(psDataMember) || DataSet == null)
        {
            return null;
        }

        Binding oReturnValue = new Binding(psControlProperty, DataSet,
                                           string.Format("{0}.{1}", DataTableName, psDataMember), true);
        // A custom null value wins over the type default, so a text box can show, say, "n/a"
        // instead of an empty string when the field holds DBNull.
        if (pCustomNullValue != null)
        {
            oReturnValue.NullValue = pCustomNullValue;
        }
        else
        {
            oReturnValue.NullValue = pDefaultNullValue;
        }
        return oReturnValue;
    }

    /// <summary>
    /// Grids bind to the whole table by name, so no data member or null value applies here.
    /// </summary>
    private void AddDataBinding(C1TrueDBGrid pControl)
    {
        pControl.SetDataBinding(DataSet, DataTableName, true);
    }

    private void AddDataBinding(C1TrueDBDropdown pControl)
    {
        pControl.SetDataBinding(DataSet, DataTableName, true);
    }

    /// <summary>
    /// A blank custom property falls back to the default, so BindControl(box, "Qty") binds "Text",
    /// while passing "Tag" binds Tag instead.
    /// </summary>
    private void AddDataBinding(Control pControl, string psDataMember, string psDefaultControlProp,
        object pDefaultNullValue, string psCustomControlProp = null, object pCustomNullValue = null)
    {
        string sControlProperty = string.IsNullOrWhiteSpace(psCustomControlProp) ? psDefaultControlProp : psCustomControlProp;
        pControl.DataBindings.Add(GetNewBinding(sControlProperty, psDataMember, pDefaultNullValue, pCustomNullValue));
    }

    /// <summary>
    /// Returns false without binding when the control or data member is missing or no DataSet
    /// exists. Type checks compare exact types, so a class derived from C1TextBox or C1Combo does
    /// not match and reaches the throw below.
    /// </summary>
    public bool BindControl(Control pControl, string psDataMember, string psCustomControlProperty = null,
                            object pCustomNullValue = null)
    {
        if (pControl == null || string.IsNullOrWhiteSpace(psDataMember) || DataSet == null)
        {
            return false;
        }

        bool bReturnValue = true;
        // Grids and dropdowns ignore psDataMember, yet it must still be non-blank to pass the
        // check above.
        if (pControl.GetType() == typeof(C1TrueDBGrid))
        {
            // C1TrueDBGrid controls need to be bound right to the DataSet.
            AddDataBinding((C1TrueDBGrid)pControl);
        }
        else if (pControl.GetType() == typeof(C1TrueDBDropdown))
        {
            // C1TrueDBDropdown controls need to be bound right to the DataSet.
            AddDataBinding((C1TrueDBDropdown)pControl);
        }
        else if (pControl.GetType() == typeof(C1TextBox))
        {
            // Text boxes and combos bind their Text property by default, with an empty string
            // standing in for DBNull.
            AddDataBinding(pControl, psDataMember, "Text", string.Empty, psCustomControlProperty, pCustomNullValue);
        }
        else if (pControl.GetType() == typeof(C1Combo))
        {
            AddDataBinding(pControl, psDataMember, "Text", string.Empty, psCustomControlProperty, pCustomNullValue);
        }
        else
        {
            bReturnValue = false;
            throw new Exception(string.Format("Data binding has not yet been implemented for controls of type {0} in {1}.",
                                              pControl.GetType().FullName, "DataBinder.BindControl"));
        }

        // The constructors always create this list; the check recreates it if it is ever null.
        if (mBoundControlList == null)
        {
            mBoundControlList = new List<Control>();
        }

        if (bReturnValue)
        {
            // A control bound twice is added twice; UnbindAllControls simply clears it twice.
            mBoundControlList.Add(pControl);
        }
        return bReturnValue;
    }

    /// <summary>
    /// Clears every binding on each listed control, including any the caller added outside this
    /// class, then empties the list.
    /// </summary>
    private void UnbindAllControls()
    {
        if (mBoundControlList != null)
        {
            foreach (Control oControl in mBoundControlList)
            {
                if (oControl != null && oControl.DataBindings != null)
                {
                    oControl.DataBindings.Clear();
                }
            }
            mBoundControlList.Clear();
        }
    }

    /// <summary>
    /// The order matters: pending changes are written while controls are still bound and the
    /// connection is open, then bindings are removed, then the connection is closed.
    /// </summary>
    public void CloseDataBinder()
    {
        // Update the data source if CommandText methods are available.
        if (!string.IsNullOrWhiteSpace(InsertCommandText) && !string.IsNullOrWhiteSpace(UpdateCommandText) &&
            !string.IsNullOrWhiteSpace(DeleteCommandText))
        {
            // If any of the three command texts is blank, pending changes are not written before
            // closing.
            UpdateDatabase();
        }

        UnbindAllControls();
        CloseConnection();
    }

    /// <summary>
    /// The public row methods validate before calling this, so its own checks also cover direct
    /// calls from DeleteGridRow. It returns null for a negative row, an empty table or no focused
    /// grid row.
    /// </summary>
    private DataRow GetDataRowFromGridRow(int piSpecificGridRow)
    {
        if (mTrueGrid == null)
        {
            throw new Exception(string.Format(csNotAssigned, "TrueGrid", "DataBinder.GetDataRowFromGridRow"));
        }

        if (PrimaryKeyDataFieldList == null || PrimaryKeyDataFieldList.Count <= 0)
        {
            throw new Exception(string.Format(csNotAssigned, "PrimaryKeyDataFieldList", "DataBinder.GetDataRowFromGridRow"));
        }

        // While we're at it, we double check a few of the parameters being passed in here.
        if (mTrueGrid == null || mTrueGrid.Row < 0 || PrimaryKeyDataFieldList == null ||
            PrimaryKeyDataFieldList.Count <= 0 || DataRows == null || DataRows.Count <= 0 || piSpecificGridRow < 0)
        {
            return null;
        }

        // Key values are read from the grid cells whose column names match the key field names, in
        // PrimaryKeyDataFieldList order. For keys {"CompanyNo","ItemId"} and row 4, the array is
        // [grid[4,"CompanyNo"], grid[4,"ItemId"]].
        List<object> oDataRowKeyList = new List<object>();
        foreach (string sFieldName in PrimaryKeyDataFieldList)
        {
            oDataRowKeyList.Add(mTrueGrid[piSpecificGridRow, sFieldName]);
        }
        // A key cell that is empty, as in an unsaved new row, gives null rather than a lookup.
        if (oDataRowKeyList == null || oDataRowKeyList.Count <= 0 ||
            oDataRowKeyList.Exists(x => string.IsNullOrEmpty(x.ToString())))
        {
            return null;
        }
        object[] aoDataRowKeyList = oDataRowKeyList.ToArray();
        // Contains is checked first, so a key with no matching row yields null instead of reaching
        // Find.
        if (!DataRows.Contains(aoDataRowKeyList))
        {
            return null;
        }
        return DataRows.Find(aoDataRowKeyList);
    }

    // Gets the DataRow represented by the grid row with focus.
    public DataRow GetDataRowFromCurrentGridRow()
    {
        if (mTrueGrid == null)
        {
            throw new Exception(string.Format(csNotAssigned, "TrueGrid", "DataBinder.GetDataRowFromCurrentGridRow"));
        }

        if (PrimaryKeyDataFieldList == null || PrimaryKeyDataFieldList.Count <= 0)
        {
            throw new Exception(string.Format(csNotAssigned, "PrimaryKeyDataFieldList", "DataBinder.GetDataRowFromCurrentGridRow"));
        }
        // Returns null, not an exception, when no grid row has focus.
        return GetDataRowFromGridRow(mTrueGrid.Row);
    }

    // Gets the DataRow represented by the specified grid row.
    public DataRow GetDataRowFromSpecificGridRow(int piSpecificGridRow)
    {
        if (mTrueGrid == null)
        {
            throw new Exception(string.Format(csNotAssigned, "TrueGrid", "DataBinder.GetDataRowFromSpecificGridRow"));
        }

        if (PrimaryKeyDataFieldList == null || PrimaryKeyDataFieldList.Count <= 0)
        {
            throw new Exception(string.Format(csNotAssigned, "PrimaryKeyDataFieldList", "DataBinder.GetDataRowFromSpecificGridRow"));
        }
        return GetDataRowFromGridRow(piSpecificGridRow);
    }

    /// <summary>
    /// Returns false when no grid row has focus, even when a specific row is given, or when the
    /// table is empty or the row cannot be matched by key.
    /// </summary>
    private bool DeleteGridRow(int piSpecificGridRow)
    {
        if (mTrueGrid == null)
        {
            throw new Exception(string.Format(csNotAssigned, "TrueGrid", "DataBinder.DeleteGridRow"));
        }

        if (PrimaryKeyDataFieldList == null || PrimaryKeyDataFieldList.Count <= 0)
        {
            throw new Exception(string.Format(csNotAssigned, "PrimaryKeyDataFieldList", "DataBinder.DeleteGridRow"));
        }

        // While we're at it, we double check a few of the parameters being passed in here.
        if (mTrueGrid.Row < 0 || DataRows == null || DataRows.Count <= 0 || piSpecificGridRow < 0)
        {
            return false;
        }

        // Update the database to delete the record of record being deleted, otherwise the next action doesn't work.
        UpdateDatabase();
                
        // Now mark the record being deleted as deleted.
        DataRow oSelectedDataRow = GetDataRowFromSpecificGridRow(piSpecificGridRow);
        if (oSelectedDataRow == null)
        {
            return false;
        }
        oSelectedDataRow.Delete();
        // True only when the second UpdateDatabase call returns a positive count after the row is
        // marked deleted.
        return (UpdateDatabase() > 0);
    }

    // Deletes the row with focus.
    public bool DeleteCurrentGridRow()
    {
        if (mTrueGrid == null)
        {
            throw new Exception(string.Format(csNotAssigned, "TrueGrid", "DataBinder.DeleteCurrentGridRow"));
        }

        if (PrimaryKeyDataFieldList == null || PrimaryKeyDataFieldList.Count <= 0)
        {
            throw new Exception(string.Format(csNotAssigned, "PrimaryKeyDataFieldList", "DataBinder.DeleteCurrentGridRow"));
        }        
        // DeleteGridRow also returns false when no grid row has focus.
        return DeleteGridRow(mTrueGrid.Row);
    }

    // Deletes a specific row.
    public bool DeleteSpecificGridRow(int piSpecificGridRow)
    {
        if (mTrueGrid == null)
        {
            throw new Exception(string.Format(csNotAssigned, "TrueGrid", "DataBinder.DeleteSpecificGridRow"));
        }

        if (PrimaryKeyDataFieldList == null || PrimaryKeyDataFieldList.Count <= 0)
        {
            throw new Exception(string.Format(csNotAssigned, "PrimaryKeyDataFieldList", "DataBinder.DeleteSpecificGridRow"));
        }
        // The row index is passed as given; a negative index returns false.
        return DeleteGridRow(piSpecificGridRow);
    }

    // Delete all committed DataRow representing those rows which have had their rows are selected in the grid.
    public int DeleteSelectedGridRows()
    {
        if (mTrueGrid == null)
        {
            throw new Exception(string.Format(csNotAssigned, "TrueGrid", "DataBinder.DeleteSelectedGridRows"));
        }

        if (PrimaryKeyDataFieldList == null || PrimaryKeyDataFieldList.Count <= 0)
        {
            throw new Exception(string.Format(csNotAssigned, "PrimaryKeyDataFieldList", "DataBinder.DeleteSelectedGridRows"));
        }

        // An empty table returns 0 before the database is updated or the selection is read.
        if (DataRows == null || DataRows.Count <= 0)
        {
            return 0;
        }

        // Update the database to delete the record of record being deleted, otherwise the next action doesn't work.
        UpdateDatabase();

        int iReturnValue = 0;
        if (mTrueGrid.SelectedRows != null && mTrueGrid.SelectedRows.Count > 0)
        {
            DataRow oSelectedDataRow = null;
            // Every selected row is looked up before any is deleted, as a delete moves the grid rows below it.
            List<DataRow> oSelectedDataRows = new List<DataRow>();
            foreach (int iSelectedRow in mTrueGrid.SelectedRows)
            {
                // A selected row whose key cannot be matched adds null; it is skipped below and
                // not counted.
                oSelectedDataRows.Add(GetDataRowFromSpecificGridRow(iSelectedRow));
            }
            // Rows are removed from last to first, and each delete is written at once, so the
            // result is the sum of the counts from each UpdateDatabase call.
            for (int i = oSelectedDataRows.Count - 1; i >= 0; i--)
            {
                oSelectedDataRow = oSelectedDataRows[i];
                if (oSelectedDataRow != null)
                {
                    oSelectedDataRow.Delete();
                    iReturnValue += UpdateDatabase();
                }
            }
            // The selection is cleared so that stale indexes are not reused after rows were
            // removed.
            mTrueGrid.SelectedRows.Clear();
        }
        else
        {
            // With no selection, only the focused row is deleted, through a path that runs
            // UpdateDatabase again before its own delete.
            if (mTrueGrid.Row >= 0)
            {
                // Returns a bit (0 or 1) to indicate success or failure in deleting current grid row.
                iReturnValue = (DeleteCurrentGridRow() ? 1 : 0);
            }
            else
            {
                iReturnValue = 0;
            }
        }
        return iReturnValue;
    }

    // Sets the width of all the visible columns of the dropdown.
    public void RefreshDropDownColumnWidths()
    {
        if (mTrueGrid == null || mTrueDropDown == null || string.IsNullOrWhiteSpace(msNameOfGridColumnContainingDropDown))
        {
            return;
        }

        // Uses the first split's display column, so that split must contain the dropdown column or
        // this lookup fails.
        int iDisplayColumnWidth = mTrueGrid.Splits[0].DisplayColumns[msNameOfGridColumnContainingDropDown].Width;

        // Set dropdown size.
        int iVisibleColumnCount = 0;
        // Hidden columns keep their width and are not counted toward the dropdown width.
        foreach (C1DisplayColumn oColumn in mTrueDropDown.DisplayColumns)
        {
            if (oColumn.Visible)
            {
                iVisibleColumnCount += 1;
                oColumn.Width = iDisplayColumnWidth;
            }
        }

        // For example, a column width of 100, three visible columns and a scrollbar width of 17
        // give a dropdown width of 317.
        if (mTrueDropDown.VScrollBar.Visible)
        {
            // Widen dropdown for scrollbar.
            mTrueDropDown.Width = (iVisibleColumnCount * iDisplayColumnWidth) + mTrueDropDown.VScrollBar.Width;
        }
        else
        {
            mTrueDropDown.Width = (iVisibleColumnCount * iDisplayColumnWidth);
        }
    }

    #endregion

    #region Methods

    // Methods to protect the underlying datatable from corruption.

    public bool GetBoolean(string psDataFieldName)
    {
        // Each typed getter reads the focused grid row. The row may be null when nothing has focus
        // or the key is not found, and it is passed on to DataMethods as it is. All of them throw
        // while TrueGrid or the primary key list is unset.
        return DataMethods.GetBoolean(GetDataRowFromCurrentGridRow(), psDataFieldName);
    }

    public DateTime GetDate(string psDataFieldName)
    {
        return DataMethods.GetDate(GetDataRowFromCurrentGridRow(), psDataFieldName);
    }

    public decimal GetDecimal(string psDataFieldName)
    {
        return DataMethods.GetDecimal(GetDataRowFromCurrentGridRow(), psDataFieldName);
    }

    public double GetDouble(string psDataFieldName)
    {
        return DataMethods.GetDouble(GetDataRowFromCurrentGridRow(), psDataFieldName);
    }

    public int GetInteger(string psDataFieldName)
    {
        return DataMethods.GetInteger(GetDataRowFromCurrentGridRow(), psDataFieldName);
    }

    public long GetLong(string psDataFieldName)
    {
        return DataMethods.GetLong(GetDataRowFromCurrentGridRow(), psDataFieldName);
    }

    public decimal GetNumber(string psDataFieldName)
    {
        // Unlike GetDecimal, this calls DataMethods.GetNumber, although both return decimal.
        return DataMethods.GetNumber(GetDataRowFromCurrentGridRow(), psDataFieldName);
    }

    public string GetString(string psDataFieldName)
    {
        // Reads from the focused row the same way as the other getters; no value is written back
        // to the table.
        return DataMethods.GetString(GetDataRowFromCurrentGridRow(), psDataFieldName);
    }

    #endregion
}
