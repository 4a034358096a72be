/*
 * Stores one company's settings and moves them to and from a binary stream. CompanyData writes its
 * fields in a fixed order and reads them back in the same order, with every string field passed
 * through StrConv.encryptionXor in both directions. CompanyDataMgr holds a primary copy and a
 * separate merge copy: change and write act on the primary and set or clear the changed flag,
 * while mergeread and mergeget only touch the merge copy. Every method shown returns 0 and leaves
 * both message strings empty.
 */
using System.IO;
using CompLib;
namespace ElnoZo
{
    /// <summary>
    /// 会社データ
    /// </summary>
    public struct CompanyData
    {
        /// <summary>
        /// ファイル出力
        /// </summary>
        /// <param name="errMsg">エラー時メッセージ出力</param>
        /// <param name="logMsg">ログ時メッセージ出力</param>
        /// <param name="writeFile">ファイル出力先</param>
        /// <returns>0正常/0以外異常</returns>
        public int write(out string errMsg, out string logMsg, BinaryWriter writeFile)
        {
            errMsg = "";
            logMsg = "";
            // Fields are written as name, year, month, password, useFreeItem, nameFreeItem; read
            // must consume them in exactly this order and with the same types, because the stream
            // has no field markers.
            writeFile.Write(StrConv.encryptionXor(name));							/* 会社名                     */
            writeFile.Write(year);													/* 管理年                     */
            writeFile.Write(month);													/* 管理月                     */
            writeFile.Write(StrConv.encryptionXor(password));						/* パスワード                 */
            writeFile.Write(useFreeItem);											/* 任意科目を使用するか       */
            writeFile.Write(StrConv.encryptionXor(nameFreeItem));                   /* 任意科目名                 */
            return 0;
        }

        /// <summary>
        /// ファイル入力
        /// </summary>
        /// <param name="errMsg">エラー時メッセージ出力</param>
        /// <param name="logMsg">ログ時メッセージ出力</param>
        /// <param name="readFile">ファイル入力元</param>
        /// <param name="version">ファイルのバージョン</param>
        /// <returns>0正常/0以外異常</returns>
        public int read(out string errMsg, out string logMsg, BinaryReader readFile, uint version)
        {
            errMsg = "";
            logMsg = "";
            // Strings are restored by applying the same StrConv.encryptionXor call used on write,
            // so they come back intact only if that call undoes itself when applied twice.
            name = StrConv.encryptionXor(readFile.ReadString());					/* 会社名         */
            year = readFile.ReadInt32();											/* 管理年                     */
            month = readFile.ReadInt32();											/* 管理月                     */
            password = StrConv.encryptionXor(readFile.ReadString());				/* パスワード                 */
            useFreeItem = readFile.ReadBoolean();									/* 任意科目を使用するか       */
            nameFreeItem = StrConv.encryptionXor(readFile.ReadString());            /* 任意科目名                 */

            return 0;

        }
        public string name;					/* 会社名                     */
        public int year;					/* 管理年                     */
        public int month;					/* 管理月                     */
        public string password;				/* パスワード                 */
        public bool useFreeItem;            /* 任意科目を使用するか       */
        public string nameFreeItem;         /* 任意科目名                 */
    }

    /// <summary>
    /// 会社データ管理クラス
    /// </summary>
    public class CompanyDataMgr
    {
        /// <summary>
        /// A struct held by value: get hands out a copy, so callers can only change the stored data
        /// through change.
        /// </summary>
        private CompanyData companyData;
        /// <summary>
        /// Filled only by mergeread and returned only by mergeget; change, write and the isChanged
        /// flag ignore it.
        /// </summary>
        private CompanyData mergecompanyData;

        /// <summary>
        /// Set by change and cleared by write.
        /// </summary>
        private bool Change;
        /// <summary>
        /// 修正したか見るプロパティ
        /// </summary>
        public bool isChanged
        {
            get
            {
                return Change;
            }
        }

