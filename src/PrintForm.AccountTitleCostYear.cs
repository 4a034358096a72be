/*
 * Draws single report pages in millimetre units. One report is a running ledger for one selected
 * account title. The other is a yearly table of monthly totals per account title, split into a
 * creditor section and a debtor section. Each method draws one page per call onto the
 * PrintPageEventArgs graphics and returns true while another page is to follow. Paging state lives
 * in static PrintData fields that persist between calls: the ledger reads and advances
 * PrintData.printPos and the running sum PrintData.totalDebtor, and the yearly table reads and
 * advances PrintData.printPage. Neither method resets that state, so it must be set for the first
 * page before the first call, and pages must be requested in order.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using System;
using System.Globalization;
using CompLib;

namespace ElnoZo
{
    public partial class PrintForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Draws one page of the ledger for the account title selected in cmBox_AccountTitle. The
        /// page number is worked out from PrintData.printPos rather than passed in. Page 1 holds
        /// lineNum + 1 entries because its first entry sits on the carry line (row index -1). Later
        /// pages hold lineNum entries below a carried-in total. Returns false after the last page.
        /// With even-only or odd-only printing it also consumes the following page's entries
        /// without drawing them, so only every other page is printed.
        /// </summary>
        private bool printAccountTitle_Cost(PrintPageEventArgs e)
        {
            // 設定
            const int lineNum = LINE_NUM_ACCOUNTTITLE_COST;
            const float paperWidth = 187f;
            const float lineInterval = 7f;
            const float topTitleY = 18f;	// 科目行Y座標
            const float leftHoleX = 10f;		// 左穴あけ時のＸ移動量
            const float totalLineY = 37f;		// 繰越行Y座標
            // Row i is drawn at dataTopY + lineInterval * i, so row -1 lands at 44 - 7 = 37 mm,
            // the same Y as totalLineY; page 1 therefore puts its first entry where later pages
            // show the carried-forward amount.
            const float dataTopY = 44f;		// 明細行Y座標

            const float dateWidth = 9f;		// 月開始セルＸ幅
            const float dayWidth = 5f;		// 日開始セルＸ幅
            const float memoOffsetX = 20f;	// 摘要と繰越表示の間Ｘオフセット
            const float memoWidth = 81f;		// 摘要Ｘセル幅

            const float debtorWidth = 3f;		// 借方Ｘセル幅
            const float creditorWidth = 3f;	// 貸方Ｘセル幅
            const float dateStartX = 0;			// 月の開始Ｘ座標
            const float dayStartX = dateWidth;			// 日の開始Ｘ座標
            const float memoStartX = dayStartX + dayWidth;			// 摘要の開始Ｘ座標
            // Cells run left to right: month from 0 to 9 mm, day from 9 to 14 mm, memo from 14 mm
            // for 81 mm, and the carry labels start 20 mm into the memo area, at 34 mm.
            const float carryMemoStartX = memoStartX + memoOffsetX;	// 繰越表示の開始Ｘ座標
            const float debtorStartX = 127f;	// 借方の開始Ｘ座標
            const float creditorStartX = 162f;	// 貸方の開始Ｘ座標
            const float adjustY = 0.7f;        // 印字位置調整Ｙ位置

            string wk;
            // Font sizes for every part of the page follow the size chosen in cmBox_FontSize.
            PrintFontSet printFont = new PrintFontSet(this.cmBox_FontSize.SelectedIndex);
            SolidBrush printBrush = new SolidBrush(Color.Black);
            RectangleF printRect;
            // One StringFormat is shared by every DrawString call below, so its Alignment is set
            // again before each call; NoWrap keeps over-long text on one line inside its cell.
            StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);    // 表示文字列の設定
            float height;
            JapaneseCalendar jc = new JapaneseCalendar();

            // mmに座標変換
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;

            // プリンタの印刷可能領域分移動させる
            if (this.flgPrint)
            {
                // PrintableArea is in hundredths of an inch. Converting it to tenths of a
                // millimetre and dividing by -10 shifts the origin back by the printer's hard
                // margin in mm, so the coordinates below count from the paper edge. The user
                // offsets that follow are parsed as whole millimetres, and the left-hole option
                // adds leftHoleX (10 mm) to X.
                e.Graphics.TranslateTransform(
                (float)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Left
                    , PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10),
                (float)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Top
                    , PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10));
            }

            // 印刷位置調整分さらに移動させる
            e.Graphics.TranslateTransform(
                Int32.Parse(label_AdjustX.Text)
                + (radioBtn_LeftHole.Checked ? leftHoleX : 0)
                , Int32.Parse(label_AdjustY.Text)
                );

            // データ取得処理------------------------------------------
            // 会社データ取得
            CompanyData companyData;
            string errMsg, logMsg;
            dataset.companyData.get(out errMsg, out logMsg, out companyData);

            // ページ数計算
            int pageMax;
            int printPage;
            // The first page takes lineNum + 1 entries and each later page takes lineNum, so the
            // remainder after page 1 is divided with rounding up. For example, if lineNum were 20,
            // 50 entries give 1 + 29 / 20 + 1 = 3 pages, while 21 entries fit on one page.
            if (PrintData.data.Count > lineNum + 1)
            {
                // 最大印刷行数より印刷データが多い場合
                pageMax = 1 + (PrintData.data.Count - lineNum - 1) / lineNum
                    + ((PrintData.data.Count - lineNum - 1) % lineNum == 0 ? 0 : 1);
                if (PrintData.printPos >= lineNum + 1)
                {
                    // With lineNum of 20 as in the example above, printPos 21 gives 0 / 20 + 2 =
                    // page 2, and printPos 41 gives 20 / 20 + 2 = page 3.
                    printPage = (PrintData.printPos - lineNum - 1) / lineNum + 2;
                }
                else
                {
                    printPage = 1;
                }
            }
            else
            {
                // 1ページに収まる場合
                pageMax = 1;
                printPage = 1;
            }

            //ヘッダ
            // 和暦処理
            DateTime dateTime = new DateTime(
                Int32.Parse((PrintData.data[0].date).ToString().Substring(0, 4)), 1, 1);    // 先頭はデータの年
            // The era year is taken from January 1 of the year held in the first four digits of
            // the first entry's date, so every page shows the era year of the first entry. An
            // empty data list makes the data[0] read throw.
            int wareki = jc.GetYear(dateTime);
            wk = wareki.ToString();
            height = printFont.date.GetHeight(e.Graphics);
            printRect = new RectangleF(3f, 26.2f, 6f, height);
            stringFormat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(wk, printFont.date, printBrush, printRect, stringFormat);
            if (!chkBox_NoTitle.Checked)
            {
                // The account title name is centred across the 187 mm width with its bottom edge
                // on topTitleY, and it is left out when chkBox_NoTitle is checked.
                wk = this.accountTitleList[this.cmBox_AccountTitle.SelectedIndex].name;
                height = printFont.title.GetHeight(e.Graphics);
                printRect = new RectangleF(
                    0, topTitleY - height, paperWidth, height
                    );
                stringFormat.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(wk, printFont.title, printBrush, printRect, stringFormat);
            }
            // 繰越
            if (printPage >= 2)
            {
                // The carry-in line on pages 2 and later shows the running total built up on
                // earlier pages, in both money columns of the totalLineY row.
                wk = "<<前ページからの繰越>>";
                height = printFont.col_Small.GetHeight(e.Graphics);
                printRect = new RectangleF(carryMemoStartX, totalLineY + adjustY, memoWidth, height);
                stringFormat.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(wk, printFont.col_Small, printBrush, printRect, stringFormat);
                drawMoneyKokuyoFormat(e, printFont.money, PrintData.totalDebtor.ToString()
                    , debtorStartX, totalLineY + adjustY, debtorWidth, 8);
                drawMoneyKokuyoFormat(e, printFont.money, PrintData.totalDebtor.ToString()
                    , creditorStartX, totalLineY + adjustY, creditorWidth, 9);
            }

            // 明細部印刷
            // 行数
            int i = printPage == 1 ? -1 : 0;
            // The loop stops after row lineNum - 1 or when the data runs out, and i keeps its
            // final value so the footer below lands on the next free row.
            for (; i < lineNum && PrintData.printPos < PrintData.data.Count; i++)
            {
                // 1ページ目だったら-1行印刷
                // それ以外なら繰越行印刷
                if (printPage == 1 && i == -1 ||
                    printPage != 1 && i == 0 ||
                    PrintData.data[PrintData.printPos].date != PrintData.data[PrintData.printPos - 1].date)
                {
                    // 月
                    wk = PrintData.data[PrintData.printPos].date.ToString().Substring(4, 2);
                    // Month and day are printed on the page's first row and whenever the date
                    // differs from the previous entry. The page-start tests come first and
                    // short-circuit, so data[printPos - 1] is never read for the first row of a
                    // page. The date's digits are read by position: characters 4-5 give the month
                    // and 6-7 the day.
                    height = (printFont.date.GetHeight(e.Graphics));
                    printRect = new RectangleF(
                        dateStartX, dataTopY + lineInterval * i + adjustY, dateWidth, height
                        );
                    stringFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(wk, printFont.date, printBrush, printRect, stringFormat);
                    // 日
                    wk = PrintData.data[PrintData.printPos].date.ToString().Substring(6, 2);
                    height = (printFont.date.GetHeight(e.Graphics));
                    printRect = new RectangleF(
                        dayStartX, dataTopY + lineInterval * i + adjustY, dayWidth, height
                        );
                    stringFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(wk, printFont.date, printBrush, printRect, stringFormat);
                }
                // 摘要
                wk = PrintData.data[PrintData.printPos].memo;
                // An entry with a companion tab gets that tab's name appended to its memo inside
                // 《》.
                if (PrintData.data[PrintData.printPos].companionTab)
                {
                    TabData tabdata;
                    dataset.tab.getById(out errMsg, out logMsg, out tabdata, PrintData.data[PrintData.printPos].idCompanionTab);
                    wk += "《" + tabdata.name + "》";
                }
                height = printFont.memo.GetHeight(e.Graphics);
                printRect = new RectangleF(
                    memoStartX, dataTopY + lineInterval * i + adjustY, memoWidth, height
                    );
                stringFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(wk, printFont.memo, printBrush, printRect, stringFormat);
                // 科目
                TabData tdata;
                // The entry's own tab decides which stored amount counts for this ledger.
                dataset.tab.getById(out errMsg, out logMsg, out tdata, PrintData.data[PrintData.printPos].idTab);
                // 借方金額・貸方金額
                decimal debtor = (tdata.kind == (int)TAB_KIND.PAYABLE) ?
                    PrintData.data[PrintData.printPos].debtor : PrintData.data[PrintData.printPos].creditor;
                // Entries whose tab kind is PAYABLE contribute their debtor amount and all others
                // their creditor amount. The chosen value goes into the left money column and is
                // added to the running total that the carry lines and balances show.
                PrintData.totalDebtor += debtor;
                drawMoneyKokuyoFormat(e, printFont.money, debtor.ToString()
                    , debtorStartX, dataTopY + lineInterval * i + adjustY, debtorWidth, 8);
                // 繰越金額
                if (i == lineNum - 1 ||
                    PrintData.printPos == PrintData.data.Count - 1 ||
                    PrintData.data[PrintData.printPos].date !=
                    PrintData.data[PrintData.printPos + 1].date)
                {
                    // The running total is written in the right-hand column only on the last entry
                    // of a date, on the page's last row or on the final entry. The data[printPos +
                    // 1] read is reached only when printPos is not the last index.
                    drawMoneyKokuyoFormat(e, printFont.money, PrintData.totalDebtor.ToString()
                        , creditorStartX, dataTopY + lineInterval * i + adjustY, creditorWidth, 9);
                }

                // printPos advances once per drawn entry; it carries over to the next call and
                // decides that call's page number.
                PrintData.printPos++;
            }
            // 繰越
            if (printPage == pageMax)
            {
                // Start index 0 with end index 11 means the whole twelve-entry month range,
                // labelled as a plain total. Equal indexes label a single month's total. Any other
                // pair labels a from-to range using the combo box item texts.
                if (this.cmBox_StartMonth.SelectedIndex == 0 && this.cmBox_EndMonth.SelectedIndex == 11)
                {
                    wk = "【合計】";
                }
                else if (this.cmBox_StartMonth.SelectedIndex == this.cmBox_EndMonth.SelectedIndex)
                {
                    wk = "【" + this.cmBox_StartMonth.Items[
                            this.cmBox_StartMonth.SelectedIndex].ToString() + "分 合計】";
                }
                else
                {
                    wk = "【" + this.cmBox_StartMonth.Items[
                        this.cmBox_StartMonth.SelectedIndex].ToString()
                        + "～" + this.cmBox_EndMonth.Items[
                            this.cmBox_EndMonth.SelectedIndex].ToString()
                        + "分 合計】";
                }
            }
            else
            {
                // Pages before the last end with a carry-to-next-page label in place of a total.
                wk = "<<次ページへ繰越>>";
            }
            height = printFont.col_Small.GetHeight(e.Graphics);
            // The footer uses i left over from the loop, one row below the last entry. For
            // example, a full later page ends with i = lineNum, so the footer sits at dataTopY + 7
            // * lineNum.
            printRect = new RectangleF(memoStartX, dataTopY + lineInterval * i + adjustY, memoWidth, height);
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(wk, printFont.col_Small, printBrush, printRect, stringFormat);
            drawMoneyKokuyoFormat(e, printFont.money, PrintData.totalDebtor.ToString()
                , debtorStartX, dataTopY + lineInterval * i + adjustY, debtorWidth, 8);
            drawMoneyKokuyoFormat(e, printFont.money, PrintData.totalDebtor.ToString()
                , creditorStartX, dataTopY + lineInterval * i + adjustY, creditorWidth, 9);

            // 体験版メッセージ表示
            Font selFont = new Font("ＭＳ ゴシック", 30, GraphicsUnit.Millimeter);
            // Gray 30 mm text is centred across 182 mm with its bottom edge at Y 128 mm, on every
            // page.
            height = selFont.GetHeight(e.Graphics);
            printRect = new RectangleF(
                0, 128 - height, 182, height
                );
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString("体 験 版",
                selFont, new SolidBrush(Color.Gray), printRect, stringFormat);

            // ループ脱出判定
            if (printPage == pageMax)
            {
                // On the last page nothing remains to print, so the caller is told to stop.
                return false;
            }

            // 片側印刷の場合を考慮して残りのデータの空行を飛ばす
            if (this.radioBtn_PageEven.Checked || this.radioBtn_PageOdd.Checked)
            {
                // The entries of the page that will not be printed are walked without drawing.
                // Their amounts still go into totalDebtor so the next printed page carries the
                // right total. Skipping lineNum entries moves past exactly one page, because every
                // page after the first holds lineNum entries.
                for (int j = 0; j < lineNum && PrintData.printPos < PrintData.data.Count; j++)
                {
                    TabData tdata;
                    dataset.tab.getById(out errMsg, out logMsg, out tdata, PrintData.data[PrintData.printPos].idTab);
                    decimal debtor = (tdata.kind == (int)TAB_KIND.PAYABLE) ?
                        PrintData.data[PrintData.printPos].debtor : PrintData.data[PrintData.printPos].creditor;
                    PrintData.totalDebtor += debtor;

                    PrintData.printPos++;
                }
                // More pages follow only if entries remain after the skipped page.
                if (PrintData.printPos < PrintData.data.Count)
                {
                    return true;
                }
            }
            else
            {
                // In two-sided mode every following page is printed, so any page before pageMax
                // leads to another call.
                return true;
            }
            // The skipped page used up the last entries, so no printed page follows.
            return false;
        }

        /// <summary>
        /// Draws one page of the yearly table: one row per account title with twelve monthly
        /// amounts and a row total. All creditor pages come first, then all debtor pages; the radio
        /// buttons decide which sections have rows. PrintData.printPage numbers pages across both
        /// sections and is increased here whenever another page follows.
        /// </summary>
        private bool printYearAccountTitle_A4(PrintPageEventArgs e)
        {
            const int lineNum = LINE_NUM_YEARACCOUNTTITLE_A4;
            // Every page has lineNum rows: the column header, a carry-in or section-label row,
            // lineOnePage data rows, and two closing rows (a total and tax row on the section's
            // last page, otherwise a carry-out row). That is why four rows are kept back from
            // lineNum.
            const int lineOnePage = lineNum - 4;
            const float paperWidth = 273f;
            const float lineInterval = 5f;
            const float yearTopY = 12;
            const float titleTopY = 11f;
            const float topY = 19f;
            const float dataTopY = topY + lineInterval;
            const float dataLineHeight = lineInterval * lineNum;
            const float accountTitleLeftX = 11;
            const float accountTitleWidth = 34;
            const float monthWidth = 18;
            const float totalWidth = 23;
            // The account title column spans 11 to 45 mm and the twelve 18 mm month columns end at
            // 261 mm. The 23 mm total column then ends at 284 mm, which is 11 + 273, the table's
            // right edge.
            const float dataLeftX = accountTitleLeftX + accountTitleWidth;
            const float adjustY = 0.4f;

            // 罫線
            Pen stdPen = new Pen(Color.Black, 0.15f);

            // 設定フォント
            string wk;
            Font fontSmall = new Font("ＭＳ ゴシック", 5f, FontStyle.Bold, GraphicsUnit.Millimeter);
            Font fontSmall2 = new Font("ＭＳ ゴシック", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter);
            Font fontMiddle = new Font("ＭＳ ゴシック", 4f, FontStyle.Bold, GraphicsUnit.Millimeter);
            Font fontMiddle2 = new Font("ＭＳ ゴシック", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter);
            Font fontMiddle3 = new Font("ＭＳ ゴシック", 3.0f, FontStyle.Bold, GraphicsUnit.Millimeter);
            Font fontNormal = new Font("ＭＳ ゴシック", 2.6f, GraphicsUnit.Millimeter);

            // 設定ブラシ
            SolidBrush printBrush = new SolidBrush(Color.Black);
            // Light gray fill shades the column header row.
            SolidBrush graphBrush = new SolidBrush(Color.FromArgb(210, 210, 210));
            RectangleF printRect;
            StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);    // 表示文字列の設定
            float height;
            List<YearAccountTitleRow> yearAccountTitleRows;
            bool flgCreditor;
            // total and totalByMonthA are reused as accumulators by every summing loop below and
            // are reset before each use.
            decimal total = 0;
            decimal totalByMonthA = 0;

            // mmに座標変換
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;

            // プリンタの印刷可能領域分移動させる
            if (this.flgPrint)
            {
                // Same hard-margin shift as in the ledger page, so coordinates count from the
                // paper edge.
                e.Graphics.TranslateTransform(
                (float)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Left
                    , PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10),
                (float)(PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Top
                    , PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10));
            }

            // 印刷位置調整分さらに移動させる
            e.Graphics.TranslateTransform(Int32.Parse(label_AdjustX.Text), Int32.Parse(label_AdjustY.Text));

            // データ取得処理------------------------------------------
            // 会社データ取得
            CompanyData companyData;
            string errMsg, logMsg;
            dataset.companyData.get(out errMsg, out logMsg, out companyData);

            // 抽出データ数
            int dataNumForPrintAll = (radioBtn_Creditor.Checked || radioBtn_Both.Checked ? PrintData.dataYearAccountTitleCreditor.Count : 0);
            int dataNumForPrintAll2 = (radioBtn_Debtor.Checked || radioBtn_Both.Checked ? PrintData.dataYearAccountTitleDebtor.Count : 0);

            // 全ページ数
            int pageNoForPrintCreditor = dataNumForPrintAll / lineOnePage + (dataNumForPrintAll % lineOnePage == 0 ? 0 : 1);
            int pageNoForPrintDebtor = dataNumForPrintAll2 / lineOnePage + (dataNumForPrintAll2 % lineOnePage == 0 ? 0 : 1);
            // pageMax is the page count of the section this page belongs to, not of the whole
            // report.
            int pageMax = PrintData.printPage <= pageNoForPrintCreditor ? pageNoForPrintCreditor : pageNoForPrintDebtor;

            // データ開始ポインタ
            int pageNo = PrintData.printPage <= pageNoForPrintCreditor ? PrintData.printPage : PrintData.printPage - pageNoForPrintCreditor;
            // pageNo restarts at 1 in the debtor section. For example, with 2 creditor pages,
            // overall page 3 is debtor page 1, and printPos is the index of this page's first row
            // in its section list.
            int printPos = (pageNo - 1) * lineOnePage;
            // With no creditor pages, page 1 already exceeds 0 and falls straight into the debtor
            // section.
            if (PrintData.printPage <= pageNoForPrintCreditor)
            {
                yearAccountTitleRows = PrintData.dataYearAccountTitleCreditor;
                flgCreditor = true;
            }
            else
            {
                yearAccountTitleRows = PrintData.dataYearAccountTitleDebtor;
                flgCreditor = false;
            }

            // 罫線印刷処理------------------------------------------
            // 表タイトル行
            e.Graphics.FillRectangle(graphBrush, accountTitleLeftX, topY, paperWidth, lineInterval);
            drawRoundRect(e, stdPen, accountTitleLeftX, topY, paperWidth, dataLineHeight, 0.5f);
            // This vertical line separates the account title column from the month columns; the
            // month loop then draws one line at each month column's right edge.
            e.Graphics.DrawLine(stdPen, dataLeftX, topY, dataLeftX, topY + dataLineHeight);
            int i = 1;
            for (; i <= 12; i++)
            {
                // 各月タイトル
                e.Graphics.DrawLine(stdPen, dataLeftX + monthWidth * i, topY, dataLeftX + monthWidth * i, topY + dataLineHeight);
                // Columns start at the company's fiscal start month and wrap after December. For
                // example, with month 4, column 1 gives (4 - 1) % 12 + 1 = 4, column 9 gives 12,
                // and column 10 gives 1.
                wk = (((companyData.month) + ((i) - 2)) % 12 + 1) + "月";
                height = (fontMiddle.GetHeight(e.Graphics));
                printRect = new RectangleF(dataLeftX + monthWidth * (i - 1), dataTopY - height - adjustY, monthWidth, height);
                stringFormat.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(wk, fontMiddle, printBrush, printRect, stringFormat);
            }
            // 合計タイトル
            wk = "合　計";
            height = (fontMiddle.GetHeight(e.Graphics));
            // The month loop ends with i = 13, so this cell starts after twelve month columns.
            printRect = new RectangleF(dataLeftX + monthWidth * (i - 1), dataTopY - height - adjustY, totalWidth, height);
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(wk, fontMiddle, printBrush, printRect, stringFormat);
            // 科目
            wk = "科　目";
            height = (fontMiddle.GetHeight(e.Graphics));
            printRect = new RectangleF(accountTitleLeftX, dataTopY - height - adjustY, accountTitleWidth, height);
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(wk, fontMiddle, printBrush, printRect, stringFormat);
            // 明細部分横罫線印刷
            i = 1;
            // Lines go between rows 1 and lineNum - 1; the rounded border supplies the top and
            // bottom edges.
            for (; i < lineNum; i++)
            {
                e.Graphics.DrawLine(stdPen, accountTitleLeftX, topY + lineInterval * i, accountTitleLeftX + paperWidth, topY + lineInterval * i);
            }

            // ヘッダ部印刷--------------------
            // 表タイトル
            DateTime dt;
            CultureInfo ci;
            DateTimeFormatInfo dtfi;
            if (optiondataset.dspCalendarChange)
            {
                // Only the first four digits of companyData.year are used, and the era form is
                // built from the first day of the fiscal start month.
                dt = new DateTime(Int32.Parse((companyData.year).ToString().Substring(0, 4)), companyData.month, 1);
                ci = new CultureInfo("ja-JP", true);
                ci.DateTimeFormat.Calendar = new JapaneseCalendar();
                dtfi = new DateTimeFormatInfo();
                dtfi = ci.DateTimeFormat;
                dtfi.Calendar = ci.DateTimeFormat.Calendar;
                // "ggyy" with the Japanese calendar gives the era name and two-digit era year for
                // the first month of the fiscal year.
                wk = dt.ToString("ggyy", ci) + "年度　年間科目一覧";
            }
            else
            {
                wk = (companyData.year).ToString() + "年度　年間科目一覧";
            }
            height = (fontSmall.GetHeight(e.Graphics));
            printRect = new RectangleF(titleTopY, yearTopY, paperWidth, height);
            stringFormat.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(wk, fontSmall, printBrush, printRect, stringFormat);
            // 会社名印刷
            if (chkBox_PrintCompany.Checked)
            {
                // The company name is right-aligned just above the table when chkBox_PrintCompany
                // is checked.
                wk = companyData.name;
                height = (fontSmall2.GetHeight(e.Graphics));
                printRect = new RectangleF(accountTitleLeftX, topY - height - adjustY, paperWidth, height);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(wk, fontSmall2, printBrush, printRect, stringFormat);
            }

            // 明細部印刷--------------------
            // 繰越行印刷
            if (pageNo == 1)
            {
                // The first page of a section has nothing carried in, so its first row names the
                // section instead.
                wk = (flgCreditor ? "【貸方項目】" : "【借方項目】");
            }
            else
            {
                totalByMonthA = 0;
                for (i = 0; i < 12; i++)
                {
                    total = 0;
                    // The carry-in sums each month over every row of earlier pages in this
                    // section, that is, indexes 0 to printPos - 1, and adds the month sums into a
                    // grand total.
                    for (int j = 0; j < printPos; j++)
                    {
                        total += yearAccountTitleRows[j].totalMonth[i];
                    }
                    totalByMonthA += total;
                    wk = StrConv.toCommaMoney(total.ToString());
                    height = (fontNormal.GetHeight(e.Graphics));
                    printRect = new RectangleF(dataLeftX + i * monthWidth, dataTopY + adjustY, monthWidth - adjustY, height);
                    stringFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(wk, fontNormal, printBrush, printRect, stringFormat);
                }
                // The month loop ends with i = 12, which places the grand total in the total
                // column.
                wk = StrConv.toCommaMoney(totalByMonthA.ToString());
                height = (fontNormal.GetHeight(e.Graphics));
                printRect = new RectangleF(dataLeftX + i * monthWidth, dataTopY + adjustY, totalWidth - adjustY, height);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(wk, fontNormal, printBrush, printRect, stringFormat);
                wk = "＜前ページより＞";
            }
            height = (fontMiddle2.GetHeight(e.Graphics));
            printRect = new RectangleF(accountTitleLeftX, dataTopY + adjustY, accountTitleWidth, height);
            stringFormat.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(wk, fontMiddle2, printBrush, printRect, stringFormat);

            // dataPrintCount is the row number below the carry-in row; it starts at 1, and after
            // the loop it points at the first free row for the closing rows.
            int dataPrintCount = 1;
            for (i = printPos; i < yearAccountTitleRows.Count && dataPrintCount <= lineOnePage; i++, dataPrintCount++)
            {
                wk = yearAccountTitleRows[i].accountTitle.name;
                height = (fontMiddle3.GetHeight(e.Graphics));
                printRect = new RectangleF(accountTitleLeftX, dataTopY + dataPrintCount * lineInterval + adjustY, accountTitleWidth, height);
                stringFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(wk, fontMiddle3, printBrush, printRect, stringFormat);
                // Each account title's total is the sum of its twelve monthly amounts, built while
                // the cells are drawn.
                totalByMonthA = 0;
                int j = 0;
                for (; j < 12; j++)
                {
                    wk = StrConv.toCommaMoney(yearAccountTitleRows[i].totalMonth[j].ToString());
                    height = (fontNormal.GetHeight(e.Graphics));
                    printRect = new RectangleF(dataLeftX + j * monthWidth, dataTopY + dataPrintCount * lineInterval + adjustY, monthWidth - adjustY, height);
                    stringFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(wk, fontNormal, printBrush, printRect, stringFormat);
                    totalByMonthA += yearAccountTitleRows[i].totalMonth[j];
                }
                wk = StrConv.toCommaMoney(totalByMonthA.ToString());
                height = (fontNormal.GetHeight(e.Graphics));
                printRect = new RectangleF(dataLeftX + j * monthWidth, dataTopY + dataPrintCount * lineInterval + adjustY, totalWidth - adjustY, height);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(wk, fontNormal, printBrush, printRect, stringFormat);
            }

            // 合計行印刷
            if (pageNo == pageMax)
            {
                // 1行目:合計行
                wk = "【合 計】";
                height = (fontMiddle2.GetHeight(e.Graphics));
                printRect = new RectangleF(accountTitleLeftX + adjustY, dataTopY + dataPrintCount * lineInterval + adjustY, accountTitleWidth - adjustY, height);
                stringFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(wk, fontMiddle2, printBrush, printRect, stringFormat);
                totalByMonthA = 0;
                for (i = 0; i < 12; i++)
                {
                    total = 0;
                    // The section total sums each month over every row of the section, not only
                    // this page's rows.
                    for (int j = 0; j < yearAccountTitleRows.Count; j++)
                    {
                        total += yearAccountTitleRows[j].totalMonth[i];
                    }
                    totalByMonthA += total;
                    wk = StrConv.toCommaMoney(total.ToString());
                    height = (fontNormal.GetHeight(e.Graphics));
                    printRect = new RectangleF(dataLeftX + i * monthWidth, dataTopY + dataPrintCount * lineInterval + adjustY, monthWidth - adjustY, height);
                    stringFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(wk, fontNormal, printBrush, printRect, stringFormat);
                }
                wk = StrConv.toCommaMoney(totalByMonthA.ToString());
                height = (fontNormal.GetHeight(e.Graphics));
                printRect = new RectangleF(dataLeftX + i * monthWidth, dataTopY + dataPrintCount * lineInterval + adjustY, totalWidth - adjustY, height);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(wk, fontNormal, printBrush, printRect, stringFormat);
                // Moves down one row for the tax line.
                dataPrintCount++;

                // 2行目:消費税
                wk = (flgCreditor ? "(仮受消費税)" : "(仮払消費税)");
                // The tax row sums totalMonthTax over all rows of the section and shows every
                // amount in parentheses. Its label follows the section: received tax for creditor,
                // paid tax for debtor.
                height = (fontMiddle2.GetHeight(e.Graphics));
                printRect = new RectangleF(accountTitleLeftX + adjustY, dataTopY + dataPrintCount * lineInterval + adjustY, accountTitleWidth - adjustY, height);
                stringFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(wk, fontMiddle2, printBrush, printRect, stringFormat);
                totalByMonthA = 0;
                for (i = 0; i < 12; i++)
                {
                    total = 0;
                    for (int j = 0; j < yearAccountTitleRows.Count; j++)
                    {
                        total += yearAccountTitleRows[j].totalMonthTax[i];
                    }
                    totalByMonthA += total;
                    wk = "(" + StrConv.toCommaMoney(total.ToString()) + ")";
                    height = (fontNormal.GetHeight(e.Graphics));
                    printRect = new RectangleF(dataLeftX + i * monthWidth, dataTopY + dataPrintCount * lineInterval + adjustY, monthWidth, height);
                    stringFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(wk, fontNormal, printBrush, printRect, stringFormat);
                }
                wk = "(" + StrConv.toCommaMoney(totalByMonthA.ToString()) + ")";
                height = (fontNormal.GetHeight(e.Graphics));
                printRect = new RectangleF(dataLeftX + i * monthWidth, dataTopY + dataPrintCount * lineInterval + adjustY, totalWidth, height);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(wk, fontNormal, printBrush, printRect, stringFormat);
            }
            else
            {
                // On pages before the section's last, the closing row carries the running sums
                // forward.
                wk = "＜次ページへ＞";
                height = (fontMiddle2.GetHeight(e.Graphics));
                printRect = new RectangleF(accountTitleLeftX + adjustY, dataTopY + dataPrintCount * lineInterval + adjustY, accountTitleWidth - adjustY, height);
                stringFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(wk, fontMiddle2, printBrush, printRect, stringFormat);
                totalByMonthA = 0;
                for (i = 0; i < 12; i++)
                {
                    total = 0;
                    // The running sums cover every row up to the end of this page. Because pageNo
                    // is below pageMax, pageNo * lineOnePage never exceeds the row count. For
                    // example, if lineOnePage were 25, page 1 sums rows 0 to 24.
                    for (int j = 0; j < pageNo * lineOnePage; j++)
                    {
                        total += yearAccountTitleRows[j].totalMonth[i];
                    }
                    totalByMonthA += total;
                    wk = StrConv.toCommaMoney(total.ToString());
                    height = (fontNormal.GetHeight(e.Graphics));
                    printRect = new RectangleF(dataLeftX + i * monthWidth, dataTopY + dataPrintCount * lineInterval + adjustY, monthWidth - adjustY, height);
                    stringFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(wk, fontNormal, printBrush, printRect, stringFormat);
                }
                wk = StrConv.toCommaMoney(totalByMonthA.ToString());
                height = (fontNormal.GetHeight(e.Graphics));
                printRect = new RectangleF(dataLeftX + i * monthWidth, dataTopY + dataPrintCount * lineInterval + adjustY, totalWidth - adjustY, height);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(wk, fontNormal, printBrush, printRect, stringFormat);
            }

            // 体験版メッセージ表示
            Font selFont = new Font("ＭＳ ゴシック", 30, GraphicsUnit.Millimeter);
            // Gray 30 mm text is centred across the 297 mm width with its bottom edge at Y 105 mm.
            height = selFont.GetHeight(e.Graphics);
            printRect = new RectangleF(
                0, 105 - height, 297, height
                );
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.DrawString("体 験 版",
                selFont, new SolidBrush(Color.Gray), printRect, stringFormat);

            // ループ脱出判定
            if (PrintData.printPage == pageNoForPrintCreditor + pageNoForPrintDebtor)
            {
                // The report ends on the last debtor page, numbered after all creditor pages.
                return false;
            }
            // The next call draws the following page of the same section or the first page of the
            // debtor section.
            PrintData.printPage++;
            return true;
        }
    }
}
