/*
 * Holds part of a Windows Forms print form. It declares fixed row limits for each printed layout
 * and paper size, and the form's combo boxes, radio buttons, check boxes, labels and panels. It
 * also declares the standard PrintDocument, PrintDialog, PrintPreviewDialog and PageSetupDialog
 * components, and fields for print state, data managers and search results. Dispose releases the
 * component container before the base form cleans up.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;


namespace ElnoZo
{
	public partial class PrintForm : Form
	{
		/// <summary>
		/// Each A4 limit is larger than its B5 counterpart (22 against 18 here), so changing one
		/// paper size leaves the other untouched.
		/// </summary>
		private const int LINE_NUM_TAB_A4 = 22;		// 表示可能行数 A4印刷の場合
        private const int LINE_NUM_TAB_B5 = 18;     // 表示可能行数 B5印刷の場合

        /// <summary>
        /// Cash and bank layouts each have a single value of 27, with no separate A4 and B5 limits.
        /// </summary>
        private const int LINE_NUM_TAB_CASH = 27;       // 現金勘定
        private const int LINE_NUM_TAB_BANK = 27;       // 預金勘定
        private const int LINE_NUM_ACCOUNTTITLE_A4 = 22;    // 科目別 A4
        private const int LINE_NUM_ACCOUNTTITLE_B5 = 18;    // 科目別 B5
        private const int LINE_NUM_ACCOUNTTITLE_COST = 27;  // 現金出納帳

        /// <summary>
        /// The year summary and debit/credit limits are declared only for A4 and have no B5
        /// counterpart.
        /// </summary>
        private const int LINE_NUM_YEARACCOUNTTITLE_A4 = 36;
		private const int LINE_NUM_DEBT_CREDIT_A4	= 4;
        /// <summary>
        /// Search allows one row fewer than the tab layout on each paper: 21 against 22 on A4, and
        /// 17 against 18 on B5.
        /// </summary>
        private const int LINE_NUM_SEARCH_A4 = 21;
        private const int LINE_NUM_SEARCH_B5 = 17;

        /// <summary>
        /// This container is released in Dispose only on an explicit dispose.
        /// </summary>
        private IContainer components;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private RadioButton radioBtn_Pay;
        private RadioButton radioBtn_YearAccountTitle;
        private RadioButton radioBtn_AccountTitle;
        private RadioButton radioBtn_TabPrint;
        private Button btn_Preview;
        private Button btn_Print;
        private Button btn_Close;
        private Button btn_Top;
        private Label label1;
        private Button btn_Right;
        private Button btn_Left;
        private Button btn_Bottom;
        private Label label2;
        private Label label4;
        private Label label3;
        private Label label_TabKind;
        private Label label_PaperSelect;
        private Label label_PrintMonth1;
        private Label label_TabName;
        private GroupBox groupBoxPrintArea;
        private RadioButton radioBtn_PageEven;
        private RadioButton radioBtn_PageOdd;
        private RadioButton radioBtn_PageAll;
        private CheckBox chkBox_PrintPageNumber;
        private Label label_PrintPageNumber;
        private ComboBox cmBox_StartMonth;
        private ComboBox cmBox_Paper;
        private ComboBox cmBox_TabName;
        private ComboBox cmBox_TabKind;
        private GroupBox groupBoxPrintFace;
        private RadioButton radioBtn_RightHole;
        private RadioButton radioBtn_LeftHole;
        private RadioButton radioBtn_Debtor;
        private RadioButton radioBtn_Creditor;
        private RadioButton radioBtn_Both;
        private Label label_NoSettings;
        private Label label_PrintMonth3;
        private Label label_PrintMonth2;
        private ComboBox cmBox_EndMonth;
        private ComboBox cmBox_AccountTitle;
        private Label label_AccountTitle;
        private PrintDocument printDocument;
        private PrintDialog printDialog;
        private PrintPreviewDialog printPreviewDialog;
        private ComboBox cmBox_FontSize;
        private Label label_FontSize;
        private PageSetupDialog pageSetupDialog1;
        private Label label_AdjustY;
        private Label label_AdjustX;
        private Panel panel1;
        private Panel panel2;
        private CheckBox chkBox_NoTitle;
        private Label label_NoTitle;
        private CheckBox chkBox_AccountingPeriod;
        private CheckBox chkBox_PrintCompany;
        private CheckBox chkBox_PrintMonth;
        private Label label_PrintCompany;
        private Label label_PrintMonth;
        private Label label_AccountingPeriod;

		private int printState;
		private bool flgPrint;		// 印刷 or プレビューフラグ　 true:印刷 false:ﾌﾟﾚﾋﾞｭｰ

        private ElnoZoDatasetMgr dataset;
        private OptionDataMgr optiondataset;
        private List<TransactionData> searchData;
        private string searchStr;

        /// <summary>
        /// The container is disposed only when disposing is true, and is skipped if it was never
        /// created. base.Dispose runs in every case, so the form's own resources are always
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
