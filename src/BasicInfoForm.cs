/*
 * Collects the company name, year, starting month, initial cash balance and password for a new
 * data file. Create validates the fields in order, stopping at the first failure and focusing that
 * field, then shows the save dialog. Only an OK there sets isOk and closes the form, after which
 * the caller reads the read-only properties. The money box handlers keep its text numeric by
 * snapshotting it on each key and restoring the snapshot if an edit fails StrCheck.isMoney.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using CompLib;
using System.Security.Cryptography;

namespace ElnoZo
{
    public partial class BasicInfoForm : Form
    {
        /// <summary>
        /// Stays false on Cancel or when the save dialog is dismissed, so callers must check
        /// dialogIsOk before reading the properties.
        /// </summary>
        private bool isOk = false;
        public bool dialogIsOk
        {
            get { return isOk; }
        }

        public BasicInfoForm()
        {
            InitializeComponent();
            // 開始月・・・１月を初期値
            this.cmBox_month.SelectedIndex = 0;
        }
        private void BasicInfo_Btn_can_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("新規作成を中止しても宜しいですか？", "確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.Close();
            }
        }

        private void Btn_Create_Click(object sender, EventArgs e)
        {
            // 入力チェック
            if (this.texBox_company.Text.Trim() == "")
            {
                MessageBox.Show("会社名を入力してください", "確認");
                this.texBox_company.Focus();
                return;
            }

            // The year is checked as a date by appending "0101", so "2024" becomes "20240101"; the
            // short-circuit || lets int.Parse run only after isDate accepts it.
            if (!CompLib.StrCheck.isDate(this.texBox_year.Text + "0101") ||
                int.Parse(this.texBox_year.Text) < 2000 || int.Parse(this.texBox_year.Text) > 2030)
            {
                MessageBox.Show("年度は西暦形式で2000～2030の半角数字を入力してください", "確認");
                this.texBox_year.Focus();
                return;
            }

            if (!CompLib.StrCheck.isMoney(this.texBox_initialBalance.Text))
            {
                MessageBox.Show("初期現金残高は1桁以上の半角数字を入力してください", "確認");
                this.texBox_initialBalance.Focus();
                return;
            }

            // Only equality is checked, so two empty boxes pass.
            if (this.texBox_password1.Text != this.texBox_password2.Text)
            {
                MessageBox.Show("パスワード（確認）が一致しません", "確認");
                this.texBox_password2.Focus();
                return;
            }

            MessageBox.Show("データ保存用ファイルを作成します\n保存場所とファイル名を決定してください", "確認");
            
            // ファイル保存ダイアログ・・・初期のファイル名は「会社名」
            this.saveFileDialog1.FileName = this.texBox_year.Text + this.texBox_company.Text;
            

            // ファイル保存ダイアログ
            if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Set before Close so the flag is already true when the caller's ShowDialog
                // returns.
                this.isOk = true;
                this.Close();
            }
        }

        public string company
        {
            get { return this.texBox_company.Text; }
        }
        public int year
        {
            get { return int.Parse(this.texBox_year.Text); }
        }
        public int month
        {
            // Converts the zero-based index to a month number; "４月" at index 3 gives 4.
            get { return this.cmBox_month.SelectedIndex + 1; }
        }
        public decimal initialBalance
        {
            get { return decimal.Parse(this.texBox_initialBalance.Text); }
        }
        public string password
        {
            get { return this.texBox_password1.Text; }
        }
        public string filePath
        {
            get { return this.saveFileDialog1.FileName; }
        }
        
        /// <summary>
        /// Text as it was before the latest keystroke, used by TextChanged_MoneyInput to undo an
        /// invalid edit.
        /// </summary>
        private string strTempMoneyInput = "";
        private void KeyDown_MoneyInput(object sender, KeyEventArgs e)
        {
            this.strTempMoneyInput = ((TextBox)sender).Text;
        }
        private void KeyPress_MoneyInput(object sender, KeyPressEventArgs e)
        {
            this.strTempMoneyInput = ((TextBox)sender).Text;
        }
        private void TextChanged_MoneyInput(object sender, EventArgs e)
        {
            string s = ((TextBox)sender).Text;
            // Empty text and a lone "-" are allowed as in-between states, so clearing the box or
            // starting a negative number isn't undone.
            if (s != "" && s != "-" && !StrCheck.isMoney(s))
            {
                ((TextBox)sender).Text = this.strTempMoneyInput;
            }
        }
        private void Enter_MoneyInput(object sender, System.EventArgs e)
        {
            // カンマを削除
            ((TextBox)sender).Text = ((TextBox)sender).Text.Replace(",", "");
        }
        private void Leave_MoneyInput(object sender, System.EventArgs e)
        {
            // カンマを挿入
            ((TextBox)sender).Text = StrConv.toCommaMoney(((TextBox)sender).Text);
        }
    }
}
