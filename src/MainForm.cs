/*
 * Main window of the ledger viewer. The constructor reads options from a binary file under the
 * startup folder and picks a file to open, either the argument or the remembered auto-open file.
 * The Shown handler opens that file, and FormClosed writes the options back. Data files, whether
 * opened or newly created, all become current through setDataset, which also enables the print,
 * chart and search menus. The handlers behind those menus use the loaded data directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ElnoZo
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Stays null until setDataset runs, and the menus that read it are disabled in the
        /// designer until then.
        /// </summary>
        private ElnoZoDatasetMgr dataset;                              //開いているデータ(開くまでメニューは無効)
        private OptionDataMgr optionData = new OptionDataMgr();        //オプション
        /// <summary>
        /// The same path is read in the constructor and overwritten in FormClosed.
        /// </summary>
        private string optionPath = Application.StartupPath + TabCST.OPTION_FILE_PATH;   //オプションファイル
        /// <summary>
        /// An empty string means there is no file to open.
        /// </summary>
        private string startFile;                                      //起動時に開くファイル

        public MainForm(string startFilePath)
        {
            InitializeComponent();
            string errMsg, logMsg;
            this.startFile = startFilePath;

            // オプションの読込
            if (File.Exists(this.optionPath))
            {
                // Read only when the file exists; otherwise optionData keeps its constructed
                // state.
                using (BinaryReader readFile = new BinaryReader(new FileStream(this.optionPath, FileMode.Open, FileAccess.Read)))
                {
                    this.optionData.read(out errMsg, out logMsg, readFile);
                }
            }
            // 引数がなければ自動で開くファイル
            if (this.startFile == "" && this.optionData.autoOpenFile && File.Exists(this.optionData.openFile))
            {
                // A command-line path takes priority, and the remembered file is used only when
                // auto-open is on and the file still exists.
                this.startFile = this.optionData.openFile;
            }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            if (this.startFile != "")
            {
                // Opening waits until the form is shown so the password dialog and error boxes
                // have a visible owner.
                this.openDataFile(this.startFile);
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // オプションの保存
            string errMsg, logMsg;
            // Creates the option folder on first run so the write can succeed; FileMode.Create
            // truncates any old file.
            Directory.CreateDirectory(Path.GetDirectoryName(this.optionPath));
            using (BinaryWriter writeFile = new BinaryWriter(new FileStream(this.optionPath, FileMode.Create, FileAccess.Write)))
            {
                this.optionData.write(out errMsg, out logMsg, writeFile);
            }
        }

        /// <summary>
        /// データファイルを開く(パスワードがあれば確認する)
        /// </summary>
        private void openDataFile(string filePath)
        {
            string errMsg, logMsg;
            ElnoZoDatasetMgr data = new ElnoZoDatasetMgr();
            // A nonzero return means the load failed; the message is shown and any dataset already
            // open is kept.
            if (data.openFile(out errMsg, out logMsg, filePath) != 0)
            {
                MessageBox.Show(errMsg + "\n" + filePath, "確認");
                return;
            }

            CompanyData company;
            data.companyData.get(out errMsg, out logMsg, out company);
            // An empty password opens the file without a prompt.
            if (company.password != "")
            {
                int i;
                // Cancel aborts at once and a match breaks with i below the limit. If every try is
                // wrong, i ends equal to PASSWORD_TRY_NUM, so with a limit of 3, three wrong
                // entries leave i at 3.
                for (i = 0; i < TabCST.PASSWORD_TRY_NUM; i++)
                {
                    string input = this.askPassword();
                    if (input == null)
                    {
                        return;
                    }
                    if (input == company.password)
                    {
                        break;
                    }
                    MessageBox.Show("パスワードが違います", "確認");
                }
                if (i == TabCST.PASSWORD_TRY_NUM)
                {
                    return;
                }
            }
            // The current dataset is replaced only after both the load and the password check
            // succeed.
            this.setDataset(data, filePath);
        }

        /// <summary>
        /// パスワード入力(キャンセル時はnull)
        /// </summary>
        private string askPassword()
        {
            // The using block disposes this ad hoc dialog along with its child controls.
            using (Form form = new Form())
            {
                TextBox textBox = new TextBox();
                Button btnOk = new Button();
                Button btnCancel = new Button();
                form.Text = "パスワード";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new System.Drawing.Size(240, 80);
                form.ShowInTaskbar = false;
                textBox.PasswordChar = '*';
                textBox.Location = new System.Drawing.Point(12, 12);
                textBox.Size = new System.Drawing.Size(216, 19);
                btnOk.Text = "OK";
                btnOk.DialogResult = DialogResult.OK;
                btnOk.Location = new System.Drawing.Point(72, 44);
                btnCancel.Text = "キャンセル";
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.Location = new System.Drawing.Point(153, 44);
                form.Controls.AddRange(new Control[] { textBox, btnOk, btnCancel });
                form.AcceptButton = btnOk;
                form.CancelButton = btnCancel;
                // Closing with the title-bar button also yields Cancel, so it returns null just
                // like the cancel button.
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return null;
                }
                return textBox.Text;
            }
        }

        /// <summary>
        /// 開いたデータを使用中にする
        /// </summary>
        private void setDataset(ElnoZoDatasetMgr data, string filePath)
        {
            this.dataset = data;
            this.Text = TabCST.TAB_NAME + " - " + Path.GetFileName(filePath);
            this.menuItem_Print.Enabled = true;
            this.menuItem_Chart.Enabled = true;
            this.menuItem_Search.Enabled = true;
        }

        private void menuItem_New_Click(object sender, EventArgs e)
        {
            string errMsg, logMsg;
            BasicInfoForm form = new BasicInfoForm();
            form.ShowDialog(this);
            // dialogIsOk is set by BasicInfoForm, and nothing is created unless it is true.
            if (!form.dialogIsOk)
            {
                return;
            }
            ElnoZoDatasetMgr data = new ElnoZoDatasetMgr();
            try
            {
                // Only an IOException from create or save is caught, and in that case no dataset
                // is set.
                data.createNewData(out errMsg, out logMsg, form.company, form.year, form.month, form.password, form.initialBalance, Application.StartupPath + TabCST.DEFAULT_FILE_PATH);
                data.saveFile(out errMsg, out logMsg, form.filePath);
            }
            catch (IOException ex)
            {
                MessageBox.Show("データファイルを作成できませんでした\n" + ex.Message, "確認");
                return;
            }
            this.setDataset(data, form.filePath);
        }

        private void menuItem_Open_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.openDataFile(this.openFileDialog1.FileName);
            }
        }

        private void menuItem_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void menuItem_Print_Click(object sender, EventArgs e)
        {
            new PrintForm(this.dataset, this.optionData).ShowDialog(this);
        }

        private void menuItem_Chart_Click(object sender, EventArgs e)
        {
            new ChartForm(this.dataset).ShowDialog(this);
        }

        private void menuItem_SearchPrint_Click(object sender, EventArgs e)
        {
            string errMsg, logMsg;
            List<TransactionData> results;
            string keyword = this.textBox_Search.Text;
            // Only the keyword comes from the UI; every other search argument is fixed.
            this.dataset.getSearchData(out errMsg, out logMsg, out results, true, 0, true, 0, true, keyword, false, "", false, 0, 0, false, 0, 0);
            // When nothing matches, a message is shown and the print form is not opened.
            if (results.Count == 0)
            {
                MessageBox.Show("該当する取引がありません", "確認");
                return;
            }
            // This PrintForm overload gets the matched transactions plus a heading built from the
            // keyword.
            new PrintForm(this.dataset, results, "摘要：" + keyword, this.optionData).ShowDialog(this);
        }
    }
}
