/*
 * Prints search (narrowing) results onto A4 or B5 paper one page per call, and holds the drawing
 * helpers and the shared print state it relies on. printSearch_A4_B5 draws the frame, headings and
 * up to one page of rows taken from PrintData.data, starting at PrintData.printPos and advancing
 * it as rows are consumed. Running debit and credit totals live in the static PrintData fields, so
 * each page can print the carry-over from the previous one. PrintData.init must reset that state
 * before the first page, and the method's return value says whether another page follows.
 * PrintFontSet supplies every font in millimetre units, with five of them chosen by the selected
 * font size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using CompLib;

namespace ElnoZo
{
    /// <summary>
    /// PrintForm : 印刷画面
    /// </summary>
    public partial class PrintForm : Form
    {
        /// <summary>
        /// A4サイズ、B5サイズ絞込み結果印刷処理
        /// </summary>
        /// <param name="e"></param>
        /// <param name="paperKind"></param>
        /// <returns></returns>
        private bool printSearch_A4_B5(PrintPageEventArgs e, int paperKind)
        {
            // Rows per page for this paper; every page except possibly the last consumes exactly
            // this many records, which keeps the page number derived from printPos exact.
            int LINE_NUM_SEARCH = paperKind == (int)PAPER_KIND.A4 ? LINE_NUM_SEARCH_A4 : LINE_NUM_SEARCH_B5;

            // Sheet width in millimetres, used only to centre the title across the whole sheet
            // rather than the frame.
            float paperWidth = paperKind == (int)PAPER_KIND.A4 ? 210 : 182;

            float titley = 23;          //画面名位置
            float framex = 18;          //印刷枠位置
            float framey = 44;          //印刷枠位置
            // Frame height and width depend on paper kind; any kind other than A4, including
            // B5_KOKUYO, gets the B5 layout.
            float frameheight = paperKind == (int)PAPER_KIND.A4 ? 232 : 192;
            float framewidth = paperKind == (int)PAPER_KIND.A4 ? 179 : 151;
            float col1height = 10;
            float lineheight = 6;

            float line1y = framey + col1height;
            float line2y = line1y + lineheight;

            float datewidth = 10;
            // The memo column absorbs the width difference between papers: framewidth minus
            // memowidth is 100 on both sizes, which is exactly date 10 + two tab columns 25 + 25 +
            // debit 20 + credit 20, so the credit column ends on the frame's right edge.
            float memowidth = paperKind == (int)PAPER_KIND.A4 ? 79 : 51;

            // Column left edges in millimetres, worked for A4: date 18, book 28, counter account
            // 53, memo 78, debit 157, credit 177, right edge 197; on B5 debit is 129, credit 149
            // and the right edge 169.
            float datex = framex;
            float tab1x = datex + datewidth;
            float tab2x = tab1x + 25;
            float memox = tab2x + 25;
            float debtorx = memox + memowidth;
            float creditorx = debtorx + 20;

            float textmargin = 0.7f;

            float periodwidth = 80;
            // Left edge of an 80 mm box whose right side meets the frame's right edge, so
            // right-aligned period text ends flush with the frame.
            float rightx = creditorx + 20 - periodwidth;

            Pen blackPen = new Pen(Color.Black, 0.15f);                                                       //黒ペン
            string s;
            PrintFontSet pfs = new PrintFontSet(cmBox_FontSize.SelectedIndex);
            SolidBrush sb = new SolidBrush(Color.Black);
            RectangleF rect;

            // One StringFormat is reused for every draw; NoWrap keeps long text on a single line
            // clipped to its box, and each draw sets Alignment first because the previous draw may
            // have changed it.
            StringFormat stf = new StringFormat(StringFormatFlags.NoWrap);
            stf.LineAlignment = StringAlignment.Near;

            float height;

            // All coordinates below are millimetres.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;

            // The printable-area offset is converted from display units to tenths of a millimetre,
            // divided by -10 to get negative millimetres, and applied so that coordinates measure
            // from the paper's corner instead of the printer's printable-area corner.
            e.Graphics.TranslateTransform((float)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Left, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10),
                (float)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Top, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10));

            // User position adjustment in whole millimetres taken from the label text; int.Parse
            // throws if the text is not an integer.
            e.Graphics.TranslateTransform(int.Parse(label_AdjustX.Text), int.Parse(label_AdjustY.Text));

            /* データの取得 */
            string errMsg;
            string logMsg;
            CompanyData companyData; //法人データ
            TabData tabData;
            AccountTitleData accountTitleData;
            TaxingDistrictData taxingDistrictData;
            int i;                  //行位置

            // Company data drives the free-item heading, the accounting period and the company
            // name printed below the frame.
            dataset.companyData.get(out errMsg, out logMsg, out companyData);

            /* ページ計算 */
            int allPage = PrintData.data.Count / LINE_NUM_SEARCH + (PrintData.data.Count % LINE_NUM_SEARCH == 0 ? 0 : 1);
            // allPage is the record count divided by rows per page, rounded up; for example 25
            // records at 10 rows per page give 2 + 1 = 3 pages, and a printPos of 20 gives iPage
            // 3.
            int iPage = (PrintData.printPos / LINE_NUM_SEARCH) + 1;

            /* 罫線 */
            drawRoundRect(e, blackPen, framex, framey, framewidth, frameheight, 2);

            // Vertical column separators run the full frame height, through the header bands and
            // all rows.
            e.Graphics.DrawLine(blackPen, tab1x, framey, tab1x, framey + frameheight);
            e.Graphics.DrawLine(blackPen, tab2x, framey, tab2x, framey + frameheight);
            e.Graphics.DrawLine(blackPen, memox, framey, memox, framey + frameheight);
            e.Graphics.DrawLine(blackPen, debtorx, framey, debtorx, framey + frameheight);
            e.Graphics.DrawLine(blackPen, creditorx, framey, creditorx, framey + frameheight);

            // line1y closes the 10 mm heading band and line2y closes the 6 mm band that holds the
            // carry-over from the previous page.
            e.Graphics.DrawLine(blackPen, framex, line1y, framex + framewidth, line1y);
            e.Graphics.DrawLine(blackPen, framex, line2y, framex + framewidth, line2y);

            // Each data row is a 10 mm band below line2y; the line drawn at line2y + 10 * i is the
            // bottom of row i - 1.
            for (i = 1; i <= LINE_NUM_SEARCH; i++)
            {
                e.Graphics.DrawLine(blackPen, framex, line2y + 10 * i, framex + framewidth, line2y + 10 * i);
            }

            /* 日付見出し */
            s = "月日";
            height = pfs.col.GetHeight(e.Graphics);
            // The heading is centred vertically in the 10 mm heading band by offsetting half the
            // unused height.
            rect = new RectangleF(datex, framey + (col1height - height) / 2, col1height, height);
            stf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(s, pfs.col, sb, rect, stf);

            /* 帳簿見出し */
            s = "帳簿";
            height = pfs.col.GetHeight(e.Graphics);
            // The book heading is split in two, the upper word at the band's top and the lower
            // word against line1y, matching each row where the book kind sits on top and the book
            // name below.
            rect = new RectangleF(tab1x, framey + textmargin, 25, height);
            stf.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(s, pfs.col, sb, rect, stf);

            s = "名称";
            height = pfs.col.GetHeight(e.Graphics);
            rect = new RectangleF(tab1x, line1y - height - textmargin, 25, height);
            stf.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(s, pfs.col, sb, rect, stf);

            /* 相手科目見出し */
            s = "相 手 科 目";
            height = pfs.col.GetHeight(e.Graphics);
            rect = new RectangleF(tab2x, framey + (col1height - height) / 2, 25, height);
            stf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(s, pfs.col, sb, rect, stf);

            /* 摘要見出し */
            s = "摘　　　　要";
            height = pfs.col.GetHeight(e.Graphics);
            rect = new RectangleF(memox, framey + textmargin, memowidth, height);
            stf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(s, pfs.col, sb, rect, stf);

            /* 課税区分見出し */
            s = "課税区分";
            height = pfs.col_Small.GetHeight(e.Graphics);
            // The tax heading is right-aligned in the lower half of the memo heading; when the
            // free item is enabled its name shares the same box left-aligned, mirroring how each
            // row places the free memo and the tax text.
            rect = new RectangleF(memox, line1y - height - textmargin, memowidth, height);
            stf.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(s, pfs.col_Small, sb, rect, stf);

            if (companyData.useFreeItem)
            {
                s = companyData.nameFreeItem;
                height = pfs.col_Small.GetHeight(e.Graphics);
                rect = new RectangleF(memox, line1y - height - textmargin, memowidth, height);
                stf.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(s, pfs.col_Small, sb, rect, stf);
            }

            /* 借方見出し */
            s = "借方";
            height = pfs.col.GetHeight(e.Graphics);
            rect = new RectangleF(debtorx, framey + (col1height - height) / 2, 20, height);
            stf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(s, pfs.col, sb, rect, stf);

            /* 貸方見出し */
            s = "貸方";
            height = pfs.col.GetHeight(e.Graphics);
            rect = new RectangleF(creditorx, framey + (col1height - height) / 2, 20, height);
            stf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(s, pfs.col, sb, rect, stf);

            /* 画面名 */
            s = "絞込み結果";
            height = pfs.title.GetHeight(e.Graphics);
            // The title box spans x 0 to the sheet width and ends at titley, so the title is
            // centred on the sheet and sits just above y 23.
            rect = new RectangleF(0, titley - height, paperWidth, height);
            stf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(s, pfs.title, sb, rect, stf);

            /* 絞込み文字列の印字 */
            s = searchStr;
            height = pfs.tabName.GetHeight(e.Graphics);
            // The search string fills the gap between the title and the frame top and is
            // bottom-aligned so it rests on the frame; LineAlignment is restored to Near
            // afterwards because every later draw expects top alignment.
            rect = new RectangleF(framex, titley + textmargin, framewidth, framey - titley - textmargin);
            stf.Alignment = StringAlignment.Near;
            stf.LineAlignment = StringAlignment.Far;
            e.Graphics.DrawString(s, pfs.tabName, sb, rect, stf);
            stf.LineAlignment = StringAlignment.Near;

            /* ページ数の印字 */
            if (chkBox_PrintPageNumber.Checked)
            {
                // Page number as current over total, for example 2/3, right-aligned on the title
                // line.
                s = iPage + "/" + allPage + "ﾍﾟｰｼﾞ";
                height = pfs.page.GetHeight(e.Graphics);
                rect = new RectangleF(framex, titley - height, framewidth, height);
                stf.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(s, pfs.page, sb, rect, stf);
            }
            /* 会計期間の印字 */
            if (chkBox_AccountingPeriod.Checked)
            {
                if (optiondataset.dspCalendarChange)
                {
                    // The fiscal year starts on day 1 of the company's year and month, and ends
                    // one year later minus one day, which is the last day of the previous month of
                    // the next year.
                    DateTime startDate = new DateTime(int.Parse(companyData.year.ToString()), int.Parse(companyData.month.ToString()), 1);
                    DateTime enddate = (startDate.AddYears(1)).AddDays(-1);
                    // The end month is cut from the date's default string form, assuming the
                    // current culture renders it as yyyy/MM/dd: for a single-digit month like 03
                    // the character at index 6 gives 3, otherwise indexes 5 and 6 give the two
                    // digits, such as 12.
                    string endMonth = int.Parse(enddate.ToString("MM")) < 10 ? enddate.ToString().Substring(6, 1) : enddate.ToString().Substring(5, 2);
                    // A ja-JP culture with the Japanese calendar makes the ggyy format yield the
                    // era name followed by the two-digit era year.
                    CultureInfo culture = new CultureInfo("ja-JP", true);
                    culture.DateTimeFormat.Calendar = new JapaneseCalendar();
                    DateTimeFormatInfo info = new DateTimeFormatInfo();
                    info = culture.DateTimeFormat;
                    info.Calendar = culture.DateTimeFormat.Calendar;

                    s = "会計期間：" + startDate.ToString("ggyy", culture) + "年" +
                        companyData.month.ToString() + "月 ～ " +
                        enddate.ToString("ggyy", culture) + "年" + endMonth + "月";
                }
                else
                {
                    DateTime startDate = new DateTime(int.Parse(companyData.year.ToString()), int.Parse(companyData.month.ToString()), 1);
                    DateTime enddate = (startDate.AddYears(1)).AddDays(-1);
                    string endMonth = int.Parse(enddate.ToString("MM")) < 10 ? enddate.ToString().Substring(6, 1) : enddate.ToString().Substring(5, 2);

                    // The Western branch prints the company year as stored and the four-digit year
                    // of the end date.
                    s = "会計期間：" + companyData.year.ToString() + "年" +
                        companyData.month.ToString() + "月 ～ " +
                        enddate.ToString("yyyy") + "年" + endMonth + "月";
                }
                height = pfs.col.GetHeight(e.Graphics);
                // The period text sits directly above the frame, right-aligned to the frame edge
                // through rightx.
                rect = new RectangleF(rightx, framey - height, periodwidth, height);
                stf.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(s, pfs.AccountingPeriod, sb, rect, stf);
            }

            /* 会社名の印字 */
            if (chkBox_PrintCompany.Checked)
            {
                s = companyData.name;
                height = pfs.companyName.GetHeight(e.Graphics);
                // The company name goes just below the frame bottom, right-aligned with a small
                // inset.
                rect = new RectangleF(framex, framey + frameheight + textmargin, framewidth - textmargin, height);
                stf.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(s, pfs.companyName, sb, rect, stf);
            }

            /* 前ページ繰越の印字 */
            if (iPage >= 2)
            {
                // From page 2 on, the totals accumulated on earlier pages are printed in the 6 mm
                // band above the first row, under the carry-over label.
                s = StrConv.toCommaMoney(PrintData.totalDebtor.ToString());
                height = pfs.money.GetHeight(e.Graphics);
                rect = new RectangleF(debtorx, line1y + textmargin, 20, height);
                stf.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(s, pfs.money, sb, rect, stf);

                s = StrConv.toCommaMoney(PrintData.totalCreditor.ToString());
                height = pfs.money.GetHeight(e.Graphics);
                rect = new RectangleF(creditorx, line1y + textmargin, 20, height);
                stf.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(s, pfs.money, sb, rect, stf);

                s = "<<前ページからの繰越>>";
                height = pfs.col.GetHeight(e.Graphics);
                rect = new RectangleF(memox, line1y + textmargin, memowidth, height);
                stf.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(s, pfs.col, sb, rect, stf);
            }

            /* データの印字 */
            for (i = 0; i < LINE_NUM_SEARCH && PrintData.printPos < PrintData.data.Count; i++)
            {
                /* 日付を印字 */

                if (i == 0 || PrintData.data[PrintData.printPos].date != PrintData.data[PrintData.printPos - 1].date)
                {
                    // Month and day come from characters 4 to 5 and 6 to 7 of the date's string
                    // form, giving MM.dd for a yyyyMMdd value; the date is printed only on a
                    // page's first row or when it differs from the previous record, and printPos -
                    // 1 always exists when i is above zero.
                    s = (PrintData.data[PrintData.printPos].date).ToString().Substring(4, 2) + "." +
                        (PrintData.data[PrintData.printPos].date).ToString().Substring(6, 2);
                    height = pfs.date.GetHeight(e.Graphics);
                    rect = new RectangleF(datex, line2y + 10 * i + textmargin, col1height, height);
                    stf.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(s, pfs.date, sb, rect, stf);
                }
                /* 帳簿を印字 */
                dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintData.data[PrintData.printPos].idTab);
                
                // Book kinds map to fixed labels printed in the upper half of the row; an unlisted
                // kind prints an empty string.
                switch (tabData.kind)
                {
                    case (int)TAB_KIND.CASH: s = "現金出納帳";break;
                    case (int)TAB_KIND.PETTY_CASH: s = "小口現金出納帳"; break;
                    case (int)TAB_KIND.CREDIT: s = "預金出納帳"; break;
                    case (int)TAB_KIND.CREDIT_SALES: s = "売掛帳"; break;
                    case (int)TAB_KIND.PAYABLE: s = "買掛帳"; break;
                    default: s = ""; break;
                }

                height = pfs.accountTitleTabKind.GetHeight(e.Graphics);
                rect = new RectangleF(tab1x, line2y + 10 * i + textmargin, 25, height);
                stf.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(s, pfs.accountTitleTabKind, sb, rect, stf);

                s = tabData.name;
                height = pfs.accountTitleTabName.GetHeight(e.Graphics);
                // The book name is bottom-aligned in the row: the box ends textmargin above the
                // row's lower line.
                rect = new RectangleF(tab1x, line2y + 10 * (i + 1) - height - textmargin, 25, height);
                stf.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(s, pfs.accountTitleTabName, sb, rect, stf);

                /* 相手科目を印字 */
                dataset.accountTitle.getById(out errMsg, out logMsg, out accountTitleData, PrintData.data[PrintData.printPos].idAccountTitle);
                // The counter account name is looked up by id and drawn at the top of its column.
                s = accountTitleData.name;
                height = pfs.accountTitle.GetHeight(e.Graphics);
                rect = new RectangleF(tab2x, line2y + 10 * i + textmargin, 25, height);
                stf.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(s, pfs.accountTitle, sb, rect, stf);

                /* 摘要を印字 */
                s = PrintData.data[PrintData.printPos].memo;

                // When a companion book is set, its name is appended to the memo in brackets; this
                // lookup overwrites tabData, so the book is fetched again before the amounts are
                // chosen.
                if (PrintData.data[PrintData.printPos].companionTab == true) //補助科目があればメモに付け加える
                {
                    dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintData.data[PrintData.printPos].idCompanionTab);
                    s += "《" + tabData.name + "》";
                }

                height = pfs.memo.GetHeight(e.Graphics);
                rect = new RectangleF(memox, line2y + 10 * i + textmargin, memowidth, height);
                stf.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(s, pfs.memo, sb, rect, stf);

                /* 課税区分を印字 */
                dataset.taxingDistrict.getById(out errMsg, out logMsg, out taxingDistrictData, PrintData.data[PrintData.printPos].idTaxingDistrict);
                s = taxingDistrictData.name;

                // A non-zero rate adds the percentage and the rounding mode word; a rounding value
                // outside the three cases adds nothing, and a zero rate shows the district name
                // alone.
                if (taxingDistrictData.rate != 0)
                {
                    s += taxingDistrictData.rate.ToString( ) + "%";
                    switch (taxingDistrictData.roundingOff)
                    {
                        case (int)ROUNDING_OFF.ROUND_DOWN: s += " 切捨て"; break;   
                        case (int)ROUNDING_OFF.ROUND_UP: s += " 切上げ"; break;   
                        case (int)ROUNDING_OFF.HALF_ADJUST: s += " 四捨五入"; break;   
                    }
                }

                height = pfs.tax.GetHeight(e.Graphics);
                rect = new RectangleF(memox, line2y + 10 * (i + 1) - height - textmargin, memowidth, height);
                stf.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(s, pfs.tax, sb, rect, stf);

                // The free memo shares the bottom of the memo column with the tax text,
                // left-aligned opposite it.
                if (companyData.useFreeItem)
                {
                    s = PrintData.data[PrintData.printPos].freeMemo;
                    height = pfs.freeMemo.GetHeight(e.Graphics);
                    rect = new RectangleF(memox, line2y + 10 * (i + 1) - height - textmargin, memowidth, height);
                    stf.Alignment = StringAlignment.Near;
                    e.Graphics.DrawString(s, pfs.freeMemo, sb, rect, stf);
                }

                /* 金額を印字 */
                dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintData.data[PrintData.printPos].idTab);

                // Columns swap by book kind: for a payable book the debit column shows the
                // record's debtor amount, for every other kind it shows the creditor amount, so a
                // cash record with creditor 500 prints 500 under debit and adds 500 to
                // totalDebtor.
                decimal money = tabData.kind == (int)TAB_KIND.PAYABLE ? PrintData.data[PrintData.printPos].debtor : PrintData.data[PrintData.printPos].creditor;

                if (money != 0)
                {
                    PrintData.totalDebtor += money;
                    s = StrConv.toCommaMoney(money.ToString());
                    height = pfs.money.GetHeight(e.Graphics);
                    rect = new RectangleF(debtorx, line2y + 10 * i + textmargin, 20, height);
                    stf.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(s, pfs.money, sb, rect, stf);
                }

                // The credit column takes the other amount under the same swap, and its total
                // grows only by what is printed.
                money = tabData.kind == (int)TAB_KIND.PAYABLE ? PrintData.data[PrintData.printPos].creditor : PrintData.data[PrintData.printPos].debtor;

                if (money != 0)
                {
                    PrintData.totalCreditor += money;
                    s = StrConv.toCommaMoney(money.ToString());
                    height = pfs.money.GetHeight(e.Graphics);
                    rect = new RectangleF(creditorx, line2y + 10 * i + textmargin, 20, height);
                    stf.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(s, pfs.money, sb, rect, stf);
                }

                // Advancing printPos here is what moves the shared position forward for the next
                // page and for the skip loop below.
                PrintData.printPos++;
            }

            /* 次頁繰越あるいは合計の印字 */
            if (iPage == allPage)
            {
                s = "【 合　計 】";
            }
            else
            {
                s = "<<次ページへ繰越>>";
            }
            // After the loop i is the number of rows printed, so the label and totals go in the
            // band right after the last data row, reading as the grand total on the last page and
            // as the carry-over otherwise.
            height = pfs.col.GetHeight(e.Graphics);
            rect = new RectangleF(memox, line2y + 10 * i + textmargin, memowidth, height);
            stf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(s, pfs.col, sb, rect, stf);

            s = StrConv.toCommaMoney(PrintData.totalDebtor.ToString());
            height = pfs.money.GetHeight(e.Graphics);
            rect = new RectangleF(debtorx, line2y + 10 * i + textmargin, 20, height);
            stf.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(s, pfs.money, sb, rect, stf);

            s = StrConv.toCommaMoney(PrintData.totalCreditor.ToString());
            height = pfs.money.GetHeight(e.Graphics);
            rect = new RectangleF(creditorx, line2y + 10 * i + textmargin, 20, height);
            stf.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(s, pfs.money, sb, rect, stf);

            /* 体験版の印字 */
            Font font = new Font("ＭＳ ゴシック", 30, GraphicsUnit.Millimeter);
            // A large gray watermark label is drawn across the frame with its box ending at half
            // of framey plus frameheight, which is 138 mm on A4.
            height = font.GetHeight(e.Graphics);
            rect = new RectangleF(framex, (framey + frameheight) / 2 - height, framewidth, height);
            stf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString("体 験 版", font, new SolidBrush(Color.Gray), rect, stf);

            /* このページが最終ページならば false を返して印刷終了                                          */
            /* 奇数・偶数ページ印刷の場合は次の1ページ分を読み飛ばし、まだデータが残っていれば true を返す  */

            if (iPage == allPage)
            {
                // The last page ends the job whatever the odd or even setting.
                return false;
            }

            // With odd-only or even-only printing, the next page's records are consumed without
            // drawing while their amounts still go into the running totals, so the following
            // printed page shows the correct carry-over.
            if (radioBtn_PageEven.Checked || radioBtn_PageOdd.Checked)
            {
                for (i = 0; i < LINE_NUM_SEARCH && PrintData.printPos < PrintData.data.Count; i++)
                {
                    dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintData.data[PrintData.printPos].idTab);
                    decimal money = tabData.kind == (int)TAB_KIND.PAYABLE ? PrintData.data[PrintData.printPos].debtor : PrintData.data[PrintData.printPos].creditor;
                    PrintData.totalDebtor += money;
                    money = tabData.kind == (int)TAB_KIND.PAYABLE ? PrintData.data[PrintData.printPos].creditor : PrintData.data[PrintData.printPos].debtor;
                    PrintData.totalCreditor += money;
                    PrintData.printPos++;
                }

                // More output is requested only if records remain after the skipped page.
                if (PrintData.printPos < PrintData.data.Count)
                {
                    return true;
                }
            }
            else
            {
                // Printing every page: more pages follow until the page number reaches allPage.
                return true;
            }

            return false;
        }

        /// <summary>
        /// 角丸四角形の枠を描画
        /// </summary>
        /// <param name="e"></param>
        /// <param name="pen"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="radius"></param>
        private void drawRoundRect(PrintPageEventArgs e, Pen pen, float x, float y, float width, float height, float radius)
        {
            // Each straight side is shortened by radius at both ends, leaving room for the corner
            // arcs; with radius 2 the top edge runs from x + 2 to x + width - 2.
            e.Graphics.DrawLine(pen, x + radius, y, x + width - radius, y);
            e.Graphics.DrawLine(pen, x + radius, y + height, x + width - radius, y + height);
            e.Graphics.DrawLine(pen, x, y + radius, x, y + height - radius);
            e.Graphics.DrawLine(pen, x + width, y + radius, x + width, y + height - radius);

            // Each arc is a 90-degree sweep inside a corner square of side 2 * radius; angles are
            // measured clockwise from the positive x axis, so 180 to 270 is the top-left corner,
            // 270 to 360 top-right, 0 to 90 bottom-right and 90 to 180 bottom-left.
            e.Graphics.DrawArc(pen, x, y, radius * 2, radius * 2, 180, 90);
            e.Graphics.DrawArc(pen, x + width - radius * 2, y, radius * 2, radius * 2, 270, 90);
            e.Graphics.DrawArc(pen, x + width - radius * 2, y + height - radius * 2, radius * 2, radius * 2, 0, 90);
            e.Graphics.DrawArc(pen, x, y + height - radius * 2, radius * 2, radius * 2, 90, 90);
        }

        /// <summary>
        /// 角丸四角形を塗りつぶし
        /// </summary>
        /// <param name="e"></param>
        /// <param name="brush"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="radius"></param>
        private void drawRoundFillRect(PrintPageEventArgs e, Brush brush, float x, float y, float width, float height, float radius)
        {
            // The four edge strips and the centre rectangle cover everything except four
            // radius-by-radius corner squares.
            e.Graphics.FillRectangle(brush, x + radius, y, width - radius * 2, radius);
            e.Graphics.FillRectangle(brush, x + radius, y + height - radius, width - radius * 2, radius);
            e.Graphics.FillRectangle(brush, x, y + radius, radius, height - radius * 2);
            e.Graphics.FillRectangle(brush, x + width - radius, y + radius, radius, height - radius * 2);
            e.Graphics.FillRectangle(brush, x + radius, y + radius, width - radius * 2, height - radius * 2);

            // Full circles of diameter 2 * radius at each corner fill the rounded part of the
            // uncovered corner squares; where they overlap the strips, the solid brush paints the
            // same colour again.
            e.Graphics.FillEllipse(brush, x, y, radius * 2, radius * 2);
            e.Graphics.FillEllipse(brush, x + width - radius * 2, y, radius * 2, radius * 2);
            e.Graphics.FillEllipse(brush, x + width - radius * 2, y + height - radius * 2, radius * 2, radius * 2);
            e.Graphics.FillEllipse(brush, x, y + height - radius * 2, radius * 2, radius * 2);
        }

        /// <summary>
        /// 決算書金額印刷共用関数
        /// </summary>
        /// <param name="e"></param>
        /// <param name="font"></param>
        /// <param name="money"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <param name="boxWidth"></param>
        /// <param name="boxNum"></param>
        private void drawMoneyKokuyoFormat(PrintPageEventArgs e, Font font, string money, float xPos, float yPos, float boxWidth, int boxNum)
        {
            StringFormat stf = new StringFormat(StringFormatFlags.NoWrap);
            SolidBrush sb = new SolidBrush(Color.Black);

            stf.Alignment = StringAlignment.Far;

            // Characters are drawn from the end of the string backwards, one per box, moving left
            // by boxWidth each time; xPos is the left edge of the rightmost box.
            for (int i = 0; i < money.Length && i < boxNum; i++)
            {
                // The character at money.Length - i - 1 is the i-th from the right, so for 12345
                // with boxNum 3 the 5, 4 and 3 are drawn in the three boxes and the leading 1 and
                // 2 are dropped; an empty string draws nothing.
                string s = money.Substring(money.Length - i - 1, 1);

                float height = font.GetHeight(e.Graphics);

                // Each character is right-aligned inside its own box by the Far alignment set
                // above.
                RectangleF rect = new RectangleF(xPos - i * boxWidth, yPos, boxWidth, height);

                e.Graphics.DrawString(s, font, sb, rect, stf);
            }
        }

        /// <summary>
        /// 会計年度＝主要勘定科目用データ列
        /// </summary>
        class YearAccountTitleRow
        {
            /// <summary>
            /// One row per account title, each carrying twelve-slot arrays of amounts and tax
            /// amounts, all starting at zero.
            /// </summary>
            public AccountTitleData accountTitle;
            public decimal[] totalMonth = new decimal[12];
            public decimal[] totalMonthTax = new decimal[12];
        }

        /// <summary>
        /// 会計年度＝決済状況用１勘定科目分データ
        /// </summary>
        class DebtCreditRow
        {
			/// <summary>
			/// Per-book row with two parallel 19-slot string arrays; their slots start as null
			/// until filled.
			/// </summary>
			public TabData tabData;
			public string[] payDate = new string[19];
			public string[] totalMonth = new string[19];
		}

        /// <summary>
        /// 印刷用データメモリ
        /// </summary>
        class PrintData
        {
            /// <summary>
            /// Static fields shared by every page callback: the record list, the next record to
            /// print and the running totals persist between pages and between print runs until init
            /// runs again.
            /// </summary>
            public static List<TransactionData> data;
            public static decimal balance;
            public static decimal totalDebtor;
            public static decimal totalCreditor;
            public static List<YearAccountTitleRow> dataYearAccountTitleDebtor;                                 //借方の科目合計印刷用データ格納場所
            public static List<YearAccountTitleRow> dataYearAccountTitleCreditor;                               //貸方の科目合計印刷用データ格納場所
            public static List<DebtCreditRow> dataDebtCredit;

            /// <summary>
            /// printPos is also how the page number is worked out, so it must start at zero for the
            /// page count to match.
            /// </summary>
            public static int printPos = 0;                                             //印刷するデータのデータベース上の位置
            public static int printPage;                                                //現在印刷しているページ

            public static int printPageNum = 0;                                         //用紙に印刷するページ番号(印刷結果が表面かどうかを判定するために使用)
            public static int fontSize;                                                 //文字サイズの設定位置

            /// <summary>
            /// init must run before the first page of a new print job; it replaces the lists with
            /// empty ones, zeroes the totals and positions and sets printPage to 1, but leaves
            /// fontSize unchanged.
            /// </summary>
            public static void init()
            {
                data = new List<TransactionData>();
                balance = 0;
                totalDebtor = 0;
                totalCreditor = 0;
                dataYearAccountTitleDebtor = new List<YearAccountTitleRow>();
                dataYearAccountTitleCreditor = new List<YearAccountTitleRow>();
                PrintData.dataDebtCredit = new List<DebtCreditRow>();

                printPos = 0;
				printPage = 1;
				printPageNum = 0;
            }
        }

        /// <summary>
        /// Fonts for one print job, all sized in millimetres so they match the page units; the
        /// constructor gets the font-size selector's index.
        /// </summary>
        private class PrintFontSet
        {
            public Font title;
            public Font page;
            public Font tabName;
            public Font tabMemo;
            public Font companyName;
            public Font col;
            public Font col_Small;
            public Font money;
            public Font date;
            public Font accountTitle;
            public Font accountTitleTabKind;
            public Font accountTitleTabName;
            public Font memo;
            public Font freeMemo;
            public Font tax;
            public Font PrintMonth;
            public Font AccountingPeriod;

            /// <summary>
            /// Headings, page, money, date and book-kind fonts have fixed sizes regardless of the
            /// selected size.
            /// </summary>
            public PrintFontSet(int printFontSize)
            {
                this.title = new Font("ＭＳ ゴシック", 8, FontStyle.Underline, GraphicsUnit.Millimeter);
                this.page = new Font("ＭＳ ゴシック", 3, GraphicsUnit.Millimeter);
                this.tabName = new Font("ＭＳ ゴシック", 3, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Millimeter);
                this.tabMemo = new Font("ＭＳ ゴシック", 3, GraphicsUnit.Millimeter);
                this.companyName = new Font("ＭＳ ゴシック", 3, GraphicsUnit.Millimeter);
                this.col = new Font("ＭＳ ゴシック", 4, FontStyle.Bold, GraphicsUnit.Millimeter);
                this.col_Small = new Font("ＭＳ ゴシック", 3.2f, FontStyle.Bold, GraphicsUnit.Millimeter);
                this.money = new Font("ＭＳ ゴシック", 3, FontStyle.Bold, GraphicsUnit.Millimeter);
                this.date = new Font("ＭＳ ゴシック", 3, FontStyle.Bold, GraphicsUnit.Millimeter);
                this.accountTitleTabKind = new Font("ＭＳ ゴシック", 3, FontStyle.Bold, GraphicsUnit.Millimeter);
                this.PrintMonth = new Font("ＭＳ ゴシック", 3, GraphicsUnit.Millimeter);
                this.AccountingPeriod = new Font("ＭＳ ゴシック", 3, GraphicsUnit.Millimeter);

                // Only the counter account, book name, memo, free memo and tax fonts scale; any
                // value other than LARGE or MIDDLE, including -1 when nothing is selected, uses
                // the small set.
                switch (printFontSize) //使用する文字の大きさ
                {
                    case (int)PRINT_FONT_SIZE.LARGE: //大
                        this.accountTitle = new Font("ＭＳ ゴシック", 4, GraphicsUnit.Millimeter);           //相手科目(勘定科目)
                        this.accountTitleTabName = new Font("ＭＳ ゴシック", 3, GraphicsUnit.Millimeter);    //相手帳簿名
                        this.memo = new Font("ＭＳ ゴシック", 3.5f, GraphicsUnit.Millimeter);                //摘要
                        this.freeMemo = new Font("ＭＳ ゴシック", 3, GraphicsUnit.Millimeter);               //区分２
                        this.tax = new Font("ＭＳ ゴシック", 3, GraphicsUnit.Millimeter);                    //課税区分
                        break;
                    case (int)PRINT_FONT_SIZE.MIDDLE: //中
                        this.accountTitle = new Font("ＭＳ ゴシック", 3, GraphicsUnit.Millimeter);
                        this.accountTitleTabName = new Font("ＭＳ ゴシック", 2.5f, GraphicsUnit.Millimeter);
                        this.memo = new Font("ＭＳ ゴシック", 2.8f, GraphicsUnit.Millimeter);
                        this.freeMemo = new Font("ＭＳ ゴシック", 2, GraphicsUnit.Millimeter);
                        this.tax = new Font("ＭＳ ゴシック", 2, GraphicsUnit.Millimeter);
                        break;
                    default: //小
                        this.accountTitle = new Font("ＭＳ ゴシック", 2.5f, GraphicsUnit.Millimeter);
                        this.accountTitleTabName = new Font("ＭＳ ゴシック", 2, GraphicsUnit.Millimeter);
                        this.memo = new Font("ＭＳ ゴシック", 2, GraphicsUnit.Millimeter);
                        this.freeMemo = new Font("ＭＳ ゴシック", 1.7f, GraphicsUnit.Millimeter);
                        this.tax = new Font("ＭＳ ゴシック", 1.7f, GraphicsUnit.Millimeter);
                        break;
                }
            }
        }

        /// <summary>
        /// 用紙の種類
        /// </summary>
        private enum PAPER_KIND
        {
            /// <summary>
            /// Members take the implicit values 0, 1 and 2, which printSearch_A4_B5 compares
            /// against its int paperKind argument.
            /// </summary>
            A4,
            B5,
            B5_KOKUYO,
        }
    }
}
