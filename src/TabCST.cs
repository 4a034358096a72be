/*
 * Compile-time constants shared across the program: a window title and mutex name, data-file
 * version numbers and relative paths, limits for password tries and backups, and Japanese strings
 * for column names, labels and book kinds. Every member is a public const, so its value is copied
 * into the code that uses it when that code is compiled, and changing one needs a rebuild of every
 * user. The classes group the strings by the screen or grid they serve.
 */
namespace ElnoZo
{
    class TabCST
    {
        public const string TAB_NAME = "かんたん商人 出納帳5 体験版";
        /// <summary>
        /// A named mutex is matched only by its exact name, so every use must pass this same
        /// string.
        /// </summary>
        public const string MUTEX_STR = "MutexSuitouchou5";

        /// <summary>
        /// Each file type has its own version constant, currently all 100, so one can change
        /// without the others.
        /// </summary>
        public const uint TAB_FILE_VERSION = 100;
        public const uint DEFAULT_FILE_VERSION = 100;
        public const uint OPTION_FILE_VERSION = 100;

        /// <summary>
        /// These paths begin with a backslash and have no drive or root, so they are not full paths
        /// on their own and must be joined to a base folder. All three share one parent folder.
        /// </summary>
        public const string DEFAULT_FILE_PATH = @"\MelvoVex\Suitouchou5\defaultData.dat";
        public const string OPTION_FILE_PATH = @"\MelvoVex\Suitouchou5\optionData.dat";

        public const int ENCODE_STR_CHAR = 211;

        public const int PASSWORD_TRY_NUM = 3;
        public const int MAX_BACKUP_FILE_NUM = 10;
        public const string BACKUP_FILE_SAVE_FOLDER = @"\MelvoVex\Suitouchou5\backup";

        /// <summary>
        /// RN_DEBTOR and RN_CREDITOR hold the same text as AT_DEBTOR and AT_CREDITOR in
        /// AccountTitleCST.
        /// </summary>
        public const string RN_DATE_INPUT = "入力日";
        public const string RN_YEAR = "年";
        public const string RN_MONTH = "月";
        public const string RN_DAY = "日";
        public const string RN_TAB_KIND = "帳簿種類";
        public const string RN_TAB_NAME = "帳簿名";
        public const string RN_ACCOUNT_TITLE = "科目";
        public const string RN_MEMO = "摘要";
        public const string RN_FREE_MEMO = "自由項目";
        public const string RN_TAXING_DISTRICT = "課税区分";
        public const string RN_DEBTOR = "借方";
        public const string RN_CREDITOR = "貸方";
        public const string RN_BALANCE = "残高";
        public const string RN_ID = "取引データＩＤ";
        public const string RN_ID_TAB = "帳簿データＩＤ";
        public const string RN_NAME = "名称";
        public const string RN_INITIALBALANCE = "期首残高";
        public const string RN_TEXT_MEMO = "メモ";
        public const string RN_CUTOFFDATA = "締め日";
        public const string RN_PAYDATE = "支払・回収日";
        public const string RN_PAYMENT_IN = "入金";
        public const string RN_PAYMENT_OUT = "出金";
        public const string RN_DEPOSITING = "預入";
        public const string RN_HIDE = "引出";
        public const string RN_SALES = "売上";
        public const string RN_STOCKING = "仕入";
        public const string RN_PAY = "支払";
    }

    /// <summary>
    /// RN_INDEX is plain ASCII, while RN_NAME has the same text as TabCST.RN_NAME.
    /// </summary>
    class KeyWordViewCST
    {
        public const string RN_INDEX = "INDEX";
        public const string RN_NAME = "名称";
        public const string RN_KEYWORD = "キーワード";
    }

    /// <summary>
    /// USE holds a circle mark, separate from the column heading in AT_USE.
    /// </summary>
    class AccountTitleCST
    {
        public const string AT_NO = "No";
        public const string AT_ACCOUNT_TITLE = "科目";
        public const string AT_KEYID = "短縮ID";
        public const string AT_DEBTOR = "借方";
        public const string AT_CREDITOR = "貸方";
        public const string AT_ID = "科目データＩＤ";
        public const string AT_MEMO = "摘要";
        public const string AT_USE = "使用/不使用";
        public const string USE = "○";
    }

    /// <summary>
    /// The last three constants are the three rounding-method labels, kept beside the column names.
    /// </summary>
    class TaxingDistrictCST
    {
        public const string TD_NO = "NO";
        public const string TD_NAME = "名称";
        public const string TD_KEYID = "短縮ID";
        public const string TD_TAX = "税率";
        public const string TD_ROUNDING_OFF = "端数計算方法";
        public const string TD_ID = "課税区分データＩＤ";
        public const string TD_ROUND_UP = "切上げ";
        public const string TD_ROUND_DOWN = "切捨て";
        public const string TD_HALF_ADJUST = "四捨五入";
    }

    /// <summary>
    /// CR_CASH has no 編集 suffix, unlike the other four book labels in this group.
    /// </summary>
    class ControlCST
    {
        public const string CR_CASH = "現金出納帳";
        public const string CR_PETTY_CASH = "小口現金出納帳編集";
        public const string CR_CREDIT = "預金出納帳編集";
        public const string CR_CREDIT_SALES = "売掛帳編集";
        public const string CR_PAYABLE = "買掛帳編集";

        public const string CR_CHANGE = "変更";
        public const string CR_ADD = "追加";
        public const string CR_NEW = "新規作成";

        public const string CR_ADDTAB = "帳簿の追加";
        public const string CR_CHANGETAB = "帳簿の変更";

        public const string CR_ATPETTY_CASH = "小口現金出納帳の摘要を登録・編集";
        public const string CR_ATCREDIT = "預金出納帳の摘要を登録・編集";
        public const string CR_ATCREDIT_SALES = "売掛金元帳の摘要を登録・編集";
        public const string CR_ATPAYABLE = "買掛金元帳の摘要を登録・編集";

        public const string CR_MONTH = "月";
    }

    /// <summary>
    /// The five book kinds appear in the same order as the first five labels in ControlCST.
    /// </summary>
    class IntendTab
    {
        public const string IT_CASH = "現金";
        public const string IT_PETTY_CASH = "小口現金";
        public const string IT_CREDIT = "預金";
        public const string IT_CREDIT_SALES = "売掛金";
        public const string IT_PAYABLE = "買掛金";
    }
}
