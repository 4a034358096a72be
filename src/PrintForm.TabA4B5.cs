/*
 * Draws one page of an account book (cash, petty cash, deposit, receivables or payables ledger,
 * chosen by the tab kind combo) on A4 or B5 paper, using millimetre coordinates. Each call handles
 * one PrintPage event. It reads the shared cursor PrintForm.PrintData.printPos to find this page's
 * entries, draws the ruled table, headings and optional captions, then one row per entry,
 * advancing printPos and accumulating balance, totalDebtor and totalCreditor. These running values
 * persist between calls, so pages must be drawn in order from one PrintData state. The boolean
 * result tells the caller whether another page follows. When the odd or even page option is
 * checked, the method also consumes the next page's entries without drawing them.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using CompLib;

namespace ElnoZo
{
    /// <summary>
    /// 印刷プレビュー
    /// </summary>
    public partial class PrintForm : Form
    {
        /// <summary>
        /// A4・B5横
        /// </summary>
        /// <param name="e">印刷ページイベント</param>
        /// <param name="paperKind">用紙サイズA4・B5</param>
        /// <returns>印刷有無</returns>
        private bool printTab_A4_B5(PrintPageEventArgs e, int paperKind)
        {
            // Entries per page depend on the paper. This count also drives the page arithmetic,
            // the ruled row lines and where the summary row lands.
            int m_rowCount = paperKind == (int)PAPER_KIND.A4 ? LINE_NUM_TAB_A4 : LINE_NUM_TAB_B5;
            // The title is centred across this full paper width (210 A4, 182 B5), not just across
            // the table.
            float m_funcWidth = (paperKind == (int)PAPER_KIND.A4) ? 210 : 182;                    // 切り取り線要因による用紙幅
            float m_rowHeight = 10;
            float m_top = 23;
            float m_line = 34;
            float m_left = 18;
            // For A4 the table runs from y 34 to 276, and for B5 to 236. Below the carry-over row
            // the summary row is drawn after the last entry row, so the height must leave room for
            // m_rowCount entry rows plus one.
            float m_height = (paperKind == (int)PAPER_KIND.A4) ? 242 : 202;                       // 表の高さ
            float m_width = (paperKind == (int)PAPER_KIND.A4) ? 179 : 151;
            float m_line1 = 10;
            float m_line2 = 6;      // Ⅴ2.20.0 '13/09/25 （摘要行Y軸調整）
            // The header row ends at 44 mm and the carry-over row at 50 mm (m_line4). Entry rows
            // start at 50 mm, each m_rowHeight (10 mm) high.
            float m_line3 = m_line + m_line1;
            float m_line4 = m_line3 + m_line2;
            float m_dateWidth = 10;                                                 // Ⅴ2.20.0 '13/09/25 （月日欄印刷開始位置Y軸調整）
            float m_accountTitle = 25;
            // Only the memo column changes with paper size. Column widths always sum to m_width:
            // A4 10+25+77+20+20+27 = 179, B5 10+25+49+20+20+27 = 151. If you change a width,
            // adjust m_width too, or the right edge will not meet the frame.
            float m_memo = (paperKind == (int)PAPER_KIND.A4) ? 77 : 49;
            float m_incomePrice = 20;
            float m_paymentPrice = 20;
            float m_balance = 27;
            // Left edges of each column, accumulated from m_left. For A4 they are 28, 53, 130, 150
            // and 170, and the balance column ends at 197, the table's right edge.
            float m_left2 = m_left + m_dateWidth;
            float m_left3 = m_left2 + m_accountTitle;
            float m_left4 = m_left3 + m_memo;
            float m_left5 = m_left4 + m_incomePrice;
            float m_left6 = m_left5 + m_paymentPrice;
            float m_textMargin = 0.7f;
            float m_yearWidth = 60;
            float m_periodWidth = 80;
            // Chosen so the 80 mm accounting-period box ends exactly at the table's right edge.
            // For A4, 170 + 27 - 80 = 117.
            float m_rightLegend = m_left6 + m_balance - m_periodWidth;

            // The width of 0.15 is applied in millimetres, because the page unit is switched to
            // millimetres before any line is drawn.
            Pen pen1 = new Pen(Color.Black, 0.15f);
            string printStr;
            string titleStr;
            float fontHeight;
            // Fonts come from the size chosen in the font-size combo. All text heights below are
            // measured from these fonts against this Graphics.
            PrintFontSet printFont = new PrintFontSet(this.cmBox_FontSize.SelectedIndex);                           // 印刷フォントデータ作成
            SolidBrush nomlBrush = new SolidBrush(Color.Black);                                                     // 印刷塗りつぶしブラシ 通常
            RectangleF dateRect;
            // NoWrap keeps overflowing text on one line, clipped at its rectangle, instead of
            // spilling into the next row. This single instance is reused for every string, so each
            // draw sets Alignment first.
            StringFormat drawFormat = new StringFormat(StringFormatFlags.NoWrap);
            int pageAll;
            int pageNow;

            // Heights of the tab-name and tab-memo captions. They stay 0 when those captions are
            // skipped, and are used to stack the period captions above them.
            float txtMarginX = 0;
            float txtMarginY = 0;

            // 座標の原点を移動
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            // PrintableArea is in display units (hundredths of an inch). It is converted to tenths
            // of a millimetre and divided by -10, so the origin shifts back to the physical paper
            // corner. All coordinates below are then measured from the paper edge.
            e.Graphics.TranslateTransform((float)(PrinterUnitConvert.Convert(this.printDocument.DefaultPageSettings.PrintableArea.Left, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10d), (float)(PrinterUnitConvert.Convert(this.printDocument.DefaultPageSettings.PrintableArea.Top, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10d));   // 印刷範囲の左上端を原点とする
            // The user's X and Y offsets, read as whole millimetres from the adjustment labels,
            // shift everything on the page.
            e.Graphics.TranslateTransform(Int32.Parse(label_AdjustX.Text), Int32.Parse(label_AdjustY.Text));                                                                                                                         // Ⅴ2.7.1 '13/01/24

            DateTime tmpDate;
            string tmpStr;
            CompanyData companyData;
            TabData tabData;
            AccountTitleData accountTitleData;
            TaxingDistrictData taxingDistrictData;


            string logMsg;
            decimal tmpMoney;
            string errMsg;

            // The company record supplies the free-item flag and caption, the fiscal year and
            // start month, and the company name used further down.
            dataset.companyData.get(out errMsg, out logMsg, out companyData);

            // 印刷ページ数を算出
            pageAll = PrintData.data.Count / m_rowCount
                    + (PrintData.data.Count % m_rowCount == 0 ? 0 : 1);
            // The page number is derived from the cursor, not counted. For example, with 20 rows
            // per page and printPos 40 this gives page 3. Anything that advances printPos without
            // printing, such as the skip loop at the end, therefore also advances the page number.
            pageNow = PrintData.printPos / m_rowCount + 1;

            // タイトル印刷         Ⅴ2.9.0
            switch (tabKindList[cmBox_TabKind.SelectedIndex])
            {
                case (int)TAB_KIND.CASH: // 現金出納帳
                    titleStr = "現 金 出 納 帳";
                    break;

                case (int)TAB_KIND.PETTY_CASH: // 小口現金出納帳
                    titleStr = "小 口 現 金 出 納 帳";
                    break;

                case (int)TAB_KIND.CREDIT: // 預金出納帳
                    titleStr = "預 金 出 納 帳";
                    break;

                case (int)TAB_KIND.CREDIT_SALES: // 売掛帳
                    titleStr = "売 掛 帳";
                    break;

                case (int)TAB_KIND.PAYABLE: // 買掛帳
                    titleStr = "買 掛 帳";
                    break;

                default:
                    titleStr = "";
                    break;
            }

            // Ⅴ2.10.0 '13/04/19 借方貸方見出し項目変更（預金出納帳）
            string debtorStr;
            string creditorStr;
            // The two amount column headings depend on the ledger kind. For a deposit book they
            // read deposit and withdrawal, not receipt and payment. An unknown kind leaves both
            // blank.
            switch (tabKindList[cmBox_TabKind.SelectedIndex])
            {
                case (int)TAB_KIND.CASH: // 現金出納帳
                    debtorStr = "入金額";
                    creditorStr = "出金額";
                    break;

                case (int)TAB_KIND.PETTY_CASH: // 小口現金出納帳
                    debtorStr = "入金額";
                    creditorStr = "出金額";
                    break;

                case (int)TAB_KIND.CREDIT: // 預金出納帳
                    debtorStr = "預入額";
                    creditorStr = "引出額";
                    break;

                case (int)TAB_KIND.CREDIT_SALES: // 売掛帳
                    debtorStr = "売上高";
                    creditorStr = "入金額";
                    break;

                case (int)TAB_KIND.PAYABLE: // 買掛帳
                    debtorStr = "仕入高";
                    creditorStr = "支払額";
                    break;

                default:
                    debtorStr = "";
                    creditorStr = "";
                    break;
            }

            // The outer frame spans the whole table. The vertical separators that follow sit at
            // each column's left edge and run the full table height.
            drawRoundRect(e, pen1, m_left, m_line, m_width, m_height, 2);

            e.Graphics.DrawLine(pen1, m_left2, m_line, m_left2, m_line + m_height);
            e.Graphics.DrawLine(pen1, m_left3, m_line, m_left3, m_line + m_height);
            e.Graphics.DrawLine(pen1, m_left4, m_line, m_left4, m_line + m_height);
            e.Graphics.DrawLine(pen1, m_left5, m_line, m_left5, m_line + m_height);
            e.Graphics.DrawLine(pen1, m_left6, m_line, m_left6, m_line + m_height);

            // The first line closes the 10 mm heading row at y 44. The second closes the 6 mm
            // carry-over row at m_line4.
            e.Graphics.DrawLine(pen1, m_left,        m_line + m_line1, m_left + m_width, m_line + m_line1);
            e.Graphics.DrawLine(pen1, m_left,        m_line4, m_left + m_width, m_line4);
            // There is one rule under each of the m_rowCount entry rows. The summary row below the
            // last rule is closed only by the frame.
            for (int idx = 1; idx <= m_rowCount; idx++)
            {
                e.Graphics.DrawLine(pen1, m_left, m_line4 + (m_rowHeight * idx), m_left + m_width, m_line4 + (m_rowHeight * idx));
            }

            // 見出し印刷
            printStr = "月日";
            fontHeight = printFont.col.GetHeight(e.Graphics);
            // Headings are centred vertically in the 10 mm heading row. With a 4 mm font the top
            // is 34 + (10 - 4) / 2 = 37.
            dateRect = new RectangleF(m_left, m_line + (m_line1 - fontHeight) / 2, m_dateWidth, fontHeight);
            drawFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(printStr, printFont.col, nomlBrush, dateRect, drawFormat);
            printStr = "相 手 科 目";
            fontHeight = printFont.col.GetHeight(e.Graphics);
            dateRect = new RectangleF(m_left2, m_line + (m_line1 - fontHeight) / 2, m_accountTitle, fontHeight);
            drawFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(printStr, printFont.col, nomlBrush, dateRect, drawFormat);
            printStr = "摘　　　　要";
            fontHeight = printFont.col.GetHeight(e.Graphics);
            // The memo heading is pinned to the top of its cell rather than centred, because the
            // tax-category caption and the free-item caption share the lower part of the same
            // cell.
            dateRect = new RectangleF(m_left3, m_line + m_textMargin, m_memo, fontHeight);
            drawFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(printStr, printFont.col, nomlBrush, dateRect, drawFormat);

            printStr = "課税区分";
            fontHeight = printFont.col_Small.GetHeight(e.Graphics);
            // The tax-category caption is right-aligned against the heading row's bottom line, 0.7
            // mm above it.
            dateRect = new RectangleF(m_left3, (m_line + m_line1) - fontHeight - m_textMargin, m_memo, fontHeight);  // Version 2.11.0 '13/04/15
            drawFormat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(printStr, printFont.col_Small, nomlBrush, dateRect, drawFormat);

            // Ⅴ2.31.0 '13/08/05 2.29.3より移植 : フリー項目の表示見直しへの対応
            if (companyData.useFreeItem)
            {
                // The free-item caption is left-aligned in the same band as the tax-category
                // caption, so both fit side by side under the memo heading.
                printStr = companyData.nameFreeItem;
                fontHeight = printFont.col_Small.GetHeight(e.Graphics);
                dateRect = new RectangleF(m_left3, (m_line + m_line1) - fontHeight - m_textMargin, m_memo, fontHeight);  // Version 2.11.0 '13/04/15
                drawFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(printStr, printFont.col_Small, nomlBrush, dateRect, drawFormat);
            }

            // The amount headings use the kind-specific strings chosen above.
            printStr = debtorStr;
            fontHeight = printFont.col.GetHeight(e.Graphics);
            dateRect = new RectangleF(m_left4, m_line + (m_line1 - fontHeight) / 2, m_incomePrice, fontHeight);
            drawFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(printStr, printFont.col, nomlBrush, dateRect, drawFormat);
            printStr = creditorStr;
            fontHeight = printFont.col.GetHeight(e.Graphics);
            dateRect = new RectangleF(m_left5, m_line + (m_line1 - fontHeight) / 2, m_paymentPrice, fontHeight);
            drawFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(printStr, printFont.col, nomlBrush, dateRect, drawFormat);

            printStr = "残　　高";
            fontHeight = printFont.col.GetHeight(e.Graphics);
            dateRect = new RectangleF(m_left6, m_line + (m_line1 - fontHeight) / 2, m_balance, fontHeight);
            drawFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(printStr, printFont.col, nomlBrush, dateRect, drawFormat);

            // Ⅴ2.7.1 '13/01/24
            // タイトル印刷
            fontHeight = printFont.title.GetHeight(e.Graphics);
            // The title rectangle starts at x 0 and spans the full paper width, with its bottom at
            // y 23.
            dateRect = new RectangleF(0, m_top - fontHeight, m_funcWidth, fontHeight);
            drawFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(titleStr, printFont.title, nomlBrush, dateRect, drawFormat);

            // ページ印刷
            if (chkBox_PrintPageNumber.Checked)
            {
                // For example "2/3ﾍﾟｰｼﾞ". It is right-aligned across the table width on the same
                // line as the title.
                printStr = pageNow.ToString() + "/" + pageAll.ToString() + "ﾍﾟｰｼﾞ";
                fontHeight = printFont.page.GetHeight(e.Graphics);
                dateRect = new RectangleF(m_left, m_top - fontHeight, m_width, fontHeight);
                drawFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(printStr, printFont.page, nomlBrush, dateRect, drawFormat);
            }

            // Kind value 0 gets no account or customer caption. Only for the other kinds are the
            // selected tab's name and memo shown just above the table.
            if (tabKindList[cmBox_TabKind.SelectedIndex] != 0)
            {
                // 口座・顧客
                printStr = tabList[cmBox_TabName.SelectedIndex].name;
                fontHeight = printFont.tabName.GetHeight(e.Graphics);
                // Records the name's height so the period caption can be lifted above it.
                txtMarginY = fontHeight;
                dateRect = new RectangleF(m_left, m_line - fontHeight - m_textMargin, m_width, fontHeight);
                drawFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(printStr, printFont.tabName, nomlBrush, dateRect, drawFormat);
            }

            if (tabKindList[cmBox_TabKind.SelectedIndex] != 0)
            {
                // 口座メモ
                printStr = tabList[cmBox_TabName.SelectedIndex].memo;
                fontHeight = printFont.tabMemo.GetHeight(e.Graphics);
                // Records the memo's height so the accounting-period caption can be lifted above
                // it.
                txtMarginX = fontHeight;
                dateRect = new RectangleF(m_left, m_line - fontHeight - m_textMargin, m_width, fontHeight);
                drawFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(printStr, printFont.tabMemo, nomlBrush, dateRect, drawFormat);
            }

            // 期間
            // Ⅴ2.11.0 '13/04/13 会計期間・会計年度の選択に係わるプログラム改修
            if (chkBox_PrintMonth.Checked)
            {
                // The fiscal-year caption is drawn either in Japanese era form (era name plus
                // two-digit era year) or as the first four characters of the stored year.
                if (optiondataset.dspCalendarChange)
                {
                    // 年号表示する場合
                    tmpDate = new DateTime(Int32.Parse(companyData.year.ToString()), Int32.Parse(companyData.month.ToString()), 1);
                    // A Japanese culture with JapaneseCalendar makes the "gg" and "yy" format
                    // specifiers produce the era name and the year within that era.
                    CultureInfo jpDateFormat = new CultureInfo("ja-JP", true);
                    // 和暦表記（JapaneseCalendar）
                    jpDateFormat.DateTimeFormat.Calendar = new JapaneseCalendar();
                    DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
                    dtfi = jpDateFormat.DateTimeFormat;
                    dtfi.Calendar = jpDateFormat.DateTimeFormat.Calendar;
                    // Ⅴ2.8.0 '12/11/26 年度表示形式を「平成24年度」形式へ変更（年号のみ和暦／他は現状を踏襲）
                    printStr = tmpDate.ToString("ggyy", jpDateFormat) + "年度 ";
                }
                else
                {
                    // 年号表示しない場合
                    // yyyy年度 月
                    // Ⅴ2.8.0 '12/11/26 年度表示形式を「2012年度」形式に修正（0001年が乱立する弊害が出る為）
                    printStr = companyData.year.ToString().Substring(0, 4) + "年度 ";
                }

                // The selected month texts are appended. Identical start and end give a single
                // month. Otherwise the text reads "start ～ end".
                printStr = (cmBox_StartMonth.Text == cmBox_EndMonth.Text) ? printStr + cmBox_StartMonth.Text
                                                                          : printStr + cmBox_StartMonth.Text + " ～ " + cmBox_EndMonth.Text;
                fontHeight = printFont.col.GetHeight(e.Graphics);
                // The caption sits above the tab name when one was drawn (txtMarginY), or directly
                // above the table when txtMarginY is 0.
                dateRect = new RectangleF(m_left, m_line - txtMarginY - fontHeight - m_textMargin, m_yearWidth, fontHeight);
                drawFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(printStr, printFont.PrintMonth, nomlBrush, dateRect, drawFormat);
            }

            // 決算期印刷
            // Ⅴ2.11.0 '13/04/13 会計期間・会計年度の選択に係わるプログラム改修
            if (chkBox_AccountingPeriod.Checked)
            {
                // 会計期間から会計年度選択した場合の計算方法を変更
                if (optiondataset.dspCalendarChange)
                {
                    // The period end is the day before the same month one year later. With a start
                    // month of 4, the end falls on the last day of month 3 of the next year.
                    tmpDate = new DateTime(Int32.Parse(companyData.year.ToString()), Int32.Parse(companyData.month.ToString()), 1);
                    DateTime dt = tmpDate.AddYears(1);
                    DateTime dt1 = dt.AddDays(-1);
                    // The end month is read by position from the default DateTime text, assuming a
                    // four-digit year, a separator and a two-digit month. Month 03 takes only
                    // character 6 and yields "3". Months 10 to 12 take characters 5 to 6.
                    tmpStr = (Int32.Parse(dt1.ToString("MM")) < 10) ? dt1.ToString().Substring(6, 1) : dt1.ToString().Substring(5, 2);

                    // 年号表示する場合
                    // 和暦表記（JapaneseCalendar）
                    CultureInfo jpDateFormat = new CultureInfo("ja-JP", true);
                    jpDateFormat.DateTimeFormat.Calendar = new JapaneseCalendar();
                    DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
                    dtfi = jpDateFormat.DateTimeFormat;
                    dtfi.Calendar = jpDateFormat.DateTimeFormat.Calendar;
                    // Both the start year and the end year are printed in era form. The start
                    // month comes straight from the company record, so it has no leading zero
                    // either.
                    printStr = "会計期間：" + tmpDate.ToString("ggyy", jpDateFormat) + "年" + companyData.month.ToString() + "月 ～ " + dt1.ToString("ggyy", jpDateFormat) + "年" + tmpStr + "月";
                }
                else
                {
                    // 年号表示しない場合
                    // 西暦整数の場合は0001年ができない点の修正
                    tmpDate = new DateTime(Int32.Parse(companyData.year.ToString()), Int32.Parse(companyData.month.ToString()), 1);
                    DateTime dt = tmpDate.AddYears(1);
                    DateTime dt1 = dt.AddDays(-1);
                    tmpStr = (Int32.Parse(dt1.ToString("MM")) < 10) ? dt1.ToString().Substring(6, 1) : dt1.ToString().Substring(5, 2);
                    // Gregorian form: the stored year as is, and the end year from the computed
                    // end date.
                    printStr = "会計期間：" + companyData.year.ToString() + "年" + companyData.month.ToString() + "月 ～ " + dt1.ToString("yyyy") + "年" + tmpStr + "月";
                }

                fontHeight = printFont.col.GetHeight(e.Graphics);
                // The caption is right-aligned at the table's right edge, stacked above the tab
                // memo when one was drawn.
                dateRect = new RectangleF(m_rightLegend, m_line - fontHeight - txtMarginX - m_textMargin, m_periodWidth, fontHeight);
                drawFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(printStr, printFont.AccountingPeriod, nomlBrush, dateRect, drawFormat);
            }

            // 会社名印刷
            if (chkBox_PrintCompany.Checked)
            {
                printStr = companyData.name;
                fontHeight = printFont.companyName.GetHeight(e.Graphics);
                // The company name is placed just under the table and right-aligned, inset by the
                // text margin.
                dateRect = new RectangleF(m_left, m_line + m_height + m_textMargin, m_width - m_textMargin, fontHeight);
                drawFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(printStr, printFont.companyName, nomlBrush, dateRect, drawFormat);
            }

            // The carry-over row at the top of each page. From page 2 on, it repeats the totals
            // accumulated by earlier pages. Those totals also include entries skipped by the
            // odd/even option.
            if (pageNow >= 2)
            {
                // ２ページ目以降は繰越金印刷
                printStr = StrConv.toCommaMoney(PrintForm.PrintData.totalDebtor.ToString());
                fontHeight = printFont.money.GetHeight(e.Graphics);
                dateRect = new RectangleF(m_left4, m_line3 + m_textMargin, m_incomePrice, fontHeight);
                drawFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(printStr, printFont.money, nomlBrush, dateRect, drawFormat);
                printStr = StrConv.toCommaMoney(PrintForm.PrintData.totalCreditor.ToString());
                fontHeight = printFont.money.GetHeight(e.Graphics);
                dateRect = new RectangleF(m_left5, m_line3 + m_textMargin, m_paymentPrice, fontHeight);
                drawFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(printStr, printFont.money, nomlBrush, dateRect, drawFormat);

                printStr = "<<前ページからの繰越>>";
            }
            else
            {
                // On the first page the label depends on the start month. The first month in the
                // combo means an opening balance; any later month means a balance brought forward
                // from the previous month.
                if (cmBox_StartMonth.SelectedIndex == 0)
                {
                    printStr = "<<期首残高>>";
                }
                else
                {
                    printStr = "<<前月繰越>>";
                }
            }

            fontHeight = printFont.col.GetHeight(e.Graphics);
            dateRect = new RectangleF(m_left3, m_line3 + m_textMargin, m_memo, fontHeight);
            drawFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(printStr, printFont.col, nomlBrush, dateRect, drawFormat);

            // The balance is printed as it stands before this page's entries: whatever the caller
            // or the previous page left in PrintData.balance.
            printStr = StrConv.toCommaMoney(PrintForm.PrintData.balance.ToString());
            fontHeight = printFont.money.GetHeight(e.Graphics);
            dateRect = new RectangleF(m_left6, m_line3 + m_textMargin, m_balance, fontHeight);
            drawFormat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(printStr, printFont.money, nomlBrush, dateRect, drawFormat);

            // ページ毎の印刷データを作成
            // Ⅴ2.20.0 '13/09/25 （月日欄印刷開始位置Y軸調整）
            int i;
            // Each pass draws one entry into row i and consumes it. If the data runs out mid-page
            // the loop breaks, so i ends as the number of rows drawn and positions the summary row
            // directly below them.
            for (i = 0; i < m_rowCount; i++)
            {
                // 印刷範囲を超えているか
                if (PrintForm.PrintData.printPos >= PrintForm.PrintData.data.Count)
                {
                    break;
                }

                // The date is printed on a page's first row and whenever it differs from the
                // previous entry's. Testing i == 0 first also avoids reading index -1 when
                // printPos is 0. The value's text is taken as eight digits of year, month and day:
                // characters 4-5 and 6-7 give "MM.DD".
                if (i == 0 || PrintForm.PrintData.data[PrintForm.PrintData.printPos].date != PrintForm.PrintData.data[PrintForm.PrintData.printPos - 1].date)
                {
                    // 月日印刷
                    printStr = PrintForm.PrintData.data[PrintForm.PrintData.printPos].date.ToString().Substring(4, 2) + "."
                             + PrintForm.PrintData.data[PrintForm.PrintData.printPos].date.ToString().Substring(6, 2);
                    fontHeight = printFont.date.GetHeight(e.Graphics);
                    dateRect = new RectangleF(m_left, m_line4 + (m_rowHeight * i) + m_textMargin, m_dateWidth, fontHeight);        // Ⅴ2.20.0 '13/09/25 （Y軸調整）この位置へ移動
                    drawFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(printStr, printFont.date, nomlBrush, dateRect, drawFormat);
                }

                // 勘定科目印刷
                dataset.accountTitle.getById(out errMsg, out logMsg, out accountTitleData, PrintForm.PrintData.data[PrintForm.PrintData.printPos].idAccountTitle);

                // Height here comes from the font's Size rather than GetHeight, unlike the other
                // cells.
                printStr = accountTitleData.name;
                fontHeight = printFont.accountTitle.Size;
                dateRect = new RectangleF(m_left2, m_line4 + (m_rowHeight * i) + m_textMargin, m_accountTitle, fontHeight);          // Ⅴ2.20.0 '13/09/25 （Y軸調整）この位置へ移動
                drawFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(printStr, printFont.accountTitle, nomlBrush, dateRect, drawFormat);

                // 摘要印刷
                printStr = PrintForm.PrintData.data[PrintForm.PrintData.printPos].memo;
                // 相手先口座がある場合 '《' '》'で囲んで印刷
                if (PrintForm.PrintData.data[PrintForm.PrintData.printPos].companionTab)
                {
                    // When the entry names a companion account, that account's name is appended in
                    // 《》 after the memo text.
                    dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintForm.PrintData.data[PrintForm.PrintData.printPos].idCompanionTab);
                    printStr = printStr + "《" + tabData.name + "》";
                }

                fontHeight = printFont.memo.GetHeight(e.Graphics);
                dateRect = new RectangleF(m_left3, m_line4 + (m_rowHeight * i) + m_textMargin, m_memo, fontHeight);
                drawFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(printStr, printFont.memo, nomlBrush, dateRect, drawFormat);

                // Ⅴ2.11.0 '13/04/15 課税区分を摘要欄へ追加（読替対象の為／課税額を摘要の下に出力）
                // 課税区分印刷（読替専用）
                dataset.taxingDistrict.getById(out errMsg, out logMsg, out taxingDistrictData, PrintForm.PrintData.data[PrintForm.PrintData.printPos].idTaxingDistrict);

                printStr = taxingDistrictData.name;

                // A zero rate prints just the category name. Otherwise the rate and the rounding
                // method are appended, for example name + "8%" + " 切捨て". A rounding value outside
                // the three listed cases appends nothing.
                if (taxingDistrictData.rate != 0.0M)
                {
                    printStr = printStr + taxingDistrictData.rate.ToString() + "%";

                    switch (taxingDistrictData.roundingOff)
                    {
                        // 0:切捨て,1:切上げ,2:四捨五入
                        case (int)ROUNDING_OFF.ROUND_DOWN:
                            printStr += " 切捨て";
                            break;

                        case (int)ROUNDING_OFF.ROUND_UP:
                            printStr += " 切上げ";
                            break;

                        case (int)ROUNDING_OFF.HALF_ADJUST:
                            printStr += " 四捨五入";
                            break;

                        default:
                            break;
                    }
                }

                fontHeight = printFont.tax.GetHeight(e.Graphics);
                // The tax text is right-aligned against the bottom line of row i, under the memo,
                // which is top-aligned in the same cell.
                dateRect = new RectangleF(m_left3, m_line4 + (m_rowHeight * (i + 1)) - fontHeight - m_textMargin, m_memo, fontHeight);
                drawFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(printStr, printFont.tax, nomlBrush, dateRect, drawFormat);

                // Ⅴ2.29.3 '13/07/09 フリー項目印刷部位調整実装
                // Ⅴ2.29.1 '13/07/05 フリー項目への対応
                if (companyData.useFreeItem)
                {
                    printStr = PrintForm.PrintData.data[PrintForm.PrintData.printPos].freeMemo;
                    fontHeight = printFont.freeMemo.GetHeight(e.Graphics);
                    // The free memo shares the bottom band of the memo cell with the tax text, on
                    // the left side.
                    dateRect = new RectangleF(m_left3, m_line4 + (m_rowHeight * (i + 1)) - fontHeight - m_textMargin, m_memo, fontHeight);
                    drawFormat.Alignment = StringAlignment.Near;
                    e.Graphics.DrawString(printStr, printFont.freeMemo, nomlBrush, dateRect, drawFormat);
                }

                // 金額印刷         // Ⅴ2.9.0
                if (PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor != 0.0M)
                {
                    // 借方金額（収入金額）
                    PrintForm.PrintData.balance += PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;
                    // A non-zero debit raises the balance and the running debit total. A zero
                    // leaves the cell blank.
                    PrintForm.PrintData.totalDebtor += PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;

                    // 貸方科目合計印刷
                    tmpMoney = PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;
                    printStr = StrConv.toCommaMoney(tmpMoney.ToString());
                    fontHeight = printFont.money.GetHeight(e.Graphics);
                    dateRect = new RectangleF(m_left4, m_line4 + (m_rowHeight * i) + m_textMargin, m_incomePrice, fontHeight);
                    drawFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(printStr, printFont.money, nomlBrush, dateRect, drawFormat);
                }

                if (PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor != 0.0M)
                {
                    // 貸方金額（支払金額）
                    PrintForm.PrintData.balance -= PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;
                    // A non-zero credit lowers the balance and raises the running credit total. An
                    // entry can fill both columns, and both are applied.
                    PrintForm.PrintData.totalCreditor += PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;

                    // 借方科目合計印刷
                    tmpMoney = PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;
                    printStr = StrConv.toCommaMoney(tmpMoney.ToString());
                    fontHeight = printFont.money.GetHeight(e.Graphics);
                    dateRect = new RectangleF(m_left5, m_line4 + (m_rowHeight * i) + m_textMargin, m_paymentPrice, fontHeight);
                    drawFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(printStr, printFont.money, nomlBrush, dateRect, drawFormat);
                }

                // 残高印刷（同一月日はすべて印刷か）
                if ((m_rowCount - 1) == i ||
                    PrintForm.PrintData.printPos == (PrintForm.PrintData.data.Count - 1) ||
                    PrintForm.PrintData.data[PrintForm.PrintData.printPos].date != PrintForm.PrintData.data[PrintForm.PrintData.printPos + 1].date ||
                    this.optiondataset.dspBalanceAllLine)
                {
                    printStr = StrConv.toCommaMoney(PrintForm.PrintData.balance.ToString());
                    fontHeight = printFont.money.GetHeight(e.Graphics);
                    dateRect = new RectangleF(m_left6, m_line4 + (m_rowHeight * i) + m_textMargin, m_balance, fontHeight);
                    drawFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(printStr, printFont.money, nomlBrush, dateRect, drawFormat);
                }

                // Advancing the shared cursor is what moves the next call, and its page number,
                // forward.
                PrintForm.PrintData.printPos++;
            }

            // 「合計」「次ページへ繰越」印刷
            if (pageNow == pageAll)
            {
                // Version 2.11.0 '13/04/16  1.0系からの修正分を反映
                if (cmBox_StartMonth.SelectedIndex == 0 && cmBox_EndMonth.SelectedIndex == 11)
                {
                    printStr = "【 合　計 】";
                }
                else if (cmBox_StartMonth.SelectedIndex == cmBox_EndMonth.SelectedIndex)
                {
                    printStr = "【 " + cmBox_StartMonth.Items[cmBox_StartMonth.SelectedIndex] + "分 合計 】";
                }
                else
                {
                    printStr = "【 " + cmBox_StartMonth.Items[cmBox_StartMonth.SelectedIndex] + "～" + cmBox_EndMonth.Items[cmBox_EndMonth.SelectedIndex] + "分 合計 】";
                }
            }
            else
            {
                printStr = "<<次ページへ繰越>>";
            }

            // The summary row goes in row i, just below the last drawn entry. It shows the
            // cumulative totals and balance, which the next page's carry-over row repeats.
            fontHeight = printFont.col.GetHeight(e.Graphics);
            dateRect = new RectangleF(m_left3, m_line4 + (m_rowHeight * i) + m_textMargin, m_memo, fontHeight);
            drawFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(printStr, printFont.col, nomlBrush, dateRect, drawFormat);
            printStr = StrConv.toCommaMoney(PrintForm.PrintData.totalDebtor.ToString());
            fontHeight = printFont.money.GetHeight(e.Graphics);
            dateRect = new RectangleF(m_left4, m_line4 + (m_rowHeight * i) + m_textMargin, m_incomePrice, fontHeight);
            drawFormat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(printStr, printFont.money, nomlBrush, dateRect, drawFormat);
            printStr = StrConv.toCommaMoney(PrintForm.PrintData.totalCreditor.ToString());
            fontHeight = printFont.money.GetHeight(e.Graphics);
            dateRect = new RectangleF(m_left5, m_line4 + (m_rowHeight * i) + m_textMargin, m_paymentPrice, fontHeight);
            drawFormat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(printStr, printFont.money, nomlBrush, dateRect, drawFormat);
            printStr = StrConv.toCommaMoney(PrintForm.PrintData.balance.ToString());
            fontHeight = printFont.money.GetHeight(e.Graphics);
            dateRect = new RectangleF(m_left6, m_line4 + (m_rowHeight * i) + m_textMargin, m_balance, fontHeight);
            drawFormat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(printStr, printFont.money, nomlBrush, dateRect, drawFormat);

            // 体験版表示印刷
            Font ItemFont = new System.Drawing.Font("ＭＳ ゴシック", 30, System.Drawing.GraphicsUnit.Millimeter);
            fontHeight = ItemFont.GetHeight(e.Graphics);
            dateRect = new RectangleF(m_left, (m_line + m_height) / 2 - fontHeight, m_width, fontHeight);
            drawFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString("体 験 版", ItemFont, new SolidBrush(Color.Gray), dateRect, drawFormat);

            // ページ継続判定
            if (pageNow >= pageAll)
            {
                // The return value tells whether another page follows. The last page ends
                // printing, and so does a page past it (no entries gives pageAll 0).
                return false;
            }

            // 表示月単位で印刷を行う場合で月途中でページが終わる場合はページが終わるまで
            if (radioBtn_PageEven.Checked || radioBtn_PageOdd.Checked)
            {
                // With the odd or even page option, the next page's worth of entries is consumed
                // without drawing. Totals and balance change exactly as in the drawing loop, so
                // later carry-over figures stay correct. Because the page number derives from
                // printPos, the next call prints two pages on, for example page 3 after page 1.
                for (int skip = 1; skip <= m_rowCount; skip++)
                {
                    // 印刷範囲を超えているか
                    if (PrintForm.PrintData.printPos >= PrintForm.PrintData.data.Count)
                    {
                        break;
                    }
                    else
                    {
                        // Zero amounts add nothing, so both columns are applied unconditionally
                        // here.
                        PrintForm.PrintData.totalDebtor += PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;
                        PrintForm.PrintData.totalCreditor += PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;
                        PrintForm.PrintData.balance += PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;
                        PrintForm.PrintData.balance -= PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;
                    }

                    PrintForm.PrintData.printPos++;
                }

                // 印刷範囲を超えている場合は継続しない
                if (PrintForm.PrintData.printPos < PrintForm.PrintData.data.Count)
                {
                    // Another page is requested only if entries remain after the skipped block.
                    return true;
                }
            }
            else
            {
                // Without the odd/even option every page is printed, and pageNow < pageAll already
                // means entries remain.
                return true;
            }

            // This is reached only when the skipped block used up the remaining entries, so
            // printing ends.
            return false;
        }
    }
}
