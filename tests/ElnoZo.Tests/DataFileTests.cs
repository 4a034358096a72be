/*
 * Tests that round-trip the dataset through the data file and the option stream, and that MainForm
 * chooses which file to open at startup. Datasets come from TestData and are written with
 * saveFile. One test reads the bytes back section by section with a BinaryReader to pin down the
 * layout and section order, and another reopens them through openFile. The startup test runs
 * MainForm's private Shown handler by reflection and writes a real option file under the
 * application folder, so it touches disk state shared by every run.
 */
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ElnoZo.Tests
{
    public class DataFileTests
    {
        [Fact]
        public void CreateNewDataUsesTheShippedDefaultData()
        {
            string e, l;
            ElnoZoDatasetMgr ds = TestData.NewDataset(2024, 4, "pw", 123456m);

            CompanyData company;
            ds.companyData.get(out e, out l, out company);
            Assert.Equal("テスト商店", company.name);
            Assert.Equal(2024, company.year);
            Assert.Equal(4, company.month);
            Assert.Equal("pw", company.password);

            // A fresh dataset is expected to hold only the cash tab, carrying the opening balance
            // given to NewDataset.
            Assert.Equal(1u, ds.tab.count);
            TabData cash;
            Assert.Equal(0, ds.tab.getCashData(out e, out l, out cash));
            Assert.Equal("現金出納帳", cash.name);
            Assert.Equal(123456m, cash.initialBalance);

            string[] ledgerTitles = { IntendTab.IT_CASH, IntendTab.IT_PETTY_CASH, IntendTab.IT_CREDIT, IntendTab.IT_CREDIT_SALES, IntendTab.IT_PAYABLE };
            for (int kind = 0; kind < 5; kind++)
            {
                AccountTitleData title;
                // Tab kinds 0 to 4 each map to one built-in ledger title in the order of
                // ledgerTitles, and ordinary titles exist beyond those five.
                Assert.Equal(0, ds.accountTitle.getByTabKind(out e, out l, out title, kind));
                Assert.Equal(ledgerTitles[kind], title.name);
            }
            Assert.True(ds.accountTitle.count > 5);

            TaxingDistrictData tax;
            Assert.Equal(0, ds.taxingDistrict.getById(out e, out l, out tax, 1));
            Assert.Equal(10m, tax.rate);
            Assert.Equal((int)ROUNDING_OFF.HALF_ADJUST, tax.roundingOff);
            // An id with no district, such as 99, is expected to return 3 instead of 0.
            Assert.Equal(3, ds.taxingDistrict.getById(out e, out l, out tax, 99));
        }

        [Fact]
        public void SavedFileReadsBackSectionBySection()
        {
            string e, l;
            ElnoZoDatasetMgr ds = TestData.NewDataset();
            // The new tab takes id 1, after the cash tab's id 0, and the read-back below relies on
            // that id.
            ds.tab.add(out e, out l, 2, "普通預金", 50000m, "銀行", 0, 0, 0);
            // One add with the flag true is expected to yield two transactions; the second lands
            // in tab 1 under title 2, as checked at the end.
            ds.transactionData.add(out e, out l, 20240410, "文房具", "自由", 0, 7, 2, 0m, 1100m, 20240411, true, 2, 1, 0, 2);
            string path = TestData.TempFile();
            ds.saveFile(out e, out l, path);

            byte[] bytes = File.ReadAllBytes(path);
            // The company name must not appear in the file as UTF-8 text, so writing that field in
            // that form makes this fail.
            Assert.DoesNotContain("テスト商店", Encoding.UTF8.GetString(bytes));

            using (BinaryReader r = new BinaryReader(new MemoryStream(bytes)))
            {
                // The file opens with a UInt32 of 100, and the same value is handed to each
                // section's read.
                Assert.Equal(100u, r.ReadUInt32());
                // Sections must be read in exactly this order (company, tabs, account titles,
                // taxing districts, transactions), because each reader carries on from where the
                // previous one stopped.
                CompanyDataMgr company = new CompanyDataMgr();
                company.read(out e, out l, r, 100);
                TabMgr tabs = new TabMgr();
                tabs.read(out e, out l, r, 100);
                AccountTitleMgr titles = new AccountTitleMgr();
                titles.read(out e, out l, r, 100);
                TaxingDistrictMgr taxes = new TaxingDistrictMgr();
                taxes.read(out e, out l, r, 100);
                TransactionDataMgr transactions = new TransactionDataMgr();
                transactions.read(out e, out l, r, 100);
                // The stream must be used up, so a section whose writer and reader disagree on its
                // length shows up here.
                Assert.Equal(bytes.Length, r.BaseStream.Position);

                CompanyData c;
                company.get(out e, out l, out c);
                Assert.Equal("テスト商店", c.name);
                Assert.Equal("伝票番号", c.nameFreeItem);

                TabData tab;
                Assert.Equal(2u, tabs.count);
                tabs.getById(out e, out l, out tab, 1);
                Assert.Equal("普通預金", tab.name);
                Assert.Equal("銀行", tab.memo);
                Assert.Equal(50000m, tab.initialBalance);

                AccountTitleData title, original;
                // Title 7 is compared against the in-memory dataset rather than fixed values, so
                // the check holds whatever the shipped defaults contain.
                Assert.Equal(ds.accountTitle.count, titles.count);
                titles.getById(out e, out l, out title, 7);
                ds.accountTitle.getById(out e, out l, out original, 7);
                Assert.Equal(original.name, title.name);
                Assert.Equal(original.CfgPayable.use, title.CfgPayable.use);

                TaxingDistrictData tax;
                Assert.Equal(0, taxes.getById(out e, out l, out tax, 2));
                Assert.Equal("軽減", tax.name);
                Assert.Equal(8m, tax.rate);

                TransactionData t;
                Assert.Equal(2u, transactions.count);
                // getByOrder indexes by position, so order 0 is the transaction added above, with
                // memo, free memo, credit and input date intact.
                transactions.getByOrder(out e, out l, out t, 0);
                Assert.Equal("文房具", t.memo);
                Assert.Equal("自由", t.freeMemo);
                Assert.Equal(1100m, t.creditor);
                Assert.Equal(20240411, t.dateInput);
                transactions.getByOrder(out e, out l, out t, 1);
                Assert.Equal(1u, t.idTab);
                Assert.Equal(2u, t.idAccountTitle);
            }
            File.Delete(path);
        }

        [Fact]
        public void OpenFileGivesBackTheSavedData()
        {
            string e, l;
            ElnoZoDatasetMgr ds = TestData.NewDataset(2023, 10, "secret");
            ds.transactionData.add(out e, out l, 20231105, "売上", "", 0, 5, 1, 5500m, 0m, 20231105, false, 0, 0, 0, 0);
            string path = TestData.TempFile();
            ds.saveFile(out e, out l, path);

            ElnoZoDatasetMgr opened = new ElnoZoDatasetMgr();
            Assert.Equal(0, opened.openFile(out e, out l, path));
            CompanyData c;
            opened.companyData.get(out e, out l, out c);
            Assert.Equal("secret", c.password);
            Assert.Equal(10, c.month);
            Assert.Equal(ds.tab.count, opened.tab.count);
            Assert.Equal(ds.accountTitle.count, opened.accountTitle.count);
            TaxingDistrictData tax;
            Assert.Equal(0, opened.taxingDistrict.getById(out e, out l, out tax, 0));
            TransactionData t;
            Assert.Equal(0, opened.transactionData.getByOrder(out e, out l, out t, 0));
            Assert.Equal(5500m, t.debtor);
            // A freshly opened file must not count as changed.
            Assert.False(opened.isChanged);

            // Two bytes are far too short for the layout read in the previous test, so openFile
            // must report FILE_READ_ERROR and fill the error text.
            File.WriteAllBytes(path, new byte[] { 100, 0 });
            Assert.Equal((int)RETURN_NUMS.FILE_READ_ERROR, opened.openFile(out e, out l, path));
            Assert.NotEqual("", e);
            File.Delete(path);
        }

        [Fact]
        public void OptionsWrittenThenReadGiveBackThePrintChoices()
        {
            string e, l;
            OptionDataMgr options = new OptionDataMgr();
            // The five flags map in order to printPageNum, printCompany, printAccountingPeriod,
            // printMonth and printTabName, so true, false, true, false, true comes back as
            // asserted below.
            options.setPrintSettings(out e, out l, true, false, true, false, true);
            options.setAutoOpenFileSettings(out e, out l, true, "/tmp/a.su5");
            MemoryStream stream = new MemoryStream();
            options.write(out e, out l, new BinaryWriter(stream));

            OptionDataMgr read = new OptionDataMgr();
            // The reader gets a fresh stream over the written bytes, starting at position 0,
            // because the writer's stream is left at its end.
            read.read(out e, out l, new BinaryReader(new MemoryStream(stream.ToArray())));
            Assert.True(read.printPageNum);
            Assert.False(read.printCompany);
            Assert.True(read.printAccountingPeriod);
            Assert.False(read.printMonth);
            Assert.True(read.printTabName);
            Assert.True(read.autoOpenFile);
            Assert.Equal("/tmp/a.su5", read.openFile);
        }
    
        /// <summary>
        /// Runs MainForm's private Shown handler as the form would on first display, then expects
        /// the title "TAB_NAME - file name" and the print menu enabled, which together show that
        /// the file was loaded.
        /// </summary>
        static void Start(MainForm form, string expectedFile)
        {
            const BindingFlags ANY = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(MainForm).GetMethod("MainForm_Shown", ANY).Invoke(form, new object[] { form, System.EventArgs.Empty });
            Assert.Equal(TabCST.TAB_NAME + " - " + Path.GetFileName(expectedFile), form.Text);
            Assert.True(((ToolStripMenuItem)typeof(MainForm).GetField("menuItem_Print", ANY).GetValue(form)).Enabled);
        }

        [Fact]
        public void MainFormOpensTheFileOfTheCommandLineElseTheAutoOpenFile()
        {
            string e, l;
            string path = TestData.TempFile();
            TestData.NewDataset().saveFile(out e, out l, path);
            // The path given to the constructor plays the command-line file.
            using (MainForm form = new MainForm(path))
            {
                Start(form, path);
            }

            string optionPath = Application.StartupPath + TabCST.OPTION_FILE_PATH;
            OptionDataMgr options = new OptionDataMgr();
            options.setAutoOpenFileSettings(out e, out l, true, path);
            using (BinaryWriter w = new BinaryWriter(File.Create(optionPath)))
            {
                options.write(out e, out l, w);
            }
            // With an empty path, the form is expected to fall back to the auto-open file named in
            // the option file just written.
            using (MainForm form = new MainForm(""))
            {
                Start(form, path);
            }
            File.Delete(optionPath);
            File.Delete(path);
        }
    }
}
