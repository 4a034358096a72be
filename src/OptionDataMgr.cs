/*
 * Keeps option settings in memory: display flags, print flags, a startup auto-open flag with its
 * file path, and thirteen column widths. Values change only through the four set methods or read,
 * and each of these stores its inputs without checks and returns 0. write and read move every
 * field to and from a binary stream in one fixed order that both methods must share, after a
 * version number that read skips.
 */
using System.IO;

namespace ElnoZo {
    public class OptionDataMgr {

        //表示関連
        private bool flgDspBalanceAllLine;
        /// <summary>
        /// Each read-only property exposes one private field, so a single option cannot be changed
        /// alone; the matching set method overwrites its whole group.
        /// </summary>
        public bool dspBalanceAllLine { get { return this.flgDspBalanceAllLine; } }
        private bool flgDspYear;
        public bool dspYear { get { return this.flgDspYear; } }
        private bool flgDspCalendarChange;
        public bool dspCalendarChange { get { return this.flgDspCalendarChange; } }

        //印刷関連
        private bool flgPrintPageNum;
        public bool printPageNum { get { return this.flgPrintPageNum; } }
        private bool flgPrintCompany;
        public bool printCompany { get { return this.flgPrintCompany; } }
        private bool flgPrintAccountingPeriod;
        public bool printAccountingPeriod { get { return this.flgPrintAccountingPeriod; } }
        private bool flgPrintMonth;
        public bool printMonth { get { return this.flgPrintMonth; } }
        private bool flgPrintTabName;
        public bool printTabName { get { return this.flgPrintTabName; } }


        //開始動作
        private bool flgAutoOpenFile;
        public bool autoOpenFile { get { return this.flgAutoOpenFile; } }
        /// <summary>
        /// Starts as an empty string; it must not be null when write runs, because
        /// BinaryWriter.Write(string) throws on null.
        /// </summary>
        private string openFilePath;
        public string openFile { get { return this.openFilePath; } }


        //入力行表示列幅
        private int cwDateInput;
        public int colWidthDateInput { get { return this.cwDateInput; } }
        private int cwYear;
        public int colWidthYear { get { return this.cwYear; } }
        private int cwMonth;
        public int colWidthMonth { get { return this.cwMonth; } }
        private int cwDay;
        public int colWidthDay { get { return this.cwDay; } }
        private int cwTabKind;
        public int colWidthTabKind { get { return this.cwTabKind; } }
        private int cwTabName;
        public int colWidthTabName { get { return this.cwTabName; } }
        private int cwAccountTitle;
        public int colWidthAccountTitle { get { return this.cwAccountTitle; } }
        private int cwMemo;
        public int colWidthMemo { get { return this.cwMemo; } }
        private int cwFreeMemo;
        public int colWidthFreeMemo { get { return this.cwFreeMemo; } }
        private int cwTaxingDistrict;
        public int colWidthTaxingDistrict { get { return this.cwTaxingDistrict; } }
        private int cwDebtor;
        public int colWidthDebtor { get { return this.cwDebtor; } }
        private int cwCreditor;
        public int colWidthCreditor { get { return this.cwCreditor; } }
        private int cwBalance;
        public int colWidthBalance { get { return this.cwBalance; } }


        //オプション初期化
        public OptionDataMgr() {
            this.flgDspBalanceAllLine = false;
            this.flgDspYear = false;
            this.flgDspCalendarChange = false;

            this.flgPrintPageNum = false;
            this.flgPrintCompany = false;
            this.flgPrintAccountingPeriod = false;
            this.flgPrintMonth = false;
            this.flgPrintTabName = false;

            this.flgAutoOpenFile = false;
            this.openFilePath = "";
        }
        //各オプション設定
        public int setDspSettings(out string errMsg, out string logMsg, bool dspBalanceAllLine, bool dspYear, bool dspCalendarChange) {
            errMsg = "";
            logMsg = "";

            this.flgDspBalanceAllLine = dspBalanceAllLine;
            this.flgDspYear = dspYear;
            this.flgDspCalendarChange = dspCalendarChange;

            return 0;
        }
        /// <summary>
        /// Same pattern for the five print flags, which write and read handle in this parameter
        /// order.
        /// </summary>
        public int setPrintSettings(out string errMsg, out string logMsg, bool printPageNum, bool printCompany, bool printAccountingPeriod, bool printMonth, bool printTabName) {
            errMsg = "";
            logMsg = "";

            this.flgPrintPageNum = printPageNum;
            this.flgPrintCompany = printCompany;
            this.flgPrintAccountingPeriod = printAccountingPeriod;
            this.flgPrintMonth = printMonth;
            this.flgPrintTabName = printTabName;

            return 0;
        }
        /// <summary>
        /// Flag and path are stored independently: the path is kept even when autoOpenFile is
        /// false, and nothing checks that the file exists.
        /// </summary>
        public int setAutoOpenFileSettings(out string errMsg, out string logMsg, bool autoOpenFile, string filePath) {
            errMsg = "";
            logMsg = "";

            this.flgAutoOpenFile = autoOpenFile;
            this.openFilePath = filePath;

            return 0;
        }
        /// <summary>
        /// Widths are stored as given, including zero or negative values; the parameter order
        /// matches the order write and read use.
        /// </summary>
        public int setViewColWidth(out string errMsg, out string logMsg, int dateInput, int year, int month, int day, int tabKind, int tabName, int accountTitle, int memo, int freeMemo,
            int taxingDistrict, int debtor, int creditor, int balance) {
            errMsg = "";
            logMsg = "";

            this.cwDateInput = dateInput;
            this.cwYear = year;
            this.cwMonth = month;
            this.cwDay = day;
            this.cwTabKind = tabKind;
            this.cwTabName = tabName;
            this.cwAccountTitle = accountTitle;
            this.cwMemo = memo;
            this.cwFreeMemo = freeMemo;
            this.cwTaxingDistrict = taxingDistrict;
            this.cwDebtor = debtor;
            this.cwCreditor = creditor;
            this.cwBalance = balance;

            return 0;
        }