        /// <summary>
        /// 会社データを変更する
        /// </summary>
        /// <param name="errMsg">エラー時メッセージ出力</param>
        /// <param name="logMsg">ログ時メッセージ出力</param>
        /// <param name="name">会社名</param>
        /// <param name="year">管理年</param>
        /// <param name="month">管理月</param>
        /// <param name="password">パスワード</param>
        /// <param name="useFreeItem">任意科目を使用するか</param>
        /// <param name="nameFreeItem">任意科目名</param>
        /// <returns>0正常/0以外異常</returns>
        public int change(out string errMsg, out string logMsg, string name, int year, int month, string password,bool useFreeItem,string nameFreeItem)
        {
            errMsg = "";
            logMsg = "";
            companyData.name = name;
            companyData.year = year;
            companyData.month = month;
            companyData.password = password;
            companyData.useFreeItem = useFreeItem;
            companyData.nameFreeItem = nameFreeItem;
            // Marked as changed on every call, even when the new values equal the old ones.
            Change = true;
            return 0;
        }
        /// <summary>
        /// 会社データを取得
        /// </summary>
        /// <param name="errMsg">エラー時メッセージ出力</param>
        /// <param name="logMsg">ログ時メッセージ出力</param>
        /// <param name="data">会社データ</param>
        /// <returns>0正常/0以外異常</returns>
        public int get(out string errMsg, out string logMsg, out CompanyData data)
        {
            errMsg = "";
            logMsg = "";
            // Copies the struct into the out parameter, so later edits by the caller do not reach
            // the manager.
            data = companyData;
            return 0;

        }
        /// <summary>
        /// 会社データを取得
        /// </summary>
        /// <param name="errMsg">エラー時メッセージ出力</param>
        /// <param name="logMsg">ログ時メッセージ出力</param>
        /// <param name="data">会社データ</param>
        /// <returns>0正常/0以外異常</returns>
        public int mergeget(out string errMsg, out string logMsg, out CompanyData data)
        {
            errMsg = "";
            logMsg = "";
            data = mergecompanyData;
            return 0;

        }
        /// <summary>
        /// ファイル出力
        /// </summary>
        /// <param name="errMsg">エラー時メッセージ出力</param>
        /// <param name="logMsg">ログ時メッセージ出力</param>
        /// <param name="writeFile">ファイル出力先</param>
        /// <returns>0正常/0以外異常</returns>
        public int write(out string errMsg, out string logMsg, BinaryWriter writeFile)
        {
            errMsg = "";
            logMsg = "";
            // errMsg and logMsg are reassigned by the struct's write; its return value is not
            // checked, and this method returns 0 regardless.
            companyData.write(out errMsg,out logMsg,writeFile);
            // Cleared only after the fields have been written, so isChanged reads false once the
            // data is saved.
            Change = false;
            return 0;

        }
        /// <summary>
        /// ファイル入力
        /// </summary>
        /// <param name="errMsg">エラー時メッセージ出力</param>
        /// <param name="logMsg">ログ時メッセージ出力</param>
        /// <param name="readFile">ファイル入力元</param>
        /// <param name="version">ファイルのバージョン</param>
        /// <returns>0正常/0以外異常</returns>
        public int read(out string errMsg, out string logMsg, BinaryReader readFile, uint version)
        {
            errMsg = "";
            logMsg = "";
            // Loading replaces the primary data but leaves the changed flag as it was.
            companyData.read(out errMsg, out logMsg, readFile, version);
            return 0;
        }
        public int mergeread(out string errMsg, out string logMsg, BinaryReader readFile, uint version)
        {
            errMsg = "";
            logMsg = "";
            // Reads the same field layout as read, but into the merge copy, leaving the primary
            // data and the changed flag untouched.
            mergecompanyData.read(out errMsg, out logMsg, readFile, version);
            return 0;
        }
    }
}
