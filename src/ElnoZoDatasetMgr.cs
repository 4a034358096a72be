/*
 * Holds the five managers that make up one open ledger and replaces or fills them as a set. init
 * swaps in fresh managers; createNewData adds company info, one starting tab and master lists from
 * a template file. saveFile and openFile stream every manager through one binary file in a fixed
 * order, and getSearchData filters the transaction manager's entries. Each method returns an int
 * code where 0 means success; errMsg and logMsg keep only what the last inner call set.
 */
using System.Collections.Generic;
using System.IO;

namespace ElnoZo {
    //複式帳アプリで扱う全データを扱う
    public class ElnoZoDatasetMgr {
        /// <summary>
        /// These stay null until init runs, directly or through createNewData, openFile or close,
        /// so reading isChanged or a property before then hits null.
        /// </summary>
        private TabMgr tabMgr;  //帳簿データ
        private AccountTitleMgr accountTitleMgr;    //勘定科目マスタデータ
        private TaxingDistrictMgr taxingDistrictMgr;    //課税区分マスタデータ
        private TransactionDataMgr transactionDataMgr;  //取引データ

        private CompanyDataMgr companyDataMgr;  //会社情報

        public TabMgr tab { get { return tabMgr; } }
        public AccountTitleMgr accountTitle { get { return accountTitleMgr; } }
        public TaxingDistrictMgr taxingDistrict { get { return taxingDistrictMgr; } }
        public TransactionDataMgr transactionData { get { return transactionDataMgr; } }

        public CompanyDataMgr companyData { get { return companyDataMgr; } }

        //使用データ全体について、どれか一つでも変更があったらtrueを返す
        public bool isChanged {
            get {
                // The non-short-circuit | calls every manager's isChanged getter, and the result
                // is true as soon as any one reports a change.
                return tabMgr.isChanged | accountTitleMgr.isChanged | taxingDistrictMgr.isChanged | transactionDataMgr.isChanged | companyDataMgr.isChanged;
            }
        }

        public int init(out string errMsg, out string logMsg) {
            errMsg = "";
            logMsg = "";

            tabMgr = new TabMgr();
            accountTitleMgr = new AccountTitleMgr();
            taxingDistrictMgr = new TaxingDistrictMgr();
            transactionDataMgr = new TransactionDataMgr();
            companyDataMgr = new CompanyDataMgr();

            return 0;
        }

        //新規でデータを作成する
        public int createNewData(out string errMsg, out string logMsg, string companyName, int year, int month, string password, decimal initialBalance, string defaultFilePath) {
            errMsg = "";
            logMsg = "";

            this.init(out errMsg, out logMsg);

            this.companyDataMgr.change(out errMsg, out logMsg, companyName, year, month, password, false, "伝票番号");

            // The first tab receives initialBalance, with fixed values for the remaining
            // arguments.
            this.tabMgr.add(out errMsg, out logMsg, 0, "現金出納帳", initialBalance, "", 0, 0, 0);

            // The template is read with version 0 and no leading version number, so it must start
            // directly with account title data followed by taxing district data; a missing file
            // throws out of this method since nothing here catches it.
            using (FileStream stFile = new FileStream(defaultFilePath, FileMode.Open, FileAccess.Read)) {
                using (BinaryReader readFile = new BinaryReader(stFile)) {
                    this.accountTitleMgr.read(out errMsg, out logMsg, readFile, 0);
                    this.taxingDistrictMgr.read(out errMsg, out logMsg, readFile, 0);
                }
            }

            return 0;
        }
        //取引データのみ初期化する(帳簿は初期化しない)
        public int clearTransactionData(out string errMsg, out string logMsg) {
            errMsg = "";
            logMsg = "";

            // Only transactions are reset; tabs, master data and company info are kept.
            this.transactionDataMgr = new TransactionDataMgr();

            return 0;
        }

