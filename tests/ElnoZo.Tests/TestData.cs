/*
 * Test helpers: NewDataset builds a fresh dataset from the default data file, Add posts one
 * transaction into such a dataset, and TempFile gives a scratch file path.
 */
using System.IO;

namespace ElnoZo.Tests
{
    /// <summary>
    /// テスト用のデータ(既定データから新規作成)
    /// </summary>
    static class TestData
    {
        public const string DEFAULT_DATA = "defaultData.dat";

        public static ElnoZoDatasetMgr NewDataset(int year = 2024, int month = 4, string password = "", decimal initialBalance = 100000m)
        {
            string errMsg, logMsg;
            ElnoZoDatasetMgr dataset = new ElnoZoDatasetMgr();
            dataset.createNewData(out errMsg, out logMsg, "テスト商店", year, month, password, initialBalance, DEFAULT_DATA);
            return dataset;
        }

        /// <summary>
        /// 取引を1件追加する(相手帳簿なし)
        /// </summary>
        public static void Add(ElnoZoDatasetMgr dataset, int date, uint idTab, uint idAccountTitle, decimal debtor, decimal creditor, string memo = "摘要", uint idTaxingDistrict = 0)
        {
            string errMsg, logMsg;
            TabData tab;
            // The tab is looked up first so that its kind can be passed along with the new
            // transaction.
            dataset.tab.getById(out errMsg, out logMsg, out tab, idTab);
            dataset.transactionData.add(out errMsg, out logMsg, date, memo, "", idTab, idAccountTitle, idTaxingDistrict, debtor, creditor, date, false, 0, 0, tab.kind, 0);
        }

        public static string TempFile()
        {
            // Only builds a random path in the temp folder with the .su5 extension; no file is
            // created here.
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".su5");
        }
    }
}
