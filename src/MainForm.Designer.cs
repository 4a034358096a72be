namespace ElnoZo
{
    partial class MainForm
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_New = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Chart = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Search = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox_Search = new System.Windows.Forms.ToolStripTextBox();
            this.menuItem_SearchPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_File,
            this.menuItem_Print,
            this.menuItem_Chart,
            this.menuItem_Search});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(584, 27);
            this.menuStrip1.TabIndex = 0;
            // 
            // menuItem_File
            // 
            this.menuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_New,
            this.menuItem_Open,
            this.menuItem_Exit});
            this.menuItem_File.Name = "menuItem_File";
            this.menuItem_File.Text = "ファイル";
            // 
            // menuItem_New
            // 
            this.menuItem_New.Name = "menuItem_New";
            this.menuItem_New.Text = "新規作成...";
            this.menuItem_New.Click += new System.EventHandler(this.menuItem_New_Click);
            // 
            // menuItem_Open
            // 
            this.menuItem_Open.Name = "menuItem_Open";
            this.menuItem_Open.Text = "開く...";
            this.menuItem_Open.Click += new System.EventHandler(this.menuItem_Open_Click);
            // 
            // menuItem_Exit
            // 
            this.menuItem_Exit.Name = "menuItem_Exit";
            this.menuItem_Exit.Text = "終了";
            this.menuItem_Exit.Click += new System.EventHandler(this.menuItem_Exit_Click);
            // 
            // menuItem_Print
            // 
            this.menuItem_Print.Enabled = false;
            this.menuItem_Print.Name = "menuItem_Print";
            this.menuItem_Print.Text = "印刷...";
            this.menuItem_Print.Click += new System.EventHandler(this.menuItem_Print_Click);
            // 
            // menuItem_Chart
            // 
            this.menuItem_Chart.Enabled = false;
            this.menuItem_Chart.Name = "menuItem_Chart";
            this.menuItem_Chart.Text = "帳簿バランス表...";
            this.menuItem_Chart.Click += new System.EventHandler(this.menuItem_Chart_Click);
            // 
            // menuItem_Search
            // 
            this.menuItem_Search.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textBox_Search,
            this.menuItem_SearchPrint});
            this.menuItem_Search.Enabled = false;
            this.menuItem_Search.Name = "menuItem_Search";
            this.menuItem_Search.Text = "検索";
            // 
            // textBox_Search
            // 
            this.textBox_Search.Name = "textBox_Search";
            this.textBox_Search.Size = new System.Drawing.Size(120, 23);
            this.textBox_Search.ToolTipText = "摘要";
            // 
            // menuItem_SearchPrint
            // 
            this.menuItem_SearchPrint.Name = "menuItem_SearchPrint";
            this.menuItem_SearchPrint.Text = "検索結果印刷...";
            this.menuItem_SearchPrint.Click += new System.EventHandler(this.menuItem_SearchPrint_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "出納帳5ファイル（*.su5）|*.su5";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = TabCST.TAB_NAME;
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuItem_File;
        private System.Windows.Forms.ToolStripMenuItem menuItem_New;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Open;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Print;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Chart;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Search;
        private System.Windows.Forms.ToolStripTextBox textBox_Search;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SearchPrint;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
