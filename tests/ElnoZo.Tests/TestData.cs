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

        public static string TempFile()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".su5");
        }
    }
}
