/*
 * Turns the form's selections into the paging state in PrintData, then draws pages from it.
 * makePrintData runs first: it sets the paper, fills PrintData for the current printState, works
 * out printPageNum and, in even-page mode, skips past the first page. It returns false when
 * nothing is left to print. printDocument_PrintPage then picks a drawing routine from the same
 * printState and paper combo index, and each page's return value becomes HasMorePages. The combo
 * index maps to paper in makePrintData, getPrintPaperKind and printDocument_PrintPage separately,
 * so reordering the combo means changing all three.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ElnoZo
{
	public partial class PrintForm : Form
	{
        // 印刷データ作成
        bool makePrintData()
        {
            int dateFrom = 0, dateTo = 0;
            string errMsg, logMsg;
            List<TransactionData> tdList;
            TabData tabData;
            TaxingDistrictData taxRate;
            CompanyData comp;

            // Rows per page for the chosen layout. It stays 0 if the paper index matches no case
            // below, and every page count here divides by it.
            int lineNum = 0;

            int balwk;

            decimal tmp;

            YearAccountTitleRow yalwk;
            DebtCreditRow dlwk;

            DateTime dWk;
            int dayWk;
            bool wcWk;
            int iwk1, iwk2, iwk3;
            
            // The paper is set before any data is fetched, so the document already has its page
            // size and orientation when printing starts.
            setPrintPaper();
            switch(printState){
                case (int)PRINT_STATE.TAB://元帳
                    // Combo index 0 is the first month of the fiscal year, since getSelectDate
                    // adds index-1 to the 1-based start month. Day 31 is only an upper bound for
                    // yyyymmdd integer comparison, so it need not be a real date.
                    dateFrom = getSelectDate(cmBox_StartMonth.SelectedIndex - 1, 1);
                    dateTo = getSelectDate(cmBox_EndMonth.SelectedIndex - 1, 31);

                    // 元データ取得
                    dataset.getSearchData(out errMsg, out logMsg, out PrintData.data
                     , false, tabList[cmBox_TabName.SelectedIndex].id
                     , true, 0
                     , false, ""
                     , false, ""
                     , true, 0, dateTo
                     , false, 0, 0);

                    // 期首残高取得
                    PrintData.balance = tabList[cmBox_TabName.SelectedIndex].initialBalance;

                    // 前期は捨てる
                    while (PrintData.data.Count > 0 && PrintData.data[0].date < dateFrom)
                    {
                        // Rows dated before the start month are folded into the opening balance
                        // (debtor adds, creditor subtracts) and dropped. The loop stops at the
                        // first row dated on or after dateFrom, so it relies on rows arriving in
                        // ascending date order.
                        PrintData.balance += PrintData.data[0].debtor;
                        PrintData.balance -= PrintData.data[0].creditor;
                        PrintData.data.RemoveAt(0);
                    }
                    switch (cmBox_Paper.SelectedIndex)
                    {
                        case 0://A4(B4)
                            lineNum = LINE_NUM_TAB_A4;
                            break;
                        case 1://B5(B6)
                            lineNum = LINE_NUM_TAB_B5;
                            break;
                        case 2://B5(A6)
                            lineNum = LINE_NUM_TAB_CASH;
                            break;
                        case 3://小間4mm
                            lineNum = LINE_NUM_TAB_BANK;
                            break;
                    }
                    // Ceiling division: for example 45 rows at 20 per page gives 2 + 1 = 3 pages,
                    // and 0 rows gives 0 pages.
                    PrintData.printPageNum = (PrintData.data.Count / lineNum)
                                           + (PrintData.data.Count % lineNum == 0 ? 0 : 1);

                    // 偶数・奇数ページ指定モードならページ位置を移動する
                    if (radioBtn_PageEven.Checked)//偶数ページのみ
                        for (int i = 0; i < PrintData.data.Count && i < lineNum; i++)
                        {
                            // In even-page mode the first page's rows are not printed, but their
                            // amounts still feed the running totals and balance. printPos is
                            // advanced past them so drawing starts on page two with correct
                            // carried-forward figures.
                            PrintData.totalDebtor += PrintData.data[i].debtor;
                            PrintData.totalCreditor += PrintData.data[i].creditor;
                            PrintData.balance += PrintData.data[i].debtor;
                            PrintData.balance -= PrintData.data[i].creditor;
                            PrintData.printPos++;
                        }
                    // False when the data is empty or the skipped first page already held every
                    // row, so the caller has nothing to print.
                    if (PrintData.printPos >= PrintData.data.Count)
                        return false;
                    break;
                case (int)PRINT_STATE.ACCOUNTTITLE://集計
                     // Unlike the ledger case, the date range itself filters the search from
                     // dateFrom to dateTo, so no earlier rows need folding into a balance.
                     dateFrom = getSelectDate(cmBox_StartMonth.SelectedIndex - 1, 1);
                    dateTo = getSelectDate(cmBox_EndMonth.SelectedIndex - 1, 31);

                    // 元データ取得
                    dataset.getSearchData(out errMsg, out logMsg, out PrintData.data
                     , true, 0
                     , false, accountTitleList[cmBox_AccountTitle.SelectedIndex].id
                     , false, ""
                     , false, ""
                     , true, dateFrom, dateTo
                     , false, 0, 0);
                    switch(cmBox_Paper.SelectedIndex)
                        {
                        case 0://A4(B4)
                            lineNum = LINE_NUM_ACCOUNTTITLE_A4;
                            PrintData.printPageNum = (PrintData.data.Count / lineNum)
                                                   + (PrintData.data.Count % lineNum == 0 ? 0 : 1);
                            break;
                        case 1://B5(B6)
                            lineNum = LINE_NUM_ACCOUNTTITLE_B5;
                            PrintData.printPageNum = (PrintData.data.Count / lineNum)
                                                   + (PrintData.data.Count % lineNum == 0 ? 0 : 1);
                            break;
                        case 2://B5(A6)
                            lineNum = LINE_NUM_ACCOUNTTITLE_COST;
                            // This layout fits one extra row on the first page (lineNum + 1) and
                            // lineNum on later pages. With lineNum 20 and 45 rows: 1 + 24/20 +
                            // (24%20 != 0 ? 1 : 0) = 3 pages; 21 rows or fewer give one page.
                            if (PrintData.data.Count > lineNum + 1)
                                PrintData.printPageNum = (1 + (PrintData.data.Count - lineNum - 1) / lineNum)
                                                       + ((PrintData.data.Count - lineNum - 1) % lineNum == 0 ? 0 : 1);
                            else PrintData.printPageNum = 1;
                            break;

                    }

                    // 偶数・奇数ページ指定モードならページ位置を移動する
                    if (radioBtn_PageEven.Checked)//偶数ページのみ
                        for (int i = 0; i < PrintData.data.Count && i < (cmBox_Paper.SelectedIndex == 2 ? lineNum + 1 : lineNum); i++)
                        {
                            // Which column counts as debtor depends on the row's tab. For a
                            // PAYABLE tab the debtor amount goes to totalDebtor; for any other
                            // kind the two columns are swapped.
                            dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintData.data[i].idTab);
                            PrintData.totalDebtor += tabData.kind == (int)TAB_KIND.PAYABLE ? PrintData.data[i].debtor : PrintData.data[i].creditor;
                            PrintData.totalCreditor += tabData.kind == (int)TAB_KIND.PAYABLE ? PrintData.data[i].creditor : PrintData.data[i].debtor;
                            PrintData.printPos++;
                        }
                    // Same early exit as the ledger: an empty result or one that fits entirely on
                    // the skipped first page prints nothing.
                    if (PrintData.printPos >= PrintData.data.Count)
                        return false;
                    break;
                case (int)PRINT_STATE.YEARACCOUNTTITLE://年次勘定科目別
                    // The search has every filter switched off, so the year report reads all
                    // transactions and groups them by month below.
                    tdList = new List<TransactionData>();

                    // 元データ取得
                    dataset.getSearchData(out errMsg, out logMsg, out tdList
                     , true, 0
                     , true, 0
                     , false, ""
                     , false, ""
                     , false, 0, 0
                     , false, 0, 0);
                    // Debtor-side pass: one YearAccountTitleRow per account title in display
                    // order, skipping titles with intendTab set. Each pass rescans the whole
                    // transaction list for every title.
                    if (radioBtn_Debtor.Checked || radioBtn_Both.Checked)
                        for (uint i = 0; i < dataset.accountTitle.count; i++)
                        {
                            yalwk = new YearAccountTitleRow();
                            dataset.accountTitle.getByOrder(out errMsg, out logMsg, out yalwk.accountTitle, (int)TAB_KIND.CASH, i);
                            if (!yalwk.accountTitle.intendTab)
                            {
                                wcWk = false;
                                for (int j = 0; j < tdList.Count; j++)
                                {
                                    if (tdList[j].idAccountTitle != yalwk.accountTitle.id)
                                        continue;
                                    dataset.tab.getById(out errMsg, out logMsg, out tabData, tdList[j].idTab);
                                    // The debtor-side amount is the debtor column for PAYABLE tabs
                                    // and the creditor column otherwise. The creditor pass below
                                    // uses the opposite choice.
                                    tmp = tabData.kind == (int)TAB_KIND.PAYABLE ? tdList[j].debtor : tdList[j].creditor;
                                    if (tmp != 0)
                                    {
                                        // The month slot is relative to the fiscal start month,
                                        // from 0 to 11, so totalMonth and totalMonthTax are
                                        // indexed in fiscal order.
                                        balwk = getMonthIndex(tdList[j].date);
                                        yalwk.totalMonth[balwk] += tmp;
                                        dataset.taxingDistrict.getById(out errMsg, out logMsg, out taxRate, tdList[j].idTaxingDistrict);
                                        // Tax is taken out of each amount separately and rounded
                                        // with that row's own district rule before summing. This
                                        // can differ from computing tax once on the monthly total.
                                        yalwk.totalMonthTax[balwk] += calculationTax(tmp, taxRate);
                                        wcWk = true;
                                    }
                                }
                                // A title is listed only if at least one of its transactions had a
                                // nonzero amount on this side, so inactive titles get no row.
                                if (wcWk)
                                    PrintData.dataYearAccountTitleDebtor.Add(yalwk);
                            }
                        }
                    // Creditor-side pass, mirroring the debtor pass with the columns reversed,
                    // filling dataYearAccountTitleCreditor.
                    if (radioBtn_Creditor.Checked || radioBtn_Both.Checked)
                        for (uint i = 0; i < dataset.accountTitle.count; i++)
                        {
                            yalwk = new YearAccountTitleRow();
                            dataset.accountTitle.getByOrder(out errMsg, out logMsg, out yalwk.accountTitle, (int)TAB_KIND.CASH, i);
                            if (!yalwk.accountTitle.intendTab)
                            {
                                wcWk = false;
                                for (int j = 0; j < tdList.Count; j++)
                                {
                                    if (tdList[j].idAccountTitle != yalwk.accountTitle.id)
                                        continue;
                                    dataset.tab.getById(out errMsg, out logMsg, out tabData, tdList[j].idTab);
                                    tmp = tabData.kind == (int)TAB_KIND.PAYABLE ? tdList[j].creditor : tdList[j].debtor;
                                    if (tmp != 0)
                                    {
                                        balwk = getMonthIndex(tdList[j].date);
                                        yalwk.totalMonth[balwk] += tmp;
                                        dataset.taxingDistrict.getById(out errMsg, out logMsg, out taxRate, tdList[j].idTaxingDistrict);
                                        yalwk.totalMonthTax[balwk] += calculationTax(tmp, taxRate);
                                        wcWk = true;
                                    }
                                }
                                if (wcWk)
                                    PrintData.dataYearAccountTitleCreditor.Add(yalwk);
                            }
                        }

                    // With no rows on either side there is nothing to print, so the caller gets
                    // false.
                    if (PrintData.dataYearAccountTitleDebtor.Count <= 0 && PrintData.dataYearAccountTitleCreditor.Count <= 0)
                        return false;

                    // 32 rows per page, and each side is paginated separately. For example 40
                    // creditor rows and 10 debtor rows give 2 + 1 = 3 pages. A side whose radio
                    // button is off counts as 0 rows.
                    lineNum = 32;
                    iwk1 = radioBtn_Creditor.Checked || radioBtn_Both.Checked ? PrintData.dataYearAccountTitleCreditor.Count : 0;
                    iwk2 = radioBtn_Debtor.Checked || radioBtn_Both.Checked ? PrintData.dataYearAccountTitleDebtor.Count : 0;
                    iwk3 = (iwk1 / lineNum)  + (iwk1 % lineNum == 0 ? 0 : 1);
                    iwk3 += (iwk2 / lineNum) + (iwk2 % lineNum == 0 ? 0 : 1);
                    PrintData.printPageNum = iwk3;
                    break;
                case (int)PRINT_STATE.DEBT_CREDIT://決算
                    // 項目毎
                    for (uint i = 0; i < dataset.tab.count; i++)
                    {
                        // Tabs are walked in display order; only CREDIT_SALES and PAYABLE tabs
                        // with a nonzero cutoffDate get a row.
                        dataset.tab.getByOrder(out errMsg, out logMsg, out tabData, i);
                        // 外部借入金or預かり金のみ処理する
                        if (tabData.kind != (int)TAB_KIND.CREDIT_SALES && tabData.kind != (int)TAB_KIND.PAYABLE)
                            continue;

                        // 締日が設定されている場合のみ処理する
                        if(tabData.cutoffDate == 0)
                            continue;

                        // 会社情報を取得
                        dataset.companyData.get(out errMsg, out logMsg, out comp);
                        dlwk = new DebtCreditRow();
                        {
                            // 支払日設定
                            for (int j = 0; j < 19; j++)
                            {
                                // All 19 month slots start as "0" with a pay date each, because
                                // the totals below are written at j + payMonth. That index can
                                // reach 12 + payMonth, so 19 slots cover a payMonth of up to 6.
                                dlwk.totalMonth[j] = "0";
                                dWk = new DateTime(comp.year, comp.month, 1);
                                dWk = dWk.AddMonths(j);
                                if (tabData.payDate == 0)
                                {
                                    dWk = dWk.AddMonths(1);
                                    dWk = dWk.AddDays(-1);
                                }
                                else
                                {
                                    // payDate 0 means the last day of the month. Otherwise the day
                                    // is payDate, reached by adding days to the 1st, so a value
                                    // past the month's length lands in the next month.
                                    dWk = dWk.AddDays(tabData.payDate - 1);
                                }
                                // The pay date is formatted as yyyy/MM/dd with zero-padded month
                                // and day.
                                dlwk.payDate[j] = dWk.Year + "/" + (dWk.Month < 10 ? "0" : "") + dWk.Month + "/" + (dWk.Day < 10 ? "0" : "") + dWk.Day;
                            }
                        }
                        dlwk.tabData = tabData;

                        // データ取得
                        tdList = new List<TransactionData>();
                        // Every transaction of this tab is fetched with no date filter, so rows
                        // before the first cutoff all fall into month 0.
                        dataset.getSearchData(out errMsg, out logMsg, out tdList
                         , false, tabData.id
                         , true, 0
                         , false, ""
                         , false, ""
                         , false, 0, 0
                         , false, 0, 0);

                        // The read position carries over between months, so each transaction is
                        // counted once, in the first period whose cutoff it does not exceed. This
                        // relies on ascending date order.
                        iwk3 = 0;// dataSet pos
                        // 月毎(13 = 12 + 1 (翌年4月))
                        for (int j = 0; j < 13; j++)
                        {
                            dWk = new DateTime(comp.year, comp.month, 1);
                            dWk = dWk.AddMonths(j);
                            // cutoffDate is stored offset by one: 1 means month end, and any other
                            // value n cuts on day n-1 (for example 21 cuts on the 20th, from the
                            // 1st plus 19 days).
                            if (tabData.cutoffDate == 1)
                            {
                                dWk = dWk.AddMonths(1);
                                dWk = dWk.AddDays(-1);
                            }
                            else
                            {
                                dWk = dWk.AddDays(tabData.cutoffDate - 2);
                            }

                            // The cutoff becomes a yyyymmdd integer, the same form as the
                            // transaction dates it is compared with.
                            dayWk = dWk.Year * 10000 + dWk.Month * 100 + dWk.Day;

                            tmp = 0;

                            // Only the debtor column is summed for both kinds of tab.
                            for (; iwk3 < tdList.Count; iwk3++)
                            {
                                // 日付が締め日よりも後であれば集計処理を抜ける
                                if (tdList[iwk3].date > dayWk)
                                    break;

                                tmp += tdList[iwk3].debtor;
                            }
                            // The period total is shown payMonth slots later, at the month it is
                            // paid. PAYABLE totals are negated before comma formatting.
                            dlwk.totalMonth[j + tabData.payMonth] = CompLib.StrConv.toCommaMoney((tmp * (dlwk.tabData.kind == (int)TAB_KIND.PAYABLE ? -1:1)).ToString());
                        }

                        //debtor_creditor_pay_monthly[]の保存順はkindを考慮する
                        if (dlwk.tabData.kind == (int)TAB_KIND.CREDIT_SALES)
                        {
                            // テーブル最終行から探索する
                            iwk3 = PrintData.dataDebtCredit.Count - 1;
                            // The search runs from the end so a new CREDIT_SALES row goes right
                            // after the last one already listed. This keeps credit-sales rows
                            // together and in tab order, even when PAYABLE rows come after them.
                            for (; iwk3 >= 0; iwk3--)
                            {
                                if (PrintData.dataDebtCredit[iwk3].tabData.kind == (int)TAB_KIND.CREDIT_SALES)
                                {
                                    // Inserting at iwk3 + 1 places the row after the found one;
                                    // the break leaves iwk3 at 0 or more, so the append below does
                                    // not run.
                                    PrintData.dataDebtCredit.Insert(iwk3 + 1, dlwk);
                                    break;
                                }
                            }

                            // 見つからなかったら末尾に挿入する
                            if (iwk3 == -1) PrintData.dataDebtCredit.Add(dlwk);
                        }
                        // 預かり金
                        else
                        {
                            // PAYABLE rows are always appended at the end.
                            PrintData.dataDebtCredit.Add(dlwk);
                        }
                    }

                    // No qualifying tab with a cutoff day means nothing to print.
                    if (PrintData.dataDebtCredit.Count <= 0)
                        return false;

                    // The same ceiling division, using the fixed A4 row count, since this report
                    // is always printed on A4.
                    PrintData.printPageNum = (PrintData.dataDebtCredit.Count / LINE_NUM_DEBT_CREDIT_A4)
                                           + (PrintData.dataDebtCredit.Count % LINE_NUM_DEBT_CREDIT_A4 == 0 ? 0 : 1);
                    break;
                case (int)PRINT_STATE.SEARCH:
                    // Search printing reuses the list already held by the form, which is shared
                    // rather than fetched again.
                    PrintData.data = searchData;
                    switch (cmBox_Paper.SelectedIndex)
                    {
                        case 0://A4n
                            lineNum = LINE_NUM_SEARCH_A4;
                            break;
                        case 1://B5
                            lineNum = LINE_NUM_SEARCH_B5;
                            break;
                    }
                    // ページ数を算出する
                    PrintData.printPageNum = (PrintData.data.Count / lineNum)
                                           + (PrintData.data.Count % lineNum == 0 ? 0 : 1);

                    // 偶数・奇数ページ指定モードならページ位置を移動する
                    if (radioBtn_PageEven.Checked)//偶数ページのみ
                        for(int i = 0; i < PrintData.data.Count && i < lineNum; i++){
                            // Same tab-kind column swap as the account-title totals, applied to
                            // the rows of the skipped first page.
                            dataset.tab.getById(out errMsg, out logMsg, out tabData, PrintData.data[i].idTab);
                            PrintData.totalDebtor += tabData.kind == (int)TAB_KIND.PAYABLE ? PrintData.data[i].debtor : PrintData.data[i].creditor;
                            PrintData.totalCreditor += tabData.kind == (int)TAB_KIND.PAYABLE ? PrintData.data[i].creditor : PrintData.data[i].debtor;
                            PrintData.printPos++;
                        }
                    // Empty search results, or results that fit on the skipped page, return false.
                    if (PrintData.printPos >= PrintData.data.Count)
                        return false;
                    break;

            }
            return true;
        }

        /// <summary>
        /// Gives a yyyymmdd date's month as an offset from the fiscal start month. With a start of
        /// 4, April gives 0, March gives 12 - 4 + 3 = 11 and December gives 8.
        /// </summary>
        int getMonthIndex(int date)
        {
            CompanyData comp;
            int month;
            int retMonth;
            string errMsg, logMsg;
            dataset.companyData.get(out errMsg, out logMsg, out comp);
            // The month is read from characters 4-5 of the decimal text, which assumes an 8-digit
            // yyyymmdd value.
            month = int.Parse(date.ToString().Substring(4, 2));
            retMonth = comp.month;
            if (month >= retMonth)
                return month - retMonth;
            return 12 - retMonth + month;
        }

        /// <summary>
        /// Takes the tax out of a tax-inclusive amount: money * rate / (100 + rate). For 1100 at
        /// rate 10 that is exactly 100. For 1000 at rate 8 it is 74.07…, which rounds to 74 for
        /// half-adjust or round-down, and to 75 for round-up.
        /// </summary>
        decimal calculationTax(decimal money, TaxingDistrictData taxRate)
        {
            decimal ret;

            ret = money * taxRate.rate / (100 + taxRate.rate);
            // A roundingOff value not listed here returns the unrounded fraction.
            switch (taxRate.roundingOff)
            {
                case (int)ROUNDING_OFF.HALF_ADJUST://四捨五入
                    ret = Math.Round(ret, 0, MidpointRounding.AwayFromZero);
                    break;
                case (int)ROUNDING_OFF.ROUND_DOWN://切り捨て
                    ret = Math.Floor(ret);
                    break;
                case (int)ROUNDING_OFF.ROUND_UP://切り上げ
                    ret = Math.Ceiling(ret);
                    break;
            }
            return ret;
        }
       
        // 印刷処理
        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // 余白を加味して原点移動
            e.Graphics.TranslateTransform(-1f * printDocument.DefaultPageSettings.HardMarginX / 100f, -1f * printDocument.DefaultPageSettings.HardMarginY / 100f);
            // Each branch's return value becomes HasMorePages, so the print system keeps calling
            // this handler until the routine reports the last page.
            switch (printState)
            {
                case (int)PRINT_STATE.TAB:
                    switch (cmBox_Paper.SelectedIndex)
                    {
                        case 0://A4(B4)
                            e.HasMorePages = printTab_A4_B5(e, (int)PAPER_KIND.A4);
                            break;
                        case 1://B5(B6)
                            e.HasMorePages = printTab_A4_B5(e, (int)PAPER_KIND.B5);
                            break;
                        case 2://B5(A6)
                            e.HasMorePages = printTab_Cash(e);
                            break;
                        case 3://小間4mm
                            e.HasMorePages = printTab_Bank(e);
                            break;
                    }
                    break;
                case (int)PRINT_STATE.ACCOUNTTITLE:
                    switch (cmBox_Paper.SelectedIndex)
                    {
                        case 0://A4(B4)
                            e.HasMorePages = printAccountTitle_A4_B5(e, (int)PAPER_KIND.A4);
                            break;
                        case 1://B5(B6)
                            e.HasMorePages = printAccountTitle_A4_B5(e, (int)PAPER_KIND.B5);
                            break;
                        case 2://B5(A6)
                            e.HasMorePages = printAccountTitle_Cost(e);
                            break;
                    }
                    break;
                case (int)PRINT_STATE.YEARACCOUNTTITLE:
                    e.HasMorePages = printYearAccountTitle_A4(e);
                    break;
                case (int)PRINT_STATE.DEBT_CREDIT:
                    e.HasMorePages = printDebtCredit_A4(e);
                    break;
                case (int)PRINT_STATE.SEARCH:
                    switch (cmBox_Paper.SelectedIndex)
                    {
                        case 0://A4n
                            e.HasMorePages = printSearch_A4_B5(e, (int)PAPER_KIND.A4);
                            break;
                        case 1://B5
                            e.HasMorePages = printSearch_A4_B5(e, (int)PAPER_KIND.B5);
                            break;
                    }
                    break;
            }
        }

        // 印刷用紙を取得し、印刷ドキュメントに登録する
        void setPrintPaper()
        {
            // Orientation is reset to portrait on every call, so landscape from an earlier report
            // does not carry over.
            printDocument.DefaultPageSettings.Landscape = false;
            switch (getPrintPaperKind())
            {
                case (int)PAPER_KIND.A4://A4
                    // The printer's own A4 entry is used; if there are several, the last one wins.
                    // If the printer lists no A4, the previous PaperSize stays.
                    foreach (System.Drawing.Printing.PaperSize ps in printDocument.PrinterSettings.PaperSizes)
                    {
                        if (ps.Kind == System.Drawing.Printing.PaperKind.A4)
                        {
                            printDocument.DefaultPageSettings.PaperSize = ps;
                        }
                        // Landscape is only set inside the loop, so the year and settlement
                        // reports turn landscape only when the printer reports at least one paper
                        // size.
                        if (printState == (int)PRINT_STATE.YEARACCOUNTTITLE || printState == (int)PRINT_STATE.DEBT_CREDIT)
                            printDocument.DefaultPageSettings.Landscape = true;
                    }
                    break;
                case (int)PAPER_KIND.B5://B5
                    foreach (System.Drawing.Printing.PaperSize ps in printDocument.PrinterSettings.PaperSizes)
                    {
                        if (ps.Kind == System.Drawing.Printing.PaperKind.B5)
                        {
                            printDocument.DefaultPageSettings.PaperSize = ps;
                        }
                    }
                    break;
                case (int)PAPER_KIND.B5_KOKUYO://B5A6(公文用紙)
                    // The custom size is given in hundredths of an inch, as PaperSize expects.
                    printDocument.DefaultPageSettings.PaperSize = new PaperSize("KokuyoB5", 736, 1011);
                    printDocument.DefaultPageSettings.PaperSize.RawKind = 256;
                    break;
            }
        }

        /// <summary>
        /// Maps printState and the paper combo index to a paper kind, using the same index order as
        /// makePrintData and printDocument_PrintPage. Unmatched cases fall back to A4.
        /// </summary>
        int getPrintPaperKind()
        {
            int kind = (int)PAPER_KIND.A4;
            switch (printState)
            {
                case (int)PRINT_STATE.TAB://元帳
                    switch (cmBox_Paper.SelectedIndex)
                    {
                        case 0://A4(B4)
                            kind = (int)PAPER_KIND.A4;
                            break;
                        case 1://B5(B6)
                            kind = (int)PAPER_KIND.B5;
                            break;
                        case 2://B5(A6)
                            kind = (int)PAPER_KIND.B5_KOKUYO;
                            break;
                        case 3://小間4mm
                            kind = (int)PAPER_KIND.B5_KOKUYO;
                            break;
                    }
                    break;
                case (int)PRINT_STATE.ACCOUNTTITLE://集計
                    switch (cmBox_Paper.SelectedIndex)
                    {
                        case 0://A4(B4)
                            kind = (int)PAPER_KIND.A4;
                            break;
                        case 1://B5(B6)
                            kind = (int)PAPER_KIND.B5;
                            break;
                        case 2://B5(A6)
                            kind = (int)PAPER_KIND.B5_KOKUYO;
                            break;
                    }
                    break;
                case (int)PRINT_STATE.YEARACCOUNTTITLE://年次勘定科目別
                    kind = (int)PAPER_KIND.A4;
                    break;
                case (int)PRINT_STATE.DEBT_CREDIT://決算
                    kind = (int)PAPER_KIND.A4;
                    break;
                case (int)PRINT_STATE.SEARCH://検索
                    switch (cmBox_Paper.SelectedIndex)
                    {
                        case 0://A4(B4)
                            kind = (int)PAPER_KIND.A4;
                            break;
                        case 1://B5(B6)
                            kind = (int)PAPER_KIND.B5;
                            break;
                    }
                    break;
            }
            return kind;
        }

        /// <summary>
        /// Builds a yyyymmdd integer for the fiscal month at adjustMonth + 1 positions from the
        /// start month (adjustMonth -1 is the start month itself).
        /// </summary>
        private int getSelectDate (int adjustMonth, int day)
        {
            CompanyData comp;           
            string errMsg, logMsg;

            dataset.companyData.get( out errMsg, out logMsg, out comp);
            // The year rolls over when the sum reaches 12. For example, a start month of 4 with
            // adjustMonth 8 gives year + 1 and month 12 % 12 + 1 = 1, i.e. January of the next
            // year.
            return (comp.year + (comp.month + adjustMonth) / 12) * 10000
                 + ((comp.month + adjustMonth) % 12 + 1) * 100 + day;
        }
	}

}