        //書き込み
        public int write(out string errMsg, out string logMsg, BinaryWriter writeFile) {
            errMsg = "";
            logMsg = "";

            // read only skips this value, so it expects the same field layout whatever version was
            // written.
            writeFile.Write(TabCST.OPTION_FILE_VERSION); //ファイルバージョン

            // Nine booleans take one byte each, then the path as a length-prefixed string, then
            // thirteen 4-byte ints; with an empty path that is 9 + 1 + 52 = 62 bytes after the
            // version.
            writeFile.Write(this.flgDspBalanceAllLine);
            writeFile.Write(this.flgDspYear);
            writeFile.Write(this.flgDspCalendarChange);
            writeFile.Write(this.flgPrintPageNum);
            writeFile.Write(this.flgPrintCompany);
            writeFile.Write(this.flgPrintAccountingPeriod);
            writeFile.Write(this.flgPrintMonth);
            writeFile.Write(this.flgPrintTabName);
            writeFile.Write(this.flgAutoOpenFile);
            writeFile.Write(this.openFilePath);
            writeFile.Write(this.cwDateInput);
            writeFile.Write(this.cwYear);
            writeFile.Write(this.cwMonth);
            writeFile.Write(this.cwDay);
            writeFile.Write(this.cwTabKind);
            writeFile.Write(this.cwTabName);
            writeFile.Write(this.cwAccountTitle);
            writeFile.Write(this.cwMemo);
            writeFile.Write(this.cwFreeMemo);
            writeFile.Write(this.cwTaxingDistrict);
            writeFile.Write(this.cwDebtor);
            writeFile.Write(this.cwCreditor);
            writeFile.Write(this.cwBalance);

            return 0;
        }

        //読み込み
        public int read(out string errMsg, out string logMsg, BinaryReader readFile) {
            errMsg = "";
            logMsg = "";

            // The version is consumed as a 4-byte unsigned value and discarded; adding or moving a
            // field in write without the same change here shifts every value after it.
            readFile.ReadUInt32();  //ファイルバージョンを読み飛ばす

            // A stream that ends early throws EndOfStreamException partway through, leaving fields
            // assigned before that point with new values and the rest as they were.
            this.flgDspBalanceAllLine = readFile.ReadBoolean();
            this.flgDspYear = readFile.ReadBoolean();
            this.flgDspCalendarChange = readFile.ReadBoolean();
            this.flgPrintPageNum = readFile.ReadBoolean();
            this.flgPrintCompany = readFile.ReadBoolean();
            this.flgPrintAccountingPeriod = readFile.ReadBoolean();
            this.flgPrintMonth = readFile.ReadBoolean();
            this.flgPrintTabName = readFile.ReadBoolean();
            this.flgAutoOpenFile = readFile.ReadBoolean();
            // ReadString uses the length prefix written by BinaryWriter.Write(string), which keeps
            // the stream aligned for the ints that follow.
            this.openFilePath = readFile.ReadString();
            this.cwDateInput = readFile.ReadInt32();
            this.cwYear = readFile.ReadInt32();
            this.cwMonth = readFile.ReadInt32();
            this.cwDay = readFile.ReadInt32();
            this.cwTabKind = readFile.ReadInt32();
            this.cwTabName = readFile.ReadInt32();
            this.cwAccountTitle = readFile.ReadInt32();
            this.cwMemo = readFile.ReadInt32();
            this.cwFreeMemo = readFile.ReadInt32();
            this.cwTaxingDistrict = readFile.ReadInt32();
            this.cwDebtor = readFile.ReadInt32();
            this.cwCreditor = readFile.ReadInt32();
            this.cwBalance = readFile.ReadInt32();

            return 0;
        }

    }
}
