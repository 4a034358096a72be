/*
 * Draws a two-sided balance chart of account tab balances for a chosen month, both on screen and
 * on A4 landscape paper. The constructor fills the month combo box starting from the company's
 * month value. Committing a new selection only invalidates the picture box. Each paint or print
 * page then rebuilds the two shared lists through makeBalanceSheetData and passes them to
 * BalanceSheet.drawChart. Because the asset and payable fields are cleared and refilled on every
 * draw, they always reflect the current selection. When either list comes out empty, the no-data
 * label is shown and the print button is disabled instead of drawing.
 */
namespace ElnoZo {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Drawing.Printing;
  using CompLib;

  public class ChartForm : Form {

    private IContainer components;

    private PrintPreviewDialog printPreviewDialog3;
    private PrintDocument printDocument_BalanceSheet;
    private PrintDialog printDialog_BalanceSheet;
    private Label label_BalanceSheet;
    private ComboBox cmBox_BalanceSheet;
    private PictureBox pictureBox_BalanceSheet;
    private Label label_NoData_BalanceSheet;
    private Button btn_print_BalanceSheet;
    private Button button3;

    private ElnoZoDatasetMgr dataset;  //データーベースとのやり取りを行うオブジェクト

    private List<BalanceSheetData> dataBalanceSheet_assets = new List<BalanceSheetData>();  //帳簿バランス表左側用
    private List<BalanceSheetData> dataBalanceSheet_payable = new List<BalanceSheetData>();  //帳簿バランス表右側用

    /// <summary>
    /// グラフ等表示画面の初期化
    /// </summary>
    /// <param name="elnoZoDataset">データーベースとのやり取りを行うオブジェクト</param>
    public ChartForm(ElnoZoDatasetMgr elnoZoDataset) {
      InitializeComponent();

      dataset = elnoZoDataset;

      //表示月計算
      string errMsg, logMsg;
      CompanyData company_data;
      dataset.companyData.get(out errMsg, out logMsg, out company_data);

      cmBox_BalanceSheet.Items.Clear();
      // Builds twelve month labels counting forward from the company's month value and wrapping
      // after 12. With month 4 the items run 4月, 5月, … 12月, 1月, 2月, 3月, so index 0 is that month
      // itself.
      for (int i = -1; i < 11; ++i) {
        cmBox_BalanceSheet.Items.Add((company_data.month + i) % 12 + 1 + "月");
      }
      // An item must be selected because makeBalanceSheetData and both titles derive the month
      // offset from SelectedIndex, and the titles cut the last character off the combo text.
      cmBox_BalanceSheet.SelectedIndex = 0;

    }

