/*
 * Draws one page of a cash ledger or a bank-deposit ledger onto a print page in millimetres, and
 * reports whether another page should follow. Both methods read and advance shared static state in
 * PrintForm.PrintData: the entry list, the read position printPos, and the running balance, debit
 * total and credit total. Each call therefore continues where the previous one stopped, so calls
 * must come in page order from state prepared before the first page. A page has a header with the
 * Japanese-era year and ledger name, a carried-forward row, up to a fixed number of entry rows, a
 * closing totals or carry-forward row, and a large gray "体 験 版" label. When only odd or even pages
 * are wanted, the following page's rows are consumed without drawing so the totals stay correct.
 */
namespace ElnoZo {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Printing;
    using System.Globalization;


    /// <summary>
    /// PrintForm の概要の説明です。
    /// </summary>
    public partial class PrintForm : System.Windows.Forms.Form {

        /// <summary>
        /// Draws the next cash-ledger page starting at PrintData.printPos and returns true when the
        /// caller should ask for another page. PrintData.data must hold at least one entry, because
        /// the year is read from data[0]. The balance and totals must already hold their values as
        /// of this page's first row.
        /// </summary>
        private bool printTab_Cash(System.Drawing.Printing.PrintPageEventArgs e) {
            const int TAB_ROWS_CASH = LINE_NUM_TAB_CASH;
            // Layout constants are millimetres, matching the page unit set below. The memo and
            // earlier columns are placed by summing widths, while the three money columns use
            // fixed x positions.
            const float WIDTH_PAGE = 187.0f;
            const float Y_LINE_INTERVAL = 7.0f;
            const float Y_TITLE = 18.0f;
            const float X_HOLE = 10.5f;
            const float Y_COL_TITLE = 37.0f;
            const float Y_DATA = 43.0f;
            const float X_COL_MONTH = 9.0f;
            const float X_COL_DAY = 5.0f;
            const float X_COL_ACCOUNT_TITLE = 20.0f;
            const float X_COL_MEMO = 41.0f;
            const float X_COL_DEBTOR = 3.0f;
            const float X_COL_CREDITOR = 3.0f;
            const float X_COL_BALANCE = 3.0f;

            // Each column starts where the previous one ends: with these widths, day starts at 9
            // mm, account title at 14 mm and memo at 34 mm.
            const float X_DAY = X_COL_MONTH;
            const float X_ACCOUNT_TITLE = X_DAY + X_COL_DAY;
            const float X_MEMO = X_ACCOUNT_TITLE + X_COL_ACCOUNT_TITLE;

            const float X_DEBTOR = 98.0f;
            const float X_CREDITOR = 130.0f;
            const float X_BALANCE = 162.0f;

            // Added to the y of every printed row.
            const float OFFSET_ADJUST_Y = 0.7f;

            string str;
            // All fonts come from one set selected by the font-size combo box index.
            PrintFontSet font = new PrintFontSet(cmBox_FontSize.SelectedIndex);
            SolidBrush brush = new SolidBrush(Color.Black);
            System.Drawing.RectangleF rect;
            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
            float fontY;
            DateTime dateTime;
            // Converts the Gregorian year of the first entry into a year of the Japanese era.
            System.Globalization.JapaneseCalendar jc = new System.Globalization.JapaneseCalendar();

            // Set before the transforms so their offsets are taken as millimetres. The two
            // transforms add together, so the user adjustment is applied on top of the
            // printable-area shift. That adjustment is the whole-millimetre values parsed from the
            // adjust labels (int.Parse throws on other text), plus 10.5 mm for the left-hole
            // option or 0.5 mm otherwise.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;

            // Only when flgPrint is set, the origin is moved back by the printable-area offset.
            // The offset is converted from hundredths of an inch to tenths of a millimetre and
            // divided by 10 to give millimetres, so later coordinates count from the sheet's
            // corner.
            if (flgPrint) {
                // 印刷可能開始位置を座標系の原点にする
                e.Graphics.TranslateTransform(
                    (float)(PrinterUnitConvert.Convert(this.printDocument.DefaultPageSettings.PrintableArea.Left,
                PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / 10) * -1,
                    (float)(PrinterUnitConvert.Convert(this.printDocument.DefaultPageSettings.PrintableArea.Top,
                PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / 10) * -1);
            }
            // 印刷位置調整分
            e.Graphics.TranslateTransform(int.Parse(label_AdjustX.Text) + (radioBtn_LeftHole.Checked ? X_HOLE : 0.5f),
                          int.Parse(label_AdjustY.Text));

            CompanyData companyData;
            TabData tabData;
            AccountTitleData accountTitleData;
            int iPrintPage;
            int iPrintTotalPage;
            int iYear;
            int dt;

            string errMsg;
            string logMsg;
            dataset.companyData.get(out errMsg, out logMsg, out companyData);

            // Total pages is the entry count divided by rows per page, rounded up, and the current
            // page follows from the rows already consumed. With 20 rows per page and 45 entries,
            // r=2 and m=5 give 3 pages, and printPos 20 gives page 2.
            int r, m;
            r = PrintForm.PrintData.data.Count / TAB_ROWS_CASH;
            m = PrintForm.PrintData.data.Count % TAB_ROWS_CASH;
            iPrintTotalPage = (m == 0 ? r + 0 : r + 1);
            iPrintPage = PrintForm.PrintData.printPos / (TAB_ROWS_CASH + 0) + 1;

            //===============================
            // 先頭行
            //===============================
            // 年
            dt = PrintForm.PrintData.data[0].date;
            // The date is an integer whose first four digits are the year, the next two the month
            // and the last two the day. Only the year of the list's first entry is used, so every
            // page shows the same year.
            dateTime = new DateTime(int.Parse(dt.ToString().Substring(0, 4)), 1, 1);
            iYear = jc.GetYear(dateTime);
            str = iYear.ToString();
            float width;
            width = font.date.GetHeight(e.Graphics);
            rect = new RectangleF(3, 26.2f, 6, width);
            sf.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(str, font.date, brush, rect, sf);

            // 台帳名
            if (chkBox_NoTitle.Checked == false) {
                // Shows the name of the ledger selected in the ledger combo box, centered across
                // the full page width with its bottom edge at Y_TITLE.
                str = tabList[cmBox_TabName.SelectedIndex].name;
                width = font.title.GetHeight(e.Graphics);
                rect = new RectangleF(0, Y_TITLE - width, WIDTH_PAGE, width);
                sf.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(str, font.title, brush, rect, sf);
            }

            // The carried-forward row sits on the column-title line. From page 2 on, it shows the
            // debit and credit totals built up by earlier pages. On page 1 those columns stay
            // blank and only the label is printed.
            fontY = Y_COL_TITLE + OFFSET_ADJUST_Y;
            // 繰越金額
            if (iPrintPage >= 2) {
                drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.totalDebtor.ToString(), X_DEBTOR, fontY, X_COL_DEBTOR, 8);
                drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.totalCreditor.ToString(), X_CREDITOR, fontY, X_COL_CREDITOR, 8);
                str = "<<前ページからの繰越>>";
            } else {
                // A start-month index of 0 selects the opening-balance label; any later start
                // month selects the previous-month carry label.
                if (cmBox_StartMonth.SelectedIndex == 0)
                    str = "<<期首残高>>";
                else
                    str = "<<前月繰越>>";
            }
            width = font.col_Small.GetHeight(e.Graphics);
            rect = new RectangleF(X_MEMO, fontY, X_COL_MEMO, width);
            sf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(str, font.col_Small, brush, rect, sf);
            // Printed on every page, this is the running balance as it stood before this page's
            // first entry.
            drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.balance.ToString(), X_BALANCE, fontY, X_COL_BALANCE, 8);

