namespace ElnoZo
{
    partial class PrintForm
    {
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioBtn_TabPrint = new System.Windows.Forms.RadioButton();
            this.radioBtn_AccountTitle = new System.Windows.Forms.RadioButton();
            this.radioBtn_YearAccountTitle = new System.Windows.Forms.RadioButton();
            this.radioBtn_Pay = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label_TabKind = new System.Windows.Forms.Label();
            this.cmBox_TabKind = new System.Windows.Forms.ComboBox();
            this.label_AccountTitle = new System.Windows.Forms.Label();
            this.cmBox_AccountTitle = new System.Windows.Forms.ComboBox();
            this.label_TabName = new System.Windows.Forms.Label();
            this.cmBox_TabName = new System.Windows.Forms.ComboBox();
            this.label_PaperSelect = new System.Windows.Forms.Label();
            this.cmBox_Paper = new System.Windows.Forms.ComboBox();
            this.label_PrintMonth1 = new System.Windows.Forms.Label();
            this.cmBox_StartMonth = new System.Windows.Forms.ComboBox();
            this.label_PrintMonth2 = new System.Windows.Forms.Label();
            this.cmBox_EndMonth = new System.Windows.Forms.ComboBox();
            this.label_PrintMonth3 = new System.Windows.Forms.Label();
            this.label_FontSize = new System.Windows.Forms.Label();
            this.cmBox_FontSize = new System.Windows.Forms.ComboBox();
            this.radioBtn_Debtor = new System.Windows.Forms.RadioButton();
            this.radioBtn_Creditor = new System.Windows.Forms.RadioButton();
            this.radioBtn_Both = new System.Windows.Forms.RadioButton();
            this.label_NoSettings = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label_PrintPageNumber = new System.Windows.Forms.Label();
            this.chkBox_PrintPageNumber = new System.Windows.Forms.CheckBox();
            this.label_PrintCompany = new System.Windows.Forms.Label();
            this.chkBox_PrintCompany = new System.Windows.Forms.CheckBox();
            this.label_AccountingPeriod = new System.Windows.Forms.Label();
            this.chkBox_AccountingPeriod = new System.Windows.Forms.CheckBox();
            this.label_PrintMonth = new System.Windows.Forms.Label();
            this.chkBox_PrintMonth = new System.Windows.Forms.CheckBox();
            this.label_NoTitle = new System.Windows.Forms.Label();
            this.chkBox_NoTitle = new System.Windows.Forms.CheckBox();
            this.groupBoxPrintArea = new System.Windows.Forms.GroupBox();
            this.radioBtn_PageAll = new System.Windows.Forms.RadioButton();
            this.radioBtn_PageOdd = new System.Windows.Forms.RadioButton();
            this.radioBtn_PageEven = new System.Windows.Forms.RadioButton();
            this.groupBoxPrintFace = new System.Windows.Forms.GroupBox();
            this.radioBtn_LeftHole = new System.Windows.Forms.RadioButton();
            this.radioBtn_RightHole = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_Top = new System.Windows.Forms.Button();
            this.label_AdjustY = new System.Windows.Forms.Label();
            this.btn_Bottom = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_Left = new System.Windows.Forms.Button();
            this.label_AdjustX = new System.Windows.Forms.Label();
            this.btn_Right = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_Preview = new System.Windows.Forms.Button();
            this.btn_Print = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxPrintArea.SuspendLayout();
            this.groupBoxPrintFace.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(460, 64);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioBtn_Pay);
            this.groupBox1.Controls.Add(this.radioBtn_YearAccountTitle);
            this.groupBox1.Controls.Add(this.radioBtn_AccountTitle);
            this.groupBox1.Controls.Add(this.radioBtn_TabPrint);
            this.groupBox1.Location = new System.Drawing.Point(8, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(444, 54);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "印刷の種類";
            // 
            // radioBtn_TabPrint
            // 
            this.radioBtn_TabPrint.AutoSize = true;
            this.radioBtn_TabPrint.Location = new System.Drawing.Point(14, 22);
            this.radioBtn_TabPrint.Name = "radioBtn_TabPrint";
            this.radioBtn_TabPrint.Size = new System.Drawing.Size(50, 16);
            this.radioBtn_TabPrint.TabIndex = 0;
            this.radioBtn_TabPrint.Text = "帳簿";
            this.radioBtn_TabPrint.UseVisualStyleBackColor = true;
            this.radioBtn_TabPrint.CheckedChanged += new System.EventHandler(this.radioButtonTabPrint_CheckedChanged);
            // 
            // radioBtn_AccountTitle
            // 
            this.radioBtn_AccountTitle.AutoSize = true;
            this.radioBtn_AccountTitle.Location = new System.Drawing.Point(84, 22);
            this.radioBtn_AccountTitle.Name = "radioBtn_AccountTitle";
            this.radioBtn_AccountTitle.Size = new System.Drawing.Size(62, 16);
            this.radioBtn_AccountTitle.TabIndex = 1;
            this.radioBtn_AccountTitle.Text = "科目別";
            this.radioBtn_AccountTitle.UseVisualStyleBackColor = true;
            this.radioBtn_AccountTitle.CheckedChanged += new System.EventHandler(this.radioButtonAccountTitle_CheckedChanged);
            // 
            // radioBtn_YearAccountTitle
            // 
            this.radioBtn_YearAccountTitle.AutoSize = true;
            this.radioBtn_YearAccountTitle.Location = new System.Drawing.Point(166, 22);
            this.radioBtn_YearAccountTitle.Name = "radioBtn_YearAccountTitle";
            this.radioBtn_YearAccountTitle.Size = new System.Drawing.Size(86, 16);
            this.radioBtn_YearAccountTitle.TabIndex = 2;
            this.radioBtn_YearAccountTitle.Text = "年度別科目";
            this.radioBtn_YearAccountTitle.UseVisualStyleBackColor = true;
            this.radioBtn_YearAccountTitle.CheckedChanged += new System.EventHandler(this.radioButtonYearAccountTitle_CheckedChanged);
            // 
            // radioBtn_Pay
            // 
            this.radioBtn_Pay.AutoSize = true;
            this.radioBtn_Pay.Location = new System.Drawing.Point(272, 22);
            this.radioBtn_Pay.Name = "radioBtn_Pay";
            this.radioBtn_Pay.Size = new System.Drawing.Size(158, 16);
            this.radioBtn_Pay.TabIndex = 3;
            this.radioBtn_Pay.Text = "回収・支払予定表";
            this.radioBtn_Pay.UseVisualStyleBackColor = true;
            this.radioBtn_Pay.CheckedChanged += new System.EventHandler(this.radioButtonPay_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn_Close);
            this.panel2.Controls.Add(this.btn_Print);
            this.panel2.Controls.Add(this.btn_Preview);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.groupBoxPrintFace);
            this.panel2.Controls.Add(this.groupBoxPrintArea);
            this.panel2.Controls.Add(this.groupBox4);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(460, 490);
            this.panel2.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label_NoSettings);
            this.groupBox2.Controls.Add(this.radioBtn_Both);
            this.groupBox2.Controls.Add(this.radioBtn_Creditor);
            this.groupBox2.Controls.Add(this.radioBtn_Debtor);
            this.groupBox2.Controls.Add(this.cmBox_FontSize);
            this.groupBox2.Controls.Add(this.label_FontSize);
            this.groupBox2.Controls.Add(this.label_PrintMonth3);
            this.groupBox2.Controls.Add(this.cmBox_EndMonth);
            this.groupBox2.Controls.Add(this.label_PrintMonth2);
            this.groupBox2.Controls.Add(this.cmBox_StartMonth);
            this.groupBox2.Controls.Add(this.label_PrintMonth1);
            this.groupBox2.Controls.Add(this.cmBox_Paper);
            this.groupBox2.Controls.Add(this.label_PaperSelect);
            this.groupBox2.Controls.Add(this.cmBox_TabName);
            this.groupBox2.Controls.Add(this.label_TabName);
            this.groupBox2.Controls.Add(this.cmBox_AccountTitle);
            this.groupBox2.Controls.Add(this.label_AccountTitle);
            this.groupBox2.Controls.Add(this.cmBox_TabKind);
            this.groupBox2.Controls.Add(this.label_TabKind);
            this.groupBox2.Location = new System.Drawing.Point(8, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(444, 152);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.Text = "印刷する内容";
            // 
            // label_TabKind
            // 
            this.label_TabKind.AutoSize = true;
            this.label_TabKind.Location = new System.Drawing.Point(34, 16);
            this.label_TabKind.Name = "label_TabKind";
            this.label_TabKind.Size = new System.Drawing.Size(65, 12);
            this.label_TabKind.TabIndex = 0;
            this.label_TabKind.Text = "帳簿の種類";
            // 
            // cmBox_TabKind
            // 
            this.cmBox_TabKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmBox_TabKind.Location = new System.Drawing.Point(122, 13);
            this.cmBox_TabKind.Name = "cmBox_TabKind";
            this.cmBox_TabKind.Size = new System.Drawing.Size(200, 20);
            this.cmBox_TabKind.TabIndex = 1;
            this.cmBox_TabKind.SelectionChangeCommitted += new System.EventHandler(this.cmBox_TabKind_SelectionChangeCommitted);
            // 
            // label_AccountTitle
            // 
            this.label_AccountTitle.AutoSize = true;
            this.label_AccountTitle.Location = new System.Drawing.Point(34, 16);
            this.label_AccountTitle.Name = "label_AccountTitle";
            this.label_AccountTitle.Size = new System.Drawing.Size(29, 12);
            this.label_AccountTitle.TabIndex = 2;
            this.label_AccountTitle.Text = "科目";
            // 
            // cmBox_AccountTitle
            // 
            this.cmBox_AccountTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmBox_AccountTitle.Location = new System.Drawing.Point(122, 13);
            this.cmBox_AccountTitle.Name = "cmBox_AccountTitle";
            this.cmBox_AccountTitle.Size = new System.Drawing.Size(200, 20);
            this.cmBox_AccountTitle.TabIndex = 3;
            // 
            // label_TabName
            // 
            this.label_TabName.AutoSize = true;
            this.label_TabName.Location = new System.Drawing.Point(34, 43);
            this.label_TabName.Name = "label_TabName";
            this.label_TabName.Size = new System.Drawing.Size(41, 12);
            this.label_TabName.TabIndex = 4;
            this.label_TabName.Text = "帳簿名";
            // 
            // cmBox_TabName
            // 
            this.cmBox_TabName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmBox_TabName.Location = new System.Drawing.Point(122, 40);
            this.cmBox_TabName.Name = "cmBox_TabName";
            this.cmBox_TabName.Size = new System.Drawing.Size(200, 20);
            this.cmBox_TabName.TabIndex = 5;
            // 
            // label_PaperSelect
            // 
            this.label_PaperSelect.AutoSize = true;
            this.label_PaperSelect.Location = new System.Drawing.Point(34, 70);
            this.label_PaperSelect.Name = "label_PaperSelect";
            this.label_PaperSelect.Size = new System.Drawing.Size(29, 12);
            this.label_PaperSelect.TabIndex = 6;
            this.label_PaperSelect.Text = "用紙";
            // 
            // cmBox_Paper
            // 
            this.cmBox_Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmBox_Paper.Location = new System.Drawing.Point(122, 67);
            this.cmBox_Paper.Name = "cmBox_Paper";
            this.cmBox_Paper.Size = new System.Drawing.Size(200, 20);
            this.cmBox_Paper.TabIndex = 7;
            this.cmBox_Paper.SelectionChangeCommitted += new System.EventHandler(this.cmBox_Paper_SelectionChangeCommitted);
            // 
            // label_PrintMonth1
            // 
            this.label_PrintMonth1.AutoSize = true;
            this.label_PrintMonth1.Location = new System.Drawing.Point(34, 97);
            this.label_PrintMonth1.Name = "label_PrintMonth1";
            this.label_PrintMonth1.Size = new System.Drawing.Size(53, 12);
            this.label_PrintMonth1.TabIndex = 8;
            this.label_PrintMonth1.Text = "印刷期間";
            // 
            // cmBox_StartMonth
            // 
            this.cmBox_StartMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmBox_StartMonth.Location = new System.Drawing.Point(122, 94);
            this.cmBox_StartMonth.Name = "cmBox_StartMonth";
            this.cmBox_StartMonth.Size = new System.Drawing.Size(60, 20);
            this.cmBox_StartMonth.TabIndex = 9;
            this.cmBox_StartMonth.SelectionChangeCommitted += new System.EventHandler(this.cmBox_StartMonth_SelectionChangeCommitted);
            // 
            // label_PrintMonth2
            // 
            this.label_PrintMonth2.AutoSize = true;
            this.label_PrintMonth2.Location = new System.Drawing.Point(188, 97);
            this.label_PrintMonth2.Name = "label_PrintMonth2";
            this.label_PrintMonth2.Size = new System.Drawing.Size(17, 12);
            this.label_PrintMonth2.TabIndex = 10;
            this.label_PrintMonth2.Text = "～";
            // 
            // cmBox_EndMonth
            // 
            this.cmBox_EndMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmBox_EndMonth.Location = new System.Drawing.Point(210, 94);
            this.cmBox_EndMonth.Name = "cmBox_EndMonth";
            this.cmBox_EndMonth.Size = new System.Drawing.Size(60, 20);
            this.cmBox_EndMonth.TabIndex = 11;
            this.cmBox_EndMonth.SelectionChangeCommitted += new System.EventHandler(this.cmBox_EndMonth_SelectionChangeCommitted);
            // 
            // label_PrintMonth3
            // 
            this.label_PrintMonth3.AutoSize = true;
            this.label_PrintMonth3.Location = new System.Drawing.Point(276, 97);
            this.label_PrintMonth3.Name = "label_PrintMonth3";
            this.label_PrintMonth3.Size = new System.Drawing.Size(29, 12);
            this.label_PrintMonth3.TabIndex = 12;
            this.label_PrintMonth3.Text = "まで";
            // 
            // label_FontSize
            // 
            this.label_FontSize.AutoSize = true;
            this.label_FontSize.Location = new System.Drawing.Point(34, 124);
            this.label_FontSize.Name = "label_FontSize";
            this.label_FontSize.Size = new System.Drawing.Size(77, 12);
            this.label_FontSize.TabIndex = 13;
            this.label_FontSize.Text = "文字の大きさ";
            // 
            // cmBox_FontSize
            // 
            this.cmBox_FontSize.Items.AddRange(new object[] {
            "大", "中", "小"});
            this.cmBox_FontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmBox_FontSize.Location = new System.Drawing.Point(122, 121);
            this.cmBox_FontSize.Name = "cmBox_FontSize";
            this.cmBox_FontSize.Size = new System.Drawing.Size(60, 20);
            this.cmBox_FontSize.TabIndex = 14;
            // 
            // radioBtn_Debtor
            // 
            this.radioBtn_Debtor.AutoSize = true;
            this.radioBtn_Debtor.Location = new System.Drawing.Point(122, 20);
            this.radioBtn_Debtor.Name = "radioBtn_Debtor";
            this.radioBtn_Debtor.Size = new System.Drawing.Size(50, 16);
            this.radioBtn_Debtor.TabIndex = 15;
            this.radioBtn_Debtor.Text = "借方";
            this.radioBtn_Debtor.UseVisualStyleBackColor = true;
            // 
            // radioBtn_Creditor
            // 
            this.radioBtn_Creditor.AutoSize = true;
            this.radioBtn_Creditor.Location = new System.Drawing.Point(122, 44);
            this.radioBtn_Creditor.Name = "radioBtn_Creditor";
            this.radioBtn_Creditor.Size = new System.Drawing.Size(50, 16);
            this.radioBtn_Creditor.TabIndex = 16;
            this.radioBtn_Creditor.Text = "貸方";
            this.radioBtn_Creditor.UseVisualStyleBackColor = true;
            // 
            // radioBtn_Both
            // 
            this.radioBtn_Both.AutoSize = true;
            this.radioBtn_Both.Location = new System.Drawing.Point(122, 68);
            this.radioBtn_Both.Name = "radioBtn_Both";
            this.radioBtn_Both.Size = new System.Drawing.Size(86, 16);
            this.radioBtn_Both.TabIndex = 17;
            this.radioBtn_Both.Text = "借方・貸方";
            this.radioBtn_Both.UseVisualStyleBackColor = true;
            // 
            // label_NoSettings
            // 
            this.label_NoSettings.AutoSize = true;
            this.label_NoSettings.Location = new System.Drawing.Point(34, 20);
            this.label_NoSettings.Name = "label_NoSettings";
            this.label_NoSettings.Size = new System.Drawing.Size(149, 12);
            this.label_NoSettings.TabIndex = 18;
            this.label_NoSettings.Text = "設定する項目はありません";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkBox_NoTitle);
            this.groupBox4.Controls.Add(this.label_NoTitle);
            this.groupBox4.Controls.Add(this.chkBox_PrintMonth);
            this.groupBox4.Controls.Add(this.label_PrintMonth);
            this.groupBox4.Controls.Add(this.chkBox_AccountingPeriod);
            this.groupBox4.Controls.Add(this.label_AccountingPeriod);
            this.groupBox4.Controls.Add(this.chkBox_PrintCompany);
            this.groupBox4.Controls.Add(this.label_PrintCompany);
            this.groupBox4.Controls.Add(this.chkBox_PrintPageNumber);
            this.groupBox4.Controls.Add(this.label_PrintPageNumber);
            this.groupBox4.Location = new System.Drawing.Point(8, 160);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(444, 134);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.Text = "印刷する項目";
            // 
            // label_PrintPageNumber
            // 
            this.label_PrintPageNumber.AutoSize = true;
            this.label_PrintPageNumber.Location = new System.Drawing.Point(34, 20);
            this.label_PrintPageNumber.Name = "label_PrintPageNumber";
            this.label_PrintPageNumber.Size = new System.Drawing.Size(59, 12);
            this.label_PrintPageNumber.TabIndex = 0;
            this.label_PrintPageNumber.Text = "ページ番号";
            // 
            // chkBox_PrintPageNumber
            // 
            this.chkBox_PrintPageNumber.AutoSize = true;
            this.chkBox_PrintPageNumber.Location = new System.Drawing.Point(122, 18);
            this.chkBox_PrintPageNumber.Name = "chkBox_PrintPageNumber";
            this.chkBox_PrintPageNumber.Size = new System.Drawing.Size(72, 16);
            this.chkBox_PrintPageNumber.TabIndex = 1;
            this.chkBox_PrintPageNumber.Text = "印刷する";
            this.chkBox_PrintPageNumber.UseVisualStyleBackColor = true;
            // 
            // label_PrintCompany
            // 
            this.label_PrintCompany.AutoSize = true;
            this.label_PrintCompany.Location = new System.Drawing.Point(34, 42);
            this.label_PrintCompany.Name = "label_PrintCompany";
            this.label_PrintCompany.Size = new System.Drawing.Size(41, 12);
            this.label_PrintCompany.TabIndex = 2;
            this.label_PrintCompany.Text = "会社名";
            // 
            // chkBox_PrintCompany
            // 
            this.chkBox_PrintCompany.AutoSize = true;
            this.chkBox_PrintCompany.Location = new System.Drawing.Point(122, 40);
            this.chkBox_PrintCompany.Name = "chkBox_PrintCompany";
            this.chkBox_PrintCompany.Size = new System.Drawing.Size(72, 16);
            this.chkBox_PrintCompany.TabIndex = 3;
            this.chkBox_PrintCompany.Text = "印刷する";
            this.chkBox_PrintCompany.UseVisualStyleBackColor = true;
            // 
            // label_AccountingPeriod
            // 
            this.label_AccountingPeriod.AutoSize = true;
            this.label_AccountingPeriod.Location = new System.Drawing.Point(34, 64);
            this.label_AccountingPeriod.Name = "label_AccountingPeriod";
            this.label_AccountingPeriod.Size = new System.Drawing.Size(53, 12);
            this.label_AccountingPeriod.TabIndex = 4;
            this.label_AccountingPeriod.Text = "会計期間";
            // 
            // chkBox_AccountingPeriod
            // 
            this.chkBox_AccountingPeriod.AutoSize = true;
            this.chkBox_AccountingPeriod.Location = new System.Drawing.Point(122, 62);
            this.chkBox_AccountingPeriod.Name = "chkBox_AccountingPeriod";
            this.chkBox_AccountingPeriod.Size = new System.Drawing.Size(72, 16);
            this.chkBox_AccountingPeriod.TabIndex = 5;
            this.chkBox_AccountingPeriod.Text = "印刷する";
            this.chkBox_AccountingPeriod.UseVisualStyleBackColor = true;
            // 
            // label_PrintMonth
            // 
            this.label_PrintMonth.AutoSize = true;
            this.label_PrintMonth.Location = new System.Drawing.Point(34, 86);
            this.label_PrintMonth.Name = "label_PrintMonth";
            this.label_PrintMonth.Size = new System.Drawing.Size(53, 12);
            this.label_PrintMonth.TabIndex = 6;
            this.label_PrintMonth.Text = "印刷期間";
            // 
            // chkBox_PrintMonth
            // 
            this.chkBox_PrintMonth.AutoSize = true;
            this.chkBox_PrintMonth.Location = new System.Drawing.Point(122, 84);
            this.chkBox_PrintMonth.Name = "chkBox_PrintMonth";
            this.chkBox_PrintMonth.Size = new System.Drawing.Size(72, 16);
            this.chkBox_PrintMonth.TabIndex = 7;
            this.chkBox_PrintMonth.Text = "印刷する";
            this.chkBox_PrintMonth.UseVisualStyleBackColor = true;
            // 
            // label_NoTitle
            // 
            this.label_NoTitle.AutoSize = true;
            this.label_NoTitle.Location = new System.Drawing.Point(34, 108);
            this.label_NoTitle.Name = "label_NoTitle";
            this.label_NoTitle.Size = new System.Drawing.Size(29, 12);
            this.label_NoTitle.TabIndex = 8;
            this.label_NoTitle.Text = "表題";
            // 
            // chkBox_NoTitle
            // 
            this.chkBox_NoTitle.AutoSize = true;
            this.chkBox_NoTitle.Location = new System.Drawing.Point(122, 106);
            this.chkBox_NoTitle.Name = "chkBox_NoTitle";
            this.chkBox_NoTitle.Size = new System.Drawing.Size(132, 16);
            this.chkBox_NoTitle.TabIndex = 9;
            this.chkBox_NoTitle.Text = "帳簿名を印刷しない";
            this.chkBox_NoTitle.UseVisualStyleBackColor = true;
            // 
            // groupBoxPrintArea
            // 
            this.groupBoxPrintArea.Controls.Add(this.radioBtn_PageEven);
            this.groupBoxPrintArea.Controls.Add(this.radioBtn_PageOdd);
            this.groupBoxPrintArea.Controls.Add(this.radioBtn_PageAll);
            this.groupBoxPrintArea.Location = new System.Drawing.Point(8, 298);
            this.groupBoxPrintArea.Name = "groupBoxPrintArea";
            this.groupBoxPrintArea.Size = new System.Drawing.Size(216, 86);
            this.groupBoxPrintArea.TabIndex = 2;
            this.groupBoxPrintArea.Text = "印刷するページ";
            // 
            // radioBtn_PageAll
            // 
            this.radioBtn_PageAll.AutoSize = true;
            this.radioBtn_PageAll.Location = new System.Drawing.Point(14, 20);
            this.radioBtn_PageAll.Name = "radioBtn_PageAll";
            this.radioBtn_PageAll.Size = new System.Drawing.Size(71, 16);
            this.radioBtn_PageAll.TabIndex = 0;
            this.radioBtn_PageAll.Text = "全ページ";
            this.radioBtn_PageAll.UseVisualStyleBackColor = true;
            // 
            // radioBtn_PageOdd
            // 
            this.radioBtn_PageOdd.AutoSize = true;
            this.radioBtn_PageOdd.Location = new System.Drawing.Point(14, 42);
            this.radioBtn_PageOdd.Name = "radioBtn_PageOdd";
            this.radioBtn_PageOdd.Size = new System.Drawing.Size(83, 16);
            this.radioBtn_PageOdd.TabIndex = 1;
            this.radioBtn_PageOdd.Text = "奇数ページ";
            this.radioBtn_PageOdd.UseVisualStyleBackColor = true;
            // 
            // radioBtn_PageEven
            // 
            this.radioBtn_PageEven.AutoSize = true;
            this.radioBtn_PageEven.Location = new System.Drawing.Point(14, 64);
            this.radioBtn_PageEven.Name = "radioBtn_PageEven";
            this.radioBtn_PageEven.Size = new System.Drawing.Size(83, 16);
            this.radioBtn_PageEven.TabIndex = 2;
            this.radioBtn_PageEven.Text = "偶数ページ";
            this.radioBtn_PageEven.UseVisualStyleBackColor = true;
            // 
            // groupBoxPrintFace
            // 
            this.groupBoxPrintFace.Controls.Add(this.radioBtn_RightHole);
            this.groupBoxPrintFace.Controls.Add(this.radioBtn_LeftHole);
            this.groupBoxPrintFace.Location = new System.Drawing.Point(236, 298);
            this.groupBoxPrintFace.Name = "groupBoxPrintFace";
            this.groupBoxPrintFace.Size = new System.Drawing.Size(216, 86);
            this.groupBoxPrintFace.TabIndex = 3;
            this.groupBoxPrintFace.Text = "とじ穴の位置";
            // 
            // radioBtn_LeftHole
            // 
            this.radioBtn_LeftHole.AutoSize = true;
            this.radioBtn_LeftHole.Location = new System.Drawing.Point(14, 20);
            this.radioBtn_LeftHole.Name = "radioBtn_LeftHole";
            this.radioBtn_LeftHole.Size = new System.Drawing.Size(47, 16);
            this.radioBtn_LeftHole.TabIndex = 0;
            this.radioBtn_LeftHole.Text = "左側";
            this.radioBtn_LeftHole.UseVisualStyleBackColor = true;
            // 
            // radioBtn_RightHole
            // 
            this.radioBtn_RightHole.AutoSize = true;
            this.radioBtn_RightHole.Location = new System.Drawing.Point(14, 42);
            this.radioBtn_RightHole.Name = "radioBtn_RightHole";
            this.radioBtn_RightHole.Size = new System.Drawing.Size(47, 16);
            this.radioBtn_RightHole.TabIndex = 1;
            this.radioBtn_RightHole.Text = "右側";
            this.radioBtn_RightHole.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.btn_Right);
            this.groupBox3.Controls.Add(this.label_AdjustX);
            this.groupBox3.Controls.Add(this.btn_Left);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.btn_Bottom);
            this.groupBox3.Controls.Add(this.label_AdjustY);
            this.groupBox3.Controls.Add(this.btn_Top);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Location = new System.Drawing.Point(8, 388);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(444, 54);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.Text = "印刷位置の調整（mm）";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "上下";
            // 
            // btn_Top
            // 
            this.btn_Top.Location = new System.Drawing.Point(52, 18);
            this.btn_Top.Name = "btn_Top";
            this.btn_Top.Size = new System.Drawing.Size(28, 24);
            this.btn_Top.TabIndex = 1;
            this.btn_Top.Text = "↑";
            this.btn_Top.UseVisualStyleBackColor = true;
            this.btn_Top.Click += new System.EventHandler(this.btn_Top_Click);
            // 
            // label_AdjustY
            // 
            this.label_AdjustY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_AdjustY.Location = new System.Drawing.Point(82, 24);
            this.label_AdjustY.Name = "label_AdjustY";
            this.label_AdjustY.Size = new System.Drawing.Size(30, 12);
            this.label_AdjustY.TabIndex = 2;
            this.label_AdjustY.Text = "0";
            // 
            // btn_Bottom
            // 
            this.btn_Bottom.Location = new System.Drawing.Point(114, 18);
            this.btn_Bottom.Name = "btn_Bottom";
            this.btn_Bottom.Size = new System.Drawing.Size(28, 24);
            this.btn_Bottom.TabIndex = 3;
            this.btn_Bottom.Text = "↓";
            this.btn_Bottom.UseVisualStyleBackColor = true;
            this.btn_Bottom.Click += new System.EventHandler(this.btn_Bottom_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(146, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "mm";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(226, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "左右";
            // 
            // btn_Left
            // 
            this.btn_Left.Location = new System.Drawing.Point(264, 18);
            this.btn_Left.Name = "btn_Left";
            this.btn_Left.Size = new System.Drawing.Size(28, 24);
            this.btn_Left.TabIndex = 6;
            this.btn_Left.Text = "←";
            this.btn_Left.UseVisualStyleBackColor = true;
            this.btn_Left.Click += new System.EventHandler(this.btn_Left_Click);
            // 
            // label_AdjustX
            // 
            this.label_AdjustX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_AdjustX.Location = new System.Drawing.Point(294, 24);
            this.label_AdjustX.Name = "label_AdjustX";
            this.label_AdjustX.Size = new System.Drawing.Size(30, 12);
            this.label_AdjustX.TabIndex = 7;
            this.label_AdjustX.Text = "0";
            // 
            // btn_Right
            // 
            this.btn_Right.Location = new System.Drawing.Point(326, 18);
            this.btn_Right.Name = "btn_Right";
            this.btn_Right.Size = new System.Drawing.Size(28, 24);
            this.btn_Right.TabIndex = 8;
            this.btn_Right.Text = "→";
            this.btn_Right.UseVisualStyleBackColor = true;
            this.btn_Right.Click += new System.EventHandler(this.btn_Right_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(358, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "mm";
            // 
            // btn_Preview
            // 
            this.btn_Preview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Preview.Location = new System.Drawing.Point(136, 450);
            this.btn_Preview.Name = "btn_Preview";
            this.btn_Preview.Size = new System.Drawing.Size(100, 30);
            this.btn_Preview.TabIndex = 5;
            this.btn_Preview.Text = "プレビュー";
            this.btn_Preview.UseVisualStyleBackColor = true;
            this.btn_Preview.Click += new System.EventHandler(this.btn_Preview_Click);
            // 
            // btn_Print
            // 
            this.btn_Print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Print.Location = new System.Drawing.Point(244, 450);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(100, 30);
            this.btn_Print.TabIndex = 6;
            this.btn_Print.Text = "印刷";
            this.btn_Print.UseVisualStyleBackColor = true;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Close.Location = new System.Drawing.Point(352, 450);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(100, 30);
            this.btn_Close.TabIndex = 7;
            this.btn_Close.Text = "閉じる";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            this.printDialog.UseEXDialog = true;
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.Document = this.printDocument;
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.Visible = false;
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument;
            // 
            // PrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 554);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "印刷";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxPrintFace.ResumeLayout(false);
            this.groupBoxPrintFace.PerformLayout();
            this.groupBoxPrintArea.ResumeLayout(false);
            this.groupBoxPrintArea.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
