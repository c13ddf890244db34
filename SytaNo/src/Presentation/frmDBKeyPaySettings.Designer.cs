using C1.Win.C1Input;
using C1.Win.C1List;
using C1.Win.C1Sizer;
using C1.Win.C1TrueDBGrid;
using System;
using System.Data;
using System.Windows.Forms;

namespace SytaNo.Presentation
{
    public partial class frmDBKeyPaySettings : Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDBKeyPaySettings));
            C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style2 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style3 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style4 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style5 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style6 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style7 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style8 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style9 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style10 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style11 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style12 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style13 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style14 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style15 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style16 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style17 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style18 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style19 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style20 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style21 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style22 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style23 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style24 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style25 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style26 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style27 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style28 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style29 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style30 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style31 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style32 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style33 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style34 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style35 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style36 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style37 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style38 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style39 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style40 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style41 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style42 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style43 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style44 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style45 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style46 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style47 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style48 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style49 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style50 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style51 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style52 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style53 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style54 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style55 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style56 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style57 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style58 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style59 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style60 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style61 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style62 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style63 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style64 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style65 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style66 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style67 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style68 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style69 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style70 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style71 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style72 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style73 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style74 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style75 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style76 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style77 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style78 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style79 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style80 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style81 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style82 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style83 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style84 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style85 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style86 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style87 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style88 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style89 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style90 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style91 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style92 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style93 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style94 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style95 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style96 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style97 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style98 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style99 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style100 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style101 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style102 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style103 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style104 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style105 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style106 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style107 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style108 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style109 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style110 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style111 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style112 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style113 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style114 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style115 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style116 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style117 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style118 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style119 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style120 = new C1.Win.C1TrueDBGrid.Style();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.frDeductions = new C1.Win.C1Sizer.C1Sizer();
            this.label1 = new System.Windows.Forms.Label();
            this.lblEmployerLiab = new System.Windows.Forms.Label();
            this.FrEmpLiabs = new C1.Win.C1Sizer.C1Sizer();
            this.toolStripEl = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonRefreshEL = new System.Windows.Forms.ToolStripButton();
            this.frBtnDeductions = new C1.Win.C1Sizer.C1Sizer();
            this.toolStripDeductions = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonRefreshDeduction = new System.Windows.Forms.ToolStripButton();
            this.TEmpLiab = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.TDed = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.tdDedCC = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdDedSup = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdDedJob = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdDedGL = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdEmpLiabCC = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdEmpLiabSup = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdEmpLiabJob = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdEmpLiabGL = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.FrSuperanuation = new C1.Win.C1Sizer.C1Sizer();
            this.frmSuperButtons = new C1.Win.C1Sizer.C1Sizer();
            this.toolStripUpdateSuperannuation = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.tdbDays_002 = new C1.Win.C1Input.C1NumericEdit();
            this.tdbDays_001 = new C1.Win.C1Input.C1NumericEdit();
            this.tdbDays_000 = new C1.Win.C1Input.C1NumericEdit();
            this.cmbQtrEnding = new System.Windows.Forms.ComboBox();
            this.cmbSuperPrd_002 = new System.Windows.Forms.ComboBox();
            this.cmbSuperPrd_001 = new System.Windows.Forms.ComboBox();
            this.cmbSuperPrd_000 = new System.Windows.Forms.ComboBox();
            this.lblPlusDays = new System.Windows.Forms.Label();
            this.lblQuaterEnding = new System.Windows.Forms.Label();
            this.lblMonthly = new System.Windows.Forms.Label();
            this.lblFortnightly = new System.Windows.Forms.Label();
            this.lblWeekly = new System.Windows.Forms.Label();
            this.lblDue = new System.Windows.Forms.Label();
            this.TSuper = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.tdSuperCC = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdSuperJob = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdSuperSup = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdSuperGL = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.FrSetup = new C1.Win.C1Sizer.C1Sizer();
            this.checkBoxConsolidateTimesheets = new System.Windows.Forms.CheckBox();
            this.labelBName = new System.Windows.Forms.Label();
            this.FrRecovery = new C1.Win.C1Sizer.C1Sizer();
            this.lblWagesRecoveryJob = new System.Windows.Forms.Label();
            this.cmbJobs_002 = new C1.Win.C1List.C1Combo();
            this.cmbCC_002 = new C1.Win.C1List.C1Combo();
            this.lblWagesRecoveryCostCentre = new System.Windows.Forms.Label();
            this.lblNameGL_002 = new System.Windows.Forms.Label();
            this.lblWagesRecoveryGL = new System.Windows.Forms.Label();
            this.lblNameCC_002 = new System.Windows.Forms.Label();
            this.lblNameJobs_002 = new System.Windows.Forms.Label();
            this.cmbGL_002 = new C1.Win.C1List.C1Combo();
            this.c1Sizer1 = new C1.Win.C1Sizer.C1Sizer();
            this.btnSaveBID = new System.Windows.Forms.Button();
            this.buttonCheckBID = new System.Windows.Forms.Button();
            this.cmbJobs_000 = new C1.Win.C1List.C1Combo();
            this.TDBKeyPayBusiness = new C1.Win.C1Input.C1NumericEdit();
            this.TDBCoyBranch = new C1.Win.C1Input.C1NumericEdit();
            this.lblNameGL_001 = new System.Windows.Forms.Label();
            this.lblNameCC_001 = new System.Windows.Forms.Label();
            this.lblNameJobs_001 = new System.Windows.Forms.Label();
            this.lblNameSup_001 = new System.Windows.Forms.Label();
            this.lblNameGL_000 = new System.Windows.Forms.Label();
            this.lblNameCC_000 = new System.Windows.Forms.Label();
            this.lblNameJobs_000 = new System.Windows.Forms.Label();
            this.lblNameSup_000 = new System.Windows.Forms.Label();
            this.lblNameBank = new System.Windows.Forms.Label();
            this.lblTaxGL = new System.Windows.Forms.Label();
            this.lblTaxCostCentre = new System.Windows.Forms.Label();
            this.lblTaxationOfficeJob = new System.Windows.Forms.Label();
            this.lblTaxSupplier = new System.Windows.Forms.Label();
            this.lblWagesGL = new System.Windows.Forms.Label();
            this.lblWagesCostCentre = new System.Windows.Forms.Label();
            this.lblWagesJob = new System.Windows.Forms.Label();
            this.lblWagesSupplier = new System.Windows.Forms.Label();
            this.lblBank = new System.Windows.Forms.Label();
            this.lblCompanyBranch = new System.Windows.Forms.Label();
            this.lblKeyPayBusinessID = new System.Windows.Forms.Label();
            this.cmbGL_001 = new C1.Win.C1List.C1Combo();
            this.cmbCC_001 = new C1.Win.C1List.C1Combo();
            this.cmbJobs_001 = new C1.Win.C1List.C1Combo();
            this.cmbSup_001 = new C1.Win.C1List.C1Combo();
            this.cmbGL_000 = new C1.Win.C1List.C1Combo();
            this.cmbCC_000 = new C1.Win.C1List.C1Combo();
            this.cmbSup_000 = new C1.Win.C1List.C1Combo();
            this.cmbBank = new C1.Win.C1List.C1Combo();
            this.checkBoxPostTimesheet = new System.Windows.Forms.CheckBox();
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonEditEmployee = new System.Windows.Forms.ToolStripButton();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.c1Sizer2 = new C1.Win.C1Sizer.C1Sizer();
            this.labelProgress = new System.Windows.Forms.Label();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frDeductions)).BeginInit();
            this.frDeductions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FrEmpLiabs)).BeginInit();
            this.FrEmpLiabs.SuspendLayout();
            this.toolStripEl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frBtnDeductions)).BeginInit();
            this.frBtnDeductions.SuspendLayout();
            this.toolStripDeductions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TEmpLiab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TDed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdDedCC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdDedSup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdDedJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdDedGL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdEmpLiabCC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdEmpLiabSup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdEmpLiabJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdEmpLiabGL)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FrSuperanuation)).BeginInit();
            this.FrSuperanuation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmSuperButtons)).BeginInit();
            this.frmSuperButtons.SuspendLayout();
            this.toolStripUpdateSuperannuation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tdbDays_002)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdbDays_001)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdbDays_000)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TSuper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdSuperCC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdSuperJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdSuperSup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdSuperGL)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FrSetup)).BeginInit();
            this.FrSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FrRecovery)).BeginInit();
            this.FrRecovery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbJobs_002)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCC_002)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGL_002)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbJobs_000)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TDBKeyPayBusiness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TDBCoyBranch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGL_001)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCC_001)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbJobs_001)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSup_001)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGL_000)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCC_000)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSup_000)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBank)).BeginInit();
            this.tabSettings.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer2)).BeginInit();
            this.c1Sizer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.frDeductions);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(979, 676);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Deductions";
            // 
            // frDeductions
            // 
            this.frDeductions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.frDeductions.BackColor = System.Drawing.SystemColors.Control;
            this.frDeductions.Controls.Add(this.label1);
            this.frDeductions.Controls.Add(this.lblEmployerLiab);
            this.frDeductions.Controls.Add(this.FrEmpLiabs);
            this.frDeductions.Controls.Add(this.frBtnDeductions);
            this.frDeductions.Controls.Add(this.TEmpLiab);
            this.frDeductions.Controls.Add(this.TDed);
            this.frDeductions.GridDefinition = resources.GetString("frDeductions.GridDefinition");
            this.frDeductions.Location = new System.Drawing.Point(5, 5);
            this.frDeductions.Name = "frDeductions";
            this.frDeductions.Padding = new System.Windows.Forms.Padding(1);
            this.frDeductions.Size = new System.Drawing.Size(971, 670);
            this.frDeductions.TabIndex = 0;
            this.frDeductions.Text = "c1Sizer1";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(105, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(761, 30);
            this.label1.TabIndex = 6;
            this.label1.Text = "Deductions";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblEmployerLiab
            // 
            this.lblEmployerLiab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmployerLiab.Location = new System.Drawing.Point(105, 337);
            this.lblEmployerLiab.Name = "lblEmployerLiab";
            this.lblEmployerLiab.Size = new System.Drawing.Size(761, 30);
            this.lblEmployerLiab.TabIndex = 1;
            this.lblEmployerLiab.Text = "Employer Liabilities";
            this.lblEmployerLiab.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // FrEmpLiabs
            // 
            this.FrEmpLiabs.BackColor = System.Drawing.SystemColors.Control;
            this.FrEmpLiabs.Controls.Add(this.toolStripEl);
            this.FrEmpLiabs.GridDefinition = "6.66666666666667:False:False;80:False:True;\t82:False:True;14:False:False;";
            this.FrEmpLiabs.Location = new System.Drawing.Point(1, 337);
            this.FrEmpLiabs.Margin = new System.Windows.Forms.Padding(0);
            this.FrEmpLiabs.Name = "FrEmpLiabs";
            this.FrEmpLiabs.Padding = new System.Windows.Forms.Padding(0);
            this.FrEmpLiabs.Size = new System.Drawing.Size(100, 30);
            this.FrEmpLiabs.TabIndex = 5;
            // 
            // toolStripEl
            // 
            this.toolStripEl.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStripEl.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripEl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripEl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonRefreshEL});
            this.toolStripEl.Location = new System.Drawing.Point(0, 6);
            this.toolStripEl.Name = "toolStripEl";
            this.toolStripEl.Size = new System.Drawing.Size(82, 24);
            this.toolStripEl.TabIndex = 23;
            this.toolStripEl.Text = "toolStrip1";
            // 
            // toolStripButtonRefreshEL
            // 
            this.toolStripButtonRefreshEL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRefreshEL.Image = global::SytaNo.Properties.Resources.refresh;
            this.toolStripButtonRefreshEL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRefreshEL.Name = "toolStripButtonRefreshEL";
            this.toolStripButtonRefreshEL.Size = new System.Drawing.Size(23, 21);
            this.toolStripButtonRefreshEL.Text = "Refresh Employer Liabilities from KeyPay";
            this.toolStripButtonRefreshEL.Click += new System.EventHandler(this.toolStripButtonRefreshEL_Click);
            // 
            // frBtnDeductions
            // 
            this.frBtnDeductions.BackColor = System.Drawing.SystemColors.Control;
            this.frBtnDeductions.Controls.Add(this.toolStripDeductions);
            this.frBtnDeductions.GridDefinition = "6.66666666666667:False:False;80:False:True;\t85:False:True;11:False:False;";
            this.frBtnDeductions.Location = new System.Drawing.Point(1, 1);
            this.frBtnDeductions.Margin = new System.Windows.Forms.Padding(0);
            this.frBtnDeductions.Name = "frBtnDeductions";
            this.frBtnDeductions.Padding = new System.Windows.Forms.Padding(0);
            this.frBtnDeductions.Size = new System.Drawing.Size(100, 30);
            this.frBtnDeductions.TabIndex = 4;
            // 
            // toolStripDeductions
            // 
            this.toolStripDeductions.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStripDeductions.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripDeductions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripDeductions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonRefreshDeduction});
            this.toolStripDeductions.Location = new System.Drawing.Point(0, 0);
            this.toolStripDeductions.Name = "toolStripDeductions";
            this.toolStripDeductions.Size = new System.Drawing.Size(85, 30);
            this.toolStripDeductions.TabIndex = 7;
            this.toolStripDeductions.Text = "toolStrip1";
            // 
            // toolStripButtonRefreshDeduction
            // 
            this.toolStripButtonRefreshDeduction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRefreshDeduction.Image = global::SytaNo.Properties.Resources.refresh;
            this.toolStripButtonRefreshDeduction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRefreshDeduction.Name = "toolStripButtonRefreshDeduction";
            this.toolStripButtonRefreshDeduction.Size = new System.Drawing.Size(23, 27);
            this.toolStripButtonRefreshDeduction.Text = "Refresh Deductions from KeyPay";
            this.toolStripButtonRefreshDeduction.Click += new System.EventHandler(this.toolStripButtonRefreshDeduction_Click);
            // 
            // TEmpLiab
            // 
            this.TEmpLiab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TEmpLiab.BackColor = System.Drawing.SystemColors.Control;
            this.TEmpLiab.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TEmpLiab.ExtendRightColumn = true;
            this.TEmpLiab.GroupByCaption = "Drag a column header here to group by that column";
            this.TEmpLiab.Images.Add(((System.Drawing.Image)(resources.GetObject("TEmpLiab.Images"))));
            this.TEmpLiab.Location = new System.Drawing.Point(1, 371);
            this.TEmpLiab.Name = "TEmpLiab";
            this.TEmpLiab.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.TEmpLiab.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.TEmpLiab.PreviewInfo.ZoomFactor = 75D;
            this.TEmpLiab.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("TEmpLiab.PrintInfo.PageSettings")));
            this.TEmpLiab.Size = new System.Drawing.Size(969, 298);
            this.TEmpLiab.TabIndex = 3;
            this.TEmpLiab.UseCompatibleTextRendering = false;
            this.TEmpLiab.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.System;
            this.TEmpLiab.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(this.TEmpLiab_AfterColUpdate);
            this.TEmpLiab.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.TEmpLiab_BeforeColUpdate);
            this.TEmpLiab.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.TEmpLiab_ColResize);
            this.TEmpLiab.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.TEmpLiab_RowColChange);
            this.TEmpLiab.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TEmpLiab_KeyPress);
            this.TEmpLiab.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TEmpLiab_MouseDown);
            this.TEmpLiab.PropBag = resources.GetString("TEmpLiab.PropBag");
            // 
            // TDed
            // 
            this.TDed.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TDed.BackColor = System.Drawing.SystemColors.Control;
            this.TDed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TDed.ExtendRightColumn = true;
            this.TDed.GroupByCaption = "Drag a column header here to group by that column";
            this.TDed.Images.Add(((System.Drawing.Image)(resources.GetObject("TDed.Images"))));
            this.TDed.Location = new System.Drawing.Point(1, 35);
            this.TDed.Name = "TDed";
            this.TDed.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.TDed.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.TDed.PreviewInfo.ZoomFactor = 75D;
            this.TDed.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("TDed.PrintInfo.PageSettings")));
            this.TDed.Size = new System.Drawing.Size(969, 284);
            this.TDed.TabIndex = 2;
            this.TDed.UseCompatibleTextRendering = false;
            this.TDed.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.System;
            this.TDed.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(this.TDed_AfterColUpdate);
            this.TDed.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.TDed_BeforeColUpdate);
            this.TDed.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.TDed_ColResize);
            this.TDed.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.TDed_RowColChange);
            this.TDed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TDed_KeyPress);
            this.TDed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TDed_MouseDown);
            this.TDed.PropBag = resources.GetString("TDed.PropBag");
            // 
            // tdDedCC
            // 
            this.tdDedCC.AllowColMove = true;
            this.tdDedCC.AllowColSelect = true;
            this.tdDedCC.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdDedCC.AlternatingRows = false;
            this.tdDedCC.CaptionStyle = style1;
            this.tdDedCC.ColumnCaptionHeight = 17;
            this.tdDedCC.ColumnFooterHeight = 17;
            this.tdDedCC.ColumnSelectorStyle = style2;
            this.tdDedCC.EvenRowStyle = style3;
            this.tdDedCC.FetchRowStyles = false;
            this.tdDedCC.FooterStyle = style4;
            this.tdDedCC.HeadingStyle = style5;
            this.tdDedCC.HighLightRowStyle = style6;
            this.tdDedCC.Images.Add(((System.Drawing.Image)(resources.GetObject("tdDedCC.Images"))));
            this.tdDedCC.Location = new System.Drawing.Point(621, 55);
            this.tdDedCC.Name = "tdDedCC";
            this.tdDedCC.OddRowStyle = style7;
            this.tdDedCC.RecordSelectorStyle = style8;
            this.tdDedCC.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdDedCC.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdDedCC.RowSelectorStyle = style9;
            this.tdDedCC.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdDedCC.ScrollTips = false;
            this.tdDedCC.Size = new System.Drawing.Size(100, 68);
            this.tdDedCC.Style = style10;
            this.tdDedCC.TabIndex = 10;
            this.tdDedCC.UseCompatibleTextRendering = false;
            this.tdDedCC.Visible = false;
            this.tdDedCC.PropBag = resources.GetString("tdDedCC.PropBag");
            // 
            // tdDedSup
            // 
            this.tdDedSup.AllowColMove = true;
            this.tdDedSup.AllowColSelect = true;
            this.tdDedSup.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdDedSup.AlternatingRows = false;
            this.tdDedSup.CaptionStyle = style11;
            this.tdDedSup.ColumnCaptionHeight = 17;
            this.tdDedSup.ColumnFooterHeight = 17;
            this.tdDedSup.ColumnSelectorStyle = style12;
            this.tdDedSup.EvenRowStyle = style13;
            this.tdDedSup.FetchRowStyles = false;
            this.tdDedSup.FooterStyle = style14;
            this.tdDedSup.HeadingStyle = style15;
            this.tdDedSup.HighLightRowStyle = style16;
            this.tdDedSup.Images.Add(((System.Drawing.Image)(resources.GetObject("tdDedSup.Images"))));
            this.tdDedSup.Location = new System.Drawing.Point(747, 55);
            this.tdDedSup.Name = "tdDedSup";
            this.tdDedSup.OddRowStyle = style17;
            this.tdDedSup.RecordSelectorStyle = style18;
            this.tdDedSup.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdDedSup.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdDedSup.RowSelectorStyle = style19;
            this.tdDedSup.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdDedSup.ScrollTips = false;
            this.tdDedSup.Size = new System.Drawing.Size(100, 70);
            this.tdDedSup.Style = style20;
            this.tdDedSup.TabIndex = 9;
            this.tdDedSup.UseCompatibleTextRendering = false;
            this.tdDedSup.Visible = false;
            this.tdDedSup.PropBag = resources.GetString("tdDedSup.PropBag");
            // 
            // tdDedJob
            // 
            this.tdDedJob.AllowColMove = true;
            this.tdDedJob.AllowColSelect = true;
            this.tdDedJob.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdDedJob.AlternatingRows = false;
            this.tdDedJob.CaptionStyle = style21;
            this.tdDedJob.ColumnCaptionHeight = 17;
            this.tdDedJob.ColumnFooterHeight = 17;
            this.tdDedJob.ColumnSelectorStyle = style22;
            this.tdDedJob.EvenRowStyle = style23;
            this.tdDedJob.FetchRowStyles = false;
            this.tdDedJob.FooterStyle = style24;
            this.tdDedJob.HeadingStyle = style25;
            this.tdDedJob.HighLightRowStyle = style26;
            this.tdDedJob.Images.Add(((System.Drawing.Image)(resources.GetObject("tdDedJob.Images"))));
            this.tdDedJob.Location = new System.Drawing.Point(180, 55);
            this.tdDedJob.Name = "tdDedJob";
            this.tdDedJob.OddRowStyle = style27;
            this.tdDedJob.RecordSelectorStyle = style28;
            this.tdDedJob.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdDedJob.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdDedJob.RowSelectorStyle = style29;
            this.tdDedJob.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdDedJob.ScrollTips = false;
            this.tdDedJob.Size = new System.Drawing.Size(100, 68);
            this.tdDedJob.Style = style30;
            this.tdDedJob.TabIndex = 8;
            this.tdDedJob.UseCompatibleTextRendering = false;
            this.tdDedJob.Visible = false;
            this.tdDedJob.PropBag = resources.GetString("tdDedJob.PropBag");
            // 
            // tdDedGL
            // 
            this.tdDedGL.AllowColMove = true;
            this.tdDedGL.AllowColSelect = true;
            this.tdDedGL.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdDedGL.AlternatingRows = false;
            this.tdDedGL.CaptionStyle = style31;
            this.tdDedGL.ColumnCaptionHeight = 17;
            this.tdDedGL.ColumnFooterHeight = 17;
            this.tdDedGL.ColumnSelectorStyle = style32;
            this.tdDedGL.EvenRowStyle = style33;
            this.tdDedGL.FetchRowStyles = false;
            this.tdDedGL.FooterStyle = style34;
            this.tdDedGL.HeadingStyle = style35;
            this.tdDedGL.HighLightRowStyle = style36;
            this.tdDedGL.Images.Add(((System.Drawing.Image)(resources.GetObject("tdDedGL.Images"))));
            this.tdDedGL.Location = new System.Drawing.Point(882, 55);
            this.tdDedGL.Name = "tdDedGL";
            this.tdDedGL.OddRowStyle = style37;
            this.tdDedGL.RecordSelectorStyle = style38;
            this.tdDedGL.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdDedGL.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdDedGL.RowSelectorStyle = style39;
            this.tdDedGL.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdDedGL.ScrollTips = false;
            this.tdDedGL.Size = new System.Drawing.Size(100, 84);
            this.tdDedGL.Style = style40;
            this.tdDedGL.TabIndex = 7;
            this.tdDedGL.UseCompatibleTextRendering = false;
            this.tdDedGL.Visible = false;
            this.tdDedGL.PropBag = resources.GetString("tdDedGL.PropBag");
            // 
            // tdEmpLiabCC
            // 
            this.tdEmpLiabCC.AllowColMove = true;
            this.tdEmpLiabCC.AllowColSelect = true;
            this.tdEmpLiabCC.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdEmpLiabCC.AlternatingRows = false;
            this.tdEmpLiabCC.CaptionStyle = style41;
            this.tdEmpLiabCC.ColumnCaptionHeight = 17;
            this.tdEmpLiabCC.ColumnFooterHeight = 17;
            this.tdEmpLiabCC.ColumnSelectorStyle = style42;
            this.tdEmpLiabCC.EvenRowStyle = style43;
            this.tdEmpLiabCC.FetchRowStyles = false;
            this.tdEmpLiabCC.FooterStyle = style44;
            this.tdEmpLiabCC.HeadingStyle = style45;
            this.tdEmpLiabCC.HighLightRowStyle = style46;
            this.tdEmpLiabCC.Images.Add(((System.Drawing.Image)(resources.GetObject("tdEmpLiabCC.Images"))));
            this.tdEmpLiabCC.Location = new System.Drawing.Point(383, 146);
            this.tdEmpLiabCC.Name = "tdEmpLiabCC";
            this.tdEmpLiabCC.OddRowStyle = style47;
            this.tdEmpLiabCC.RecordSelectorStyle = style48;
            this.tdEmpLiabCC.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdEmpLiabCC.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdEmpLiabCC.RowSelectorStyle = style49;
            this.tdEmpLiabCC.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdEmpLiabCC.ScrollTips = false;
            this.tdEmpLiabCC.Size = new System.Drawing.Size(84, 74);
            this.tdEmpLiabCC.Style = style50;
            this.tdEmpLiabCC.TabIndex = 14;
            this.tdEmpLiabCC.UseCompatibleTextRendering = false;
            this.tdEmpLiabCC.Visible = false;
            this.tdEmpLiabCC.PropBag = resources.GetString("tdEmpLiabCC.PropBag");
            // 
            // tdEmpLiabSup
            // 
            this.tdEmpLiabSup.AllowColMove = true;
            this.tdEmpLiabSup.AllowColSelect = true;
            this.tdEmpLiabSup.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdEmpLiabSup.AlternatingRows = false;
            this.tdEmpLiabSup.CaptionStyle = style51;
            this.tdEmpLiabSup.ColumnCaptionHeight = 17;
            this.tdEmpLiabSup.ColumnFooterHeight = 17;
            this.tdEmpLiabSup.ColumnSelectorStyle = style52;
            this.tdEmpLiabSup.EvenRowStyle = style53;
            this.tdEmpLiabSup.FetchRowStyles = false;
            this.tdEmpLiabSup.FooterStyle = style54;
            this.tdEmpLiabSup.HeadingStyle = style55;
            this.tdEmpLiabSup.HighLightRowStyle = style56;
            this.tdEmpLiabSup.Images.Add(((System.Drawing.Image)(resources.GetObject("tdEmpLiabSup.Images"))));
            this.tdEmpLiabSup.Location = new System.Drawing.Point(524, 55);
            this.tdEmpLiabSup.Name = "tdEmpLiabSup";
            this.tdEmpLiabSup.OddRowStyle = style57;
            this.tdEmpLiabSup.RecordSelectorStyle = style58;
            this.tdEmpLiabSup.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdEmpLiabSup.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdEmpLiabSup.RowSelectorStyle = style59;
            this.tdEmpLiabSup.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdEmpLiabSup.ScrollTips = false;
            this.tdEmpLiabSup.Size = new System.Drawing.Size(91, 68);
            this.tdEmpLiabSup.Style = style60;
            this.tdEmpLiabSup.TabIndex = 13;
            this.tdEmpLiabSup.UseCompatibleTextRendering = false;
            this.tdEmpLiabSup.Visible = false;
            this.tdEmpLiabSup.PropBag = resources.GetString("tdEmpLiabSup.PropBag");
            // 
            // tdEmpLiabJob
            // 
            this.tdEmpLiabJob.AllowColMove = true;
            this.tdEmpLiabJob.AllowColSelect = true;
            this.tdEmpLiabJob.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdEmpLiabJob.AlternatingRows = false;
            this.tdEmpLiabJob.CaptionStyle = style61;
            this.tdEmpLiabJob.ColumnCaptionHeight = 17;
            this.tdEmpLiabJob.ColumnFooterHeight = 17;
            this.tdEmpLiabJob.ColumnSelectorStyle = style62;
            this.tdEmpLiabJob.EvenRowStyle = style63;
            this.tdEmpLiabJob.FetchRowStyles = false;
            this.tdEmpLiabJob.FooterStyle = style64;
            this.tdEmpLiabJob.HeadingStyle = style65;
            this.tdEmpLiabJob.HighLightRowStyle = style66;
            this.tdEmpLiabJob.Images.Add(((System.Drawing.Image)(resources.GetObject("tdEmpLiabJob.Images"))));
            this.tdEmpLiabJob.Location = new System.Drawing.Point(417, 55);
            this.tdEmpLiabJob.Name = "tdEmpLiabJob";
            this.tdEmpLiabJob.OddRowStyle = style67;
            this.tdEmpLiabJob.RecordSelectorStyle = style68;
            this.tdEmpLiabJob.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdEmpLiabJob.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdEmpLiabJob.RowSelectorStyle = style69;
            this.tdEmpLiabJob.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdEmpLiabJob.ScrollTips = false;
            this.tdEmpLiabJob.Size = new System.Drawing.Size(90, 68);
            this.tdEmpLiabJob.Style = style70;
            this.tdEmpLiabJob.TabIndex = 12;
            this.tdEmpLiabJob.UseCompatibleTextRendering = false;
            this.tdEmpLiabJob.Visible = false;
            this.tdEmpLiabJob.PropBag = resources.GetString("tdEmpLiabJob.PropBag");
            // 
            // tdEmpLiabGL
            // 
            this.tdEmpLiabGL.AllowColMove = true;
            this.tdEmpLiabGL.AllowColSelect = true;
            this.tdEmpLiabGL.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdEmpLiabGL.AlternatingRows = false;
            this.tdEmpLiabGL.CaptionStyle = style71;
            this.tdEmpLiabGL.ColumnCaptionHeight = 17;
            this.tdEmpLiabGL.ColumnFooterHeight = 17;
            this.tdEmpLiabGL.ColumnSelectorStyle = style72;
            this.tdEmpLiabGL.EvenRowStyle = style73;
            this.tdEmpLiabGL.FetchRowStyles = false;
            this.tdEmpLiabGL.FooterStyle = style74;
            this.tdEmpLiabGL.HeadingStyle = style75;
            this.tdEmpLiabGL.HighLightRowStyle = style76;
            this.tdEmpLiabGL.Images.Add(((System.Drawing.Image)(resources.GetObject("tdEmpLiabGL.Images"))));
            this.tdEmpLiabGL.Location = new System.Drawing.Point(309, 55);
            this.tdEmpLiabGL.Name = "tdEmpLiabGL";
            this.tdEmpLiabGL.OddRowStyle = style77;
            this.tdEmpLiabGL.RecordSelectorStyle = style78;
            this.tdEmpLiabGL.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdEmpLiabGL.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdEmpLiabGL.RowSelectorStyle = style79;
            this.tdEmpLiabGL.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdEmpLiabGL.ScrollTips = false;
            this.tdEmpLiabGL.Size = new System.Drawing.Size(83, 68);
            this.tdEmpLiabGL.Style = style80;
            this.tdEmpLiabGL.TabIndex = 11;
            this.tdEmpLiabGL.UseCompatibleTextRendering = false;
            this.tdEmpLiabGL.Visible = false;
            this.tdEmpLiabGL.PropBag = resources.GetString("tdEmpLiabGL.PropBag");
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.FrSuperanuation);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(979, 676);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Superannuation";
            // 
            // FrSuperanuation
            // 
            this.FrSuperanuation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FrSuperanuation.BackColor = System.Drawing.SystemColors.Control;
            this.FrSuperanuation.Controls.Add(this.frmSuperButtons);
            this.FrSuperanuation.Controls.Add(this.tdbDays_002);
            this.FrSuperanuation.Controls.Add(this.tdbDays_001);
            this.FrSuperanuation.Controls.Add(this.tdbDays_000);
            this.FrSuperanuation.Controls.Add(this.cmbQtrEnding);
            this.FrSuperanuation.Controls.Add(this.cmbSuperPrd_002);
            this.FrSuperanuation.Controls.Add(this.cmbSuperPrd_001);
            this.FrSuperanuation.Controls.Add(this.cmbSuperPrd_000);
            this.FrSuperanuation.Controls.Add(this.lblPlusDays);
            this.FrSuperanuation.Controls.Add(this.lblQuaterEnding);
            this.FrSuperanuation.Controls.Add(this.lblMonthly);
            this.FrSuperanuation.Controls.Add(this.lblFortnightly);
            this.FrSuperanuation.Controls.Add(this.lblWeekly);
            this.FrSuperanuation.Controls.Add(this.lblDue);
            this.FrSuperanuation.Controls.Add(this.TSuper);
            this.FrSuperanuation.GridDefinition = resources.GetString("FrSuperanuation.GridDefinition");
            this.FrSuperanuation.Location = new System.Drawing.Point(5, 5);
            this.FrSuperanuation.Name = "FrSuperanuation";
            this.FrSuperanuation.Padding = new System.Windows.Forms.Padding(1);
            this.FrSuperanuation.Size = new System.Drawing.Size(971, 670);
            this.FrSuperanuation.TabIndex = 0;
            this.FrSuperanuation.Text = "c1Sizer1";
            // 
            // frmSuperButtons
            // 
            this.frmSuperButtons.Controls.Add(this.toolStripUpdateSuperannuation);
            this.frmSuperButtons.GridDefinition = "10:False:False;60:False:True;10:False:False;\t88.961038961039:False:True;0.6493506" +
    "49350649:False:True;1.94805194805195:False:True;0.649350649350649:False:False;";
            this.frmSuperButtons.Location = new System.Drawing.Point(1, 239);
            this.frmSuperButtons.Margin = new System.Windows.Forms.Padding(0);
            this.frmSuperButtons.Name = "frmSuperButtons";
            this.frmSuperButtons.Padding = new System.Windows.Forms.Padding(0);
            this.frmSuperButtons.Size = new System.Drawing.Size(154, 40);
            this.frmSuperButtons.TabIndex = 18;
            this.frmSuperButtons.Text = "c1Sizer1";
            // 
            // toolStripUpdateSuperannuation
            // 
            this.toolStripUpdateSuperannuation.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStripUpdateSuperannuation.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripUpdateSuperannuation.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripUpdateSuperannuation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonRefresh,
            this.toolStripButtonDelete});
            this.toolStripUpdateSuperannuation.Location = new System.Drawing.Point(0, 0);
            this.toolStripUpdateSuperannuation.Name = "toolStripUpdateSuperannuation";
            this.toolStripUpdateSuperannuation.Size = new System.Drawing.Size(137, 32);
            this.toolStripUpdateSuperannuation.TabIndex = 19;
            this.toolStripUpdateSuperannuation.Text = "toolStrip1";
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNew.Image = global::SytaNo.Properties.Resources._new;
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(23, 29);
            this.toolStripButtonNew.Text = "Add new Superannuation";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
            // 
            // toolStripButtonRefresh
            // 
            this.toolStripButtonRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRefresh.Image = global::SytaNo.Properties.Resources.refresh;
            this.toolStripButtonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
            this.toolStripButtonRefresh.Size = new System.Drawing.Size(23, 29);
            this.toolStripButtonRefresh.Text = "Refresh Superannuation from KeyPay";
            this.toolStripButtonRefresh.Click += new System.EventHandler(this.toolStripButtonRefresh_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDelete.Image = global::SytaNo.Properties.Resources.delete;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(23, 29);
            this.toolStripButtonDelete.Text = "Delete current or selected Superannuation";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // tdbDays_002
            // 
            this.tdbDays_002.AutoSize = false;
            this.tdbDays_002.ImagePadding = new System.Windows.Forms.Padding(0);
            this.tdbDays_002.Location = new System.Drawing.Point(559, 138);
            this.tdbDays_002.Name = "tdbDays_002";
            this.tdbDays_002.NegativeForeColor = System.Drawing.Color.Red;
            this.tdbDays_002.Padding = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.tdbDays_002.Size = new System.Drawing.Size(60, 23);
            this.tdbDays_002.TabIndex = 16;
            this.tdbDays_002.Tag = null;
            this.tdbDays_002.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.UpDown;
            // 
            // tdbDays_001
            // 
            this.tdbDays_001.AutoSize = false;
            this.tdbDays_001.ImagePadding = new System.Windows.Forms.Padding(0);
            this.tdbDays_001.Location = new System.Drawing.Point(559, 97);
            this.tdbDays_001.Name = "tdbDays_001";
            this.tdbDays_001.NegativeForeColor = System.Drawing.Color.Red;
            this.tdbDays_001.Padding = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.tdbDays_001.Size = new System.Drawing.Size(60, 24);
            this.tdbDays_001.TabIndex = 15;
            this.tdbDays_001.Tag = null;
            this.tdbDays_001.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.UpDown;
            // 
            // tdbDays_000
            // 
            this.tdbDays_000.AutoSize = false;
            this.tdbDays_000.ImagePadding = new System.Windows.Forms.Padding(0);
            this.tdbDays_000.Location = new System.Drawing.Point(559, 57);
            this.tdbDays_000.Name = "tdbDays_000";
            this.tdbDays_000.NegativeForeColor = System.Drawing.Color.Red;
            this.tdbDays_000.Padding = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.tdbDays_000.Size = new System.Drawing.Size(60, 23);
            this.tdbDays_000.TabIndex = 14;
            this.tdbDays_000.Tag = null;
            this.tdbDays_000.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.UpDown;
            // 
            // cmbQtrEnding
            // 
            this.cmbQtrEnding.FormattingEnabled = true;
            this.cmbQtrEnding.Location = new System.Drawing.Point(353, 178);
            this.cmbQtrEnding.Name = "cmbQtrEnding";
            this.cmbQtrEnding.Size = new System.Drawing.Size(160, 21);
            this.cmbQtrEnding.TabIndex = 13;
            this.cmbQtrEnding.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AllSuperDueCombos_KeyPress);
            // 
            // cmbSuperPrd_002
            // 
            this.cmbSuperPrd_002.FormattingEnabled = true;
            this.cmbSuperPrd_002.Location = new System.Drawing.Point(353, 138);
            this.cmbSuperPrd_002.Name = "cmbSuperPrd_002";
            this.cmbSuperPrd_002.Size = new System.Drawing.Size(160, 21);
            this.cmbSuperPrd_002.TabIndex = 12;
            this.cmbSuperPrd_002.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AllSuperDueCombos_KeyPress);
            // 
            // cmbSuperPrd_001
            // 
            this.cmbSuperPrd_001.BackColor = System.Drawing.SystemColors.Window;
            this.cmbSuperPrd_001.FormattingEnabled = true;
            this.cmbSuperPrd_001.Location = new System.Drawing.Point(353, 97);
            this.cmbSuperPrd_001.Margin = new System.Windows.Forms.Padding(0);
            this.cmbSuperPrd_001.Name = "cmbSuperPrd_001";
            this.cmbSuperPrd_001.Size = new System.Drawing.Size(160, 21);
            this.cmbSuperPrd_001.TabIndex = 11;
            this.cmbSuperPrd_001.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AllSuperDueCombos_KeyPress);
            // 
            // cmbSuperPrd_000
            // 
            this.cmbSuperPrd_000.FormattingEnabled = true;
            this.cmbSuperPrd_000.Location = new System.Drawing.Point(353, 57);
            this.cmbSuperPrd_000.Name = "cmbSuperPrd_000";
            this.cmbSuperPrd_000.Size = new System.Drawing.Size(160, 21);
            this.cmbSuperPrd_000.TabIndex = 10;
            this.cmbSuperPrd_000.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AllSuperDueCombos_KeyPress);
            // 
            // lblPlusDays
            // 
            this.lblPlusDays.Location = new System.Drawing.Point(559, 15);
            this.lblPlusDays.Name = "lblPlusDays";
            this.lblPlusDays.Size = new System.Drawing.Size(60, 24);
            this.lblPlusDays.TabIndex = 9;
            this.lblPlusDays.Text = "Plus Days";
            this.lblPlusDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblQuaterEnding
            // 
            this.lblQuaterEnding.Location = new System.Drawing.Point(159, 178);
            this.lblQuaterEnding.Name = "lblQuaterEnding";
            this.lblQuaterEnding.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.lblQuaterEnding.Size = new System.Drawing.Size(190, 23);
            this.lblQuaterEnding.TabIndex = 8;
            this.lblQuaterEnding.Text = "Quarter Ending";
            this.lblQuaterEnding.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMonthly
            // 
            this.lblMonthly.Location = new System.Drawing.Point(159, 138);
            this.lblMonthly.Name = "lblMonthly";
            this.lblMonthly.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.lblMonthly.Size = new System.Drawing.Size(190, 23);
            this.lblMonthly.TabIndex = 7;
            this.lblMonthly.Text = "Monthly";
            this.lblMonthly.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFortnightly
            // 
            this.lblFortnightly.BackColor = System.Drawing.SystemColors.Control;
            this.lblFortnightly.Location = new System.Drawing.Point(159, 97);
            this.lblFortnightly.Margin = new System.Windows.Forms.Padding(3);
            this.lblFortnightly.Name = "lblFortnightly";
            this.lblFortnightly.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.lblFortnightly.Size = new System.Drawing.Size(190, 24);
            this.lblFortnightly.TabIndex = 6;
            this.lblFortnightly.Text = "Fortnightly";
            this.lblFortnightly.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWeekly
            // 
            this.lblWeekly.Location = new System.Drawing.Point(159, 57);
            this.lblWeekly.Name = "lblWeekly";
            this.lblWeekly.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.lblWeekly.Size = new System.Drawing.Size(190, 23);
            this.lblWeekly.TabIndex = 5;
            this.lblWeekly.Text = "Weekly";
            this.lblWeekly.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDue
            // 
            this.lblDue.Location = new System.Drawing.Point(159, 15);
            this.lblDue.Name = "lblDue";
            this.lblDue.Size = new System.Drawing.Size(190, 24);
            this.lblDue.TabIndex = 4;
            this.lblDue.Text = "Due";
            this.lblDue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TSuper
            // 
            this.TSuper.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TSuper.BackColor = System.Drawing.SystemColors.Control;
            this.TSuper.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TSuper.ExtendRightColumn = true;
            this.TSuper.FetchRowStyles = true;
            this.TSuper.GroupByCaption = "Drag a column header here to group by that column";
            this.TSuper.Images.Add(((System.Drawing.Image)(resources.GetObject("TSuper.Images"))));
            this.TSuper.Location = new System.Drawing.Point(1, 283);
            this.TSuper.Name = "TSuper";
            this.TSuper.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.TSuper.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.TSuper.PreviewInfo.ZoomFactor = 75D;
            this.TSuper.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("TSuper.PrintInfo.PageSettings")));
            this.TSuper.RowSubDividerColor = System.Drawing.SystemColors.Control;
            this.TSuper.Size = new System.Drawing.Size(969, 386);
            this.TSuper.TabIndex = 3;
            this.TSuper.UseCompatibleTextRendering = false;
            this.TSuper.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.System;
            this.TSuper.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(this.TSuper_AfterColUpdate);
            this.TSuper.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.TSuper_BeforeColUpdate);
            this.TSuper.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.TSuper_ColResize);
            this.TSuper.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.TSuper_RowColChange);
            this.TSuper.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.TSuper_BeforeColEdit);
            this.TSuper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TSuper_KeyPress);
            this.TSuper.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TSuper_MouseDown);
            this.TSuper.PropBag = resources.GetString("TSuper.PropBag");
            // 
            // tdSuperCC
            // 
            this.tdSuperCC.AllowColMove = true;
            this.tdSuperCC.AllowColSelect = true;
            this.tdSuperCC.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdSuperCC.AlternatingRows = false;
            this.tdSuperCC.CaptionStyle = style81;
            this.tdSuperCC.ColumnCaptionHeight = 17;
            this.tdSuperCC.ColumnFooterHeight = 17;
            this.tdSuperCC.ColumnSelectorStyle = style82;
            this.tdSuperCC.EvenRowStyle = style83;
            this.tdSuperCC.FetchRowStyles = false;
            this.tdSuperCC.FooterStyle = style84;
            this.tdSuperCC.HeadingStyle = style85;
            this.tdSuperCC.HighLightRowStyle = style86;
            this.tdSuperCC.Images.Add(((System.Drawing.Image)(resources.GetObject("tdSuperCC.Images"))));
            this.tdSuperCC.Location = new System.Drawing.Point(681, 149);
            this.tdSuperCC.Name = "tdSuperCC";
            this.tdSuperCC.OddRowStyle = style87;
            this.tdSuperCC.RecordSelectorStyle = style88;
            this.tdSuperCC.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdSuperCC.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdSuperCC.RowSelectorStyle = style89;
            this.tdSuperCC.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdSuperCC.ScrollTips = false;
            this.tdSuperCC.Size = new System.Drawing.Size(166, 61);
            this.tdSuperCC.Style = style90;
            this.tdSuperCC.TabIndex = 22;
            this.tdSuperCC.UseCompatibleTextRendering = false;
            this.tdSuperCC.Visible = false;
            this.tdSuperCC.PropBag = resources.GetString("tdSuperCC.PropBag");
            // 
            // tdSuperJob
            // 
            this.tdSuperJob.AllowColMove = true;
            this.tdSuperJob.AllowColSelect = true;
            this.tdSuperJob.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdSuperJob.AlternatingRows = false;
            this.tdSuperJob.CaptionStyle = style91;
            this.tdSuperJob.ColumnCaptionHeight = 17;
            this.tdSuperJob.ColumnFooterHeight = 17;
            this.tdSuperJob.ColumnSelectorStyle = style92;
            this.tdSuperJob.EvenRowStyle = style93;
            this.tdSuperJob.FetchRowStyles = false;
            this.tdSuperJob.FooterStyle = style94;
            this.tdSuperJob.HeadingStyle = style95;
            this.tdSuperJob.HighLightRowStyle = style96;
            this.tdSuperJob.Images.Add(((System.Drawing.Image)(resources.GetObject("tdSuperJob.Images"))));
            this.tdSuperJob.Location = new System.Drawing.Point(573, 129);
            this.tdSuperJob.Name = "tdSuperJob";
            this.tdSuperJob.OddRowStyle = style97;
            this.tdSuperJob.RecordSelectorStyle = style98;
            this.tdSuperJob.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdSuperJob.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdSuperJob.RowSelectorStyle = style99;
            this.tdSuperJob.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdSuperJob.ScrollTips = false;
            this.tdSuperJob.Size = new System.Drawing.Size(102, 81);
            this.tdSuperJob.Style = style100;
            this.tdSuperJob.TabIndex = 21;
            this.tdSuperJob.UseCompatibleTextRendering = false;
            this.tdSuperJob.Visible = false;
            this.tdSuperJob.PropBag = resources.GetString("tdSuperJob.PropBag");
            // 
            // tdSuperSup
            // 
            this.tdSuperSup.AllowColMove = true;
            this.tdSuperSup.AllowColSelect = true;
            this.tdSuperSup.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdSuperSup.AlternatingRows = false;
            this.tdSuperSup.CaptionStyle = style101;
            this.tdSuperSup.ColumnCaptionHeight = 17;
            this.tdSuperSup.ColumnFooterHeight = 17;
            this.tdSuperSup.ColumnSelectorStyle = style102;
            this.tdSuperSup.EvenRowStyle = style103;
            this.tdSuperSup.FetchRowStyles = false;
            this.tdSuperSup.FooterStyle = style104;
            this.tdSuperSup.HeadingStyle = style105;
            this.tdSuperSup.HighLightRowStyle = style106;
            this.tdSuperSup.Images.Add(((System.Drawing.Image)(resources.GetObject("tdSuperSup.Images"))));
            this.tdSuperSup.Location = new System.Drawing.Point(203, 146);
            this.tdSuperSup.Name = "tdSuperSup";
            this.tdSuperSup.OddRowStyle = style107;
            this.tdSuperSup.RecordSelectorStyle = style108;
            this.tdSuperSup.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdSuperSup.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdSuperSup.RowSelectorStyle = style109;
            this.tdSuperSup.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdSuperSup.ScrollTips = false;
            this.tdSuperSup.Size = new System.Drawing.Size(97, 74);
            this.tdSuperSup.Style = style110;
            this.tdSuperSup.TabIndex = 20;
            this.tdSuperSup.UseCompatibleTextRendering = false;
            this.tdSuperSup.Visible = false;
            this.tdSuperSup.PropBag = resources.GetString("tdSuperSup.PropBag");
            // 
            // tdSuperGL
            // 
            this.tdSuperGL.AllowColMove = true;
            this.tdSuperGL.AllowColSelect = true;
            this.tdSuperGL.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdSuperGL.AlternatingRows = false;
            this.tdSuperGL.CaptionStyle = style111;
            this.tdSuperGL.ColumnCaptionHeight = 17;
            this.tdSuperGL.ColumnFooterHeight = 17;
            this.tdSuperGL.ColumnSelectorStyle = style112;
            this.tdSuperGL.EvenRowStyle = style113;
            this.tdSuperGL.FetchRowStyles = false;
            this.tdSuperGL.FooterStyle = style114;
            this.tdSuperGL.HeadingStyle = style115;
            this.tdSuperGL.HighLightRowStyle = style116;
            this.tdSuperGL.Images.Add(((System.Drawing.Image)(resources.GetObject("tdSuperGL.Images"))));
            this.tdSuperGL.Location = new System.Drawing.Point(35, 55);
            this.tdSuperGL.Name = "tdSuperGL";
            this.tdSuperGL.OddRowStyle = style117;
            this.tdSuperGL.RecordSelectorStyle = style118;
            this.tdSuperGL.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdSuperGL.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdSuperGL.RowSelectorStyle = style119;
            this.tdSuperGL.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdSuperGL.ScrollTips = false;
            this.tdSuperGL.Size = new System.Drawing.Size(107, 84);
            this.tdSuperGL.Style = style120;
            this.tdSuperGL.TabIndex = 19;
            this.tdSuperGL.UseCompatibleTextRendering = false;
            this.tdSuperGL.Visible = false;
            this.tdSuperGL.PropBag = resources.GetString("tdSuperGL.PropBag");
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.FrSetup);
            this.tabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(979, 676);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Setup";
            // 
            // FrSetup
            // 
            this.FrSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FrSetup.BackColor = System.Drawing.SystemColors.Control;
            this.FrSetup.Controls.Add(this.checkBoxConsolidateTimesheets);
            this.FrSetup.Controls.Add(this.labelBName);
            this.FrSetup.Controls.Add(this.FrRecovery);
            this.FrSetup.Controls.Add(this.c1Sizer1);
            this.FrSetup.Controls.Add(this.cmbJobs_000);
            this.FrSetup.Controls.Add(this.TDBKeyPayBusiness);
            this.FrSetup.Controls.Add(this.TDBCoyBranch);
            this.FrSetup.Controls.Add(this.lblNameGL_001);
            this.FrSetup.Controls.Add(this.lblNameCC_001);
            this.FrSetup.Controls.Add(this.lblNameJobs_001);
            this.FrSetup.Controls.Add(this.lblNameSup_001);
            this.FrSetup.Controls.Add(this.lblNameGL_000);
            this.FrSetup.Controls.Add(this.lblNameCC_000);
            this.FrSetup.Controls.Add(this.lblNameJobs_000);
            this.FrSetup.Controls.Add(this.lblNameSup_000);
            this.FrSetup.Controls.Add(this.lblNameBank);
            this.FrSetup.Controls.Add(this.lblTaxGL);
            this.FrSetup.Controls.Add(this.lblTaxCostCentre);
            this.FrSetup.Controls.Add(this.lblTaxationOfficeJob);
            this.FrSetup.Controls.Add(this.lblTaxSupplier);
            this.FrSetup.Controls.Add(this.lblWagesGL);
            this.FrSetup.Controls.Add(this.lblWagesCostCentre);
            this.FrSetup.Controls.Add(this.lblWagesJob);
            this.FrSetup.Controls.Add(this.lblWagesSupplier);
            this.FrSetup.Controls.Add(this.lblBank);
            this.FrSetup.Controls.Add(this.lblCompanyBranch);
            this.FrSetup.Controls.Add(this.lblKeyPayBusinessID);
            this.FrSetup.Controls.Add(this.cmbGL_001);
            this.FrSetup.Controls.Add(this.cmbCC_001);
            this.FrSetup.Controls.Add(this.cmbJobs_001);
            this.FrSetup.Controls.Add(this.cmbSup_001);
            this.FrSetup.Controls.Add(this.cmbGL_000);
            this.FrSetup.Controls.Add(this.cmbCC_000);
            this.FrSetup.Controls.Add(this.cmbSup_000);
            this.FrSetup.Controls.Add(this.cmbBank);
            this.FrSetup.Controls.Add(this.checkBoxPostTimesheet);
            this.FrSetup.GridDefinition = resources.GetString("FrSetup.GridDefinition");
            this.FrSetup.Location = new System.Drawing.Point(5, 5);
            this.FrSetup.Name = "FrSetup";
            this.FrSetup.Size = new System.Drawing.Size(982, 675);
            this.FrSetup.TabIndex = 0;
            this.FrSetup.TabStop = false;
            this.FrSetup.Text = "c1Sizer1";
            // 
            // checkBoxConsolidateTimesheets
            // 
            this.checkBoxConsolidateTimesheets.AutoSize = true;
            this.checkBoxConsolidateTimesheets.Location = new System.Drawing.Point(392, 613);
            this.checkBoxConsolidateTimesheets.Name = "checkBoxConsolidateTimesheets";
            this.checkBoxConsolidateTimesheets.Size = new System.Drawing.Size(197, 24);
            this.checkBoxConsolidateTimesheets.TabIndex = 21;
            this.checkBoxConsolidateTimesheets.Text = "Consolidate timesheet job costing journals";
            this.checkBoxConsolidateTimesheets.UseVisualStyleBackColor = true;
            this.checkBoxConsolidateTimesheets.Click += new System.EventHandler(this.checkBoxConsolidateTimesheets_Click);
            // 
            // labelBName
            // 
            this.labelBName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBName.Location = new System.Drawing.Point(593, 65);
            this.labelBName.Name = "labelBName";
            this.labelBName.Size = new System.Drawing.Size(385, 24);
            this.labelBName.TabIndex = 1;
            this.labelBName.Text = "label2";
            this.labelBName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrRecovery
            // 
            this.FrRecovery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FrRecovery.BackColor = System.Drawing.SystemColors.Control;
            this.FrRecovery.Controls.Add(this.lblWagesRecoveryJob);
            this.FrRecovery.Controls.Add(this.cmbJobs_002);
            this.FrRecovery.Controls.Add(this.cmbCC_002);
            this.FrRecovery.Controls.Add(this.lblWagesRecoveryCostCentre);
            this.FrRecovery.Controls.Add(this.lblNameGL_002);
            this.FrRecovery.Controls.Add(this.lblWagesRecoveryGL);
            this.FrRecovery.Controls.Add(this.lblNameCC_002);
            this.FrRecovery.Controls.Add(this.lblNameJobs_002);
            this.FrRecovery.Controls.Add(this.cmbGL_002);
            this.FrRecovery.GridDefinition = resources.GetString("FrRecovery.GridDefinition");
            this.FrRecovery.Location = new System.Drawing.Point(4, 448);
            this.FrRecovery.Margin = new System.Windows.Forms.Padding(0);
            this.FrRecovery.Name = "FrRecovery";
            this.FrRecovery.Padding = new System.Windows.Forms.Padding(0);
            this.FrRecovery.Size = new System.Drawing.Size(974, 133);
            this.FrRecovery.TabIndex = 18;
            this.FrRecovery.TabStop = false;
            this.FrRecovery.Text = "c1Sizer2";
            // 
            // lblWagesRecoveryJob
            // 
            this.lblWagesRecoveryJob.Location = new System.Drawing.Point(0, 27);
            this.lblWagesRecoveryJob.Name = "lblWagesRecoveryJob";
            this.lblWagesRecoveryJob.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesRecoveryJob.Size = new System.Drawing.Size(386, 24);
            this.lblWagesRecoveryJob.TabIndex = 23;
            this.lblWagesRecoveryJob.Text = "Wages Recovery Job";
            this.lblWagesRecoveryJob.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbJobs_002
            // 
            this.cmbJobs_002.AddItemSeparator = ';';
            this.cmbJobs_002.Caption = "";
            this.cmbJobs_002.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbJobs_002.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbJobs_002.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbJobs_002.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbJobs_002.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbJobs_002.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbJobs_002.Images"))));
            this.cmbJobs_002.Location = new System.Drawing.Point(390, 27);
            this.cmbJobs_002.MatchEntryTimeout = ((long)(2000));
            this.cmbJobs_002.MaxDropDownItems = ((short)(5));
            this.cmbJobs_002.MaxLength = 32767;
            this.cmbJobs_002.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbJobs_002.Name = "cmbJobs_002";
            this.cmbJobs_002.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbJobs_002.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbJobs_002.Size = new System.Drawing.Size(160, 21);
            this.cmbJobs_002.TabIndex = 11;
            this.cmbJobs_002.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbJobs_002.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbJobs_002.PropBag = resources.GetString("cmbJobs_002.PropBag");
            // 
            // cmbCC_002
            // 
            this.cmbCC_002.AddItemSeparator = ';';
            this.cmbCC_002.Caption = "";
            this.cmbCC_002.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbCC_002.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbCC_002.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbCC_002.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCC_002.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCC_002.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbCC_002.Images"))));
            this.cmbCC_002.Location = new System.Drawing.Point(390, 55);
            this.cmbCC_002.MatchEntryTimeout = ((long)(2000));
            this.cmbCC_002.MaxDropDownItems = ((short)(5));
            this.cmbCC_002.MaxLength = 32767;
            this.cmbCC_002.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbCC_002.Name = "cmbCC_002";
            this.cmbCC_002.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbCC_002.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbCC_002.Size = new System.Drawing.Size(160, 21);
            this.cmbCC_002.TabIndex = 12;
            this.cmbCC_002.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbCC_002.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbCC_002.PropBag = resources.GetString("cmbCC_002.PropBag");
            // 
            // lblWagesRecoveryCostCentre
            // 
            this.lblWagesRecoveryCostCentre.Location = new System.Drawing.Point(0, 55);
            this.lblWagesRecoveryCostCentre.Name = "lblWagesRecoveryCostCentre";
            this.lblWagesRecoveryCostCentre.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesRecoveryCostCentre.Size = new System.Drawing.Size(386, 24);
            this.lblWagesRecoveryCostCentre.TabIndex = 24;
            this.lblWagesRecoveryCostCentre.Text = "Wages Recovery Cost Centre";
            this.lblWagesRecoveryCostCentre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNameGL_002
            // 
            this.lblNameGL_002.Location = new System.Drawing.Point(554, 83);
            this.lblNameGL_002.Name = "lblNameGL_002";
            this.lblNameGL_002.Size = new System.Drawing.Size(420, 24);
            this.lblNameGL_002.TabIndex = 37;
            this.lblNameGL_002.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWagesRecoveryGL
            // 
            this.lblWagesRecoveryGL.Location = new System.Drawing.Point(0, 83);
            this.lblWagesRecoveryGL.Name = "lblWagesRecoveryGL";
            this.lblWagesRecoveryGL.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesRecoveryGL.Size = new System.Drawing.Size(386, 24);
            this.lblWagesRecoveryGL.TabIndex = 25;
            this.lblWagesRecoveryGL.Text = "Wages Recovery GL";
            this.lblWagesRecoveryGL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNameCC_002
            // 
            this.lblNameCC_002.Location = new System.Drawing.Point(554, 55);
            this.lblNameCC_002.Name = "lblNameCC_002";
            this.lblNameCC_002.Size = new System.Drawing.Size(420, 24);
            this.lblNameCC_002.TabIndex = 36;
            this.lblNameCC_002.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameJobs_002
            // 
            this.lblNameJobs_002.Location = new System.Drawing.Point(554, 27);
            this.lblNameJobs_002.Name = "lblNameJobs_002";
            this.lblNameJobs_002.Size = new System.Drawing.Size(420, 24);
            this.lblNameJobs_002.TabIndex = 35;
            this.lblNameJobs_002.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbGL_002
            // 
            this.cmbGL_002.AddItemSeparator = ';';
            this.cmbGL_002.Caption = "";
            this.cmbGL_002.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbGL_002.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbGL_002.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbGL_002.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGL_002.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbGL_002.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbGL_002.Images"))));
            this.cmbGL_002.Location = new System.Drawing.Point(390, 83);
            this.cmbGL_002.MatchEntryTimeout = ((long)(2000));
            this.cmbGL_002.MaxDropDownItems = ((short)(5));
            this.cmbGL_002.MaxLength = 32767;
            this.cmbGL_002.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbGL_002.Name = "cmbGL_002";
            this.cmbGL_002.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbGL_002.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbGL_002.Size = new System.Drawing.Size(160, 21);
            this.cmbGL_002.TabIndex = 13;
            this.cmbGL_002.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbGL_002.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbGL_002.PropBag = resources.GetString("cmbGL_002.PropBag");
            // 
            // c1Sizer1
            // 
            this.c1Sizer1.Controls.Add(this.btnSaveBID);
            this.c1Sizer1.Controls.Add(this.buttonCheckBID);
            this.c1Sizer1.GridDefinition = "100:False:False;\t17.9220779220779:False:False;17.6623376623377:False:False;62.3376" +
    "623376623:False:False;";
            this.c1Sizer1.Location = new System.Drawing.Point(593, 37);
            this.c1Sizer1.Name = "c1Sizer1";
            this.c1Sizer1.Padding = new System.Windows.Forms.Padding(0);
            this.c1Sizer1.Size = new System.Drawing.Size(385, 24);
            this.c1Sizer1.TabIndex = 23;
            this.c1Sizer1.Text = "c1Sizer1";
            // 
            // btnSaveBID
            // 
            this.btnSaveBID.Location = new System.Drawing.Point(73, 0);
            this.btnSaveBID.Name = "btnSaveBID";
            this.btnSaveBID.Size = new System.Drawing.Size(68, 24);
            this.btnSaveBID.TabIndex = 23;
            this.btnSaveBID.Text = "Save";
            this.btnSaveBID.UseVisualStyleBackColor = true;
            this.btnSaveBID.Click += new System.EventHandler(this.btnSaveBID_Click);
            // 
            // buttonCheckBID
            // 
            this.buttonCheckBID.Location = new System.Drawing.Point(0, 0);
            this.buttonCheckBID.Name = "buttonCheckBID";
            this.buttonCheckBID.Size = new System.Drawing.Size(69, 24);
            this.buttonCheckBID.TabIndex = 22;
            this.buttonCheckBID.Text = "Check";
            this.buttonCheckBID.UseVisualStyleBackColor = true;
            this.buttonCheckBID.Click += new System.EventHandler(this.buttonCheckBID_Click);
            // 
            // cmbJobs_000
            // 
            this.cmbJobs_000.AddItemSeparator = ';';
            this.cmbJobs_000.Caption = "";
            this.cmbJobs_000.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbJobs_000.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbJobs_000.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbJobs_000.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbJobs_000.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbJobs_000.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbJobs_000.Images"))));
            this.cmbJobs_000.Location = new System.Drawing.Point(392, 214);
            this.cmbJobs_000.MatchEntryTimeout = ((long)(2000));
            this.cmbJobs_000.MaxDropDownItems = ((short)(5));
            this.cmbJobs_000.MaxLength = 32767;
            this.cmbJobs_000.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbJobs_000.Name = "cmbJobs_000";
            this.cmbJobs_000.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbJobs_000.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbJobs_000.Size = new System.Drawing.Size(160, 21);
            this.cmbJobs_000.TabIndex = 4;
            this.cmbJobs_000.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbJobs_000.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbJobs_000.PropBag = resources.GetString("cmbJobs_000.PropBag");
            // 
            // TDBKeyPayBusiness
            // 
            this.TDBKeyPayBusiness.AutoSize = false;
            this.TDBKeyPayBusiness.Enabled = false;
            this.TDBKeyPayBusiness.ImagePadding = new System.Windows.Forms.Padding(0);
            this.TDBKeyPayBusiness.Location = new System.Drawing.Point(392, 37);
            this.TDBKeyPayBusiness.Name = "TDBKeyPayBusiness";
            this.TDBKeyPayBusiness.Size = new System.Drawing.Size(160, 24);
            this.TDBKeyPayBusiness.TabIndex = 0;
            this.TDBKeyPayBusiness.Tag = null;
            this.TDBKeyPayBusiness.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TDBKeyPayBusiness.VerticalAlign = C1.Win.C1Input.VerticalAlignEnum.Center;
            this.TDBKeyPayBusiness.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.TDBKeyPayBusiness.ValueChanged += new System.EventHandler(this.TDBKeyPayBusiness_ValueChanged);
            this.TDBKeyPayBusiness.TextChanged += new System.EventHandler(this.TDBKeyPayBusiness_TextChanged);
            // 
            // TDBCoyBranch
            // 
            this.TDBCoyBranch.AutoSize = false;
            this.TDBCoyBranch.Enabled = false;
            this.TDBCoyBranch.ImagePadding = new System.Windows.Forms.Padding(0);
            this.TDBCoyBranch.Location = new System.Drawing.Point(392, 93);
            this.TDBCoyBranch.Name = "TDBCoyBranch";
            this.TDBCoyBranch.Size = new System.Drawing.Size(160, 24);
            this.TDBCoyBranch.TabIndex = 1;
            this.TDBCoyBranch.Tag = null;
            this.TDBCoyBranch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TDBCoyBranch.VerticalAlign = C1.Win.C1Input.VerticalAlignEnum.Center;
            this.TDBCoyBranch.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // lblNameGL_001
            // 
            this.lblNameGL_001.Location = new System.Drawing.Point(556, 420);
            this.lblNameGL_001.Name = "lblNameGL_001";
            this.lblNameGL_001.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblNameGL_001.Size = new System.Drawing.Size(422, 24);
            this.lblNameGL_001.TabIndex = 34;
            this.lblNameGL_001.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameCC_001
            // 
            this.lblNameCC_001.Location = new System.Drawing.Point(556, 392);
            this.lblNameCC_001.Name = "lblNameCC_001";
            this.lblNameCC_001.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblNameCC_001.Size = new System.Drawing.Size(422, 24);
            this.lblNameCC_001.TabIndex = 33;
            this.lblNameCC_001.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameJobs_001
            // 
            this.lblNameJobs_001.Location = new System.Drawing.Point(556, 364);
            this.lblNameJobs_001.Name = "lblNameJobs_001";
            this.lblNameJobs_001.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblNameJobs_001.Size = new System.Drawing.Size(422, 24);
            this.lblNameJobs_001.TabIndex = 32;
            this.lblNameJobs_001.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameSup_001
            // 
            this.lblNameSup_001.Location = new System.Drawing.Point(556, 336);
            this.lblNameSup_001.Name = "lblNameSup_001";
            this.lblNameSup_001.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblNameSup_001.Size = new System.Drawing.Size(422, 24);
            this.lblNameSup_001.TabIndex = 31;
            this.lblNameSup_001.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameGL_000
            // 
            this.lblNameGL_000.Location = new System.Drawing.Point(556, 270);
            this.lblNameGL_000.Name = "lblNameGL_000";
            this.lblNameGL_000.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblNameGL_000.Size = new System.Drawing.Size(422, 24);
            this.lblNameGL_000.TabIndex = 30;
            this.lblNameGL_000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameCC_000
            // 
            this.lblNameCC_000.Location = new System.Drawing.Point(556, 242);
            this.lblNameCC_000.Name = "lblNameCC_000";
            this.lblNameCC_000.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblNameCC_000.Size = new System.Drawing.Size(422, 24);
            this.lblNameCC_000.TabIndex = 29;
            this.lblNameCC_000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameJobs_000
            // 
            this.lblNameJobs_000.Location = new System.Drawing.Point(556, 214);
            this.lblNameJobs_000.Name = "lblNameJobs_000";
            this.lblNameJobs_000.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblNameJobs_000.Size = new System.Drawing.Size(422, 24);
            this.lblNameJobs_000.TabIndex = 28;
            this.lblNameJobs_000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameSup_000
            // 
            this.lblNameSup_000.Location = new System.Drawing.Point(556, 186);
            this.lblNameSup_000.Name = "lblNameSup_000";
            this.lblNameSup_000.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblNameSup_000.Size = new System.Drawing.Size(422, 24);
            this.lblNameSup_000.TabIndex = 27;
            this.lblNameSup_000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameBank
            // 
            this.lblNameBank.Location = new System.Drawing.Point(593, 121);
            this.lblNameBank.Name = "lblNameBank";
            this.lblNameBank.Size = new System.Drawing.Size(385, 24);
            this.lblNameBank.TabIndex = 26;
            this.lblNameBank.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTaxGL
            // 
            this.lblTaxGL.Location = new System.Drawing.Point(4, 420);
            this.lblTaxGL.Name = "lblTaxGL";
            this.lblTaxGL.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblTaxGL.Size = new System.Drawing.Size(384, 24);
            this.lblTaxGL.TabIndex = 22;
            this.lblTaxGL.Text = "Tax GL";
            this.lblTaxGL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaxCostCentre
            // 
            this.lblTaxCostCentre.Location = new System.Drawing.Point(4, 392);
            this.lblTaxCostCentre.Name = "lblTaxCostCentre";
            this.lblTaxCostCentre.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblTaxCostCentre.Size = new System.Drawing.Size(384, 24);
            this.lblTaxCostCentre.TabIndex = 21;
            this.lblTaxCostCentre.Text = "Tax Cost Centre";
            this.lblTaxCostCentre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaxationOfficeJob
            // 
            this.lblTaxationOfficeJob.Location = new System.Drawing.Point(4, 364);
            this.lblTaxationOfficeJob.Name = "lblTaxationOfficeJob";
            this.lblTaxationOfficeJob.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblTaxationOfficeJob.Size = new System.Drawing.Size(384, 24);
            this.lblTaxationOfficeJob.TabIndex = 20;
            this.lblTaxationOfficeJob.Text = "Taxation Office Job";
            this.lblTaxationOfficeJob.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaxSupplier
            // 
            this.lblTaxSupplier.Location = new System.Drawing.Point(4, 336);
            this.lblTaxSupplier.Name = "lblTaxSupplier";
            this.lblTaxSupplier.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblTaxSupplier.Size = new System.Drawing.Size(384, 24);
            this.lblTaxSupplier.TabIndex = 19;
            this.lblTaxSupplier.Text = "Tax Supplier";
            this.lblTaxSupplier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWagesGL
            // 
            this.lblWagesGL.Location = new System.Drawing.Point(4, 270);
            this.lblWagesGL.Name = "lblWagesGL";
            this.lblWagesGL.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesGL.Size = new System.Drawing.Size(384, 24);
            this.lblWagesGL.TabIndex = 18;
            this.lblWagesGL.Text = "Wages GL";
            this.lblWagesGL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWagesCostCentre
            // 
            this.lblWagesCostCentre.Location = new System.Drawing.Point(4, 242);
            this.lblWagesCostCentre.Name = "lblWagesCostCentre";
            this.lblWagesCostCentre.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesCostCentre.Size = new System.Drawing.Size(384, 24);
            this.lblWagesCostCentre.TabIndex = 17;
            this.lblWagesCostCentre.Text = "Wages Cost Centre";
            this.lblWagesCostCentre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWagesJob
            // 
            this.lblWagesJob.Location = new System.Drawing.Point(4, 214);
            this.lblWagesJob.Name = "lblWagesJob";
            this.lblWagesJob.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesJob.Size = new System.Drawing.Size(384, 24);
            this.lblWagesJob.TabIndex = 16;
            this.lblWagesJob.Text = "Wages Job";
            this.lblWagesJob.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWagesSupplier
            // 
            this.lblWagesSupplier.Location = new System.Drawing.Point(4, 186);
            this.lblWagesSupplier.Name = "lblWagesSupplier";
            this.lblWagesSupplier.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesSupplier.Size = new System.Drawing.Size(384, 24);
            this.lblWagesSupplier.TabIndex = 15;
            this.lblWagesSupplier.Text = "Wages Supplier";
            this.lblWagesSupplier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBank
            // 
            this.lblBank.Location = new System.Drawing.Point(4, 121);
            this.lblBank.Name = "lblBank";
            this.lblBank.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblBank.Size = new System.Drawing.Size(384, 24);
            this.lblBank.TabIndex = 14;
            this.lblBank.Text = "Bank";
            this.lblBank.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCompanyBranch
            // 
            this.lblCompanyBranch.Location = new System.Drawing.Point(4, 93);
            this.lblCompanyBranch.Name = "lblCompanyBranch";
            this.lblCompanyBranch.Size = new System.Drawing.Size(384, 24);
            this.lblCompanyBranch.TabIndex = 13;
            this.lblCompanyBranch.Text = "Company Branch";
            this.lblCompanyBranch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKeyPayBusinessID
            // 
            this.lblKeyPayBusinessID.Location = new System.Drawing.Point(4, 37);
            this.lblKeyPayBusinessID.Name = "lblKeyPayBusinessID";
            this.lblKeyPayBusinessID.Size = new System.Drawing.Size(384, 24);
            this.lblKeyPayBusinessID.TabIndex = 12;
            this.lblKeyPayBusinessID.Text = "KeyPay Business ID";
            this.lblKeyPayBusinessID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbGL_001
            // 
            this.cmbGL_001.AddItemSeparator = ';';
            this.cmbGL_001.Caption = "";
            this.cmbGL_001.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbGL_001.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbGL_001.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbGL_001.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGL_001.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbGL_001.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbGL_001.Images"))));
            this.cmbGL_001.Location = new System.Drawing.Point(392, 420);
            this.cmbGL_001.MatchEntryTimeout = ((long)(2000));
            this.cmbGL_001.MaxDropDownItems = ((short)(5));
            this.cmbGL_001.MaxLength = 32767;
            this.cmbGL_001.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbGL_001.Name = "cmbGL_001";
            this.cmbGL_001.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbGL_001.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbGL_001.Size = new System.Drawing.Size(160, 21);
            this.cmbGL_001.TabIndex = 10;
            this.cmbGL_001.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbGL_001.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbGL_001.PropBag = resources.GetString("cmbGL_001.PropBag");
            // 
            // cmbCC_001
            // 
            this.cmbCC_001.AddItemSeparator = ';';
            this.cmbCC_001.Caption = "";
            this.cmbCC_001.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbCC_001.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbCC_001.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbCC_001.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCC_001.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCC_001.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbCC_001.Images"))));
            this.cmbCC_001.Location = new System.Drawing.Point(392, 392);
            this.cmbCC_001.MatchEntryTimeout = ((long)(2000));
            this.cmbCC_001.MaxDropDownItems = ((short)(5));
            this.cmbCC_001.MaxLength = 32767;
            this.cmbCC_001.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbCC_001.Name = "cmbCC_001";
            this.cmbCC_001.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbCC_001.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbCC_001.Size = new System.Drawing.Size(160, 21);
            this.cmbCC_001.TabIndex = 9;
            this.cmbCC_001.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbCC_001.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbCC_001.PropBag = resources.GetString("cmbCC_001.PropBag");
            // 
            // cmbJobs_001
            // 
            this.cmbJobs_001.AddItemSeparator = ';';
            this.cmbJobs_001.Caption = "";
            this.cmbJobs_001.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbJobs_001.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbJobs_001.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbJobs_001.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbJobs_001.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbJobs_001.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbJobs_001.Images"))));
            this.cmbJobs_001.Location = new System.Drawing.Point(392, 364);
            this.cmbJobs_001.MatchEntryTimeout = ((long)(2000));
            this.cmbJobs_001.MaxDropDownItems = ((short)(5));
            this.cmbJobs_001.MaxLength = 32767;
            this.cmbJobs_001.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbJobs_001.Name = "cmbJobs_001";
            this.cmbJobs_001.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbJobs_001.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbJobs_001.Size = new System.Drawing.Size(160, 21);
            this.cmbJobs_001.TabIndex = 8;
            this.cmbJobs_001.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbJobs_001.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbJobs_001.PropBag = resources.GetString("cmbJobs_001.PropBag");
            // 
            // cmbSup_001
            // 
            this.cmbSup_001.AddItemSeparator = ';';
            this.cmbSup_001.Caption = "";
            this.cmbSup_001.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSup_001.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSup_001.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSup_001.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSup_001.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSup_001.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSup_001.Images"))));
            this.cmbSup_001.Location = new System.Drawing.Point(392, 336);
            this.cmbSup_001.MatchEntryTimeout = ((long)(2000));
            this.cmbSup_001.MaxDropDownItems = ((short)(5));
            this.cmbSup_001.MaxLength = 32767;
            this.cmbSup_001.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSup_001.Name = "cmbSup_001";
            this.cmbSup_001.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSup_001.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSup_001.Size = new System.Drawing.Size(160, 21);
            this.cmbSup_001.TabIndex = 7;
            this.cmbSup_001.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbSup_001.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbSup_001.PropBag = resources.GetString("cmbSup_001.PropBag");
            // 
            // cmbGL_000
            // 
            this.cmbGL_000.AddItemSeparator = ';';
            this.cmbGL_000.Caption = "";
            this.cmbGL_000.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbGL_000.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbGL_000.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbGL_000.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGL_000.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbGL_000.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbGL_000.Images"))));
            this.cmbGL_000.Location = new System.Drawing.Point(392, 270);
            this.cmbGL_000.MatchEntryTimeout = ((long)(2000));
            this.cmbGL_000.MaxDropDownItems = ((short)(5));
            this.cmbGL_000.MaxLength = 32767;
            this.cmbGL_000.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbGL_000.Name = "cmbGL_000";
            this.cmbGL_000.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbGL_000.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbGL_000.Size = new System.Drawing.Size(160, 21);
            this.cmbGL_000.TabIndex = 6;
            this.cmbGL_000.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbGL_000.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbGL_000.PropBag = resources.GetString("cmbGL_000.PropBag");
            // 
            // cmbCC_000
            // 
            this.cmbCC_000.AddItemSeparator = ';';
            this.cmbCC_000.Caption = "";
            this.cmbCC_000.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbCC_000.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbCC_000.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbCC_000.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCC_000.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCC_000.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbCC_000.Images"))));
            this.cmbCC_000.Location = new System.Drawing.Point(392, 242);
            this.cmbCC_000.MatchEntryTimeout = ((long)(2000));
            this.cmbCC_000.MaxDropDownItems = ((short)(5));
            this.cmbCC_000.MaxLength = 32767;
            this.cmbCC_000.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbCC_000.Name = "cmbCC_000";
            this.cmbCC_000.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbCC_000.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbCC_000.Size = new System.Drawing.Size(160, 21);
            this.cmbCC_000.TabIndex = 5;
            this.cmbCC_000.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbCC_000.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbCC_000.PropBag = resources.GetString("cmbCC_000.PropBag");
            // 
            // cmbSup_000
            // 
            this.cmbSup_000.AddItemSeparator = ';';
            this.cmbSup_000.Caption = "";
            this.cmbSup_000.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSup_000.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSup_000.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSup_000.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSup_000.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSup_000.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSup_000.Images"))));
            this.cmbSup_000.Location = new System.Drawing.Point(392, 186);
            this.cmbSup_000.MatchEntryTimeout = ((long)(2000));
            this.cmbSup_000.MaxDropDownItems = ((short)(5));
            this.cmbSup_000.MaxLength = 32767;
            this.cmbSup_000.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSup_000.Name = "cmbSup_000";
            this.cmbSup_000.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSup_000.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSup_000.Size = new System.Drawing.Size(160, 21);
            this.cmbSup_000.TabIndex = 3;
            this.cmbSup_000.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbSup_000.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbSup_000.PropBag = resources.GetString("cmbSup_000.PropBag");
            // 
            // cmbBank
            // 
            this.cmbBank.AddItemSeparator = ';';
            this.cmbBank.Caption = "";
            this.cmbBank.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbBank.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbBank.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbBank.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBank.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbBank.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbBank.Images"))));
            this.cmbBank.Location = new System.Drawing.Point(392, 121);
            this.cmbBank.MatchEntryTimeout = ((long)(2000));
            this.cmbBank.MaxDropDownItems = ((short)(5));
            this.cmbBank.MaxLength = 32767;
            this.cmbBank.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbBank.Name = "cmbBank";
            this.cmbBank.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbBank.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbBank.Size = new System.Drawing.Size(160, 21);
            this.cmbBank.TabIndex = 2;
            this.cmbBank.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbBank.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbBank.PropBag = resources.GetString("cmbBank.PropBag");
            // 
            // checkBoxPostTimesheet
            // 
            this.checkBoxPostTimesheet.AutoSize = true;
            this.checkBoxPostTimesheet.Location = new System.Drawing.Point(392, 585);
            this.checkBoxPostTimesheet.Name = "checkBoxPostTimesheet";
            this.checkBoxPostTimesheet.Size = new System.Drawing.Size(197, 24);
            this.checkBoxPostTimesheet.TabIndex = 20;
            this.checkBoxPostTimesheet.Text = "Post timesheet job costing journals";
            this.checkBoxPostTimesheet.UseVisualStyleBackColor = true;
            this.checkBoxPostTimesheet.Click += new System.EventHandler(this.checkBoxPostTimesheet_Click);
            // 
            // tabSettings
            // 
            this.tabSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabSettings.Controls.Add(this.tabPage1);
            this.tabSettings.Controls.Add(this.tabPage2);
            this.tabSettings.Controls.Add(this.tabPage3);
            this.tabSettings.Location = new System.Drawing.Point(3, 36);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            this.tabSettings.Size = new System.Drawing.Size(987, 702);
            this.tabSettings.TabIndex = 0;
            this.tabSettings.TabStop = false;
            this.tabSettings.SelectedIndexChanged += new System.EventHandler(this.tabSettings_SelectedIndexChanged);
            this.tabSettings.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabSettings_Selecting);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.mainToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonEditEmployee,
            this.btnExit});
            this.mainToolStrip.Location = new System.Drawing.Point(1, 0);
            this.mainToolStrip.Margin = new System.Windows.Forms.Padding(3);
            this.mainToolStrip.Name = "mba1";
            this.mainToolStrip.Padding = new System.Windows.Forms.Padding(4);
            this.mainToolStrip.Size = new System.Drawing.Size(56, 31);
            this.mainToolStrip.TabIndex = 1;
            this.mainToolStrip.Text = "toolStrip1";
            this.mainToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mba1_ItemClicked);
            // 
            // toolStripButtonEditEmployee
            // 
            this.toolStripButtonEditEmployee.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEditEmployee.Image = global::SytaNo.Properties.Resources.edit;
            this.toolStripButtonEditEmployee.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEditEmployee.Name = "toolStripButtonEditEmployee";
            this.toolStripButtonEditEmployee.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonEditEmployee.Text = "toolStripButton1";
            this.toolStripButtonEditEmployee.ToolTipText = "Edit individual employee accounts";
            this.toolStripButtonEditEmployee.Click += new System.EventHandler(this.toolStripButtonEditEmployee_Click);
            // 
            // btnExit
            // 
            this.btnExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(23, 20);
            this.btnExit.Text = "toolStripButton1";
            this.btnExit.ToolTipText = "Exit";
            // 
            // c1Sizer2
            // 
            this.c1Sizer2.Controls.Add(this.labelProgress);
            this.c1Sizer2.GridDefinition = "65.2173913043478:False:False;\t98.6820428336079:False:False;";
            this.c1Sizer2.Location = new System.Drawing.Point(68, 3);
            this.c1Sizer2.Name = "c1Sizer2";
            this.c1Sizer2.Size = new System.Drawing.Size(607, 23);
            this.c1Sizer2.TabIndex = 23;
            this.c1Sizer2.Text = "c1Sizer2";
            // 
            // labelProgress
            // 
            this.labelProgress.AutoSize = true;
            this.labelProgress.Location = new System.Drawing.Point(3, 6);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(0, 13);
            this.labelProgress.TabIndex = 0;
            this.labelProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmDBKeyPaySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(994, 743);
            this.Controls.Add(this.c1Sizer2);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.tabSettings);
            this.Controls.Add(this.tdEmpLiabSup);
            this.Controls.Add(this.tdEmpLiabJob);
            this.Controls.Add(this.tdEmpLiabGL);
            this.Controls.Add(this.tdEmpLiabCC);
            this.Controls.Add(this.tdSuperGL);
            this.Controls.Add(this.tdDedJob);
            this.Controls.Add(this.tdSuperSup);
            this.Controls.Add(this.tdSuperCC);
            this.Controls.Add(this.tdSuperJob);
            this.Controls.Add(this.tdDedCC);
            this.Controls.Add(this.tdDedSup);
            this.Controls.Add(this.tdDedGL);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDBKeyPaySettings";
            this.Text = "Lanvitro KeyPay Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDBKeyPaySettings_FormClosing);
            this.Load += new System.EventHandler(this.frmDBKeyPaySettings_Load);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frDeductions)).EndInit();
            this.frDeductions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FrEmpLiabs)).EndInit();
            this.FrEmpLiabs.ResumeLayout(false);
            this.FrEmpLiabs.PerformLayout();
            this.toolStripEl.ResumeLayout(false);
            this.toolStripEl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frBtnDeductions)).EndInit();
            this.frBtnDeductions.ResumeLayout(false);
            this.frBtnDeductions.PerformLayout();
            this.toolStripDeductions.ResumeLayout(false);
            this.toolStripDeductions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TEmpLiab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TDed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdDedCC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdDedSup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdDedJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdDedGL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdEmpLiabCC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdEmpLiabSup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdEmpLiabJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdEmpLiabGL)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FrSuperanuation)).EndInit();
            this.FrSuperanuation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frmSuperButtons)).EndInit();
            this.frmSuperButtons.ResumeLayout(false);
            this.frmSuperButtons.PerformLayout();
            this.toolStripUpdateSuperannuation.ResumeLayout(false);
            this.toolStripUpdateSuperannuation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tdbDays_002)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdbDays_001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdbDays_000)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TSuper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdSuperCC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdSuperJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdSuperSup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdSuperGL)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FrSetup)).EndInit();
            this.FrSetup.ResumeLayout(false);
            this.FrSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FrRecovery)).EndInit();
            this.FrRecovery.ResumeLayout(false);
            this.FrRecovery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbJobs_002)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCC_002)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGL_002)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbJobs_000)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TDBKeyPayBusiness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TDBCoyBranch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGL_001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCC_001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbJobs_001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSup_001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGL_000)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCC_000)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSup_000)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBank)).EndInit();
            this.tabSettings.ResumeLayout(false);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer2)).EndInit();
            this.c1Sizer2.ResumeLayout(false);
            this.c1Sizer2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
