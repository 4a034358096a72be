/*
 * Drives PrintForm by reflection the way a user would: picking radio buttons and combo entries,
 * building the print data, and printing to a preview controller to count pages. PrintForm keeps
 * its print results in static fields of the private nested PrintData type, which the static
 * accessors read with a null target. Because that state is shared by every form and test, test
 * parallelization is turned off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ElnoZo.Tests
{
    /// <summary>
    /// PrintFormをメイン画面と同じように作り、利用者と同じ操作で印刷データを作る
    /// </summary>
    class PrintFormDriver : IDisposable
    {
        const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Type PRINT_DATA = typeof(PrintForm).GetNestedType("PrintData", BindingFlags.NonPublic);

        public readonly PrintForm Form;

        public PrintFormDriver(ElnoZoDatasetMgr dataset, OptionDataMgr options = null)
        {
            Form = new PrintForm(dataset, options ?? new OptionDataMgr());
        }

        public PrintFormDriver(ElnoZoDatasetMgr dataset, List<TransactionData> results, string searchText)
        {
            Form = new PrintForm(dataset, results, searchText, new OptionDataMgr());
        }

        public T Control<T>(string name)
        {
            // GetField returns null for an unknown name, so a misspelt control name fails here
            // with a NullReferenceException.
            return (T)typeof(PrintForm).GetField(name, ANY).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(PrintForm).GetMethod(method, ANY).Invoke(Form, args);
        }

        /// <summary>ラジオボタンを選ぶ</summary>
        public void Check(string radioButton)
        {
            Control<RadioButton>(radioButton).Checked = true;
        }

        /// <summary>コンボボックスで選び、SelectionChangeCommittedを起こす</summary>
        public void Choose(string comboBox, int index)
        {
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so the
            // form's handler for this box, if it has one, is invoked by hand to act like a user's
            // choice.
            Control<ComboBox>(comboBox).SelectedIndex = index;
            MethodInfo handler = typeof(PrintForm).GetMethod(comboBox + "_SelectionChangeCommitted", ANY);
            if (handler != null)
            {
                handler.Invoke(Form, new object[] { Form, EventArgs.Empty });
            }
        }

        /// <summary>プレビューボタンと同じく印刷データを作る</summary>
        public bool MakePrintData()
        {
            // init is static and runs before each build because PrintData's fields outlive a
            // single call and a single form.
            PRINT_DATA.GetMethod("init").Invoke(null, null);
            return (bool)Call("makePrintData");
        }

        /// <summary>フォームの印刷ドキュメントをプレビュー印刷し、描いたページ数を返す</summary>
        public int PrintPreviewPages()
        {
            return PreviewPages(Control<PrintDocument>("printDocument"));
        }

        /// <summary>PreviewPrintControllerで印刷し、描いたページ数を返す</summary>
        public static int PreviewPages(PrintDocument document)
        {
            PreviewPrintController controller = new PreviewPrintController();
            // The preview controller replaces the document's own and stays assigned after this
            // call.
            document.PrintController = controller;
            document.Print();
            // The preview controller renders each page to an image instead of a printer, so the
            // length of its page info is the number of pages drawn.
            return controller.GetPreviewPageInfo().Length;
        }

        public static T Data<T>(string field)
        {
            return (T)PRINT_DATA.GetField(field).GetValue(null);
        }

        public static List<TransactionData> Rows { get { return Data<List<TransactionData>>("data"); } }
        public static decimal Balance { get { return Data<decimal>("balance"); } }
        public static int PageNum { get { return Data<int>("printPageNum"); } }
        public static int PrintPos { get { return Data<int>("printPos"); } }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
