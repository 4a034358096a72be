/*
 * Draws one page of the general-ledger printout on A4 or B5 paper inside a PrintPage handler and
 * tells the caller whether another page follows. Layout sizes in millimetres are set per paper
 * kind, and the page origin is shifted by the printer's hard margin and the user's X/Y adjustment.
 * The grid, headings, title, optional page number, fiscal year, accounting period and company name
 * are drawn next. Detail rows come from PrintData.data starting at PrintData.printPos, which
 * advances past each row drawn. PrintData.totalDebtor and totalCreditor keep running sums across
 * calls for the carried-forward and total rows, and calls must come in page order because the
 * current page is derived from printPos.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;

namespace ElnoZo
{
    /// <summary>
    /// PrintForm の概　　　　要: 印刷プレビューフォーム
    /// </summary>
    public partial class PrintForm
        : Form
    {
        /// <summary>
        /// printAccountTitle_A4_B5 の概　　　　要: 総勘定元帳の印刷処理(A4,B5)
        /// 　　　　　　引　　　　数: PrintPageEventArgs e  = 領域情報
        ///   　                    : int  paperKind　　　　= 用紙種類
        /// 　　　　　　戻　り　値 : bool   = 連続印刷の場合 true, 最終ページ false
        /// </summary>
        private bool printAccountTitle_A4_B5(PrintPageEventArgs e, int paperKind)
        {
            //定数
            int PAGE_ROW = LINE_NUM_ACCOUNTTITLE_A4;

            // PAGE_ROW is the count of detail rows per page. Any paper kind other than A4 takes
            // the B5 count, and this value drives both the grid lines and the page arithmetic
            // below.
            if (paperKind != (int)PAPER_KIND.A4) // B5 の場合
            {
                PAGE_ROW = LINE_NUM_ACCOUNTTITLE_B5;
            }

            // Paper width is used only to centre the account title across the whole sheet: 210 for
            // A4, 182 for B5.
            float pageWidth = 210;	                                // 用紙幅

            if (paperKind != (int)PAPER_KIND.A4) // B5
            {
                pageWidth = 182;
            }

            float pageTop = 34;                                     // 表の上端位置
            float pageLeft = 18;                                    // 表の左端位置

            // 中　サイズ(x, y)
            float indexAreaHeight = paperKind == (int)PAPER_KIND.A4 ? 242 : 202;      // 表領域全体高さ
            // The table size differs by paper, and only the summary column (104 versus 76) takes
            // up the width change. The right edge therefore lands at 18+179=197 on A4 and
            // 18+151=169 on B5.
            float indexAreaWidth = paperKind == (int)PAPER_KIND.A4 ? 179 : 151;     // 表領域全体幅

            // 縦　サイズ(y)
            float labelRowHeight = 10;                              // インデックス１行目高さ
            float labelRow2Height = 6;                        // インデックス２行目高さ
            float detailRowHeight = 10;                             // 明細１行の高さ
            // The heading has two bands. labelStart is the boundary after the 10 mm first band and
            // labelEnd the one after the 6 mm second band, so detail row n starts at labelEnd +
            // 10*n.
            float labelStart = pageTop + labelRowHeight;
            float labelEnd = labelStart + labelRow2Height;

            // 横　位置(x)：　座表は左上隅からの相対座標　
            float widthMonValue = 10;                               // 月日列
            float widthTitleValue = 25;                            // 帳簿，名称
            float widthSummaryValue = paperKind == (int)PAPER_KIND.A4 ? 104 : 76;    // 摘要，課税区分
            float widthDebitValue = 20;                             // 借方列
            float widthCreditValue = 20;                            // 貸方列

            // Column starts are cumulative. On A4 they are title 28, summary 53, debit 157 and
            // credit 177; on B5 the debit and credit columns move to 129 and 149.
            float posTitle = pageLeft + widthMonValue;             // 帳簿列開始位置
            float posSummary = posTitle + widthTitleValue;        // 摘要開始位置
            float debitLabel = posSummary + widthSummaryValue;     // 借方列開始位置
            float creditLabel = debitLabel + widthDebitValue;      // 貸方列開始位置

            // 文字列長さ
            float moji_Y = 0.7f;                // 文字の上下余白
            // Bottom edge of the title line and of the page number, measured from the top of the
            // sheet.
            float accountTitleTop = 23;      // 勘定科目名表示位置(上からの位置)
            float yearLabelWidth = 60;              // 会計年度情報長さ　
            float labelWidth = 80;              // 会計期間情報長さ　　　
            // The period label box is right-aligned to the table's right edge; on A4, 177+20-80
            // gives a start of 117.
            float posPeriod = creditLabel + widthCreditValue // 会計期間開始位置
                        - labelWidth;

            // ペン
            Pen thinPen = new Pen(Color.Black, 0.15f);

            string str;

            // フォント設定：切り替え
            PrintFontSet fs = new PrintFontSet(cmBox_FontSize.SelectedIndex);

            // 文字色
            SolidBrush fontColor = new SolidBrush(Color.Black);

            // 文字配置
            RectangleF l;
            // One StringFormat is reused for every string, so each DrawString sets Alignment just
            // before it. NoWrap keeps long text on one line.
            StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);

            // 単位系 ミリメートル
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;

            // 余白考慮
            e.Graphics.TranslateTransform(
                (float)(PrinterUnitConvert.Convert(
                printDocument.DefaultPageSettings.PrintableArea.Left,
                PrinterUnit.Display,
                PrinterUnit.TenthsOfAMillimeter) / -10),
                (float)(PrinterUnitConvert.Convert(
                printDocument.DefaultPageSettings.PrintableArea.Top,
                PrinterUnit.Display,
                PrinterUnit.TenthsOfAMillimeter) / -10));

            //位置調整
            e.Graphics.TranslateTransform(int.Parse(label_AdjustX.Text),
                int.Parse(label_AdjustY.Text));

            // フォントの高さ
            float fontHeight;

            // 行カウンタ
            int i;

            // 和暦
            DateTime jp;
            // accountingPeriod becomes the last day of the fiscal year, and AccountingPeriodHalf
            // holds its month without a leading zero.
            DateTime accountingPeriod;
            string AccountingPeriodHalf;

            //会社情報
            CompanyData cd;
            // Company data supplies the fiscal start year and month, the company name, and whether
            // the free item column is used.
            dataset.companyData.get(out _, out _, out cd);

            //ページ数計算
            // The page total is a ceiling division. For example, 45 rows with 22 per page gives 2
            // full pages plus 1 partial page, so 3 pages. With no data at all, pageAll is 0.
            int pageAll = PrintData.data.Count / PAGE_ROW
                        + (PrintData.data.Count % PAGE_ROW == 0 ? 0 : 1);              // ページ総数
            // The current page is found from the read position, so printPos must sit on a page
            // boundary on entry. With 22 rows per page and printPos 44, this gives page 3.
            int pageCurrent = PrintData.printPos / PAGE_ROW + 1;      // 現在ページ

            //−−−−−−−−−−−−−−−−−−−−−−−−−−

            //枠線・縦線（インデックス）
            drawRoundRect(e, thinPen, pageLeft, pageTop,
                indexAreaWidth, indexAreaHeight, 2);//枠線

            // Vertical lines run the full table height and split it into date, book, summary,
            // debit and credit columns.
            e.Graphics.DrawLine(thinPen, posTitle, pageTop,
                posTitle, pageTop + indexAreaHeight);
            e.Graphics.DrawLine(thinPen, posSummary, pageTop,
                posSummary, pageTop + indexAreaHeight);
            e.Graphics.DrawLine(thinPen, debitLabel, pageTop,
                debitLabel, pageTop + indexAreaHeight);
            e.Graphics.DrawLine(thinPen, creditLabel, pageTop,
                creditLabel, pageTop + indexAreaHeight);

            //水平線（見出し）
            e.Graphics.DrawLine(thinPen, pageLeft, labelStart,
                pageLeft + indexAreaWidth, labelStart); //１行目
            // This second heading line closes the 6 mm band. That band holds the 名称 and tax labels
            // and, from page 2 on, the carried-forward row.
            e.Graphics.DrawLine(thinPen, pageLeft, labelEnd,
                pageLeft + indexAreaWidth, labelEnd); //２行目

            //水平線（明細）
            for (i = 1; i <= PAGE_ROW; i++)
            {
                // Draws the bottom line of each of the PAGE_ROW detail rows, even when fewer rows
                // have data.
                e.Graphics.DrawLine(thinPen, pageLeft,
                    labelEnd + detailRowHeight * i,
                    pageLeft + indexAreaWidth,
                    labelEnd + detailRowHeight * i);
            }

            //見出し（月日）
            str = "月日";
            fontHeight = fs.col.GetHeight(e.Graphics);
            // Centred vertically in the first heading band, (10 - font height)/2 below its top.
            l = new RectangleF(pageLeft,
                            pageTop + (labelRowHeight - fontHeight) / 2,
                            widthMonValue, fontHeight);
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(str, fs.col, fontColor, l, stringFormat);

            //見出し（帳簿）
            str = "帳簿";
            fontHeight = fs.col.GetHeight(e.Graphics);
            // Book and name share one column: 帳簿 sits at the top of the first band and 名称 at its
            // bottom, just above labelStart.
            l = new RectangleF(posTitle, pageTop + moji_Y,
                widthTitleValue, fontHeight);
            stringFormat.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(str, fs.col, fontColor, l, stringFormat);

            //見出し（名称）
            str = "名称";
            fontHeight = fs.col.GetHeight(e.Graphics);
            l = new RectangleF(posTitle,
                labelStart - fontHeight - moji_Y,
                widthTitleValue, fontHeight);
            stringFormat.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(str, fs.col, fontColor, l, stringFormat);

            //見出し（摘要）
            str = "摘　　　　要";
            fontHeight = fs.col.GetHeight(e.Graphics);
            l = new RectangleF(posSummary, pageTop + moji_Y,
                widthSummaryValue, fontHeight);
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(str, fs.col, fontColor, l, stringFormat);

            //見出し（課税区分）
            str = "課税区分";
            fontHeight = fs.col_Small.GetHeight(e.Graphics);
            // 課税区分 uses the smaller font and sits at the bottom of the first band, right-aligned
            // in the summary column.
            l = new RectangleF(posSummary,
                labelStart - fontHeight - moji_Y,
                widthSummaryValue, fontHeight);
            stringFormat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(str, fs.col_Small, fontColor, l, stringFormat);

            // 自由項目
            if (cd.useFreeItem)
            {
                str = cd.nameFreeItem;
                fontHeight = fs.col_Small.GetHeight(e.Graphics);
                // The free item name uses the same rectangle as 課税区分 but is aligned left, so both
                // names show on one line.
                l = new RectangleF(posSummary,
                    labelStart - fontHeight - moji_Y,
                    widthSummaryValue, fontHeight);
                stringFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, fs.col_Small, fontColor, l, stringFormat);
            }

            //見出し（借方）
            str = "借方";
            fontHeight = fs.col.GetHeight(e.Graphics);
            l = new RectangleF(debitLabel,
                            pageTop + (labelRowHeight - fontHeight) / 2,
                            widthDebitValue, fontHeight);
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(str, fs.col, fontColor, l, stringFormat);

            //見出し（貸方）
            str = "貸方";
            fontHeight = fs.col.GetHeight(e.Graphics);
            l = new RectangleF(creditLabel,
                            pageTop + (labelRowHeight - fontHeight) / 2,
                            widthCreditValue, fontHeight);
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(str, fs.col, fontColor, l, stringFormat);

            //勘定科目名
            str = accountTitleList[cmBox_AccountTitle.SelectedIndex].name;
            // The title name comes from the account list at the combo box's selected index. It is
            // centred across the full paper width from x = 0, not just across the table.
            fontHeight = fs.title.GetHeight(e.Graphics);
            l = new RectangleF(0,
                            accountTitleTop - fontHeight,
                            pageWidth, fontHeight);
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(str, fs.title, fontColor, l, stringFormat);

            //Page数表示
            if (chkBox_PrintPageNumber.Checked)
            {
                // The page number, such as 2/3ﾍﾟｰｼﾞ, is right-aligned to the table's right edge on
                // the title line.
                str = String.Concat(pageCurrent.ToString(), "/",
                                pageAll.ToString(), "ﾍﾟｰｼﾞ");	//ページ数表示
                fontHeight = fs.page.GetHeight(e.Graphics);
                l = new RectangleF(pageLeft,
                                accountTitleTop - fontHeight,
                                indexAreaWidth, fontHeight);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(str, fs.page, fontColor, l, stringFormat);
            }

            //会計年度
            if (chkBox_PrintMonth.Checked)
            {
                // With the Japanese calendar option, the fiscal start is formatted as era name
                // plus two-digit era year through JapaneseCalendar. Otherwise the first four
                // characters of the year are used.
                if (optiondataset.dspCalendarChange == true)
                {
                    jp = new DateTime(int.Parse(cd.year.ToString()), int.Parse(cd.month.ToString()), 1);
                    CultureInfo jpCulture = new CultureInfo("ja-JP", true);
                    jpCulture.DateTimeFormat.Calendar = new JapaneseCalendar();
                    str = String.Concat(jp.ToString("ggyy", jpCulture) + "年度 ");
                }
                else
                {
                    str = String.Concat(cd.year.ToString().Substring(0, 4) + "年度 ");
                }
                // When the start and end selections have the same text, a single month follows the
                // year; otherwise a start ～ end range does.
                str = cmBox_StartMonth.Text == cmBox_EndMonth.Text
                    ? String.Concat(str + cmBox_StartMonth.Text)
                    : String.Concat(str + cmBox_StartMonth.Text + " ～ " + cmBox_EndMonth.Text);
                fontHeight = fs.col.GetHeight(e.Graphics);
                l = new RectangleF(pageLeft,
                                pageTop - fontHeight,
                                yearLabelWidth, fontHeight);
                stringFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, fs.PrintMonth, fontColor, l, stringFormat);
            }

            //会計期間
            if (chkBox_AccountingPeriod.Checked)
            {
                if (optiondataset.dspCalendarChange == true)
                {
                    jp = new DateTime(int.Parse(cd.year.ToString()), int.Parse(cd.month.ToString()), 1);
                    // End of the fiscal year is one year after the first day of the start month,
                    // less one day. A start month of 4 gives the last day of month 3 in the next
                    // year.
                    accountingPeriod = jp.AddYears(1);
                    accountingPeriod = accountingPeriod.AddDays(-1);
                    // The month is cut from the date's default string, which puts it at positions
                    // 5-6 in a year/month/day form. For months under 10 only position 6 is taken,
                    // so 03 prints as 3.
                    AccountingPeriodHalf = int.Parse(accountingPeriod.ToString("MM")) < 10
                        ? accountingPeriod.ToString().Substring(6, 1)
                        : accountingPeriod.ToString().Substring(5, 2);
                    CultureInfo jpCulture = new CultureInfo("ja-JP", true);
                    jpCulture.DateTimeFormat.Calendar = new JapaneseCalendar();
                    str = String.Concat(
                                    "会計期間：",
                                    jp.ToString("ggyy", jpCulture),
                                    "年",
                                    cd.month.ToString(),
                                    "月 ～ ",
                                    accountingPeriod.ToString("ggyy", jpCulture),
                                    "年",
                                    AccountingPeriodHalf,
                                    "月");
                }
                else
                {
                    // Same end-of-year computation as above, written with the Gregorian four-digit
                    // year.
                    jp = new DateTime(int.Parse(cd.year.ToString()), int.Parse(cd.month.ToString()), 1);
                    accountingPeriod = jp.AddYears(1);
                    accountingPeriod = accountingPeriod.AddDays(-1);
                    AccountingPeriodHalf = int.Parse(accountingPeriod.ToString("MM")) < 10
                        ? accountingPeriod.ToString().Substring(6, 1)
                        : accountingPeriod.ToString().Substring(5, 2);
                    str = String.Concat(
                                    "会計期間：",
                                    cd.year.ToString(),
                                    "年",
                                    cd.month.ToString(),
                                    "月 ～ ",
                                    accountingPeriod.ToString("yyyy"),
                                    "年",
                                    AccountingPeriodHalf,
                                    "月");
                }
                fontHeight = fs.col.GetHeight(e.Graphics);
                // Drawn right-aligned in an 80 mm box that ends at the table's right edge, just
                // above the table.
                l = new RectangleF(posPeriod,
                                pageTop - fontHeight,
                                labelWidth, fontHeight);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(str, fs.AccountingPeriod, fontColor, l, stringFormat);
            }

            //会社名
            if (chkBox_PrintCompany.Checked)
            {
                str = cd.name;
                fontHeight = fs.companyName.GetHeight(e.Graphics);
                // Drawn below the table, right-aligned with a small inset from the right edge.
                l = new RectangleF(pageLeft,
                                pageTop + indexAreaHeight + moji_Y,
                                indexAreaWidth - moji_Y, fontHeight);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(str, fs.companyName, fontColor, l, stringFormat);
            }

            //前ページより繰越
            if (pageCurrent >= 2)
            {
                // From page 2 on, the running totals of all earlier pages are shown in the second
                // heading band as the amounts carried forward.
                str = CompLib.StrConv.toCommaMoney(PrintData.totalDebtor.ToString());
                fontHeight = fs.money.GetHeight(e.Graphics);
                l = new RectangleF(debitLabel,
                                labelStart + moji_Y,
                                widthDebitValue, fontHeight);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(str, fs.money, fontColor, l, stringFormat);

                str = CompLib.StrConv.toCommaMoney(PrintData.totalCreditor.ToString());
                fontHeight = fs.money.GetHeight(e.Graphics);
                l = new RectangleF(creditLabel,
                                labelStart + moji_Y,
                                widthCreditValue, fontHeight);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(str, fs.money, fontColor, l, stringFormat);

                // The carried-forward label is centred in the summary column on the same band as
                // those amounts.
                str = "<<前ページからの繰越>>";
                fontHeight = fs.col.GetHeight(e.Graphics);
                l = new RectangleF(posSummary,
                                labelStart + moji_Y,
                                widthSummaryValue, fontHeight);
                stringFormat.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(str, fs.col, fontColor, l, stringFormat);
            }

            //明細表示
            for (i = 0; i < PAGE_ROW && PrintData.printPos < PrintData.data.Count; i++)
            {
                //月日
                if (i == 0 ||
           PrintData.data[PrintData.printPos].date != PrintData.data[PrintData.printPos - 1].date)
                {
                    // The date is taken from an eight-digit year-month-day number: characters 4-5
                    // give the month and 6-7 the day, joined by a dot. It is repeated only on a
                    // page's first row or when it changes, and the i == 0 test keeps printPos - 1
                    // from being read for the first row.
                    str = PrintData.data[PrintData.printPos].date.ToString().Substring(4, 2) + "." +
          PrintData.data[PrintData.printPos].date.ToString().Substring(6, 2);
                    fontHeight = fs.date.GetHeight(e.Graphics);
                    l = new RectangleF(pageLeft,
                                    labelEnd + detailRowHeight * i + moji_Y,
                                    widthMonValue, fontHeight);
                    stringFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(str, fs.date, fontColor, l, stringFormat);
                }

                //帳簿情報取得
                dataset.tab.getById(out _, out _, out TabData tabData, PrintData.data[PrintData.printPos].idTab);

                //帳簿（種類）
                switch (tabData.kind)
                {
                    // Maps the book kind to its name; unknown kinds print an empty string.
                    case (int)TAB_KIND.CASH:
                        str = "現金出納帳";
                        break;
                    case (int)TAB_KIND.PETTY_CASH:
                        str = "小口現金出納帳";
                        break;
                    case (int)TAB_KIND.CREDIT:
                        str = "預金出納帳";
                        break;
                    case (int)TAB_KIND.CREDIT_SALES:
                        str = "売掛帳";
                        break;
                    case (int)TAB_KIND.PAYABLE:
                        str = "買掛帳";
                        break;
                    default:
                        str = "";
                        break;
                }
                fontHeight = fs.accountTitleTabKind.GetHeight(e.Graphics);
                // Each 10 mm detail row holds two lines: the book kind at the top and the book
                // name at the bottom.
                l = new RectangleF(posTitle,
                                labelEnd + detailRowHeight * i + moji_Y,
                                widthTitleValue, fontHeight);
                stringFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, fs.accountTitleTabKind, fontColor, l, stringFormat);

                //帳簿名称
                str = tabData.name;
                fontHeight = fs.accountTitleTabName.GetHeight(e.Graphics);
                // The bottom line sits at the row's bottom edge, less the font height and the
                // small margin.
                l = new RectangleF(posTitle,
                                labelEnd + detailRowHeight * (i + 1) - fontHeight - moji_Y,
                                widthTitleValue, fontHeight);
                stringFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, fs.accountTitleTabName, fontColor, l, stringFormat);

                //摘要
                str = PrintData.data[PrintData.printPos].memo;
                // For an entry with a companion book, that book's name is appended in 《》. This
                // overwrites tabData, which is why the entry's own book is fetched again before
                // the amounts are chosen.
                if (PrintData.data[PrintData.printPos].companionTab)
                {
                    dataset.tab.getById(out _, out _, out tabData, PrintData.data[PrintData.printPos].idCompanionTab);
                    str = String.Concat(str + "《" + tabData.name + "》");
                }
                fontHeight = fs.memo.GetHeight(e.Graphics);
                l = new RectangleF(posSummary,
                                labelEnd + detailRowHeight * i + moji_Y,
                                widthSummaryValue, fontHeight);
                stringFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, fs.memo, fontColor, l, stringFormat);

                //課税区分
                dataset.taxingDistrict.getById(out _, out _, out TaxingDistrictData taxingDistrictData, PrintData.data[PrintData.printPos].idTaxingDistrict);
                str = taxingDistrictData.name;
                // A zero rate shows only the name. Otherwise the rate with % and the rounding rule
                // follow, and nothing is added for other rounding values.
                if (taxingDistrictData.rate != 0)
                {
                    str = String.Concat(str + taxingDistrictData.rate.ToString() + "%");
                    switch (taxingDistrictData.roundingOff)//切捨・切上・四捨五入
                    {
                        case (int)ROUNDING_OFF.ROUND_DOWN:
                            str += " 切捨て";
                            break;
                        case (int)ROUNDING_OFF.ROUND_UP:
                            str += " 切上げ";
                            break;
                        case (int)ROUNDING_OFF.HALF_ADJUST:
                            str += " 四捨五入";
                            break;
                    }
                }
                fontHeight = fs.tax.GetHeight(e.Graphics);
                l = new RectangleF(posSummary,
                                labelEnd + detailRowHeight * (i + 1) - fontHeight - moji_Y,
                                widthSummaryValue, fontHeight);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(str, fs.tax, fontColor, l, stringFormat);

                // 自由項目
                if (cd.useFreeItem)
                {
                    str = PrintData.data[PrintData.printPos].freeMemo;

                    fontHeight = fs.freeMemo.GetHeight(e.Graphics);
                    // The free memo shares the bottom line of the summary column with the tax
                    // text: left-aligned, while the tax text is right-aligned.
                    l = new RectangleF(posSummary,
                                    labelEnd + detailRowHeight * (i + 1) - fontHeight - moji_Y,
                                    widthSummaryValue, fontHeight);
                    stringFormat.Alignment = StringAlignment.Near;
                    e.Graphics.DrawString(str, fs.freeMemo, fontColor, l, stringFormat);
                }

                //金額
                dataset.tab.getById(out _, out _, out tabData, PrintData.data[PrintData.printPos].idTab);

                //借方列
                decimal d = tabData.kind == (int)TAB_KIND.PAYABLE ? PrintData.data[PrintData.printPos].debtor : PrintData.data[PrintData.printPos].creditor;

                // For payable books the debit column takes the entry's debtor amount; for every
                // other kind it takes creditor, and the credit column takes the other amount. A
                // non-payable entry with creditor 5000 therefore prints 5000 under 借方 and adds it
                // to totalDebtor. Zero amounts are left blank.
                if (d != 0)
                {
                    PrintData.totalDebtor += d;
                    str = CompLib.StrConv.toCommaMoney(d.ToString());
                    fontHeight = fs.money.GetHeight(e.Graphics);
                    l = new RectangleF(debitLabel,
                                    labelEnd + detailRowHeight * i + moji_Y,
                                    widthDebitValue, fontHeight);
                    stringFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(str, fs.money, fontColor, l, stringFormat);
                }

                //貸方列
                d = tabData.kind == (int)TAB_KIND.PAYABLE ? PrintData.data[PrintData.printPos].creditor : PrintData.data[PrintData.printPos].debtor;
                if (d != 0)
                {
                    PrintData.totalCreditor += d;
                    str = CompLib.StrConv.toCommaMoney(d.ToString());
                    fontHeight = fs.money.GetHeight(e.Graphics);
                    l = new RectangleF(creditLabel,
                                    labelEnd + detailRowHeight * i + moji_Y,
                                    widthCreditValue, fontHeight);
                    stringFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(str, fs.money, fontColor, l, stringFormat);
                }
                // Advancing here moves the next call forward. When the loop ends, i is the count
                // of rows drawn on this page.
                PrintData.printPos++;
            }

            //  合計・次ページ繰越
            if (pageCurrent == pageAll)
            {
                // On the last page the label names the month selection. Indexes 0 to 11 are
                // treated as the whole year, equal indexes as a single month, and anything else as
                // a range. Other pages show the carry to the next page instead.
                if (cmBox_StartMonth.SelectedIndex == 0 &&
                    cmBox_EndMonth.SelectedIndex == 11)
                {
                    str = "【 合　計 】";
                }
                else if (cmBox_StartMonth.SelectedIndex == cmBox_EndMonth.SelectedIndex)
                {
                    str = String.Concat(
                        "【 ",
                        cmBox_StartMonth.Items[(int)cmBox_StartMonth.SelectedIndex],
                        "分 合計 】");
                }
                else
                {
                    str = String.Concat(
                        "【 ",
                        cmBox_StartMonth.Items[(int)cmBox_StartMonth.SelectedIndex],
                        "～",
                        cmBox_EndMonth.Items[(int)cmBox_EndMonth.SelectedIndex],
                        "分 合計 】");
                }
            }
            else
            {
                str = "<<次ページへ繰越>>";
            }

            fontHeight = fs.col.GetHeight(e.Graphics);
            // The total or carry row is drawn at row position i, just after the last row drawn.
            // Its amounts are the running totals, including this page.
            l = new RectangleF(posSummary,
                            labelEnd + detailRowHeight * (i) + moji_Y,
                            widthSummaryValue,
                            fontHeight);
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(str, fs.col, fontColor, l, stringFormat);

            str = CompLib.StrConv.toCommaMoney(PrintData.totalDebtor.ToString());
            fontHeight = fs.money.GetHeight(e.Graphics);
            l = new RectangleF(debitLabel,
                            labelEnd + detailRowHeight * i + moji_Y,
                            widthDebitValue, fontHeight);
            stringFormat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(str, fs.money, fontColor, l, stringFormat);

            str = CompLib.StrConv.toCommaMoney(PrintData.totalCreditor.ToString());
            fontHeight = fs.money.GetHeight(e.Graphics);
            l = new RectangleF(creditLabel,
                            labelEnd + detailRowHeight * i + moji_Y,
                            widthCreditValue, fontHeight);
            stringFormat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(str, fs.money, fontColor, l, stringFormat);

            // 体験版文言
            Font f = new Font("ＭＳ ゴシック", 30, GraphicsUnit.Millimeter);
            // A 30 mm gray 体 験 版 text is centred across the table width. Its bottom sits at half
            // of pageTop plus the table height, 138 mm on A4.
            fontHeight = f.GetHeight(e.Graphics);
            l = new RectangleF(pageLeft,
                            (pageTop + indexAreaHeight) / 2 - fontHeight,
                            indexAreaWidth, fontHeight);
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString("体 験 版", f, new SolidBrush(Color.Gray), l, stringFormat);

            // On the last page, false tells the caller that no more pages follow. A page past it
            // (no data gives pageAll 0) ends printing too.
            if (pageCurrent >= pageAll)
            {
                return false;	//印刷終り
            }
            else
            {
                //奇数、偶数調整
                if (radioBtn_PageEven.Checked == true || radioBtn_PageOdd.Checked == true)
                {
                    // In even/odd mode the next page's rows are not drawn. They are still added to
                    // the totals using the same payable swap and then skipped, so each call prints
                    // one page and passes over one, and the carried amounts keep counting the
                    // skipped rows.
                    for (int j = 0; j < PAGE_ROW && PrintData.printPos < PrintData.data.Count; j++)
                    {
                        dataset.tab.getById(out _, out _, out TabData tabData, PrintData.data[PrintData.printPos].idTab);
                        PrintData.totalDebtor += tabData.kind == (int)TAB_KIND.PAYABLE ? PrintData.data[PrintData.printPos].debtor : PrintData.data[PrintData.printPos].creditor;
                        PrintData.totalCreditor += tabData.kind == (int)TAB_KIND.PAYABLE ? PrintData.data[PrintData.printPos].creditor : PrintData.data[PrintData.printPos].debtor;
                        PrintData.printPos++;
                    }

                    // If the skipped page used up the data, no page is left to print and the
                    // method falls through to return false.
                    if (PrintData.printPos < PrintData.data.Count)
                    {
                        return true;
                    }
                }
                else
                {
                    // Normal mode: more pages remain after this one.
                    return true;	//印刷続き
                }
            }
            return false;
        }
    }
}