            //===============================
            // データ行
            //===============================
            int i;
            // Stops at the page's row limit or at the end of the list, whichever comes first, and
            // leaves i as the number of rows drawn. The closing row is placed from that count.
            for (i = 0; i < TAB_ROWS_CASH && PrintForm.PrintData.printPos < PrintForm.PrintData.data.Count; i++) {

                fontY = Y_DATA + Y_LINE_INTERVAL * i + OFFSET_ADJUST_Y;
                // Month and day appear only on the page's first row or when the date differs from
                // the previous entry, so entries sharing a date show it once. The i == 0 check
                // short-circuits first, so printPos - 1 is never read as -1.
                if (i == 0 || PrintForm.PrintData.data[PrintForm.PrintData.printPos].date != PrintForm.PrintData.data[PrintForm.PrintData.printPos - 1].date) {
                    // 日付
                    dt = PrintForm.PrintData.data[PrintForm.PrintData.printPos].date;
                    // Digits five and six of the date give the month, and digits seven and eight
                    // give the day, each right-aligned in its column.
                    str = dt.ToString().Substring(4, 2);
                    width = font.date.GetHeight(e.Graphics);
                    rect = new RectangleF(0, fontY, X_COL_MONTH, width);
                    sf.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(str, font.date, brush, rect, sf);
                    dt = PrintForm.PrintData.data[PrintForm.PrintData.printPos].date;
                    str = dt.ToString().Substring(6, 2);
                    width = font.date.GetHeight(e.Graphics);
                    rect = new RectangleF(X_DAY, fontY, X_COL_DAY, width);
                    sf.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(str, font.date, brush, rect, sf);
                }

                // 科目
                dataset.accountTitle.getById(out errMsg, out logMsg, out accountTitleData,
                                             PrintForm.PrintData.data[PrintForm.PrintData.printPos].idAccountTitle);
                // The account title name is looked up by the entry's id.
                str = accountTitleData.name;
                // The row height here comes from the font's Size, whereas the other columns use
                // GetHeight.
                width = font.accountTitle.Size;
                rect = new RectangleF(X_ACCOUNT_TITLE, fontY, X_COL_ACCOUNT_TITLE, width);
                sf.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, font.accountTitle, brush, rect, sf);