    #region Windows フォーム デザイナで生成されたコード
    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartForm));
      this.printPreviewDialog3 = new System.Windows.Forms.PrintPreviewDialog();
      this.printDocument_BalanceSheet = new System.Drawing.Printing.PrintDocument();
      this.printDialog_BalanceSheet = new System.Windows.Forms.PrintDialog();
      this.label_BalanceSheet = new System.Windows.Forms.Label();
      this.cmBox_BalanceSheet = new System.Windows.Forms.ComboBox();
      this.pictureBox_BalanceSheet = new System.Windows.Forms.PictureBox();
      this.label_NoData_BalanceSheet = new System.Windows.Forms.Label();
      this.btn_print_BalanceSheet = new System.Windows.Forms.Button();
      this.button3 = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BalanceSheet)).BeginInit();
      this.SuspendLayout();
      // 
      // printPreviewDialog3
      // 
      this.printPreviewDialog3.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this.printPreviewDialog3.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this.printPreviewDialog3.ClientSize = new System.Drawing.Size(400, 300);
      this.printPreviewDialog3.Document = this.printDocument_BalanceSheet;
      this.printPreviewDialog3.Enabled = true;
      this.printPreviewDialog3.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog3.Icon")));
      this.printPreviewDialog3.Name = "printPreviewDialog1";
      this.printPreviewDialog3.Visible = false;
      // 
      // printDocument_BalanceSheet
      // 
      this.printDocument_BalanceSheet.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_BalanceSheet_PrintPage);
      // 
      // printDialog_BalanceSheet
      // 
      this.printDialog_BalanceSheet.Document = this.printDocument_BalanceSheet;
      this.printDialog_BalanceSheet.UseEXDialog = true;
      // 
      // label_BalanceSheet
      // 
      this.label_BalanceSheet.AutoSize = true;
      this.label_BalanceSheet.Location = new System.Drawing.Point(24, 463);
      this.label_BalanceSheet.Name = "label_BalanceSheet";
      this.label_BalanceSheet.Size = new System.Drawing.Size(56, 16);
      this.label_BalanceSheet.TabIndex = 6;
      this.label_BalanceSheet.Text = "表示月";
      // 
      // cmBox_BalanceSheet
      // 
      this.cmBox_BalanceSheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmBox_BalanceSheet.FormattingEnabled = true;
      this.cmBox_BalanceSheet.Location = new System.Drawing.Point(85, 459);
      this.cmBox_BalanceSheet.Name = "cmBox_BalanceSheet";
      this.cmBox_BalanceSheet.Size = new System.Drawing.Size(60, 24);
      this.cmBox_BalanceSheet.TabIndex = 7;
      this.cmBox_BalanceSheet.SelectionChangeCommitted += new System.EventHandler(this.cmBox_BalanceSheet_SelectionChangeCommitted);
      // 
      // pictureBox_BalanceSheet
      // 
      this.pictureBox_BalanceSheet.BackColor = System.Drawing.Color.White;
      this.pictureBox_BalanceSheet.Dock = System.Windows.Forms.DockStyle.Top;
      this.pictureBox_BalanceSheet.Location = new System.Drawing.Point(0, 0);
      this.pictureBox_BalanceSheet.Name = "pictureBox_BalanceSheet";
      this.pictureBox_BalanceSheet.Size = new System.Drawing.Size(772, 440);
      this.pictureBox_BalanceSheet.TabIndex = 8;
      this.pictureBox_BalanceSheet.TabStop = false;
      this.pictureBox_BalanceSheet.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_BalanceSheet_Paint);
      // 
      // label_NoData_BalanceSheet
      // 
      this.label_NoData_BalanceSheet.BackColor = System.Drawing.Color.White;
      this.label_NoData_BalanceSheet.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
      this.label_NoData_BalanceSheet.ForeColor = System.Drawing.Color.MediumBlue;
      this.label_NoData_BalanceSheet.Location = new System.Drawing.Point(166, 184);
      this.label_NoData_BalanceSheet.Name = "label_NoData_BalanceSheet";
      this.label_NoData_BalanceSheet.Size = new System.Drawing.Size(424, 82);
      this.label_NoData_BalanceSheet.TabIndex = 9;
      this.label_NoData_BalanceSheet.Text = "対象データがありません\r\n現金出納帳・小口現金・預金出納帳・売掛帳のいずれか、\r\nおよび買掛帳の残高が必要です。";
      this.label_NoData_BalanceSheet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.label_NoData_BalanceSheet.Visible = false;
      // 
      // btn_print_BalanceSheet
      // 
      this.btn_print_BalanceSheet.Location = new System.Drawing.Point(624, 457);
      this.btn_print_BalanceSheet.Name = "btn_print_BalanceSheet";
      this.btn_print_BalanceSheet.Size = new System.Drawing.Size(125, 30);
      this.btn_print_BalanceSheet.TabIndex = 10;
      this.btn_print_BalanceSheet.Text = "印刷（Ａ４用紙）";
      this.btn_print_BalanceSheet.UseVisualStyleBackColor = true;
      this.btn_print_BalanceSheet.Click += new System.EventHandler(this.btn_print_BalanceSheet_Click);
      // 
      // button3
      // 
      this.button3.Location = new System.Drawing.Point(525, 460);
      this.button3.Name = "button3";
      this.button3.Size = new System.Drawing.Size(75, 23);
      this.button3.TabIndex = 11;
      this.button3.TabStop = false;
      this.button3.Text = "button3";
      this.button3.UseVisualStyleBackColor = true;
      this.button3.Visible = false;
      this.button3.Click += new System.EventHandler(this.button3_Click);
      // 
      // ChartForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(772, 506);
      this.Controls.Add(this.button3);
      this.Controls.Add(this.btn_print_BalanceSheet);
      this.Controls.Add(this.label_NoData_BalanceSheet);
      this.Controls.Add(this.pictureBox_BalanceSheet);
      this.Controls.Add(this.cmBox_BalanceSheet);
      this.Controls.Add(this.label_BalanceSheet);
      this.Font = new System.Drawing.Font("MS UI Gothic", 12F);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Margin = new System.Windows.Forms.Padding(4);
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(780, 540);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(780, 540);
      this.Name = "ChartForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "帳簿バランス表";
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BalanceSheet)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージド リソースは破棄する場合 true、破棄しない場合は false です。</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// 表示月変更
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cmBox_BalanceSheet_SelectionChangeCommitted(object sender, EventArgs e) {
      // Only invalidates the picture box; the data is rebuilt inside the Paint handler, which
      // reads the newly committed SelectedIndex.
      pictureBox_BalanceSheet.Invalidate();
    }

    /// <summary>
    /// 現状のデータベースから情報を取得しデータ作成
    /// </summary>
    private void makeBalanceSheetData() {
      // Working lists kept largest-first by absolute balance; they are cut to twelve entries plus
      // an "その他" total when copied into the fields.
      List<BalanceSheetData> dataBalanceSheet_assetsPre = new List<BalanceSheetData>();
      List<BalanceSheetData> dataBalanceSheet_payablePre = new List<BalanceSheetData>();

      BalanceSheetData data = new BalanceSheetData();

      string errMsg, logMsg;
      CompanyData company_data;

      // Offset added to the company month: index 0 gives -1, so the end month equals the company
      // month itself, and index n lands n months later.
      int precedingBSMonth = cmBox_BalanceSheet.SelectedIndex - 1;      //-1なら前月末

      dataBalanceSheet_assets.Clear();
      dataBalanceSheet_payable.Clear();

      dataset.companyData.get(out errMsg, out logMsg, out company_data);

      decimal balance;
      TabData dataTab;
      List<TransactionData> dataTransaction;

      int searchStartDate = 0;
      // Packs the selected month's end as a yyyymmdd-style integer, with the day fixed at 31 so
      // every day of any month falls inside it. With month 4 and index 9 the offset is 8: (4+8)/12
      // = 1 adds one year and (12 % 12) + 1 = 1 gives month 1, so the value is (year+1)*10000 +
      // 131. Because the start is 0, the balance is cumulative from the earliest data.
      int searchEndDate = (company_data.year + (company_data.month + precedingBSMonth) / 12) * 10000 + ((company_data.month + precedingBSMonth) % 12 + 1) * 100 + 31;
      for (uint cnt = 0; cnt < dataset.tab.count; ++cnt) {
        dataset.tab.getByOrder(out errMsg, out logMsg, out dataTab, cnt);

        // Called with this tab's id and the 0..searchEndDate range; every returned transaction is
        // summed below.
        dataset.getSearchData(out errMsg, out logMsg, out dataTransaction, false, dataTab.id, true, 0, false, "", false, "", true, searchStartDate, searchEndDate, false, 0, 0);

        //期初残高
        balance = dataTab.initialBalance;

        for (int i = 0; i < dataTransaction.Count; ++i) {
          //借方にあれば足し、貸方にあればひく
          balance += dataTransaction[i].debtor;
          // Balance = initial balance + all debits − all credits up to the end date. For example,
          // 1000 initial, a debit of 300 and a credit of 500 give 800.
          balance -= dataTransaction[i].creditor;
        }

        // Tabs whose balance nets to exactly zero are left out of both sides.
        if (balance != 0) {
          // These four kinds go to the left (asset) side; every other kind goes to the right side.
          if (dataTab.kind == (int)TAB_KIND.CASH ||
           dataTab.kind == (int)TAB_KIND.PETTY_CASH ||
           dataTab.kind == (int)TAB_KIND.CREDIT ||
           dataTab.kind == (int)TAB_KIND.CREDIT_SALES) {
            //資産グラフ
            int index = 0;

            //データ挿入位置探索。ソートはしない。同額の時切り替え場所で前のデータを把握できるように
            for (; index < dataBalanceSheet_assetsPre.Count; ++index) {
              // Stops at the first entry with a smaller absolute amount, so the list stays
              // largest-first and an equal amount goes after the entries already holding it. With
              // [500, 300], a new 300 goes to index 2 and a new -400 goes to index 1.
              if (Math.Abs(balance) > Math.Abs(dataBalanceSheet_assetsPre[index].num)) {
                break;
              }
            }

            #region 帳簿バランス表資産側データ作成
            data.labelX = dataTab.name;
            data.num = balance;

            dataBalanceSheet_assetsPre.Insert(index, data);
            #endregion
          }
          else {
            //負債グラフ
            int index = 0;

            //データ挿入位置探索。ソートはしない。同額の時切り替え場所で前のデータを把握できるように
            for (; index < dataBalanceSheet_payablePre.Count; ++index) {
              // Same largest-first placement as on the asset side.
              if (Math.Abs(balance) > Math.Abs(dataBalanceSheet_payablePre[index].num)) {
                break;
              }
            }

            #region 帳簿バランス表負債側データ作成
            data.labelX = dataTab.name;
            data.num = balance;

            dataBalanceSheet_payablePre.Insert(index, data);
            #endregion
          }
        }
      }

      //12件を超えた分はその他にまとめる
      int j = 0;
      // Copies the twelve largest entries unchanged.
      for (; j < 12 && j < dataBalanceSheet_assetsPre.Count; ++j) {
        dataBalanceSheet_assets.Add(dataBalanceSheet_assetsPre[j]);
      }
      // With more than twelve tabs, entries from the thirteenth onward are summed with their signs
      // into one "その他" entry, so each side has at most thirteen entries. For example, 15 tabs give
      // 12 named entries plus one total of the last three.
      if (dataBalanceSheet_assetsPre.Count > 12) {
        data.labelX = "その他";
        data.num = 0;

        for (; j < dataBalanceSheet_assetsPre.Count; ++j) {
          data.num += dataBalanceSheet_assetsPre[j].num;
        }
        dataBalanceSheet_assets.Add(data);
      }

      j = 0;
      // Same twelve-plus-total cut for the right side, after resetting j to 0.
      for (; j < 12 && j < dataBalanceSheet_payablePre.Count; ++j) {
        dataBalanceSheet_payable.Add(dataBalanceSheet_payablePre[j]);
      }
      if (dataBalanceSheet_payablePre.Count > 12) {
        data.labelX = "その他";
        data.num = 0;

        for (; j < dataBalanceSheet_payablePre.Count; ++j) {
          data.num += dataBalanceSheet_payablePre[j].num;
        }
        dataBalanceSheet_payable.Add(data);
      }
    }
    #region 描画処理
    /// <summary>
    /// PictureBoxのPaintで描画
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void pictureBox_BalanceSheet_Paint(object sender, PaintEventArgs e) {
      e.Graphics.Clear(Color.White);
      // Pixel units make drawChart's coordinates match the picture box size passed below.
      e.Graphics.PageUnit = GraphicsUnit.Pixel;

      // Rebuilding on every paint means any repaint, not only a month change, calls the dataset
      // again.
      makeBalanceSheetData();

      //データがない場合はメッセージを表示
      if (dataBalanceSheet_assets.Count == 0 || dataBalanceSheet_payable.Count == 0) {
        label_NoData_BalanceSheet.Visible = true;
        btn_print_BalanceSheet.Enabled = false;
        return;
      }

      #region 表題描画
      string errMsg, logMsg;
      CompanyData workingCompany;
      dataset.companyData.get(out errMsg, out logMsg, out workingCompany);

      Font font = new Font("MS UI Gothic", 12, FontStyle.Bold);
      // Drops the trailing "月" from the selected item to leave the month number.
      //年は表示月の年(makeBalanceSheetDataの終了日と同じ計算)
      string title = (workingCompany.year + (workingCompany.month + cmBox_BalanceSheet.SelectedIndex - 1) / 12).ToString() + "年" + cmBox_BalanceSheet.Text.Substring(0, cmBox_BalanceSheet.Text.Length - 1) + "月度 帳簿バランス表";

      //フォントの高さを測る
      float fontHeight = font.GetHeight(e.Graphics);

      // The title box spans 750 pixels at y 20, and the text is centered without wrapping.
      RectangleF layoutRectangle = new RectangleF(0, 20, 750, fontHeight);
      StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
      stringFormat.Alignment = StringAlignment.Center;        //センタリング

      e.Graphics.DrawString(title, font, new SolidBrush(Color.Blue), layoutRectangle, stringFormat);

      #endregion

      BalanceSheet balanceSheet = new BalanceSheet(dataBalanceSheet_assets, dataBalanceSheet_payable);

      Font fontBS = new Font("MS UI Gothic", 10.5F);
      Pen pen = new Pen(Color.Black, 1);
      Pen penDot = new Pen(Color.Black, 1);
      Font fontSubTitle = new Font("MS UI Gothic", 12, FontStyle.Bold);
      penDot.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
      float wLine = 2;

      // Passes the picture box's pixel size as the drawing area.
      balanceSheet.drawChart(pictureBox_BalanceSheet.Size.Width, pictureBox_BalanceSheet.Size.Height,
        wLine, fontBS, fontSubTitle, pen, penDot, e.Graphics);

      label_NoData_BalanceSheet.Visible = false;
      btn_print_BalanceSheet.Enabled = true;
    }
    #endregion
    #region 印刷処理

    /// <summary>
    /// 帳簿バランス表印刷
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btn_print_BalanceSheet_Click(object sender, EventArgs e) {
      // Printing runs only when the printer dialog returns OK; the A4 search below uses the paper
      // sizes of the printer chosen there.
      if (printDialog_BalanceSheet.ShowDialog() == DialogResult.OK) {
        // Every A4 entry the printer reports sets the paper size and landscape. If none is A4, the
        // page settings stay as they were.
        foreach (PaperSize paperSize in printDocument_BalanceSheet.PrinterSettings.PaperSizes) {
          if (paperSize.Kind == PaperKind.A4) {
            printDocument_BalanceSheet.DefaultPageSettings.PaperSize = paperSize;

            printDocument_BalanceSheet.DefaultPageSettings.Landscape = true;
          }
        }
        // The PrintPage handler never sets HasMorePages, so this prints a single page.
        printDocument_BalanceSheet.Print();
      }
    }

    /// <summary>
    /// 印刷モードで描画
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void printDocument_BalanceSheet_PrintPage(object sender, PrintPageEventArgs e) {
      e.Graphics.Clear(Color.White);
      // Millimetre units let drawChart use 297 by 210, the A4 landscape size in mm, as its drawing
      // area.
      e.Graphics.PageUnit = GraphicsUnit.Millimeter;

      makeBalanceSheetData();

      //データがない場合はメッセージを表示
      if (dataBalanceSheet_assets.Count == 0 || dataBalanceSheet_payable.Count == 0) {
        label_NoData_BalanceSheet.Visible = true;
        btn_print_BalanceSheet.Enabled = false;
        return;
      }

      #region 表題描画
      string errMsg, logMsg;
      CompanyData workingCompany;
      dataset.companyData.get(out errMsg, out logMsg, out workingCompany);

      Font font = new Font("MS UI Gothic", 16, FontStyle.Bold);
      string title = (workingCompany.year + (workingCompany.month + cmBox_BalanceSheet.SelectedIndex - 1) / 12).ToString() + "年" + cmBox_BalanceSheet.Text.Substring(0, cmBox_BalanceSheet.Text.Length - 1) + "月度 帳簿バランス表";

      //フォントの高さを測る
      float fontHeight = font.GetHeight(e.Graphics);

      // X 148 is about half of the 297 mm page width, used as the centre for the centered title.
      RectangleF layoutRectangle = new RectangleF(148, 10, 0, fontHeight);
      StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
      stringFormat.Alignment = StringAlignment.Center;        //センタリング

      e.Graphics.DrawString(title, font, new SolidBrush(Color.Blue), layoutRectangle, stringFormat);

      #endregion

      BalanceSheet balanceSheet = new BalanceSheet(dataBalanceSheet_assets, dataBalanceSheet_payable);

      Font fontBS = new Font("MS UI Gothic", 12);
      // Pen widths and wLine here are in millimetres because of the page unit set above.
      Pen pen = new Pen(Color.Black, 0.2f);
      Pen penDot = new Pen(Color.Black, 0.2f);
      Font fontSubTitle = new Font("MS UI Gothic", 16, FontStyle.Bold);
      penDot.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
      float wLine = 0.5f;
      balanceSheet.drawChart(297, 210, wLine, fontBS, fontSubTitle, pen, penDot, e.Graphics);

      label_NoData_BalanceSheet.Visible = false;
      btn_print_BalanceSheet.Enabled = true;

    }

    //ダミー
    private void button3_Click(object sender, EventArgs e) {
      // Applies the same A4 landscape choice as the print button, without showing the printer
      // dialog.
      foreach (PaperSize paperSize in printDocument_BalanceSheet.PrinterSettings.PaperSizes) {
        if (paperSize.Kind == PaperKind.A4) {
          printDocument_BalanceSheet.DefaultPageSettings.PaperSize = paperSize;
          printDocument_BalanceSheet.DefaultPageSettings.Landscape = true;
        }
      }

      // The preview dialog's Document is printDocument_BalanceSheet, so the preview is rendered by
      // the same PrintPage handler.
      printPreviewDialog3.ShowDialog();
    }

    #endregion
  }
}
