namespace ElnoZo
{
    partial class BasicInfoForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicInfoForm));
            this.texBox_initialBalance = new System.Windows.Forms.TextBox();
            this.texBox_year = new System.Windows.Forms.TextBox();
            this.Lb4 = new System.Windows.Forms.Label();
            this.Lb3 = new System.Windows.Forms.Label();
            this.Lb2 = new System.Windows.Forms.Label();
            this.texBox_company = new System.Windows.Forms.TextBox();
            this.Lb1 = new System.Windows.Forms.Label();
            this.cmBox_month = new System.Windows.Forms.ComboBox();
            this.Lb7 = new System.Windows.Forms.Label();
            this.texBox_password1 = new System.Windows.Forms.TextBox();
            this.texBox_password2 = new System.Windows.Forms.TextBox();
            this.Lb5 = new System.Windows.Forms.Label();
            this.Lb6 = new System.Windows.Forms.Label();
            this.Btn_can = new System.Windows.Forms.Button();
            this.Btn_Create = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // texBox_initialBalance
            // 
            this.texBox_initialBalance.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.texBox_initialBalance.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.texBox_initialBalance.Location = new System.Drawing.Point(113, 127);
            this.texBox_initialBalance.MaxLength = 10;
            this.texBox_initialBalance.Name = "texBox_initialBalance";
            this.texBox_initialBalance.ShortcutsEnabled = false;
            this.texBox_initialBalance.Size = new System.Drawing.Size(123, 23);
            this.texBox_initialBalance.TabIndex = 4;
            this.texBox_initialBalance.Text = "0";
            this.texBox_initialBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texBox_initialBalance.Enter += new System.EventHandler(this.Enter_MoneyInput);
            this.texBox_initialBalance.Leave += new System.EventHandler(this.Leave_MoneyInput);
            this.texBox_initialBalance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress_MoneyInput);
            this.texBox_initialBalance.TextChanged += new System.EventHandler(this.TextChanged_MoneyInput);
            this.texBox_initialBalance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown_MoneyInput);
            // 
            // texBox_year
            // 
            this.texBox_year.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.texBox_year.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.texBox_year.Location = new System.Drawing.Point(113, 68);
            this.texBox_year.MaxLength = 4;
            this.texBox_year.Name = "texBox_year";
            this.texBox_year.Size = new System.Drawing.Size(81, 23);
            this.texBox_year.TabIndex = 2;
            // 
            // Lb4
            // 
            this.Lb4.AutoSize = true;
            this.Lb4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Lb4.Location = new System.Drawing.Point(3, 130);
            this.Lb4.Name = "Lb4";
            this.Lb4.Size = new System.Drawing.Size(104, 16);
            this.Lb4.TabIndex = 10;
            this.Lb4.Text = "初期現金残高";
            // 
            // Lb3
            // 
            this.Lb3.AutoSize = true;
            this.Lb3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Lb3.Location = new System.Drawing.Point(3, 100);
            this.Lb3.Name = "Lb3";
            this.Lb3.Size = new System.Drawing.Size(104, 16);
            this.Lb3.TabIndex = 9;
            this.Lb3.Text = "開始月（期首）";
            // 
            // Lb2
            // 
            this.Lb2.AutoSize = true;
            this.Lb2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Lb2.Location = new System.Drawing.Point(3, 71);
            this.Lb2.Name = "Lb2";
            this.Lb2.Size = new System.Drawing.Size(40, 16);
            this.Lb2.TabIndex = 8;
            this.Lb2.Text = "年度";
            // 
            // texBox_company
            // 
            this.texBox_company.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.texBox_company.Location = new System.Drawing.Point(65, 17);
            this.texBox_company.Name = "texBox_company";
            this.texBox_company.Size = new System.Drawing.Size(255, 23);
            this.texBox_company.TabIndex = 1;
            // 
            // Lb1
            // 
            this.Lb1.AutoSize = true;
            this.Lb1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Lb1.Location = new System.Drawing.Point(3, 20);
            this.Lb1.Name = "Lb1";
            this.Lb1.Size = new System.Drawing.Size(56, 16);
            this.Lb1.TabIndex = 6;
            this.Lb1.Text = "会社名";
            // 
            // cmBox_month
            // 
            this.cmBox_month.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmBox_month.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmBox_month.FormattingEnabled = true;
            this.cmBox_month.Items.AddRange(new object[] {
            "１月",
            "２月",
            "３月",
            "４月",
            "５月",
            "６月",
            "７月",
            "８月",
            "９月",
            "１０月",
            "１１月",
            "１２月"});
            this.cmBox_month.Location = new System.Drawing.Point(113, 97);
            this.cmBox_month.Name = "cmBox_month";
            this.cmBox_month.Size = new System.Drawing.Size(83, 24);
            this.cmBox_month.TabIndex = 3;
            // 
            // Lb7
            // 
            this.Lb7.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.Lb7.AutoSize = true;
            this.Lb7.Location = new System.Drawing.Point(200, 79);
            this.Lb7.Name = "Lb7";
            this.Lb7.Size = new System.Drawing.Size(126, 12);
            this.Lb7.TabIndex = 15;
            this.Lb7.Text = "※西暦で入力してください";
            // 
            // texBox_password1
            // 
            this.texBox_password1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.texBox_password1.Location = new System.Drawing.Point(128, 177);
            this.texBox_password1.MaxLength = 10;
            this.texBox_password1.Name = "texBox_password1";
            this.texBox_password1.PasswordChar = '*';
            this.texBox_password1.ShortcutsEnabled = false;
            this.texBox_password1.Size = new System.Drawing.Size(123, 23);
            this.texBox_password1.TabIndex = 5;
            // 
            // texBox_password2
            // 
            this.texBox_password2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.texBox_password2.Location = new System.Drawing.Point(128, 206);
            this.texBox_password2.MaxLength = 10;
            this.texBox_password2.Name = "texBox_password2";
            this.texBox_password2.PasswordChar = '*';
            this.texBox_password2.ShortcutsEnabled = false;
            this.texBox_password2.Size = new System.Drawing.Size(123, 23);
            this.texBox_password2.TabIndex = 6;
            // 
            // Lb5
            // 
            this.Lb5.AutoSize = true;
            this.Lb5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Lb5.Location = new System.Drawing.Point(3, 180);
            this.Lb5.Name = "Lb5";
            this.Lb5.Size = new System.Drawing.Size(70, 16);
            this.Lb5.TabIndex = 16;
            this.Lb5.Text = "パスワード";
            // 
            // Lb6
            // 
            this.Lb6.AutoSize = true;
            this.Lb6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Lb6.Location = new System.Drawing.Point(3, 209);
            this.Lb6.Name = "Lb6";
            this.Lb6.Size = new System.Drawing.Size(118, 16);
            this.Lb6.TabIndex = 16;
            this.Lb6.Text = "パスワード（確認）";
            // 
            // Btn_can
            // 
            this.Btn_can.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.Btn_can.Location = new System.Drawing.Point(172, 252);
            this.Btn_can.Name = "Btn_can";
            this.Btn_can.Size = new System.Drawing.Size(100, 35);
            this.Btn_can.TabIndex = 8;
            this.Btn_can.Text = "キャンセル";
            this.Btn_can.UseVisualStyleBackColor = true;
            this.Btn_can.Click += new System.EventHandler(this.BasicInfo_Btn_can_Click);
            // 
            // Btn_Create
            // 
            this.Btn_Create.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.Btn_Create.Location = new System.Drawing.Point(66, 252);
            this.Btn_Create.Name = "Btn_Create";
            this.Btn_Create.Size = new System.Drawing.Size(100, 35);
            this.Btn_Create.TabIndex = 7;
            this.Btn_Create.Text = "作成";
            this.Btn_Create.UseVisualStyleBackColor = true;
            this.Btn_Create.Click += new System.EventHandler(this.Btn_Create_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "出納帳5ファイル（*.su5）|*.su5";
            // 
            // BasicInfoForm
            // 
            this.AcceptButton = this.Btn_Create;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 298);
            this.ControlBox = false;
            this.Controls.Add(this.Btn_can);
            this.Controls.Add(this.Btn_Create);
            this.Controls.Add(this.Lb6);
            this.Controls.Add(this.Lb5);
            this.Controls.Add(this.Lb7);
            this.Controls.Add(this.cmBox_month);
            this.Controls.Add(this.texBox_password2);
            this.Controls.Add(this.texBox_password1);
            this.Controls.Add(this.texBox_initialBalance);
            this.Controls.Add(this.texBox_year);
            this.Controls.Add(this.Lb4);
            this.Controls.Add(this.Lb3);
            this.Controls.Add(this.Lb2);
            this.Controls.Add(this.texBox_company);
            this.Controls.Add(this.Lb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(340, 330);
            this.MinimumSize = new System.Drawing.Size(340, 330);
            this.Name = "BasicInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "基本情報設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox texBox_initialBalance;
        private System.Windows.Forms.TextBox texBox_year;
        private System.Windows.Forms.Label Lb4;
        private System.Windows.Forms.Label Lb3;
        private System.Windows.Forms.Label Lb2;
        private System.Windows.Forms.TextBox texBox_company;
        private System.Windows.Forms.Label Lb1;
        private System.Windows.Forms.ComboBox cmBox_month;
        private System.Windows.Forms.Label Lb7;
        private System.Windows.Forms.TextBox texBox_password1;
        private System.Windows.Forms.TextBox texBox_password2;
        private System.Windows.Forms.Label Lb5;
        private System.Windows.Forms.Label Lb6;
        private System.Windows.Forms.Button Btn_can;
        private System.Windows.Forms.Button Btn_Create;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
