/*
 * Starts the Windows Forms application, handing the first command-line argument (a .su5 data file)
 * to MainForm, or an empty string when none is given.
 */
using System;
using System.Windows.Forms;

namespace ElnoZo
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        /// <param name="args">args[0]:開くデータファイル(*.su5)</param>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args.Length > 0 ? args[0] : ""));
        }
    }
}
