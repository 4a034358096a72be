/*
 * Exercises the data managers through their public calls: transaction ordering and companion
 * mirrors, account title order per ledger kind, ledger edits, merge reading of a saved file, and
 * the print form's option round trip. Each manager call reports a result code, where 0 is success
 * and 3 is returned in these cases for a missing id, position or match; the out strings are
 * ignored. The helpers At and Add wrap the transaction manager so that tests can read records by
 * their sorted position.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ElnoZo.Tests
{
    public class DataCallTests
    {
        /// <summary>
        /// Reads the record at a sorted position and fails the test unless the call returns 0.
        /// </summary>
        static TransactionData At(TransactionDataMgr mgr, uint pos)
        {
            string e, l;
            TransactionData data;
            Assert.Equal(0, mgr.getByOrder(out e, out l, out data, pos));
            return data;
        }

        static uint Add(TransactionDataMgr mgr, int date, string memo, decimal debtor = 0m, decimal creditor = 0m)
        {
            string e, l;
            // Adds a plain entry with no companion, reusing the date for the argument that follows
            // creditor.
            mgr.add(out e, out l, date, memo, "", 0, 5, 0, debtor, creditor, date, false, 0, 0, 0, 0);
            // Returns the id at position 0, which is the earliest-dated record and not necessarily
            // the one just added.
            return At(mgr, 0).id;
        }

        [Fact]
        public void TransactionsAreKeptInDateOrder()
        {
            TransactionDataMgr mgr = new TransactionDataMgr();
            Add(mgr, 20240505, "a");
            Add(mgr, 20240503, "b");
            Add(mgr, 20240505, "c");
            Add(mgr, 20240501, "d");
            Add(mgr, 20240503, "e");
            string order = "";
            for (uint i = 0; i < mgr.count; i++)
            {
                order += At(mgr, i).memo;
            }
            // Equal dates keep their insertion order: d on 0501, b then e on 0503, and a then c on
            // 0505 give "dbeac".
            Assert.Equal("dbeac", order);
            Assert.True(mgr.isChanged);

            string e, l;
            TransactionData first = At(mgr, 0), last = At(mgr, 4);
            // Reordering the first record against the last by id brings "c" to position 0; with 9
            // in place of 0, the call finds no match and returns 3.
            Assert.Equal(0, mgr.changeOrder(out e, out l, first.id, 0, last.id, 0));
            Assert.Equal("c", At(mgr, 0).memo);
            Assert.Equal(3, mgr.changeOrder(out e, out l, first.id, 9, last.id, 0));
        }

        [Theory]
        [InlineData(0, 2, true)]
        [InlineData(0, 4, false)]
        [InlineData(4, 0, false)]
        [InlineData(4, 4, true)]
        public void CompanionEntryMirrorsIntoTheOtherLedger(int tabKind, int companionKind, bool swapped)
        {
            string e, l;
            TransactionDataMgr mgr = new TransactionDataMgr();
            // The main entry sits in ledger 0 with 700 on the creditor side. The companion
            // arguments 4 and 3 produce a mirror record that shares its id, lives in ledger 3,
            // points back at ledger 0 and takes account title 4.
            mgr.add(out e, out l, 20240410, "振替", "", 0, 2, 1, 0m, 700m, 20240410, true, 4, 3, tabKind, companionKind);
            Assert.Equal(2u, mgr.count);
            TransactionData main = At(mgr, 0), mirror = At(mgr, 1);
            Assert.Equal(main.id, mirror.id);
            Assert.Equal(3u, mirror.idTab);
            Assert.Equal(0u, mirror.idCompanionTab);
            Assert.Equal(4u, mirror.idAccountTitle);
            // Whether the amount changes sides depends on the two kinds: (0,2) and (4,4) swap it,
            // while (0,4) and (4,0) keep it as creditor.
            Assert.Equal(swapped ? 700m : 0m, mirror.debtor);
            Assert.Equal(swapped ? 0m : 700m, mirror.creditor);

            // Deleting by id removes the main record and its mirror together, and a second delete
            // finds nothing and returns 3.
            Assert.Equal(0, mgr.delete(out e, out l, main.id));
            Assert.Equal(0u, mgr.count);
            Assert.Equal(3, mgr.delete(out e, out l, main.id));
        }

        [Fact]
        public void ChangeMovesTheRecordAndAddsUpdatesOrRemovesItsMirror()
        {
            string e, l;
            TransactionDataMgr mgr = new TransactionDataMgr();
            Add(mgr, 20240401, "a");
            uint id = Add(mgr, 20240402, "b");
            // Add returns the id at position 0, which belongs to "a", so the id of "b" is read
            // back from position 1.
            id = At(mgr, 1).id;
            Add(mgr, 20240403, "c");

            // Moving "b" to 0405 with a companion in ledger 3 adds a mirror, giving the order a,
            // c, b2, mirror; the mirror's creditor holds the 100 that was entered as debtor.
            Assert.Equal(0, mgr.change(out e, out l, id, 20240405, "b2", "", 0, 5, 0, 100m, 0m, 20240405, true, 4, 3, 0, 2));
            Assert.Equal(4u, mgr.count);
            Assert.Equal("b2", At(mgr, 2).memo);
            Assert.Equal(0u, At(mgr, 2).idTab);
            Assert.Equal(3u, At(mgr, 3).idTab);
            Assert.Equal(100m, At(mgr, 3).creditor);

            // Changing the record again updates the existing mirror in place rather than adding
            // another: its memo, its date and the side-swapped 50 all follow, and the record lands
            // after "a", which has the same date.
            Assert.Equal(0, mgr.change(out e, out l, id, 20240401, "b3", "", 0, 5, 0, 0m, 50m, 20240401, true, 4, 3, 0, 2));
            Assert.Equal("a", At(mgr, 0).memo);
            TransactionData mirror;
            Assert.Equal(0, mgr.getById(out e, out l, out mirror, id, 3));
            Assert.Equal("b3", mirror.memo);
            Assert.Equal(50m, mirror.debtor);
            Assert.Equal(20240401, mirror.date);
            Assert.Equal("c", At(mgr, 3).memo);

            // Turning the companion flag off removes the mirror, and an unknown id 99 returns 3.
            Assert.Equal(0, mgr.change(out e, out l, id, 20240401, "b4", "", 0, 5, 0, 0m, 50m, 20240401, false, 0, 0, 0, 0));
            Assert.Equal(3u, mgr.count);
            Assert.Equal(3, mgr.getById(out e, out l, out mirror, id, 3));
            Assert.Equal(3, mgr.change(out e, out l, 99, 20240401, "x", "", 0, 5, 0, 0m, 0m, 20240401, false, 0, 0, 0, 0));
        }

        [Fact]
        public void AccountTitleOrderIsKeptPerLedgerKind()
        {
            string e, l;
            AccountTitleMgr mgr = new AccountTitleMgr();
            // The three titles, ids 0, 1 and 2, differ only in their last argument; the first gets
            // dispBPArea 1 and the second gets 0.
            mgr.add(out e, out l, "A", "", true, true, true, true, true, 0);
            mgr.add(out e, out l, "B", "", true, true, true, true, true, 1);
            mgr.add(out e, out l, "C", "", true, true, true, true, true, 2);
            AccountTitleData data;
            mgr.getById(out e, out l, out data, 0);
            Assert.Equal(1, data.CfgPayable.dispBPArea);
            mgr.getById(out e, out l, out data, 1);
            Assert.Equal(0, data.CfgPayable.dispBPArea);

            // Reordering ids 0 and 2 with 4 as the kind argument leaves kind 4 ordered C, A, while
            // kind 0 still starts with A.
            Assert.Equal(0, mgr.changeOrder(out e, out l, 0, 2, 4));
            mgr.getByOrder(out e, out l, out data, 4, 0);
            Assert.Equal("C", data.name);
            mgr.getByOrder(out e, out l, out data, 0, 0);
            Assert.Equal("A", data.name);

            // Deleting id 1 closes the gap in both kinds: position 1 becomes C in kind 0 and A in
            // kind 4, and position 2 no longer exists.
            Assert.Equal(0, mgr.delete(out e, out l, 1));
            mgr.getByOrder(out e, out l, out data, 0, 1);
            Assert.Equal("C", data.name);
            mgr.getByOrder(out e, out l, out data, 4, 1);
            Assert.Equal("A", data.name);
            Assert.Equal(3, mgr.getByOrder(out e, out l, out data, 0, 2));
            Assert.Equal(3, mgr.delete(out e, out l, 1));

            // The memo list is stored verbatim, newline separators included, and getByTabKind(0)
            // returns 3 for these titles.
            Assert.Equal(0, mgr.setMemoList(out e, out l, 2, "家賃\n電話"));
            mgr.getById(out e, out l, out data, 2);
            Assert.Equal("家賃\n電話", data.memoList);
            Assert.Equal(3, mgr.getByTabKind(out e, out l, out data, 0));
        }

        [Fact]
        public void LedgersAreAddedChangedOrderedAndDeleted()
        {
            string e, l;
            TabMgr mgr = new TabMgr();
            TabData data;
            // With no ledgers yet, there is no cash ledger. After kind 2 and then kind 0 are
            // added, the kind 0 ledger is found, with id 1 because ids count from 0.
            Assert.Equal(3, mgr.getCashData(out e, out l, out data));
            mgr.add(out e, out l, 2, "預金", 100m, "", 0, 0, 0);
            mgr.add(out e, out l, 0, "現金", 50m, "", 0, 0, 0);
            Assert.Equal(0, mgr.getCashData(out e, out l, out data));
            Assert.Equal(1u, data.id);

            // A change by id replaces the name and the cut-off day, here 21, along with the other
            // fields.
            Assert.Equal(0, mgr.change(out e, out l, 0, "普通預金", 200m, "メモ", 21, 1, 0));
            mgr.getById(out e, out l, out data, 0);
            Assert.Equal("普通預金", data.name);
            Assert.Equal(21, data.cutoffDate);

            // Reordering ids 0 and 1 brings 現金 to position 0.
            Assert.Equal(0, mgr.changeOrder(out e, out l, 0, 1));
            mgr.getByOrder(out e, out l, out data, 0);
            Assert.Equal("現金", data.name);

            // Once id 1 is deleted, deleting or changing it again returns 3.
            Assert.Equal(0, mgr.delete(out e, out l, 1));
            Assert.Equal(1u, mgr.count);
            Assert.Equal(3, mgr.delete(out e, out l, 1));
            Assert.Equal(3, mgr.change(out e, out l, 1, "", 0m, "", 0, 0, 0));
        }

        [Fact]
        public void ClearCloseAndMergeReadAnotherFile()
        {
            string e, l;
            ElnoZoDatasetMgr ds = TestData.NewDataset();
            TestData.Add(ds, 20240401, 0, 5, 100m, 0m);
            string path = TestData.TempFile();
            ds.saveFile(out e, out l, path);

            ElnoZoDatasetMgr other = TestData.NewDataset(2025, 1);
            // Reads the saved stream in its written order: the version, then company, ledgers,
            // titles, tax categories and transactions. The tax categories go into a throwaway
            // manager only to move past them.
            using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
            {
                uint version = r.ReadUInt32();
                other.companyData.mergeread(out e, out l, r, version);
                other.tab.mergeread(out e, out l, r, version);
                other.accountTitle.mergeread(out e, out l, r, version);
                new TaxingDistrictMgr().read(out e, out l, r, version);
                other.transactionData.mergeread(out e, out l, r, version);
            }
            CompanyData company;
            other.companyData.mergeget(out e, out l, out company);
            Assert.Equal(2024, company.year);
            TabData tab;
            Assert.Equal(0, other.tab.mergegetByOrder(out e, out l, out tab, 0));
            Assert.Equal("現金出納帳", tab.name);
            AccountTitleData title;
            Assert.Equal(0, other.accountTitle.mergegetByOrder(out e, out l, out title, 0, 5));
            Assert.Equal("売上", title.name);
            TransactionData t;
            Assert.Equal(0, other.transactionData.mergegetByOrder(out e, out l, out t, 0));
            Assert.Equal(100m, t.debtor);
            // Merge reading fills separate merge lists, so the second dataset's own transaction
            // list stays empty.
            Assert.Equal(0u, other.transactionData.count);

            other.tab.mergeclear(out e, out l);
            other.accountTitle.mergeclear(out e, out l);
            other.transactionData.mergeclear(out e, out l);
            Assert.Equal(0u, other.tab.mergecount + other.accountTitle.mergecount + other.transactionData.mergecount);

            // clearTransactionData drops only the transactions and leaves the one ledger; close
            // then empties the ledgers and titles and clears the change flag.
            ds.clearTransactionData(out e, out l);
            Assert.Equal(0u, ds.transactionData.count);
            Assert.Equal(1u, ds.tab.count);
            ds.close(out e, out l);
            Assert.Equal(0u, ds.tab.count + ds.accountTitle.count);
            Assert.False(ds.isChanged);
            File.Delete(path);
        }

        [Fact]
        public void PrintFormRestoresAndKeepsTheHeaderChoices()
        {
            string e, l;
            OptionDataMgr options = new OptionDataMgr();
            // Page number and month are turned on, and the form opens with those two boxes
            // checked.
            options.setPrintSettings(out e, out l, true, false, false, true, false);
            using (PrintFormDriver print = new PrintFormDriver(TestData.NewDataset(), options))
            {
                Assert.True(print.Control<CheckBox>("chkBox_PrintPageNumber").Checked);
                Assert.True(print.Control<CheckBox>("chkBox_PrintMonth").Checked);
                print.Control<CheckBox>("chkBox_PrintPageNumber").Checked = false;
                print.Control<CheckBox>("chkBox_PrintCompany").Checked = true;
                print.Control<CheckBox>("chkBox_NoTitle").Checked = true;
                // Clicking Close through the driver writes the boxes back into options: page
                // number goes off, company goes on, and checking NoTitle leaves printTabName true.
                print.Call("btn_Close_Click", print.Form, System.EventArgs.Empty);
            }
            Assert.False(options.printPageNum);
            Assert.True(options.printCompany);
            Assert.False(options.printAccountingPeriod);
            Assert.True(options.printMonth);
            Assert.True(options.printTabName);
        }
    }
}