        //データを外部ファイルに保存する
        public int saveFile(out string errMsg, out string logMsg, string filePath) {
            errMsg = "";
            logMsg = "";

            using (FileStream stFile = new FileStream(filePath, FileMode.Create, FileAccess.Write)) {
                using (BinaryWriter writeFile = new BinaryWriter(stFile)) {
                    // The version goes first and the sections follow in this order; openFile reads
                    // them back in exactly the same order, so both must change together.
                    writeFile.Write(TabCST.TAB_FILE_VERSION); //ファイルバージョン

                    this.companyDataMgr.write(out errMsg, out logMsg, writeFile);

                    this.tabMgr.write(out errMsg, out logMsg, writeFile);
                    this.accountTitleMgr.write(out errMsg, out logMsg, writeFile);
                    this.taxingDistrictMgr.write(out errMsg, out logMsg, writeFile);
                    this.transactionDataMgr.write(out errMsg, out logMsg, writeFile);
                }
            }

            return 0;
        }

        //外部ファイルのデータを開く(saveFileと同じ順に読み込む)
        public int openFile(out string errMsg, out string logMsg, string filePath) {
            // init runs before the try, so after a failed read the managers hold fresh data plus
            // whatever the sections read before the failure put in them.
            this.init(out errMsg, out logMsg);

            try {
                using (FileStream stFile = new FileStream(filePath, FileMode.Open, FileAccess.Read)) {
                    using (BinaryReader readFile = new BinaryReader(stFile)) {
                        uint version = readFile.ReadUInt32(); //ファイルバージョン

                        // Each section reader gets the file's own version, unlike the template
                        // read in createNewData, which passes 0.
                        this.companyDataMgr.read(out errMsg, out logMsg, readFile, version);

                        this.tabMgr.read(out errMsg, out logMsg, readFile, version);
                        this.accountTitleMgr.read(out errMsg, out logMsg, readFile, version);
                        this.taxingDistrictMgr.read(out errMsg, out logMsg, readFile, version);
                        this.transactionDataMgr.read(out errMsg, out logMsg, readFile, version);
                    }
                }
            }
            catch (System.Exception ex) {
                errMsg = "ファイルを読み込めませんでした";
                logMsg = ex.Message;
                return (int)RETURN_NUMS.FILE_READ_ERROR;
            }

            return 0;
        }

        //データを閉じる
        public int close(out string errMsg, out string logMsg) {
            errMsg = "";
            logMsg = "";

            // Closing only resets to empty managers; nothing is saved and isChanged is not
            // checked, so unsaved changes are dropped.
            this.init(out errMsg, out logMsg);

            return 0;
        }

        //検索
        public int getSearchData(
            out string errMsg, out string logMsg
            , out List<TransactionData> data
            , bool selectAllTab
            , uint idTab
            , bool selectAllAccountTitle
            , uint idAccountTitle

            , bool selectMemo
            , string memo
            , bool selectFreeMemo
            , string freeMemo

            , bool selectDate
            , int dateStart
            , int dateEnd
            , bool selectInputDate
            , int inputDateStart
            , int inputDateEnd
            ) {
            errMsg = "";
            logMsg = "";

            // Entries are visited by order index from 0 to count-1, so results keep that order and
            // an empty manager gives an empty list.
            data = new List<TransactionData>();
            TransactionData ret;
            for (uint i = 0; i < this.transactionDataMgr.count; i++) {
                ret = new TransactionData();
                this.transactionDataMgr.getByOrder(out errMsg, out logMsg, out ret, i);
                // Each nested test is skipped when its flag says so: tab and account title must
                // equal the given id, memo texts must contain the search text as a substring, and
                // both date ranges include their ends, e.g. dateStart 10 and dateEnd 20 keep a
                // date of 20 but drop 21.
                if (selectAllTab || ret.idTab == idTab) {
                    if (selectAllAccountTitle || ret.idAccountTitle == idAccountTitle) {
                        if (!selectMemo || ret.memo.Contains(memo)) {
                            if (!selectFreeMemo || ret.freeMemo.Contains(freeMemo)) {
                                if (!selectDate || (ret.date >= dateStart && ret.date <= dateEnd)) {
                                    if (!selectInputDate || (ret.dateInput >= inputDateStart && ret.dateInput <= inputDateEnd)) {
                                        data.Add(ret);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return 0;
        }
    }
}
