/*
 * Covers getSearchData's filters, the page count of the search-result print, and ChartForm's
 * balance chart. ChartForm's private paint handler fills its data lists, so the chart tests paint
 * into an off-screen bitmap first and read the lists through reflection afterwards. The title
 * check compares the painted pixels with the same text drawn by the test itself.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ElnoZo.Tests
{
    public class SearchChartTests
    {
        static List<TransactionData> Search(ElnoZoDatasetMgr ds, bool allTab = true, uint idTab = 0, bool allTitle = true, uint idTitle = 0,
            string memo = null, string freeMemo = null, int dateStart = 0, int dateEnd = 0, int inputStart = 0, int inputEnd = 0)
        {
            string e, l;
            List<TransactionData> data;
            // Each filter turns on only when its value is given: memo and free memo when not null,
            // and the date and input ranges when their end is nonzero, so a start on its own is
            // ignored.
            ds.getSearchData(out e, out l, out data, allTab, idTab, allTitle, idTitle, memo != null, memo, freeMemo != null, freeMemo,
                dateEnd != 0, dateStart, dateEnd, inputEnd != 0, inputStart, inputEnd);
            return data;
        }

        [Fact]
        public void GetSearchDataAppliesEachFilterWithInclusiveBounds()
        {
            string e, l;
            ElnoZoDatasetMgr ds = TestData.NewDataset();
            ds.tab.add(out e, out l, 2, "預金", 0m, "", 0, 0, 0);
            ds.transactionData.add(out e, out l, 20240401, "文房具 A店", "No.1", 0, 7, 0, 0m, 100m, 20240402, false, 0, 0, 0, 0);
            ds.transactionData.add(out e, out l, 20240410, "電話代", "No.2", 1, 8, 0, 0m, 200m, 20240415, false, 0, 0, 2, 0);
            ds.transactionData.add(out e, out l, 20240420, "文房具 B店", "No.3", 0, 7, 0, 0m, 300m, 20240420, false, 0, 0, 0, 0);

            Assert.Equal(3, Search(ds).Count);
            Assert.Single(Search(ds, allTab: false, idTab: 1));
            Assert.Equal(2, Search(ds, allTitle: false, idTitle: 7).Count);
            // The memo matches as a substring, so both memos that begin with the word count.
            Assert.Equal(2, Search(ds, memo: "文房具").Count);
            Assert.Single(Search(ds, freeMemo: "No.3"));
            // Both range ends are inclusive: 20240401 to 20240410 takes the first two entries, and
            // a one-day range of 20240420 finds the third.
            Assert.Equal(2, Search(ds, dateStart: 20240401, dateEnd: 20240410).Count);
            Assert.Single(Search(ds, dateStart: 20240420, dateEnd: 20240420));
            // Input dates 20240415 and 20240420 both fall inside the range, giving the second and
            // third entries.
            Assert.Equal(2, Search(ds, inputStart: 20240415, inputEnd: 20240420).Count);
            // Filters combine: tab 1 holds only the second entry, whose memo lacks the word, so
            // nothing matches.
            Assert.Empty(Search(ds, allTab: false, idTab: 1, memo: "文房具"));
        }

        [Fact]
        public void SearchPrintPagesFollowThePaper()
        {
            ElnoZoDatasetMgr ds = TestData.NewDataset();
            for (int i = 0; i < 40; i++)
            {
                TestData.Add(ds, 20240401 + i % 28, 0, 7, 0m, 10m, "文房具");
            }
            List<TransactionData> results = Search(ds, memo: "文房具");
            using (PrintFormDriver print = new PrintFormDriver(ds, results, "摘要：文房具"))
            {
                Assert.True(print.MakePrintData());
                // The 40 search rows take 2 pages on the default paper and 3 on paper 1.
                Assert.Equal(2, PrintFormDriver.PageNum);
                Assert.Equal(2, print.PrintPreviewPages());
                print.Choose("cmBox_Paper", 1);
                Assert.True(print.MakePrintData());
                Assert.Equal(3, PrintFormDriver.PageNum);
                Assert.Equal(3, print.PrintPreviewPages());
            }
        }

        const BindingFlags ANY = BindingFlags.Instance | BindingFlags.NonPublic;

        static T Get<T>(ChartForm form, string name)
        {
            return (T)typeof(ChartForm).GetField(name, ANY).GetValue(form);
        }

        static void Paint(ChartForm form)
        {
            using (Bitmap bitmap = new Bitmap(772, 440))
            {
                Paint(form, bitmap);
            }
        }

        static void Paint(ChartForm form, Bitmap bitmap)
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // The handler draws on the given Graphics, and the lists read afterwards are the
                // ones it filled.
                typeof(ChartForm).GetMethod("pictureBox_BalanceSheet_Paint", ANY).Invoke(form, new object[] { form, new PaintEventArgs(graphics, new Rectangle(0, 0, 772, 440)) });
            }
        }

        /// <summary>画面の表題の行が、画面と同じフォントと位置で描いた title と同じ画素か</summary>
        static bool TitleIs(ChartForm form, string title)
        {
            using (Bitmap drawn = new Bitmap(772, 440))
            using (Bitmap expected = new Bitmap(772, 440))
            using (Graphics graphics = Graphics.FromImage(expected))
            using (Font font = new Font("MS UI Gothic", 12, FontStyle.Bold))
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                Paint(form, drawn);
                // The expected image starts white while the drawn one starts empty, so a match
                // also needs the handler to paint that band white.
                graphics.Clear(Color.White);
                format.Alignment = StringAlignment.Center;
                float height = font.GetHeight(graphics);
                // The text is centred in a 750-wide box from y 20, one line high, in blue; only
                // the rows of that band are compared across the full width, and any differing
                // pixel means the title differs.
                graphics.DrawString(title, font, Brushes.Blue, new RectangleF(0, 20, 750, height), format);
                for (int y = 20; y < 20 + height; y++)
                {
                    for (int x = 0; x < 772; x++)
                    {
                        if (drawn.GetPixel(x, y).ToArgb() != expected.GetPixel(x, y).ToArgb())
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        [Fact]
        public void BalanceChartSumsEachLedgerUpToTheChosenMonthEnd()
        {
            string e, l;
            ElnoZoDatasetMgr ds = TestData.NewDataset(2024, 4, "", 10000m);
            ds.tab.add(out e, out l, 2, "預金", 50000m, "", 0, 0, 0);
            ds.tab.add(out e, out l, 4, "買掛", 0m, "", 0, 0, 0);
            ds.tab.add(out e, out l, 1, "小口", 0m, "", 0, 0, 0);
            TestData.Add(ds, 20240430, 0, 5, 3000m, 0m);
            TestData.Add(ds, 20240501, 0, 7, 0m, 1000m);
            TestData.Add(ds, 20240510, 2, 6, 0m, 8000m);
            // The petty tab's 500 in and 500 out cancel, so it adds nothing by May end.
            TestData.Add(ds, 20240515, 3, 7, 500m, 0m);
            TestData.Add(ds, 20240516, 3, 7, 0m, 500m);

            using (ChartForm chart = new ChartForm(ds))
            {
                Paint(chart);
                List<CompLib.BalanceSheetData> assets = Get<List<CompLib.BalanceSheetData>>(chart, "dataBalanceSheet_assets");
                // At April end, the listed assets are the deposit and cash, with cash at 10000 +
                // 3000 = 13000.
                Assert.Equal(2, assets.Count);
                Assert.Equal("預金", assets[0].labelX);
                Assert.Equal(50000m, assets[0].num);
                Assert.Equal(13000m, assets[1].num);
                Assert.Empty(Get<List<CompLib.BalanceSheetData>>(chart, "dataBalanceSheet_payable"));
                // With no payable entries up to April, the print button is expected to stay
                // disabled.
                Assert.False(Get<Button>(chart, "btn_print_BalanceSheet").Enabled);

                Get<ComboBox>(chart, "cmBox_BalanceSheet").SelectedIndex = 1;
                Paint(chart);
                // assets is the list fetched before the repaint, so the form is expected to refill
                // that same list; May end gives 13000 − 1000 = 12000.
                Assert.Equal(12000m, assets[1].num);
                List<CompLib.BalanceSheetData> payable = Get<List<CompLib.BalanceSheetData>>(chart, "dataBalanceSheet_payable");
                Assert.Equal("買掛", payable[0].labelX);
                // The 8000 credit on the payable tab appears as −8000.
                Assert.Equal(-8000m, payable[0].num);
                Assert.True(Get<Button>(chart, "btn_print_BalanceSheet").Enabled);

                Assert.Equal(1, PrintFormDriver.PreviewPages(Get<PrintDocument>(chart, "printDocument_BalanceSheet")));

                // 1月は翌年の月
                Get<ComboBox>(chart, "cmBox_BalanceSheet").SelectedIndex = 9;
                Assert.True(TitleIs(chart, "2025年1月度 帳簿バランス表"));
                // This second check shows that TitleIs tells the two years apart, so the first
                // check is not passing by chance.
                Assert.False(TitleIs(chart, "2024年1月度 帳簿バランス表"));
            }
        }
    }
}
