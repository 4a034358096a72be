/*
 * Drives the print settings dialog, which chooses what to print and how before anything is sent to
 * the printer or preview. The two constructors fill the combo boxes and the index-parallel lists
 * behind them, then set a print mode. In the general constructor these are ledger kinds, account
 * titles and the twelve months of the fiscal period, and saved check box options are restored. The
 * mode radio buttons store a PRINT_STATE value in printState, and CHANGE_STATUS dispatches on it
 * to one layout method that shows, hides or enables the controls for that mode. The Print and
 * Preview buttons reset PrintData, build the page data with makePrintData and set flgPrint before
 * printing or previewing. Closing the dialog writes the check box states back to the option data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace ElnoZo {
    public partial class PrintForm : Form {

        #region members
        /// <summary>
        /// Holds the TAB_KIND value for each cmBox_TabKind entry in the same order, so
        /// cmBox_TabKind.SelectedIndex indexes straight into it. Only the general constructor fills
        /// it.
        /// </summary>
        List<int> tabKindList = new List<int>();
        /// <summary>
        /// Parallel to cmBox_TabName items: entry i is the TabData whose name is item i.
        /// cmBox_TabName_ItemSet clears and rebuilds both together.
        /// </summary>
        List<TabData> tabList = new List<TabData>();
        /// <summary>
        /// Parallel to cmBox_AccountTitle items, filled in the same loop, so the combo index
        /// selects the matching AccountTitleData.
        /// </summary>
        List<AccountTitleData> accountTitleList = new List<AccountTitleData>();
        #endregion

        #region constructor
        /// <summary>
        /// 印刷モードのコンストラクタ
        /// </summary>
        /// <param name="elnoZoDataset">DBデータ</param>
        public PrintForm(ElnoZoDatasetMgr elnoZoDataset, OptionDataMgr optionDataset) {
            // The data managers are stored before any setup below, because cmBox_TabName_ItemSet,
            // reached through DefaultStatus, reads dataset.tab.
            dataset = elnoZoDataset;
            optiondataset = optionDataset;
            InitializeComponent();
            //帳簿の種類選択セットアップ
            //現金出納帳
            tabKindList.Add((int)TAB_KIND.CASH);
            // Each label is added right after its kind value. Adding to one list without the other
            // would make cmBox_TabName_ItemSet filter by the wrong kind.
            cmBox_TabKind.Items.Add("現金出納帳");
            //小口現金出納帳
            tabKindList.Add((int)TAB_KIND.PETTY_CASH);
            cmBox_TabKind.Items.Add("小口現金出納帳");
            //預金出納帳
            tabKindList.Add((int)TAB_KIND.CREDIT);
            cmBox_TabKind.Items.Add("預金出納帳");
            //売掛帳
            tabKindList.Add((int)TAB_KIND.CREDIT_SALES);
            cmBox_TabKind.Items.Add("売掛帳");
            //買掛帳
            tabKindList.Add((int)TAB_KIND.PAYABLE);
            cmBox_TabKind.Items.Add("買掛帳");
            //セットアップ
            cmBox_TabKind.SelectedIndex = 0;
            //勘定科目一覧印刷科目選択セットアップ
            AccountTitleData accountTitle;
            String errMsg;
            String logMsg;
            // Fetches each account title by its order t, passing TAB_KIND.CASH, and appends it to
            // both the list and the combo so their indices stay aligned.
            for (uint t = 0; t < dataset.accountTitle.count; t++) {
                dataset.accountTitle.getByOrder(out errMsg, out logMsg, out accountTitle, (int)TAB_KIND.CASH, t);
                accountTitleList.Add(accountTitle);
                cmBox_AccountTitle.Items.Add(accountTitle.name);
            }
            // Needs at least one account title. On an empty combo, setting index 0 throws
            // ArgumentOutOfRangeException.
            cmBox_AccountTitle.SelectedIndex = 0;
            //帳簿出力期間設定
            CompanyData compData;
            dataset.companyData.get(out errMsg, out logMsg, out compData);
            cmBox_StartMonth.Items.Clear();
            cmBox_EndMonth.Items.Clear();
            // i runs from -1 to 10, so twelve entries start at compData.month and wrap. For month
            // 4: i=-1 gives (3%12)+1 = 4, i=8 gives (12%12)+1 = 1, and i=10 gives (14%12)+1 = 3,
            // so the list reads 4月…12月, 1月…3月. C# remainder keeps the sign, so this holds only for
            // month 1 to 12; month 0 would yield "0月" first.
            for (int i = -1; i < 11; i++) {
                cmBox_StartMonth.Items.Add(((compData.month + i) % 12 + 1) + "月");
                cmBox_EndMonth.Items.Add(((compData.month + i) % 12 + 1) + "月");
            }
            // Index order is the chronological order within the period, which is why the start/end
            // handlers compare SelectedIndex values directly.
            cmBox_StartMonth.SelectedIndex = 0;
            cmBox_EndMonth.SelectedIndex = 0;
            //印刷サイズコンボボックスの初期位置セットアップ
            cmBox_FontSize.SelectedIndex = 0;
            //印刷プレビューダイアログの設定
            setPrintPreviewDialog();
            // Restores the flags that btn_Close_Click saves through setPrintSettings.
            // chkBox_NoTitle maps to printTabName.
            chkBox_PrintPageNumber.Checked=optiondataset.printPageNum;
            chkBox_PrintCompany.Checked=optiondataset.printCompany;
            chkBox_AccountingPeriod.Checked=optiondataset.printAccountingPeriod;
            chkBox_PrintMonth.Checked=optiondataset.printMonth;
            chkBox_NoTitle.Checked=optiondataset.printTabName;
            //印刷状態の初期化
            DefaultStatus();
        }
        /// <summary>
        /// 検索印刷モードのコンストラクタ
        /// </summary>
        /// <param name="elnoZoDataset">DBデータ</param>
        /// <param name="searchDataList">検索結果データ</param>
        /// <param name="strSearch">検索文字列</param>
        public PrintForm(ElnoZoDatasetMgr elnoZoDataset, List<TransactionData> searchDataList, String strSearch, OptionDataMgr optionDataset) {
            // The search-mode constructor leaves tabKindList, accountTitleList and the month
            // combos empty. Its layout hides every control that would read them.
            dataset = elnoZoDataset;
            optiondataset=optionDataset;
            searchData = searchDataList;
            searchStr = strSearch;
            InitializeComponent();
            //「もっと詳しく」パネルを非表示にする
            panel1.Visible = false;
            //印刷サイズコンボボックスの初期位置セットアップ
            cmBox_FontSize.SelectedIndex = 0;
            //印刷プレビューダイアログの設定
            setPrintPreviewDialog();
            //検索印刷モードの印刷状態に変更
            SearchPrintStatus();
            // Set after SearchPrintStatus. CHANGE_STATUS has no SEARCH case, so this state never
            // re-runs a layout method.
            printState = (int)PRINT_STATE.SEARCH;
        }
        #endregion

        #region セットアップ関連
        /// <summary>
        /// 印刷プレビューダイアログの初期設定
        /// </summary>
        /// 〔注〕この処理はコンストラクタ内で行い、Loadイベント内では行わないこと
        /// 　　　Loadイベント内で行った場合、印刷プレビューを表示した時に
        /// 　　　プレビューウインドウが一瞬(0.5秒くらい)巨大に表示される
        private void setPrintPreviewDialog() {
            //親フォームの中央に表示
            printPreviewDialog.StartPosition = FormStartPosition.CenterParent;
            //最大化で表示
            printPreviewDialog.WindowState = FormWindowState.Maximized;
            //戻るボタンを非表示
            printPreviewDialog.ControlBox = false;
            //ツールバーのフォントと高さを設定
            ToolStrip toolstrip = (ToolStrip)printPreviewDialog.Controls["toolStrip1"];
            //印刷ボタンの非表示とページ表示の補正
            if (toolstrip != null) {
                // The controls are found by their names inside PrintPreviewDialog. A missing
                // toolbar skips the block, but the item lookups assume both item names exist.
                toolstrip.Font = new Font("MS ゴシック", 12);
                toolstrip.Height = 30;
                // The preview offers no print button, so printing always goes through
                // btn_Print_Click and its printDialog.
                toolstrip.Items["printToolStripButton"].Visible = false;
                // Placeholder only. btn_Preview_Click overwrites this label with the total page
                // count before each preview.
                toolstrip.Items["pageToolStripLabel"].Text = "ページ中";
            }
        }
        #endregion

        #region 印刷状態セットアップ関連
        /// <summary>
        /// 印刷モード初期状態で使用する
        /// </summary>
        public void DefaultStatus() {
            //最初は帳簿印刷モードから起動
            radioBtn_TabPrint.Checked = true;
            // Defaults: all pages, left binding hole, and "both" for the yearly account mode.
            radioBtn_PageAll.Checked = true;
            radioBtn_LeftHole.Checked = true;
            radioBtn_Both.Checked = true;
            // Applies the ledger layout directly rather than relying on the radio button's
            // CheckedChanged to do it.
            TabPrintStatus();
        }
        /// <summary>
        /// 帳簿印刷状態
        /// </summary>
        public void TabPrintStatus() {
            label_TabKind.Visible = true;
            cmBox_TabKind.Visible = true;
            // Resets to the first kind (cash), so the ledger name list below is rebuilt for that
            // kind.
            cmBox_TabKind.SelectedIndex = 0;

            label_AccountTitle.Visible = false;
            cmBox_AccountTitle.Visible = false;

            label_TabName.Visible = true;
            cmBox_TabName.Visible = true;

            label_PaperSelect.Visible = true;
            cmBox_Paper.Visible = true;
            // Indices 0–1 are plain paper and 2–3 are dedicated ledger paper.
            // cmBox_Paper_SelectionChangeCommitted relies on "index >= 2" to mean dedicated paper.
            cmBox_Paper.Items.Clear();
            cmBox_Paper.Items.Add("Ａ４普通紙");
            cmBox_Paper.Items.Add("Ｂ５普通紙");
            cmBox_Paper.Items.Add("コクヨ金銭出納帳");
            cmBox_Paper.Items.Add("コクヨ銀行勘定帳");
            // A programmatic SelectedIndex change does not raise SelectionChangeCommitted. That is
            // why the enabled states below are set here by hand to the plain-paper state that
            // printConfig_SetEnabled would give.
            cmBox_Paper.SelectedIndex = 0;

            label_PrintMonth1.Visible = true;
            label_PrintMonth2.Visible = true;
            label_PrintMonth3.Visible = true;
            cmBox_StartMonth.Visible = true;
            cmBox_EndMonth.Visible = true;

            chkBox_PrintPageNumber.Visible = true;
            chkBox_PrintPageNumber.Enabled = true;
            label_PrintPageNumber.Visible = true;
            label_PrintPageNumber.Enabled = true;
            chkBox_NoTitle.Text = "帳簿名を印刷しない";
            chkBox_NoTitle.Visible = true;
            // On plain paper, "don't print title" stays disabled. Only B5_KOKUYO paper enables it
            // in printConfig_SetEnabled.
            chkBox_NoTitle.Enabled = false;
            label_NoTitle.Visible = true;
            label_NoTitle.Enabled = false;
            chkBox_PrintMonth.Visible = true;
            chkBox_PrintMonth.Enabled = true;
            label_PrintMonth.Visible = true;
            label_PrintMonth.Enabled = true;
            chkBox_PrintCompany.Visible = true;
            chkBox_PrintCompany.Enabled = true;
            label_PrintCompany.Visible = true;
            label_PrintCompany.Enabled = true;
            chkBox_AccountingPeriod.Visible = true;
            chkBox_AccountingPeriod.Enabled = true;
            label_AccountingPeriod.Visible = true;
            label_AccountingPeriod.Enabled = true;

            groupBoxPrintArea.Visible = true;

            groupBoxPrintFace.Visible = true;
            // The print-face group stays disabled until paper of kind B5_KOKUYO is chosen.
            groupBoxPrintFace.Enabled = false;

            // Re-enables "all pages", which the paper handler disables for dedicated paper.
            radioBtn_PageAll.Enabled = true;

            cmBox_FontSize.Visible = true;
            label_FontSize.Visible = true;

            radioBtn_Creditor.Visible = false;
            radioBtn_Debtor.Visible = false;
            radioBtn_Both.Visible = false;
            label_NoSettings.Visible = false;

            // Rebuilding the ledger names also sets the Print/Preview buttons' enabled state, so
            // this layout does not set them itself.
            cmBox_TabName_ItemSet();
        }
        /// <summary>
        /// 科目別印刷状態
        /// </summary>
        public void AccountTitlePrintStatus() {
            label_TabKind.Visible = false;
            cmBox_TabKind.Visible = false;

            label_AccountTitle.Visible = true;
            cmBox_AccountTitle.Visible = true;

            label_TabName.Visible = false;
            cmBox_TabName.Visible = false;

            label_PaperSelect.Visible = true;
            cmBox_Paper.Visible = true;
            cmBox_Paper.Items.Clear();
            cmBox_Paper.Items.Add("Ａ４普通紙");
            cmBox_Paper.Items.Add("Ｂ５普通紙");
            cmBox_Paper.Items.Add("コクヨ経費明細帳");
            // This list has three entries, so index 2 is the only one that triggers the ">= 2"
            // dedicated-paper rule.
            cmBox_Paper.SelectedIndex=0;

            label_PrintMonth1.Visible = true;
            label_PrintMonth2.Visible = true;
            label_PrintMonth3.Visible = true;
            cmBox_StartMonth.Visible = true;
            cmBox_EndMonth.Visible = true;

            label_PrintPageNumber.Visible = true;
            label_PrintPageNumber.Enabled = true;
            chkBox_PrintPageNumber.Visible = true;
            chkBox_PrintPageNumber.Enabled = true;
            // The same check box is reused with an account-title wording. Its saved value is
            // shared with ledger mode.
            chkBox_NoTitle.Text = "科目名を印刷しない";
            chkBox_NoTitle.Visible = true;
            chkBox_NoTitle.Enabled = false;
            label_NoTitle.Visible = true;
            label_NoTitle.Enabled = false;
            chkBox_PrintMonth.Visible = true;
            chkBox_PrintMonth.Enabled = true;
            label_PrintMonth.Visible = true;
            label_PrintMonth.Enabled = true;
            chkBox_PrintCompany.Visible = true;
            chkBox_PrintCompany.Enabled = true;
            label_PrintCompany.Visible = true;
            label_PrintCompany.Enabled = true;
            chkBox_AccountingPeriod.Visible = true;
            chkBox_AccountingPeriod.Enabled = true;
            label_AccountingPeriod.Visible = true;
            label_AccountingPeriod.Enabled = true;

            groupBoxPrintArea.Visible = true;

            groupBoxPrintFace.Visible = true;
            groupBoxPrintFace.Enabled = false;

            radioBtn_PageAll.Enabled = true;

            cmBox_FontSize.Visible = true;
            label_FontSize.Visible = true;

            radioBtn_Creditor.Visible = false;
            radioBtn_Debtor.Visible = false;
            radioBtn_Both.Visible = false;
            label_NoSettings.Visible = false;

            // Re-enables the buttons, which cmBox_TabName_ItemSet may have disabled when no ledger
            // of the chosen kind existed.
            btn_Print.Enabled = true;
            btn_Preview.Enabled = true;
        }
        /// <summary>
        /// 年度別科目印刷の状態設定
        /// </summary>
        public void YearAccountTitlePrintStatus(){
            // Yearly account mode hides every paper, month, option and range control and shows
            // only the creditor/debtor/both choice.
            label_TabKind.Visible = false;
            cmBox_TabKind.Visible = false;

            label_AccountTitle.Visible = false;
            cmBox_AccountTitle.Visible = false;

            label_TabName.Visible = false;
            cmBox_TabName.Visible = false;

            label_PaperSelect.Visible = false;
            cmBox_Paper.Visible = false;

            label_PrintMonth1.Visible = false;
            label_PrintMonth2.Visible = false;
            label_PrintMonth3.Visible = false;
            cmBox_StartMonth.Visible = false;
            cmBox_EndMonth.Visible = false;

            label_PrintPageNumber.Visible = false;
            chkBox_PrintPageNumber.Visible = false;
            chkBox_NoTitle.Visible = false;
            label_NoTitle.Visible = false;
            chkBox_PrintMonth.Visible = false;
            label_PrintMonth.Visible = false;
            chkBox_PrintCompany.Visible = false;
            label_PrintCompany.Visible = false;
            chkBox_AccountingPeriod.Visible = false;
            label_AccountingPeriod.Visible = false;

            groupBoxPrintArea.Visible = false;

            groupBoxPrintFace.Visible = false;

            cmBox_FontSize.Visible = false;
            label_FontSize.Visible = false;

            // These radio buttons appear only in this mode. DefaultStatus pre-selects
            // radioBtn_Both.
            radioBtn_Creditor.Visible = true;
            radioBtn_Debtor.Visible = true;
            radioBtn_Both.Visible = true;
            label_NoSettings.Visible = false;

            btn_Print.Enabled = true;
            btn_Preview.Enabled = true;
        }
        /// <summary>
        /// 1ページに複数帳簿印刷する時の印刷状態設定
        /// </summary>
        public void PayPrintStatus() {
            label_TabKind.Visible = false;
            cmBox_TabKind.Visible = false;

            label_AccountTitle.Visible = false;
            cmBox_AccountTitle.Visible = false;

            label_TabName.Visible = false;
            cmBox_TabName.Visible = false;

            label_PaperSelect.Visible = false;
            cmBox_Paper.Visible = false;

            label_PrintMonth1.Visible = false;
            label_PrintMonth2.Visible = false;
            label_PrintMonth3.Visible = false;
            cmBox_StartMonth.Visible = false;
            cmBox_EndMonth.Visible = false;

            label_PrintPageNumber.Visible = false;
            chkBox_PrintPageNumber.Visible = false;
            chkBox_NoTitle.Visible = false;
            label_NoTitle.Visible = false;
            chkBox_PrintMonth.Visible = false;
            label_PrintMonth.Visible = false;
            chkBox_PrintCompany.Visible = false;
            label_PrintCompany.Visible = false;
            chkBox_AccountingPeriod.Visible = false;
            label_AccountingPeriod.Visible = false;

            groupBoxPrintArea.Visible = false;

            groupBoxPrintFace.Visible = false;

            cmBox_FontSize.Visible = false;
            label_FontSize.Visible = false;

            radioBtn_Creditor.Visible = false;
            radioBtn_Debtor.Visible = false;
            radioBtn_Both.Visible = false;
            // Multi-ledger mode shows no options, only the label saying there are no settings, and
            // leaves printing enabled.
            label_NoSettings.Visible = true;

            btn_Print.Enabled = true;
            btn_Preview.Enabled = true;
        }
        /// <summary>
        /// 検索結果印刷の状態設定
        /// </summary>
        public void SearchPrintStatus() {
            label_TabKind.Visible = false;
            cmBox_TabKind.Visible = false;

            label_AccountTitle.Visible = false;
            cmBox_AccountTitle.Visible = false;

            label_TabName.Visible = false;
            cmBox_TabName.Visible = false;

            label_PaperSelect.Visible = true;
            // The paper row is moved to fixed coordinates near the top, since the rows above it
            // are hidden. No other layout method in this file moves it back.
            label_PaperSelect.Location = new Point(34, 40);
            cmBox_Paper.Visible = true;
            cmBox_Paper.Location = new Point(122, 37);
            cmBox_Paper.Items.Clear();
            cmBox_Paper.Items.Add("Ａ４普通紙");
            cmBox_Paper.Items.Add("Ｂ５普通紙");
            cmBox_Paper.SelectedIndex = 0;

            label_PrintMonth1.Visible = false;
            label_PrintMonth2.Visible = false;
            label_PrintMonth3.Visible = false;
            cmBox_StartMonth.Visible = false;
            cmBox_EndMonth.Visible = false;

            label_PrintPageNumber.Visible = true;
            chkBox_PrintPageNumber.Visible = true;
            chkBox_NoTitle.Visible = false;
            label_NoTitle.Visible = false;
            chkBox_PrintMonth.Visible = false;
            label_PrintMonth.Visible = false;
            chkBox_PrintCompany.Visible = true;
            label_PrintCompany.Visible = true;
            chkBox_AccountingPeriod.Visible = true;
            label_AccountingPeriod.Visible = true;

            groupBoxPrintArea.Visible = true;
            // Forces "all pages". The face group is hidden and this mode offers no dedicated
            // paper.
            radioBtn_PageAll.Checked = true;

            groupBoxPrintFace.Visible = false;

            cmBox_FontSize.Visible = true;
            label_FontSize.Visible = true;

            radioBtn_Creditor.Visible = false;
            radioBtn_Debtor.Visible = false;
            radioBtn_Both.Visible = false;
            label_NoSettings.Visible = false;

            btn_Print.Enabled = true;
            btn_Preview.Enabled = true;
            //印刷ダイアログの大きさ補正
            Size size = Size;
            size.Height -= panel1.Height;
            this.MinimumSize = size;
            this.MaximumSize = size;
            Size = size;
        }
        /// <summary>
        /// 印刷状態変更
        /// </summary>
        public void CHANGE_STATUS() {
            // Maps printState to its layout method. Any other value, such as SEARCH, leaves the
            // layout unchanged.
            switch (printState) {
                case (int)PRINT_STATE.TAB:
                    TabPrintStatus();
                    break;
                case (int)PRINT_STATE.ACCOUNTTITLE:
                    AccountTitlePrintStatus();
                    break;
                case (int)PRINT_STATE.YEARACCOUNTTITLE:
                    YearAccountTitlePrintStatus();
                    break;
                case (int)PRINT_STATE.DEBT_CREDIT:
                    PayPrintStatus();
                    break;
                default: break;
            }
            return;
        }



        //帳簿印刷モードに変更
        private void radioButtonTabPrint_CheckedChanged(object sender, EventArgs e) {
            // CheckedChanged fires on both checking and unchecking. Each handler sets its own
            // state and applies the layout; this one only when it is checked.
            //選択が外れた時は帳簿の確認をせず、選んだモードの処理に任せる
            if (!radioBtn_TabPrint.Checked) {
                return;
            }
            // Reached only when this button becomes checked, so ledger mode is applied once per
            // selection.
            printState = (int)PRINT_STATE.TAB;
            CHANGE_STATUS();
        }
        //科目別印刷モードに変更
        private void radioButtonAccountTitle_CheckedChanged(object sender, EventArgs e) {
            // This handler does not test Checked, so it also runs when its button is unchecked,
            // setting ACCOUNTTITLE and applying that layout.
            printState = (int)PRINT_STATE.ACCOUNTTITLE;
            CHANGE_STATUS();
        }
        //年度別科目印刷モードに変更
        private void radioButtonYearAccountTitle_CheckedChanged(object sender, EventArgs e) {
            printState = (int)PRINT_STATE.YEARACCOUNTTITLE;
            CHANGE_STATUS();
        }
        /// <summary>
        /// Same pattern for the multi-ledger mode: the state is set and the layout applied on both
        /// check and uncheck.
        /// </summary>
        private void radioButtonPay_CheckedChanged(object sender, EventArgs e) {
            printState = (int)PRINT_STATE.DEBT_CREDIT;
            CHANGE_STATUS();
        }
        /// <summary>
        /// 帳簿名の選択肢を作る
        /// </summary>
        private void cmBox_TabName_ItemSet() {
            // Both the list and the combo are cleared together to keep index i of each referring
            // to the same ledger.
            tabList.Clear();
            cmBox_TabName.Items.Clear();
            TabData data;
            String errMsg;
            String logMsg;
            for (uint t = 0; t < dataset.tab.count; t++) {
                dataset.tab.getByOrder(out errMsg, out logMsg, out data, t);
                // Keeps only ledgers whose kind equals the selected kind. This requires
                // cmBox_TabKind to have a valid selection and tabKindList to be filled.
                if (tabKindList[cmBox_TabKind.SelectedIndex] == data.kind) {
                    tabList.Add(data);
                    cmBox_TabName.Items.Add(data.name);
                }
            }
            // With no ledger of this kind, the name combo is left empty and Print/Preview are
            // disabled until another kind finds one.
            if (tabList.Count == 0) {
                MessageBox.Show("帳簿が作成されていません", "確認");
                btn_Print.Enabled = false;
                btn_Preview.Enabled = false;
                return;
            }
            // At least one ledger exists here, so index 0 is valid and the buttons can be enabled.
            cmBox_TabName.SelectedIndex = 0;
            btn_Print.Enabled = true;
            btn_Preview.Enabled = true;
        }
        #endregion

        #region 印刷

        #region event
        /// <summary>
        /// 帳簿の種類が変更された(帳簿名選択肢の作り直し)
        /// </summary>
        private void cmBox_TabKind_SelectionChangeCommitted(object sender, EventArgs e) {
            // Fires only on user selection, so programmatic index changes do not rebuild the name
            // list.
            cmBox_TabName_ItemSet();
        }
        /// <summary>
        /// 帳簿出力期間(開始月)に値を選択時
        /// </summary>
        private void cmBox_StartMonth_SelectionChangeCommitted(object sender, EventArgs e) {
            //もし開始月に誤りがあったら即座に訂正する
            if (cmBox_StartMonth.SelectedIndex > cmBox_EndMonth.SelectedIndex) {
                // Keeps start ≤ end by pulling the end up. With start index 5 and end index 2, the
                // end becomes 5 and a single month is printed.
                cmBox_EndMonth.SelectedIndex = cmBox_StartMonth.SelectedIndex;
            }
        }
        /// <summary>
        /// 帳簿出力期間(終了月)に値を選択時
        /// </summary>
        private void cmBox_EndMonth_SelectionChangeCommitted(object sender, EventArgs e) {
            //もし終了月に誤りがあったら即座に訂正する
            if (cmBox_StartMonth.SelectedIndex > cmBox_EndMonth.SelectedIndex) {
                // The mirror rule: an end before the start pulls the start back to the end.
                cmBox_StartMonth.SelectedIndex = cmBox_EndMonth.SelectedIndex;
            }
        }
        /// <summary>
        /// 用紙(コクヨ)選択時
        /// </summary>
        private void cmBox_Paper_SelectionChangeCommitted(object sender, EventArgs e) {
            // Both checks ask getPrintPaperKind for the current paper kind before the page-range
            // rule below.
            groupBoxPrintFace_SetEnabled();
            printConfig_SetEnabled();
            // Dedicated paper cannot use "all pages": a checked "all" is moved to odd pages and
            // the option is disabled. Choosing plain paper re-enables it.
            if (cmBox_Paper.SelectedIndex >= 2) {
                if (radioBtn_PageAll.Checked) {
                    radioBtn_PageOdd.Checked = true;
                }
                radioBtn_PageAll.Enabled = false;
            } else {
                radioBtn_PageAll.Enabled = true;
            }
        }
        /// <summary>
        /// 用紙の種類に応じて印刷面の選択を有効/無効にする
        /// </summary>
        private void groupBoxPrintFace_SetEnabled() {
            // Only paper kind B5_KOKUYO lets the user pick the print face.
            int paperKind = getPrintPaperKind();
            if (paperKind == (int)PAPER_KIND.B5_KOKUYO) {
                groupBoxPrintFace.Enabled = true;
            } else {
                groupBoxPrintFace.Enabled = false;
            }
        }
        /// <summary>
        /// 専用帳簿の用紙で○○印刷しないを変更可能にする
        /// </summary>
        private void printConfig_SetEnabled() {
            int paperKind = getPrintPaperKind();
            // On B5_KOKUYO paper only "don't print title" is editable. Page number, month, company
            // and period options are disabled; the else branch reverses every one.
            if (paperKind == (int)PAPER_KIND.B5_KOKUYO) {
                chkBox_PrintPageNumber.Enabled = false;
                label_PrintPageNumber.Enabled = false;
                chkBox_NoTitle.Enabled = true;
                label_NoTitle.Enabled = true;
                chkBox_PrintMonth.Enabled = false;
                label_PrintMonth.Enabled = false;
                chkBox_PrintCompany.Enabled = false;
                label_PrintCompany.Enabled = false;
                chkBox_AccountingPeriod.Enabled = false;
                label_AccountingPeriod.Enabled = false;
            } else {
                chkBox_PrintPageNumber.Enabled = true;
                label_PrintPageNumber.Enabled = true;
                chkBox_NoTitle.Enabled = false;
                label_NoTitle.Enabled = false;
                chkBox_PrintMonth.Enabled = true;
                label_PrintMonth.Enabled = true;
                chkBox_PrintCompany.Enabled = true;
                label_PrintCompany.Enabled = true;
                chkBox_AccountingPeriod.Enabled = true;
                label_AccountingPeriod.Enabled = true;
            }
        }

        #region 位置調整ボタン
        private void btn_Top_Click(object sender, EventArgs e) {
            // The label text serves as the offset counter and changes by 1 per click; Top
            // decrements Y. Int32.Parse throws FormatException if the text is not an integer.
            label_AdjustY.Text = (Int32.Parse(label_AdjustY.Text) - 1).ToString();
        }

        private void btn_Bottom_Click(object sender, EventArgs e) {
            // Bottom increments the Y offset by 1.
            label_AdjustY.Text = (Int32.Parse(label_AdjustY.Text) + 1).ToString();
        }

        private void btn_Left_Click(object sender, EventArgs e) {
            // Left decrements the X offset by 1.
            label_AdjustX.Text = (Int32.Parse(label_AdjustX.Text) - 1).ToString();
        }

        private void btn_Right_Click(object sender, EventArgs e) {
            // Right increments the X offset by 1.
            label_AdjustX.Text = (Int32.Parse(label_AdjustX.Text) + 1).ToString();
        }
        #endregion

        #region ボタン
        /// <summary>
        /// 印刷ダイアログ終了
        /// </summary>
        private void btn_Close_Click(object sender, EventArgs e) {
            string errMsg, logMsg;
            // Saves all five check boxes, including ones hidden in the current mode, in the order
            // pageNum, company, period, month, noTitle.
            optiondataset.setPrintSettings(out errMsg, out logMsg, chkBox_PrintPageNumber.Checked, chkBox_PrintCompany.Checked, chkBox_AccountingPeriod.Checked, chkBox_PrintMonth.Checked, chkBox_NoTitle.Checked);
            Close();
        }
        /// <summary>
        /// 印刷ボタン
        /// </summary>
        private void btn_Print_Click(object sender, EventArgs e) {
            // Nothing is built or printed unless the user confirms printDialog.
            DialogResult result = printDialog.ShowDialog(this);
            if (result == DialogResult.OK) {
                // PrintData is reset before makePrintData fills it. A false result means no data
                // in the chosen range, and printing stops.
                PrintData.init();
                if(!makePrintData()) {
                    MessageBox.Show("指定した印刷条件の範囲に\nデータが存在しない為、印刷が出来ません", "確認");
                    return;
                }
                //Document.Print()時にPrintPageイベントを発生させる
                flgPrint = true;
                // Print raises the PrintPage event, which reads flgPrint.
                printDocument.Print();
            }
        }
        /// <summary>
        /// 印刷プレビューダイアログスタート
        /// </summary>
        private void btn_Preview_Click(object sender, EventArgs e) {
            // Preview rebuilds the data the same way as printing, so both always start from a
            // fresh PrintData.
            PrintData.init();
            if (!makePrintData()) {
                MessageBox.Show("指定した印刷条件の範囲に\nデータが存在しない為、印刷が出来ません", "確認");
                return;
            }
            //プレビュー上部の総ページ数表示を編集する
            ToolStrip toolstrip = (ToolStrip)printPreviewDialog.Controls["toolStrip1"];
            if (toolstrip != null) {
                // Shows the total from PrintData.printPageNum, e.g. "全3ページ（奇数ページのみ印刷）" when odd
                // pages are chosen. The suffix is added only in ledger and account-title modes.
                String str = "全" + PrintData.printPageNum.ToString() + "ページ";
                if (radioBtn_TabPrint.Checked || radioBtn_AccountTitle.Checked) {
                    if (radioBtn_PageOdd.Checked) {
                        str += "（奇数ページのみ印刷）";
                    } else if (radioBtn_PageEven.Checked) {
                        str += "（偶数ページのみ印刷）";
                    }
                }
                toolstrip.Items["pageToolStripLabel"].Text = str;
            }
            //プレビュー表示であることを示す
            flgPrint = false;
            //プレビューが差し替えた印刷コントローラを元に戻す
            PrintController printController = printDocument.PrintController;
            // The controller is captured before ShowDialog and put back after it. Otherwise
            // printDocument would keep the preview's controller for the next Print.
            printPreviewDialog.ShowDialog();
            printDocument.PrintController = printController;
        }
        #endregion
        #endregion
        #endregion
    }
}