                // 摘用
                str = PrintForm.PrintData.data[PrintForm.PrintData.printPos].memo;
                // For an entry tied to another ledger, that ledger's name is appended to the memo
                // in 《》 brackets.
                if (PrintForm.PrintData.data[PrintForm.PrintData.printPos].companionTab) {
                    dataset.tab.getById(out errMsg, out logMsg, out tabData,
                                        PrintForm.PrintData.data[PrintForm.PrintData.printPos].idCompanionTab);
                    str += "《" + tabData.name + "》";
                }
                width = font.memo.GetHeight(e.Graphics);
                rect = new RectangleF(X_MEMO, fontY, X_COL_MEMO, width);
                sf.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, font.memo, brush, rect, sf);

                // 借方
                if (PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor != 0) {
                    // A non-zero debit raises the running balance and the debit total and is
                    // printed; a zero debit leaves the column blank.
                    PrintForm.PrintData.balance += PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;
                    PrintForm.PrintData.totalDebtor += PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;
                    drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor.ToString(), X_DEBTOR, fontY, X_COL_DEBTOR, 8);
                }
                // 貸方
                if (PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor != 0) {
                    // A non-zero credit lowers the running balance, adds to the credit total and
                    // is printed.
                    PrintForm.PrintData.balance -= PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;
                    PrintForm.PrintData.totalCreditor += PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;
                    drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor.ToString(), X_CREDITOR, fontY, X_COL_CREDITOR, 8);
                }
                // 残高
                if (TAB_ROWS_CASH - 1 == i ||
                    PrintForm.PrintData.printPos == PrintForm.PrintData.data.Count - 1 ||
                    PrintForm.PrintData.data[PrintForm.PrintData.printPos].date != PrintForm.PrintData.data[PrintForm.PrintData.printPos + 1].date ||
                    optiondataset.dspBalanceAllLine)
                    drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.balance.ToString(), X_BALANCE, fontY, X_COL_BALANCE, 8);
                // The balance above appears only in these cases: the page's last row, the list's
                // last entry, the last entry of a date, or every row when dspBalanceAllLine is on.
                // The earlier conditions short-circuit, so data[printPos + 1] is never read past
                // the end. Incrementing printPos here carries the position into the next call.
                PrintForm.PrintData.printPos++;
            }

            //===============================
            // 最終行
            //===============================
            if (iPrintPage == iPrintTotalPage) {
                // On the last page the closing row is a totals row. Start index 0 with end index
                // 11 gives the plain total label, equal indices name a single month, and otherwise
                // the two month items form a range.
                if (cmBox_StartMonth.SelectedIndex == 0 &&
                    cmBox_EndMonth.SelectedIndex == 11) {
                    str = "【合計】";
                } else {
                    if (cmBox_StartMonth.SelectedIndex == cmBox_EndMonth.SelectedIndex)
                        str = "【" + cmBox_StartMonth.Items[cmBox_StartMonth.SelectedIndex] + "分 合計】";
                    else
                        str = "【" + cmBox_StartMonth.Items[cmBox_StartMonth.SelectedIndex] + "～" +
                                     cmBox_EndMonth.Items[cmBox_EndMonth.SelectedIndex] + "分 合計】";
                }
            } else {
                // Any other page closes with a carry-to-next-page label; the next page repeats
                // these totals in its header.
                str = "<<次ページへ繰越>>";
            }
            // The closing row goes directly under the last drawn row; with 12 rows drawn it lands
            // at 43 + 7 × 12 + 0.7 = 127.7 mm.
            fontY = Y_DATA + Y_LINE_INTERVAL * i + OFFSET_ADJUST_Y;
            width = font.col_Small.GetHeight(e.Graphics);
            rect = new RectangleF(X_MEMO, fontY, X_COL_MEMO, width);
            sf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(str, font.col_Small, brush, rect, sf);

            // These totals cover every entry from the start of the list through this page.
            drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.totalDebtor.ToString(), X_DEBTOR, fontY, X_COL_DEBTOR, 8);
            drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.totalCreditor.ToString(), X_CREDITOR, fontY, X_COL_CREDITOR, 8);
            drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.balance.ToString(), X_BALANCE, fontY, X_COL_BALANCE, 8);


            // A gray label in a 30 mm font is centered across 182 mm with its bottom edge at 128
            // mm, so it overlays the data area.
            Font fontShareware = new Font("ＭＳ ゴシック", 30, GraphicsUnit.Millimeter);
            width = fontShareware.GetHeight(e.Graphics);
            rect = new RectangleF(0, 128 - width, 182, width);
            sf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString("体 験 版", fontShareware, new SolidBrush(Color.Gray), rect, sf);


            // The last page always returns false; otherwise the result depends on the odd/even
            // page option.
            if (iPrintPage == iPrintTotalPage)
                return false;
            // With odd or even pages selected, the next page's rows are consumed here without
            // drawing. The totals and balance are updated exactly as printing would, adding zero
            // amounts harmlessly, so the next call lands on the page after next. It returns true
            // only if rows still remain after the skip.
            if (radioBtn_PageEven.Checked || radioBtn_PageOdd.Checked) {
                for (i = 0; i < TAB_ROWS_CASH && PrintForm.PrintData.printPos < PrintForm.PrintData.data.Count; i++) {
                    PrintForm.PrintData.totalDebtor += PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;
                    PrintForm.PrintData.totalCreditor += PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;
                    PrintForm.PrintData.balance += PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;
                    PrintForm.PrintData.balance -= PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;
                    PrintForm.PrintData.printPos++;
                }
                if (PrintForm.PrintData.printPos < PrintForm.PrintData.data.Count)
                    return true;
            } else
                return true;

            // Reached when the skipped page was the final one, so no further page is requested.
            return false;
        }
        /************************
        *   預金
        ************************/
        private bool printTab_Bank(System.Drawing.Printing.PrintPageEventArgs e) {
            // Draws the next bank-ledger page, with the same flow and shared PrintData state as
            // printTab_Cash. It has no account-title column, and its widths, money positions and
            // hole margin are its own.
            const int TAB_ROWS_BANK = LINE_NUM_TAB_BANK;
            const float WIDTH_PAGE = 187.0f;
            const float Y_LINE_INTERVAL = 7.0f;
            const float Y_TITLE = 18.0f;
            // The left-hole option shifts this page by 7.8 mm, and there is no shift otherwise.
            const float X_HOLE = 7.8f;
            const float Y_COL_TITLE = 37.0f;
            const float Y_DATA = 43.0f;
            const float X_COL_MONTH = 10.8f;
            const float X_COL_DAY = 5.4f;
            const float X_COL_MEMO = 36.0f;
            const float X_COL_DEBTOR = 2.9f;
            const float X_COL_CREDITOR = 2.9f;
            const float X_COL_BALANCE = 2.9f;

            // With no account-title column, the memo follows the day directly: 10.8 + 5.4 = 16.2
            // mm.
            const float X_DAY = X_COL_MONTH;
            const float X_MEMO = X_DAY + X_COL_DAY;

            const float X_DEBTOR = 97f;
            const float X_CREDITOR = 127f;
            const float X_BALANCE = 165f;

            const float OFFSET_ADJUST_Y = 0.7F;

            string str;
            PrintFontSet font = new PrintFontSet(cmBox_FontSize.SelectedIndex);
            SolidBrush brush = new SolidBrush(Color.Black);
            RectangleF rect;
            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
            float fontY;
            DateTime dateTime;
            System.Globalization.JapaneseCalendar jc = new System.Globalization.JapaneseCalendar();

            e.Graphics.PageUnit = GraphicsUnit.Millimeter;

            // 印刷可能開始位置を座標系の原点にする
            if (flgPrint) {
                // As in the cash ledger, this cancels the printable-area offset converted to
                // millimetres, and only when flgPrint is set.
                e.Graphics.TranslateTransform(
                    (float)(PrinterUnitConvert.Convert(this.printDocument.DefaultPageSettings.PrintableArea.Left,
                PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / 10) * -1,
                    (float)(PrinterUnitConvert.Convert(this.printDocument.DefaultPageSettings.PrintableArea.Top,
                PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / 10) * -1);
            }
            // 印刷位置調整分
            e.Graphics.TranslateTransform(int.Parse(label_AdjustX.Text) + (radioBtn_LeftHole.Checked ? X_HOLE : 0f),
                          int.Parse(label_AdjustY.Text));

            CompanyData companyData;
            TabData tabData;
            int iPrintPage;
            int iPrintTotalPage;
            int dt;

            string errMsg;
            string logMsg;
            dataset.companyData.get(out errMsg, out logMsg, out companyData);

            // The same rounded-up page count and current-page calculation as the cash ledger,
            // using the bank rows per page.
            int r, m;
            r = PrintForm.PrintData.data.Count / TAB_ROWS_BANK;
            m = PrintForm.PrintData.data.Count % TAB_ROWS_BANK;
            iPrintTotalPage = (m == 0 ? r + 0 : r + 1);
            iPrintPage = PrintForm.PrintData.printPos / (TAB_ROWS_BANK + 0) + 1;

            //===============================
            // 先頭行
            //===============================
            // 年
            dt = PrintForm.PrintData.data[0].date;
            // The first entry's leading four digits give the Gregorian year, converted here to the
            // Japanese-era year.
            dateTime = new DateTime(int.Parse(dt.ToString().Substring(0, 4)), 1, 1);
            int iYear = jc.GetYear(dateTime);
            str = iYear.ToString();
            float width;
            width = font.date.GetHeight(e.Graphics);
            rect = new RectangleF(3, 26.2f, 6, width);
            sf.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(str, font.date, brush, rect, sf);

            // 台帳名
            if (chkBox_NoTitle.Checked == false) {
                str = tabList[cmBox_TabName.SelectedIndex].name;
                width = font.title.GetHeight(e.Graphics);
                rect = new RectangleF(0, Y_TITLE - width, WIDTH_PAGE, width);
                sf.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(str, font.title, brush, rect, sf);
            }

            fontY = Y_COL_TITLE + OFFSET_ADJUST_Y;
            // 繰越金額
            if (iPrintPage >= 2) {
                drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.totalDebtor.ToString(), X_DEBTOR, fontY, X_COL_DEBTOR, 8);
                drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.totalCreditor.ToString(), X_CREDITOR, fontY, X_COL_CREDITOR, 8);
                str = "<<前ページからの繰越>>";
            } else {
                if (cmBox_StartMonth.SelectedIndex == 0)
                    str = "<<期首残高>>";
                else
                    str = "<<前月繰越>>";
            }
            width = font.col_Small.GetHeight(e.Graphics);
            // The header label's rectangle is 2 mm wider than the memo column, while the closing
            // row below uses the plain memo width.
            rect = new RectangleF(X_MEMO, fontY, X_COL_MEMO + 2, width);
            sf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(str, font.col_Small, brush, rect, sf);
            drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.balance.ToString(), X_BALANCE, fontY, X_COL_BALANCE, 8);

            //===============================
            // データ行
            //===============================
            int i;
            // Ends at the row limit or the list end, leaving i as the count of rows drawn.
            for (i = 0; i < TAB_ROWS_BANK && PrintForm.PrintData.printPos < PrintForm.PrintData.data.Count; i++) {

                fontY = Y_DATA + Y_LINE_INTERVAL * i + OFFSET_ADJUST_Y;
                // The i == 0 check short-circuits so printPos - 1 is not read on a page's first
                // row, and a repeated date is printed only once.
                if (i == 0 || PrintForm.PrintData.data[PrintForm.PrintData.printPos].date != PrintForm.PrintData.data[PrintForm.PrintData.printPos - 1].date) {
                    // 日付
                    dt = PrintForm.PrintData.data[PrintForm.PrintData.printPos].date;
                    str = dt.ToString().Substring(4, 2);
                    width = font.date.GetHeight(e.Graphics);
                    rect = new RectangleF(0, fontY, X_COL_MONTH, width);
                    sf.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(str, font.date, brush, rect, sf);
                    dt = PrintForm.PrintData.data[PrintForm.PrintData.printPos].date;
                    str = dt.ToString().Substring(6, 2);
                    width = font.date.GetHeight(e.Graphics);
                    rect = new RectangleF(X_DAY, fontY, X_COL_DAY, width);
                    sf.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(str, font.date, brush, rect, sf);
                }

                // 摘用
                str = PrintForm.PrintData.data[PrintForm.PrintData.printPos].memo;
                // A linked ledger's name is appended to the memo in 《》 brackets.
                if (PrintForm.PrintData.data[PrintForm.PrintData.printPos].companionTab) {
                    dataset.tab.getById(out errMsg, out logMsg, out tabData,
                                        PrintForm.PrintData.data[PrintForm.PrintData.printPos].idCompanionTab);
                    str += "《" + tabData.name + "》";
                }
                float width_memo;
                width_memo = font.memo.GetHeight(e.Graphics);
                rect = new RectangleF(X_MEMO, fontY, X_COL_MEMO, width_memo);
                sf.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, font.memo, brush, rect, sf);

                // 借方
                if (PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor != 0) {
                    // A non-zero debit raises the balance and the debit total; a zero debit is
                    // left blank.
                    PrintForm.PrintData.balance += PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;
                    PrintForm.PrintData.totalDebtor += PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;
                    drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor.ToString(), X_DEBTOR, fontY, X_COL_DEBTOR, 8);
                }
                // 貸方
                if (PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor != 0) {
                    // A non-zero credit lowers the balance and adds to the credit total.
                    PrintForm.PrintData.balance -= PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;
                    PrintForm.PrintData.totalCreditor += PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;
                    drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor.ToString(), X_CREDITOR, fontY, X_COL_CREDITOR, 8);
                }
                // 残高
                if (TAB_ROWS_BANK - 1 == i ||
                    PrintForm.PrintData.printPos == PrintForm.PrintData.data.Count - 1 ||
                    PrintForm.PrintData.data[PrintForm.PrintData.printPos].date != PrintForm.PrintData.data[PrintForm.PrintData.printPos + 1].date ||
                    optiondataset.dspBalanceAllLine)
                    drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.balance.ToString(), X_BALANCE, fontY, X_COL_BALANCE, 8);
                // The balance is shown under the same conditions as in the cash ledger, and the
                // short-circuit keeps printPos + 1 in range. The position then advances for the
                // next call.
                PrintForm.PrintData.printPos++;
            }

            //===============================
            // 最終行
            //===============================
            if (iPrintPage == iPrintTotalPage) {
                // The totals label depends on the month range, as in the cash ledger.
                if (cmBox_StartMonth.SelectedIndex == 0 &&
                    cmBox_EndMonth.SelectedIndex == 11) {
                    str = "【合計】";
                } else {
                    if (cmBox_StartMonth.SelectedIndex == cmBox_EndMonth.SelectedIndex)
                        str = "【" + cmBox_StartMonth.Items[cmBox_StartMonth.SelectedIndex] + "分 合計】";
                    else
                        str = "【" + cmBox_StartMonth.Items[cmBox_StartMonth.SelectedIndex] + "～" +
                                     cmBox_EndMonth.Items[cmBox_EndMonth.SelectedIndex] + "分 合計】";
                }
            } else {
                str = "<<次ページへ繰越>>";
            }
            // The closing row sits one line below the last drawn row.
            fontY = Y_DATA + Y_LINE_INTERVAL * i + OFFSET_ADJUST_Y;
            float width2 = font.col_Small.GetHeight(e.Graphics);
            rect = new RectangleF(X_MEMO, fontY, X_COL_MEMO, width2);
            sf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString(str, font.col_Small, brush, rect, sf);

            drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.totalDebtor.ToString(), X_DEBTOR, fontY, X_COL_DEBTOR, 8);
            drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.totalCreditor.ToString(), X_CREDITOR, fontY, X_COL_CREDITOR, 8);
            drawMoneyKokuyoFormat(e, font.money, PrintForm.PrintData.balance.ToString(), X_BALANCE, fontY, X_COL_BALANCE, 8);


            // 体験版印刷
            Font fontShareware = new Font("ＭＳ ゴシック", 30, GraphicsUnit.Millimeter);
            // The same gray 30 mm label, centered over the data area.
            float width3 = fontShareware.GetHeight(e.Graphics);
            rect = new RectangleF(0, 128 - width3, 182, width3);
            sf.Alignment = StringAlignment.Center;
            e.Graphics.DrawString("体 験 版", fontShareware, new SolidBrush(Color.Gray), rect, sf);


            // The last page ends printing; otherwise the odd/even option decides.
            if (iPrintPage == iPrintTotalPage)
                return false;
            if (radioBtn_PageEven.Checked || radioBtn_PageOdd.Checked) {
                // Skips the next page's rows without drawing while keeping the totals and balance
                // consistent, and asks for another page only if rows remain.
                for (i = 0; i < TAB_ROWS_BANK && PrintForm.PrintData.printPos < PrintForm.PrintData.data.Count; i++) {
                    PrintForm.PrintData.totalDebtor += PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;
                    PrintForm.PrintData.totalCreditor += PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;
                    PrintForm.PrintData.balance += PrintForm.PrintData.data[PrintForm.PrintData.printPos].debtor;
                    PrintForm.PrintData.balance -= PrintForm.PrintData.data[PrintForm.PrintData.printPos].creditor;
                    PrintForm.PrintData.printPos++;
                }
                if (PrintForm.PrintData.printPos < PrintForm.PrintData.data.Count)
                    return true;
            } else
                return true;

            // Reached when the skipped page was the final one.
            return false;
        }
    }
}
