/*
 * Keeps an in-memory list of transaction records in date order and saves it with BinaryWriter and
 * loads it with BinaryReader. A record may have a companion entry with the same id, its two tab
 * ids swapped, a companion account title and, depending on the two tab kinds, swapped debit and
 * credit amounts. add, change and delete keep the pair in step, and lookups use the (id, idTab)
 * pair through findPos. Mutating calls set a dirty flag that only write clears, while a second
 * list is filled by mergeread, read by position and emptied by mergeclear. Methods that look up an
 * entry return 3 when it is missing or out of range and 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElnoZo
{
    /// <summary>
    /// One transaction row. A main entry and its companion are two values of this struct with the
    /// same id and different idTab. As a struct, a value taken from a List is a copy, so an edit
    /// must be written back by index.
    /// </summary>
    public struct TransactionData
    {
        /// <summary>
        /// Shared by a main entry and its companion, and taken from the manager's idCount in add.
        /// </summary>
        public uint id;
        public int date;
        public string memo;
        public string freeMemo;
        public uint idTab;
        public uint idAccountTitle;
        public uint idTaxingDistrict;
        /// <summary>
        /// Debit and credit amounts. For a companion row they are swapped when both tab kinds are
        /// PAYABLE or neither is.
        /// </summary>
        public decimal debtor;
        public decimal creditor;
        public int dateInput;
        public bool companionTab; // コンパニオンタブがあるか
        public uint idCompanionTab; // コンパニオンタブのid

        /// <summary>
        /// Fields are written in a fixed order with no tags, so this order must match read field
        /// for field. Each string goes through CompLib.StrConv.encryptionXor before the
        /// length-prefixed BinaryWriter.Write(string). Always returns 0.
        /// </summary>
        public int write(out String errMsg, out String logMsg, System.IO.BinaryWriter writeFile)
        {
            errMsg = "";
            logMsg = "";

            writeFile.Write(id);
            writeFile.Write(date);
            writeFile.Write(CompLib.StrConv.encryptionXor(memo));
            writeFile.Write(CompLib.StrConv.encryptionXor(freeMemo));
            writeFile.Write(idTab);
            writeFile.Write(idAccountTitle);
            writeFile.Write(idTaxingDistrict);
            writeFile.Write(debtor);
            writeFile.Write(creditor);
            writeFile.Write(dateInput);
            writeFile.Write(companionTab);
            writeFile.Write(idCompanionTab);

            return 0;
        }

        /// <summary>
        /// Reads the fields in exactly the order write emits them and passes each string through
        /// the same encryptionXor call. If the stream ends early, BinaryReader's exception reaches
        /// the caller.
        /// </summary>
        public int read(out String errMsg, out String logMsg, System.IO.BinaryReader readFile, uint version)
        {
            errMsg = "";
            logMsg = "";

            id = readFile.ReadUInt32();
            date = readFile.ReadInt32();
            memo = CompLib.StrConv.encryptionXor(readFile.ReadString());
            freeMemo = CompLib.StrConv.encryptionXor(readFile.ReadString());
            idTab = readFile.ReadUInt32();
            idAccountTitle = readFile.ReadUInt32();
            idTaxingDistrict = readFile.ReadUInt32();
            debtor = readFile.ReadDecimal();
            creditor = readFile.ReadDecimal();
            dateInput = readFile.ReadInt32();
            companionTab = readFile.ReadBoolean();
            idCompanionTab = readFile.ReadUInt32();

            return 0;
        }
    }

    // 取引データ（並び替え可能）の管理
    public class TransactionDataMgr
    {
        /// <summary>
        /// Next id handed out by add. It grows once per add call, so a main entry and its companion
        /// use one id together. write saves it and read restores it.
        /// </summary>
        uint idCount;
        /// <summary>
        /// add and change keep this list in ascending date order. A new row with an equal date
        /// lands after the older rows with that date.
        /// </summary>
        List<TransactionData> listData = new List<TransactionData>();
        /// <summary>
        /// Filled only by mergeread and kept apart from listData.
        /// </summary>
        List<TransactionData> mergelistData = new List<TransactionData>();
        uint mergeidCount;

        /// <summary>
        /// Dirty flag set by add, delete, change and changeOrder and cleared only by write. read
        /// leaves it as it is.
        /// </summary>
        bool Change;
        public bool isChanged
        {
            get
            {
                return Change;
            }
        }

        // コンストラクタ

        public TransactionDataMgr()
        {
            idCount = 0;
            mergeidCount = 0;
        }

        /// <summary>
        /// Empties the merge list and its counter and leaves listData untouched.
        /// </summary>
        public int mergeclear(out String errMsg, out String logMsg)
        {
            errMsg = "";
            logMsg = "";

            mergeidCount = 0;
            mergelistData.Clear();
            return 0;
        }

        // 取引データの追加
        public int add(out String errMsg, out String logMsg, int date, string memo, string freeMemo,
            uint idTab, uint idAccountTitle,
            uint idTaxingDistrict, decimal debtor, decimal creditor, int dateInput, bool companionTab, uint idCompanionAccountTitle,
            uint idCompanionTab, int tabKind, int tabKindCompanion)
        {
            errMsg = "";
            logMsg = "";

            // The row gets the caller's fields and the current idCount as id. idCount is raised
            // only at the end, so the companion copy keeps the same id.
            TransactionData data = new TransactionData();
            data.date = date;
            data.memo = memo;
            data.freeMemo = freeMemo;
            data.idTab = idTab;
            data.idAccountTitle = idAccountTitle;
            data.idTaxingDistrict = idTaxingDistrict;
            data.debtor = debtor;
            data.creditor = creditor;
            data.dateInput = dateInput;
            data.companionTab = companionTab;
            data.idCompanionTab = idCompanionTab;
            data.id = idCount;

            // 挿入場所と挿入番号を特定する
            int i;
            // Scans from the end for the last entry whose date is not later and inserts just after
            // it. For example, with dates [1,3,3,5] and new date 3 the scan stops at index 2, so
            // the row goes to index 3, behind the existing 3s.
            int pos = 0;
            for (i = (int)count - 1; i >= 0; i--)
            {
                if (listData[i].date <= data.date)
                {
                    listData.Insert(i + 1, data);
                    pos = i + 1;
                    break;
                }
            }
            // Reached when the list is empty or every date is later, so the row goes to the front.
            if (i == -1)
            {
                listData.Insert(0, data);
                pos = 0;
            }

            // コンパニオンタブに追加情報求めて追加
            if (companionTab == true)
            {
                // The companion is built on the local copy, so the main row already stored in
                // listData stays as it is. It takes the companion account title and swaps idTab
                // with idCompanionTab, so each row points at the other.
                data.idAccountTitle = idCompanionAccountTitle;

                uint idtmp = data.idTab;
                data.idTab = data.idCompanionTab;
                data.idCompanionTab = idtmp;

                // 貸借が逆になる場合
                if (((tabKind != (int)TAB_KIND.PAYABLE) && (tabKindCompanion != (int)TAB_KIND.PAYABLE)) ||
                    ((tabKind == (int)TAB_KIND.PAYABLE) && (tabKindCompanion == (int)TAB_KIND.PAYABLE)))
                {
                    // Reached when both tab kinds are PAYABLE or neither is. If exactly one is
                    // PAYABLE, for example tabKind PAYABLE and tabKindCompanion not, the amounts
                    // stay as entered.
                    decimal tmp = data.creditor;
                    data.creditor = data.debtor;
                    data.debtor = tmp;
                }

                // Placed right after the main row. Both rows share the date, so date order holds.
                listData.Insert(pos + 1, data);
            }

            // 取引データを挿入するidはシーケンシャルに増やしていく
            idCount++;

            Change = true;
            return 0;
        }

        /// <summary>
        /// Removes every row with this id whatever its tab, so a main entry and its companion go
        /// together. The index moves on only when nothing is removed, because RemoveAt shifts the
        /// next row into slot i. Returns 3 if no row matched and then leaves the dirty flag
        /// unchanged.
        /// </summary>
        public int delete(out String errMsg, out String logMsg, uint id)
        {
            errMsg = "";
            logMsg = "";

            uint cnt = 0;
            for (int i = 0; i < count; )
            {
                if (listData[i].id == id)
                {
                    cnt++;
                    listData.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            if (cnt > 0)
            {
                Change = true;
                return 0;
            }
            else
            {
                return 3;
            }
        }

        /// <summary>
        /// Rewrites the main row found by (id, idTab) and moves it if its date changed. It then
        /// adds, updates or removes the companion according to the old and new companionTab flags.
        /// The lookup uses the idTab argument, so it must be the tab the row already has. If a
        /// later lookup returns 3, rows already rewritten stay changed.
        /// </summary>
        public int change(out String errMsg, out String logMsg, uint id, int date, string memo, string freeMemo,
                uint idTab, uint idAccountTitle,
                uint idTaxingDistrict, decimal debtor, decimal creditor, int dateInput,
                bool companionTab, uint idCompanionAccountTitle, uint idCompanionTab, int tabKind, int tabKindCompanion)
        {

            errMsg = "";
            logMsg = "";

            TransactionData oldData = new TransactionData();
            TransactionData newData = new TransactionData();
            int ret;
            int oldPos = 0;
            int companionPos = 0;
            int compPos = 0;


            // 取引データ本体の位置を探す
            ret = findPos(id, idTab, out oldPos);
            if (ret == 3)
            {
                return 3;
            }

            // 変更前のデータを確保
            oldData = listData[oldPos];

            // 変更したデータを取引データの配列に入れておく
            newData = listData[oldPos];
            // newData is a copy, so only the assignment back into listData[oldPos] stores the
            // edit.
            newData.id = id;
            newData.date = date;
            newData.memo = memo;
            newData.freeMemo = freeMemo;
            newData.idTab = idTab;
            newData.idAccountTitle = idAccountTitle;
            newData.idTaxingDistrict = idTaxingDistrict;
            newData.debtor = debtor;
            newData.creditor = creditor;
            newData.dateInput = dateInput;
            newData.companionTab = companionTab;
            newData.idCompanionTab = idCompanionTab;
            listData[oldPos] = newData;

            // 日付が変更されていれば取引データを削除して正しい位置に挿入する
            int i;
            // Uses the same placement rule as add, searched after the row is removed. For example,
            // remaining dates [2,4,6] and new date 4 give oldPos 2, just after the existing 4.
            // oldPos then marks the main row for the companion insert below.
            if (oldData.date != newData.date)
            {
                listData.RemoveAt(oldPos);

                for (i = listData.Count - 1; i >= 0; i--)
                {
                    if (newData.date >= listData[i].date)
                    {
                        oldPos = i + 1;
                        break;
                    }
                }
                if (i == -1)
                {
                    oldPos = 0;
                }

                listData.Insert(oldPos, newData);
            }

            // コンパニオンタブが追加されている場合、追加する
            if ((oldData.companionTab == false) && (companionTab != false))
            {
                // Builds a new companion from newData the same way add does and inserts it right
                // after the main row's current position.
                TransactionData a = new TransactionData();
                a = newData;
                a.idAccountTitle = idCompanionAccountTitle;

                uint idtmp = a.idTab;
                a.idTab = a.idCompanionTab;
                a.idCompanionTab = idtmp;

                // 貸借が逆になる場合
                if (((tabKind != (int)TAB_KIND.PAYABLE) && (tabKindCompanion != (int)TAB_KIND.PAYABLE)) ||
                    ((tabKind == (int)TAB_KIND.PAYABLE) && (tabKindCompanion == (int)TAB_KIND.PAYABLE)))
                {
                    decimal tmp = a.creditor;
                    a.creditor = a.debtor;
                    a.debtor = tmp;
                }

                listData.Insert(oldPos + 1, a);
            }
            // コンパニオンタブが存在している場合、変更する
            else if ((oldData.companionTab != false) && (companionTab != false))
            {
                // The existing companion is found under its old tab and then fully replaced, so
                // its stored fields follow the edited main row.
                ret = findPos(id, oldData.idCompanionTab, out companionPos);
                if (ret == 3)
                {
                    return 3;
                }

                TransactionData a = new TransactionData();
                a = newData;
                a.idAccountTitle = idCompanionAccountTitle;

                uint idtmp = a.idTab;
                a.idTab = a.idCompanionTab;
                a.idCompanionTab = idtmp;

                // 貸借が逆になる場合
                if (((tabKind != (int)TAB_KIND.PAYABLE) && (tabKindCompanion != (int)TAB_KIND.PAYABLE)) ||
                    ((tabKind == (int)TAB_KIND.PAYABLE) && (tabKindCompanion == (int)TAB_KIND.PAYABLE)))
                {
                    decimal tmp = a.creditor;
                    a.creditor = a.debtor;
                    a.debtor = tmp;
                }

                listData[companionPos] = a;

                // 日付が変更されていれば取引データを削除して正しい位置に挿入する
                if (oldData.date != newData.date)
                {
                    // Uses the same end-first scan as the main row. Every row after the moved main
                    // row has a later date, so the companion lands directly behind it.
                    listData.RemoveAt(companionPos);

                    for (i = listData.Count - 1; i >= 0; i--)
                    {
                        if (a.date >= listData[i].date)
                        {
                            companionPos = i + 1;
                            break;
                        }
                    }
                    if (i == -1)
                    {
                        companionPos = 0;
                    }

                    listData.Insert(companionPos, a);
                }
            }
            // コンパニオンタブが削除されている場合、このタブを削除する
            else if ((oldData.companionTab != false) && (companionTab == false))
            {
                // After this removal the main row keeps companionTab false, as taken from the
                // argument.
                ret = findPos(id, oldData.idCompanionTab, out compPos);
                if (ret == 3)
                {
                     return 3;
                }

                listData.RemoveAt(compPos);
            }

            Change = true;

            return 0;
        }

        // idを指定して探す場合
        public int getById(out String errMsg, out String logMsg, out TransactionData data, uint id, uint idTab)
        {
            errMsg = "";
            logMsg = "";

            // data starts as a default struct, so the out value is defined even when 3 is returned
            // for a missing (id, idTab) pair.
            data = new TransactionData();

            int index;
            int ret = findPos(id, idTab, out index);
            if (ret == 3)
            {
                return 3;
            }

            data = listData[index];

            return 0;
        }

        // 並び順を指定して探す場合
        public int getByOrder(out String errMsg, out String logMsg, out TransactionData data, uint pos)
        {
            errMsg = "";
            logMsg = "";

            data = new TransactionData();

            // pos is a zero-based index into the date-ordered list. A value equal to count or
            // larger returns 3 with default data.
            if (pos >= count)
            {
                return 3;
            }

            data = listData[(int)pos];

            return 0;
        }

        public int mergegetByOrder(out String errMsg, out String logMsg, out TransactionData data, uint pos)
        {
            errMsg = "";
            logMsg = "";

            data = new TransactionData();

            // Same check as getByOrder, but over the merge list that mergeread fills.
            if (pos >= mergecount)
            {
                return 3;
            }

            data = mergelistData[(int)pos];

            return 0;
        }

        // 順番の入れ替え
        public int changeOrder(out String errMsg, out String logMsg, uint id_1, uint idTab_1, uint id_2, uint idTab_2)
        {
            errMsg = "";
            logMsg = "";

            int ret;
            int pos1 = 0;
            int pos2 = 0;
            TransactionData tmp = new TransactionData();

            // Both rows must be found before anything moves, so a failed lookup swaps nothing. The
            // two rows then exchange places without looking at their dates.
            ret = findPos(id_1, idTab_1, out pos1);
            if (ret == 3)
            {
                return 3;
            }
            ret = findPos(id_2, idTab_2, out pos2);
            if (ret == 3)
            {
                return 3;
            }

            tmp = listData[pos2];
            listData[pos2] = listData[pos1];
            listData[pos1] = tmp;

            Change = true;
            return 0;
        }

        // id 一致を返す
        private int findPos(uint id, uint idTab, out int pos)
        {
            // Linear scan that returns the first row matching both id and idTab. id alone is not
            // enough, because a main row and its companion share it. When nothing matches, pos is
            // -1 and the result is 3.
            for (int i = 0; i < count; i++)
            {
                if ((listData[i].id == id) &&
                    (listData[i].idTab == idTab))
                {
                    pos = i;
                    return 0;
                }
            }

            pos = -1;
            return 3;
        }

        // 要素数を返す

        public uint count
        {
            get
            {
                return (uint)listData.Count;
            }
        }

        public uint mergecount
        {
            get
            {
                return (uint)mergelistData.Count;
            }
        }

        // ファイルの書き込み、読み込み

        public int write(out String errMsg, out String logMsg, System.IO.BinaryWriter writeFile)
        {
            errMsg = "";
            logMsg = "";

            // The layout is idCount, then the row count, then each row in list order, so read and
            // mergeread can use the same bytes. errMsg and logMsg end up holding the last row's
            // values.
            writeFile.Write(idCount);
            writeFile.Write(count);

            foreach (TransactionData data in listData)
            {
                data.write(out errMsg, out logMsg, writeFile);
            }

            // Clearing the flag here marks the list in memory as matching what was just written.
            Change = false;

            return 0;
        }

        public int read(out String errMsg, out String logMsg, System.IO.BinaryReader readFile, uint version)
        {
            errMsg = "";
            logMsg = "";

            // Rows are appended after any already in listData, in stored order, which write
            // produced in date order.
            idCount = readFile.ReadUInt32();
            uint cnt = readFile.ReadUInt32();
            for (int i = 0; i < cnt; i++)
            {
                TransactionData data = new TransactionData();
                data.read(out errMsg, out logMsg, readFile, version);
                listData.Add(data);
            }

            return 0;
        }

        public int mergeread(out String errMsg, out String logMsg, System.IO.BinaryReader readFile, uint version)
        {
            errMsg = "";
            logMsg = "";

            // Same layout as read, but loads into the merge list and its counter and leaves
            // listData and idCount alone.
            mergeidCount = readFile.ReadUInt32();
            uint cnt = readFile.ReadUInt32();
            for (int i = 0; i < cnt; i++)
            {
                TransactionData data = new TransactionData();
                data.read(out errMsg, out logMsg, readFile, version);
                mergelistData.Add(data);
            }

            return 0;
        }
    }
}
