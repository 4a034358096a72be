/*
 * Checks what PrintForm builds for each report (ledger, account title, yearly totals per title and
 * payment schedule) by reading PrintData's static fields after makePrintData and by counting pages
 * drawn in a preview print. Page counts follow the rows each paper holds and the odd or even page
 * choice. Several tests rely on printing to advance PrintPos and the running balance. Month combo
 * indexes count from the accounting start, so with April as the start, index 1 is May and index 11
 * is March.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using Xunit;

namespace ElnoZo.Tests
{
    public class PrintTests
    {
        /// <summary>
        /// 4月開始、現金出納帳(id 0)に4月2件・5月以降45件
        /// </summary>
        static ElnoZoDatasetMgr LedgerData()
        {
            // Opening cash of 100000 plus April's 3000 debit and 500 credit gives 102500 by the
            // end of April.
            ElnoZoDatasetMgr ds = TestData.NewDataset(2024, 4, "", 100000m);
            TestData.Add(ds, 20240405, 0, 5, 3000m, 0m);
            TestData.Add(ds, 20240420, 0, 7, 0m, 500m);
            for (int i = 0; i < 45; i++)
            {
                // i / 15 picks May, June or July and i % 15 the day 1 to 15, so each month gets 15
                // credits of 100 and titles cycle through 6, 7 and 8; the 45 credits total 4500.
                TestData.Add(ds, 20240501 + (i / 15) * 100 + i % 15, 0, (uint)(6 + i % 3), 0m, 100m);
            }
            return ds;
        }

        [Fact]
        public void LedgerPrintFoldsEarlierEntriesIntoTheOpeningBalance()
        {
            using (PrintFormDriver print = new PrintFormDriver(LedgerData()))
            {
                print.Choose("cmBox_StartMonth", 1);
                print.Choose("cmBox_EndMonth", 11);
                Assert.True(print.MakePrintData());
                // Starting at May folds April into the opening balance: 100000 + 3000 − 500 =
                // 102500.
                Assert.Equal(102500m, PrintFormDriver.Balance);
                Assert.Equal(45, PrintFormDriver.Rows.Count);
                // 45 rows at 22 per page on the default paper need 3 pages: 22, 22 and 1.
                Assert.Equal(3, PrintFormDriver.PageNum);
                Assert.Equal(3, print.PrintPreviewPages());
                // Printing walks every row, leaving PrintPos at 45 and the balance lowered by the
                // 4500 of credits to 98000.
                Assert.Equal(45, PrintFormDriver.PrintPos);
                Assert.Equal(102500m - 4500m, PrintFormDriver.Balance);
            }
        }

        [Theory]
        [InlineData(0, 22, 3)]
        [InlineData(1, 18, 3)]
        [InlineData(2, 27, 2)]
        [InlineData(3, 27, 2)]
        public void LedgerPrintRowsPerPageFollowThePaper(int paper, int rows, int pages)
        {
            using (PrintFormDriver print = new PrintFormDriver(LedgerData()))
            {
                print.Choose("cmBox_StartMonth", 1);
                print.Choose("cmBox_EndMonth", 11);
                // Papers 0 and 1 give 3 pages for the 45 rows, and papers 2 and 3 give 2.
                print.Choose("cmBox_Paper", paper);
                if (paper >= 2)
                {
                    // Choosing paper 2 leaves radioBtn_PageOdd checked, as the account-title test
                    // on paper 2 asserts, so all pages are selected here to count every page.
                    print.Check("radioBtn_PageAll");
                }
                Assert.True(print.MakePrintData());
                Assert.Equal(pages, PrintFormDriver.PageNum);
                Assert.Equal(pages, print.PrintPreviewPages());
            }
        }

        [Fact]
        public void LedgerPrintOfEvenPagesSkipsTheFirstPageRows()
        {
            using (PrintFormDriver print = new PrintFormDriver(LedgerData()))
            {
                print.Choose("cmBox_StartMonth", 1);
                print.Choose("cmBox_EndMonth", 11);
                print.Check("radioBtn_PageEven");
                Assert.True(print.MakePrintData());
                // For even pages the first page is skipped while building, so PrintPos starts at
                // 22 and the balance already has those 22 credits taken out: 102500 − 2200 =
                // 100300.
                Assert.Equal(22, PrintFormDriver.PrintPos);
                Assert.Equal(102500m - 2200m, PrintFormDriver.Balance);
                // Of pages 1 to 3, only page 2 is even.
                Assert.Equal(1, print.PrintPreviewPages());

                print.Choose("cmBox_StartMonth", 3);
                // From index 3 (July) only the 15 July rows remain, one page with no even page, so
                // makePrintData is expected to return false.
                Assert.False(print.MakePrintData());
            }
        }

        [Fact]
        public void PreviewGivesTheDocumentItsPrintControllerBack()
        {
            using (PrintFormDriver print = new PrintFormDriver(LedgerData()))
            using (Timer timer = new Timer { Interval = 300 })
            {
                print.Choose("cmBox_EndMonth", 11);
                PrintDocument document = print.Control<PrintDocument>("printDocument");
                PrintPreviewDialog preview = print.Control<PrintPreviewDialog>("printPreviewDialog");
                PrintController before = document.PrintController;
                int ticks = 0;
                timer.Tick += (s, e) => { if (preview.Visible && ++ticks == 3) preview.Close(); };
                timer.Start();
                // The click shows the preview modally and returns only after the timer closes it.
                print.Call("btn_Preview_Click", print.Form, EventArgs.Empty);
                // The preview must give the document back the same print controller it had before.
                Assert.Same(before, document.PrintController);
            }
        }
    
        static object Field(object o, string name)
        {
            // GetField without flags finds only public fields, so the row types in PrintData must
            // expose these fields as public.
            return o.GetType().GetField(name).GetValue(o);
        }

        /// <summary>
        /// 仕入(科目id 6)を現金出納帳(id 0)と買掛帳(id 1)に入れる
        /// </summary>
        static ElnoZoDatasetMgr AccountTitleData(int count)
        {
            string e, l;
            ElnoZoDatasetMgr ds = TestData.NewDataset();
            // The payable tab takes id 1, next to the cash tab's id 0.
            ds.tab.add(out e, out l, 4, "買掛帳", 0m, "", 1, 1, 0);
            TestData.Add(ds, 20240401, 1, 6, 2000m, 0m);
            TestData.Add(ds, 20240402, 1, 6, 0m, 300m);
            // The payable tab already holds rows 0 and 1, so the loop adds count − 2 cash credits
            // of 1000, giving count rows under title 6; the title-7 entry after the loop must not
            // appear.
            for (int i = 2; i < count; i++)
            {
                TestData.Add(ds, 20240403 + i % 20, 0, 6, 0m, 1000m);
            }
            TestData.Add(ds, 20240403, 0, 7, 0m, 99m);
            return ds;
        }

        [Fact]
        public void AccountTitlePrintSwapsThePayableLedgerColumns()
        {
            using (PrintFormDriver print = new PrintFormDriver(AccountTitleData(5)))
            {
                print.Check("radioBtn_AccountTitle");
                print.Choose("cmBox_AccountTitle", 6);
                print.Choose("cmBox_EndMonth", 11);
                Assert.True(print.MakePrintData());
                Assert.Equal(5, PrintFormDriver.Rows.Count);
                Assert.Equal(1, PrintFormDriver.PageNum);
                Assert.Equal(1, print.PrintPreviewPages());
                // The three cash credits of 1000 are counted in totalDebtor together with the
                // payable ledger's 2000 debit, while the payable ledger's 300 credit stays in
                // totalCreditor.
                Assert.Equal(2000m + 3000m, PrintFormDriver.Data<decimal>("totalDebtor"));
                Assert.Equal(300m, PrintFormDriver.Data<decimal>("totalCreditor"));
            }
        }

        [Fact]
        public void AccountTitlePrintOnKokuyoPaperHasAnExtraRowOnTheFirstPage()
        {
            using (PrintFormDriver print = new PrintFormDriver(AccountTitleData(60)))
            {
                print.Check("radioBtn_AccountTitle");
                print.Choose("cmBox_AccountTitle", 6);
                print.Choose("cmBox_EndMonth", 11);
                print.Choose("cmBox_Paper", 2);
                // Picking paper 2 checks radioBtn_PageOdd with no further step.
                Assert.True(print.Control<RadioButton>("radioBtn_PageOdd").Checked);
                Assert.True(print.MakePrintData());
                // The 60 rows need 3 pages, and only the odd pages 1 and 3 are drawn.
                Assert.Equal(3, PrintFormDriver.PageNum);
                Assert.Equal(2, print.PrintPreviewPages());

                print.Check("radioBtn_PageEven");
                Assert.True(print.MakePrintData());
                // Page 1 holds 28 rows, so the even run starts at row 28.
                Assert.Equal(28, PrintFormDriver.PrintPos);
                Assert.Equal(1, print.PrintPreviewPages());
            }
        }

        [Fact]
        public void YearlyTotalsTakeTheTaxOutOfEachEntryPerMonth()
        {
            ElnoZoDatasetMgr ds = TestData.NewDataset(2024, 4);
            // The last argument selects the taxing district: district 1 has a 10% rate and
            // district 2 an 8% rate in the defaults.
            TestData.Add(ds, 20240515, 0, 7, 0m, 1100m, "", 1);
            TestData.Add(ds, 20240520, 0, 7, 0m, 1000m, "", 1);
            TestData.Add(ds, 20250310, 0, 7, 0m, 1000m, "", 2);
            TestData.Add(ds, 20240601, 0, 5, 5000m, 0m, "", 0);
            // Only title 5's 5000 is expected on the creditor side, and title 1's 700 is counted
            // in neither list.
            TestData.Add(ds, 20240601, 0, 1, 0m, 700m, "", 0);
            using (PrintFormDriver print = new PrintFormDriver(ds))
            {
                print.Check("radioBtn_YearAccountTitle");
                Assert.True(print.MakePrintData());
                var debtor = PrintFormDriver.Data<System.Collections.IList>("dataYearAccountTitleDebtor");
                var creditor = PrintFormDriver.Data<System.Collections.IList>("dataYearAccountTitleCreditor");
                Assert.Single(debtor);
                Assert.Equal("消耗品費", ((AccountTitleData)Field(debtor[0], "accountTitle")).name);
                decimal[] month = (decimal[])Field(debtor[0], "totalMonth");
                decimal[] tax = (decimal[])Field(debtor[0], "totalMonthTax");
                // Month index 1 is May: 1100 + 1000 = 2100.
                Assert.Equal(2100m, month[1]);
                // Tax is taken from each entry: 1100 × 10 / 110 = 100, and 1000 × 10 / 110 =
                // 90.9…, which rounds half up to 91.
                Assert.Equal(100m + 91m, tax[1]);
                Assert.Equal(1000m, month[11]);
                // March is index 11: 1000 × 8 / 108 = 74.07…, which gives 74.
                Assert.Equal(74m, tax[11]);
                Assert.Single(creditor);
                // June's 5000 debit (index 2) lands on the creditor side.
                Assert.Equal(5000m, ((decimal[])Field(creditor[0], "totalMonth"))[2]);
                Assert.Equal(2, PrintFormDriver.PageNum);
                Assert.Equal(2, print.PrintPreviewPages());

                print.Check("radioBtn_Creditor");
                Assert.True(print.MakePrintData());
                // With radioBtn_Creditor checked, the yearly report drops to one page.
                Assert.Equal(1, PrintFormDriver.PageNum);

                TaxingDistrictData roundUp = new TaxingDistrictData();
                roundUp.rate = 10m;
                roundUp.roundingOff = (int)ROUNDING_OFF.ROUND_UP;
                // calculationTax is private and called directly: 1000 × 10 / 110 = 90.9… rounds up
                // to 91 and down to 90.
                Assert.Equal(91m, print.Call("calculationTax", 1000m, roundUp));
                roundUp.roundingOff = (int)ROUNDING_OFF.ROUND_DOWN;
                Assert.Equal(90m, print.Call("calculationTax", 1000m, roundUp));
            }
        }

        [Fact]
        public void PaymentScheduleSumsEachCutoffIntoItsPayMonth()
        {
            string e, l;
            ElnoZoDatasetMgr ds = TestData.NewDataset(2024, 4);
            // Tabs 1 and 2 carry nonzero values in their last three arguments; tab 3 has all zeros
            // and is expected to be left out, leaving two rows.
            ds.tab.add(out e, out l, 3, "A商店", 0m, "", 21, 1, 0);
            ds.tab.add(out e, out l, 4, "B商店", 0m, "", 1, 2, 10);
            ds.tab.add(out e, out l, 3, "締め日なし", 0m, "", 0, 0, 0);
            TestData.Add(ds, 20240410, 1, 5, 1000m, 0m);
            TestData.Add(ds, 20240420, 1, 5, 200m, 0m);
            TestData.Add(ds, 20240425, 1, 5, 2000m, 0m);
            TestData.Add(ds, 20240515, 1, 5, 500m, 0m);
            TestData.Add(ds, 20240430, 2, 6, 3000m, 0m);
            using (PrintFormDriver print = new PrintFormDriver(ds))
            {
                print.Check("radioBtn_Pay");
                Assert.True(print.MakePrintData());
                // Each row holds its tab plus strings already formatted for printing.
                var rows = PrintFormDriver.Data<System.Collections.IList>("dataDebtCredit");
                Assert.Equal(2, rows.Count);
                object a = rows[0], b = rows[1];
                Assert.Equal("A商店", ((TabData)Field(a, "tabData")).name);
                string[] payA = (string[])Field(a, "payDate");
                string[] totalA = (string[])Field(a, "totalMonth");
                // Columns count months from April, so column 0 is April and column 10 is February
                // 2025, whose last day is the 28th.
                Assert.Equal("2024/04/30", payA[0]);
                Assert.Equal("2025/02/28", payA[10]);
                Assert.Equal("0", totalA[0]);
                // Tab A's entries of 4/10 and 4/20 sum to 1,200 in column 1, and those of 4/25 and
                // 5/15 sum to 2,500 in column 2; April's own column stays 0.
                Assert.Equal("1,200", totalA[1]);
                Assert.Equal("2,500", totalA[2]);
                Assert.Equal("0", totalA[3]);
                string[] payB = (string[])Field(b, "payDate");
                string[] totalB = (string[])Field(b, "totalMonth");
                Assert.Equal("2024/04/10", payB[0]);
                // Tab B's 3000 debit of 4/30 shows as −3,000 in column 2, and nothing carries into
                // column 3.
                Assert.Equal("-3,000", totalB[2]);
                Assert.Equal("0", totalB[3]);
                Assert.Equal(1, print.PrintPreviewPages());

                for (int i = 0; i < 3; i++)
                {
                    // The form works on the same dataset, so these three tabs appear at the next
                    // build and push the schedule to two pages.
                    ds.tab.add(out e, out l, 4, "C" + i, 0m, "", 1, 0, 0);
                }
                Assert.True(print.MakePrintData());
                Assert.Equal(2, PrintFormDriver.PageNum);
                Assert.Equal(2, print.PrintPreviewPages());
            }
        }
    }
}
