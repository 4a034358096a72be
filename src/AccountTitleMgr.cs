/*
 * Keeps a list of account titles in memory, lets callers add, edit, delete and look them up, and
 * saves and loads the list with a BinaryWriter and BinaryReader. Each title has five per-tab
 * settings (cash, petty cash, credit, credit sales, payable), and each setting has its own display
 * order, so the same title can sit at a different position in each tab. Methods return 0 on
 * success and 3 when the id or position is not found. Their errMsg and logMsg outputs are set to
 * empty strings. A second list is filled only by mergeread, can be looked up by order, and is
 * never saved.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElnoZo {

	//========================================================
	/// AccountTitleCfgData 構収休体
	///
	public struct AccountTitleCfgData {
		/// 李什僅伉塀昌
		public uint    order;
		/// 聞喘頭塀
		public bool    use;
		/// 盾準棋椚囚距厘
		public int dispBPArea;

		//----------------------------------------------------
		/// 眉槻賦佩会繁歌方
		///
		public int write( out String errMsg, out String logMsg, BinaryWriter writeFile ) {
			errMsg = "";
			logMsg = "";
			
			// The three fields are written in a fixed order: a 4-byte order, a 1-byte flag and a
			// 4-byte area value. read must consume them in this same order, so any new field has
			// to be added at the same place in both methods.
			writeFile.Write( order );
			writeFile.Write( use );
			writeFile.Write( dispBPArea );

			return 0;
		}
		
		//----------------------------------------------------
		/// ヘみ込み
		///
		public int read(
			out String errMsg, out String logMsg,
			BinaryReader readFile, uint version )
		{
			// Fields are read back in exactly the order write emits them. Both messages come back
			// empty and the method returns 0.
			errMsg = "";
			logMsg = "";

			// ヘみ込み
			order = readFile.ReadUInt32();
			use   = readFile.ReadBoolean();
			dispBPArea = readFile.ReadInt32();

			return 0;
		}
	}

	//========================================================
	/// AccountTitleData 構収休体
	///
	public struct AccountTitleData {
		/// 休体域句
		public uint    id;   
		/// 兆慌
		public String name;
		/// 利功異
		public String keyword;
		/// 聞喘頭塀
		public bool intendTab;
		/// 麗央
		public int tabKind;
		/// 芙乂兆慌指
		public String memoList;

		/// 尖曝厘
		public AccountTitleCfgData CfgCash;
		/// 弗尖曝厘
		public AccountTitleCfgData CfgPettyCash;
		/// 爾墫厘
		public AccountTitleCfgData CfgCredit;
		/// 爾墫淫墫厘
		public AccountTitleCfgData CfgCreditSales;
		/// 爾尖厘
		public AccountTitleCfgData CfgPayable;
				
		//----------------------------------------------------
		/// 眉槻賦佩会繁歌方
		///
		public int write( out String errMsg, out String logMsg, BinaryWriter writeFile ) {
			errMsg = "";
			logMsg = "";
			
			writeFile.Write( id );
			// name, keyword and memoList are passed through CompLib.StrConv.encryptionXor before
			// BinaryWriter stores them as length-prefixed strings. read calls the same method on
			// each string right after reading it.
			writeFile.Write( CompLib.StrConv.encryptionXor( name ) );
			writeFile.Write( CompLib.StrConv.encryptionXor( keyword ) );
			writeFile.Write( intendTab );
			writeFile.Write( tabKind );
			writeFile.Write( CompLib.StrConv.encryptionXor( memoList ) );
			// The five tab settings follow in the fixed order cash, petty cash, credit, credit
			// sales, payable. Each nested write overwrites errMsg and logMsg, and its return value
			// is not checked.
			CfgCash.write( out errMsg, out logMsg, writeFile );
			CfgPettyCash.write( out errMsg, out logMsg, writeFile );
			CfgCredit.write( out errMsg, out logMsg, writeFile );
			CfgCreditSales.write( out errMsg, out logMsg, writeFile );
			CfgPayable.write( out errMsg, out logMsg, writeFile );

			return 0;
		}
		
		//----------------------------------------------------
		/// ヘみ込み
		///
		public int read( out String errMsg, out String logMsg, BinaryReader readFile, uint version ) {
			errMsg = "";
			logMsg = "";

			// ヘみ込み
			id = readFile.ReadUInt32();
			// The read order mirrors write field for field. Any mismatch would shift every later
			// field and misread the rest of the stream.
			name = CompLib.StrConv.encryptionXor( readFile.ReadString() );
			keyword = CompLib.StrConv.encryptionXor( readFile.ReadString() );
			intendTab = readFile.ReadBoolean();
			tabKind = readFile.ReadInt32();
			memoList = CompLib.StrConv.encryptionXor( readFile.ReadString() );
			// The nested reads must use the same tab order as write: cash, petty cash, credit,
			// credit sales, payable.
			CfgCash.read( out errMsg, out logMsg, readFile, version );
			CfgPettyCash.read( out errMsg, out logMsg, readFile, version );
			CfgCredit.read( out errMsg, out logMsg, readFile, version );
			CfgCreditSales.read( out errMsg, out logMsg, readFile, version );
			CfgPayable.read( out errMsg, out logMsg, readFile, version );

			return 0;
		}
		
	}

	//========================================================
	/// AccountTitleMgr 叟
	///
	public class AccountTitleMgr {
		// 狛しい InternalID
		private uint idCount;   
		// 狛しい InternalID( 耽孱喘僕坿階 )
		private uint mergeidCount;   
		// 掲激祥頭塀
		private bool Change;
		/// Get-接什僅伉
		public bool isChanged {
			// Set to true by every successful add, delete, change, setMemoList and changeOrder,
			// and cleared only by write. read does not touch it.
			get { return Change; }
		}

		/// <summary>
		/// The main list of titles. A title's position in this list is not its display order, which
		/// each tab keeps in its own Cfg order field.
		/// </summary>
		private List<AccountTitleData> listData = new List<AccountTitleData>();  
		/// Get-接什僅伉
		public uint count {
			get { return (uint)listData.Count; }
		}

		/// <summary>
		/// Filled only by mergeread and emptied by mergeclear. Only mergecount and mergegetByOrder
		/// read it, and write does not save it.
		/// </summary>
		private List<AccountTitleData> mergelistData = new List<AccountTitleData>();  
		/// Get-接什僅伉
		public uint mergecount {
			get { return (uint)mergelistData.Count; }
		}

		//----------------------------------------------------
		// 潮撞塋
		public AccountTitleMgr() {
			idCount = 0;
			mergeidCount = 0;
		}

		//----------------------------------------------------
		/// 耽孱僕坿階遏仇
		/// 
		public int mergeclear( out String errMsg, out String logMsg ) {
			errMsg = "";
			logMsg = "";
			
			// Resetting the list here lets the next mergeread start from empty instead of
			// appending to earlier merge data.
			mergeidCount = 0;
			mergelistData.Clear();
			return 0;
		}

		//----------------------------------------------------
		/// 耽孱僕坿階梓紗陣汽胎蛍
		/// 
		public int add( 
			out String errMsg, out String logMsg, 
			String name,
			String keyword,
			bool useCash,
			bool usePettyCash,
			bool useCredit,
			bool useCreditSales,
			bool usePayable,
			int dispBPArea
		) {

			errMsg = "";
			logMsg = "";

			// dispBPArea 峭窃
			int payableDispBPArea;
			// The payable tab gets its own area value derived from dispBPArea: 2 stays 2, 0
			// becomes 1, and any other value, such as 1, becomes 0. The other four tabs store
			// dispBPArea unchanged.
			if ( dispBPArea == 2 ) {
				payableDispBPArea = 2;
			}
			else if ( dispBPArea == 0 ) {
				payableDispBPArea = 1;
			}
			else {
				payableDispBPArea = 0;
			}

			AccountTitleData data =  new AccountTitleData();
			data.name    = name;
			data.keyword = keyword;
			data.intendTab = false;

			data.memoList = "";

			// count is read before the Add below, so in every tab the new title's order equals the
			// number of titles already present. With three titles it gets order 3 and lands last.
			data.CfgCash.order = count;
			data.CfgCash.use   = useCash;
			data.CfgCash.dispBPArea  = dispBPArea;
			data.CfgPettyCash.order = count;
			data.CfgPettyCash.use   = usePettyCash;
			data.CfgPettyCash.dispBPArea  = dispBPArea;
			data.CfgCredit.order = count;
			data.CfgCredit.use   = useCredit;
			data.CfgCredit.dispBPArea  = dispBPArea;
			data.CfgCreditSales.order = count;
			data.CfgCreditSales.use   = useCreditSales;
			data.CfgCreditSales.dispBPArea  = dispBPArea;
			data.CfgPayable.order = count;
			data.CfgPayable.use   = usePayable;
			data.CfgPayable.dispBPArea  = payableDispBPArea;

			// Ids come from idCount, which add increments and write saves with the list, so
			// numbering continues after a reload.
			data.id = idCount;
			idCount++;
			listData.Add( data );

			Change = true;
			return 0;
		}
		
		//----------------------------------------------------
		/// 耽孱僕坿階遏仇
		/// 
		public int delete( out String errMsg, out String logMsg, uint id ) {
			errMsg = "";
			logMsg = "";
			int pos;

			// When no title has this id, listCheck returns 3 and the method returns 3 without
			// changing anything.
			int ret = listCheck( id, out pos );
			if ( ret == 3 ) {   
				return 3;
			}

			AccountTitleData targetdata =  new AccountTitleData();
			AccountTitleData data =  new AccountTitleData();
			// The removed title is kept so its order in each tab can be used to close the gap it
			// leaves.
			targetdata = listData[pos];
			listData.RemoveAt( pos );

			// count already reflects the shorter list here. In each tab, every remaining title
			// ordered after the removed one moves up by one. With orders 0, 1, 2, 3 and the title
			// at 2 removed, the title at 3 becomes 2, so orders stay contiguous from 0.
			for ( int i = 0; i < count; i++ ) {
				data = listData[i];

				if ( targetdata.CfgCash.order <= listData[i].CfgCash.order ) {
					data.CfgCash.order--;
				}
				if ( targetdata.CfgPettyCash.order <= listData[i].CfgPettyCash.order ) {
					data.CfgPettyCash.order--;
				}
				if ( targetdata.CfgCredit.order <= listData[i].CfgCredit.order ) {
					data.CfgCredit.order--;
				}
				if ( targetdata.CfgCreditSales.order <= listData[i].CfgCreditSales.order ) {
					data.CfgCreditSales.order--;
				}
				if ( targetdata.CfgPayable.order <= listData[i].CfgPayable.order ) {
					data.CfgPayable.order--;
				}

				// listData[i] returns a copy of the struct, so the decremented copy has to be
				// stored back. The comparisons above use the stored values, not the copy being
				// changed.
				listData[i] = data;
			}

			Change = true;

			return 0;
		}

		//----------------------------------------------------
		/// 耽孱僕坿階垢の擬
		///
		public int change( 
			out String errMsg, out String logMsg, 
			uint id, 
			String name,
			String keyword,
			bool useCash,
			bool usePettyCash,
			bool useCredit,
			bool useCreditSales,
			bool usePayable,
			int dispBPArea
		) {

			errMsg = "";
			logMsg = "";

			// dispBPArea 峭窃
			int payableDispBPArea;
			// This is the same payable area mapping as in add.
			if ( dispBPArea == 2 ) {
				payableDispBPArea = 2;
			}
			else if ( dispBPArea == 0 ) {
				payableDispBPArea = 1;
			}
			else {
				payableDispBPArea = 0;
			}

			AccountTitleData data =  new AccountTitleData();
			int pos;

			int ret = listCheck( id, out pos );
			if ( ret == 3 ) {
				return 3;
			}

			// Only name, keyword and each tab's use flag and area value are replaced. The title's
			// id, orders, intendTab, tabKind and memoList keep their stored values.
			data = listData[pos];

			data.name  = name;
			data.keyword = keyword;
			data.CfgCash.use = useCash;
			data.CfgCash.dispBPArea  = dispBPArea;
			data.CfgPettyCash.use = usePettyCash;
			data.CfgPettyCash.dispBPArea  = dispBPArea;
			data.CfgCredit.use = useCredit;
			data.CfgCredit.dispBPArea  = dispBPArea;
			data.CfgCreditSales.use = useCreditSales;
			data.CfgCreditSales.dispBPArea  = dispBPArea;
			data.CfgPayable.use = usePayable;
			data.CfgPayable.dispBPArea  = payableDispBPArea;


			listData[pos] = data;

			Change = true;
			return 0;
		}

		//----------------------------------------------------
		/// id謹異毅仟禿耽孱僕坿階窃黍
		///
		public int getById( out String errMsg, out String logMsg, out AccountTitleData data, uint id ) {
			errMsg = "";
			logMsg = "";

			int pos;
			// data is set to a default struct first, so a caller gets an empty record together
			// with the return value 3 when the id is not found.
			data = new AccountTitleData();

			int ret = listCheck( id, out pos );
			if ( ret == 3 ) {
				return 3;
			}

			data = listData[pos];
			return 0;
		}
		
		//----------------------------------------------------
		/// 隔曳異毅仟禿耽孱僕坿階窃黍
		///
		public int getByOrder( out String errMsg, out String logMsg, out AccountTitleData data, int tabKind, uint pos ) {
			errMsg = "";
			logMsg = "";
			data = new AccountTitleData();
			
			// Scans the titles for one whose order in the tab chosen by tabKind equals pos, and
			// returns the first match with 0. It returns 3 when nothing matches or when tabKind is
			// not one of the five TAB_KIND values handled.
			for ( int i = 0; i < count; i++ ) {
				switch ( tabKind ) {
				case (int)TAB_KIND.CASH: {
					if ( listData[i].CfgCash.order == pos ) {
						data = listData[i];
						return 0;
					}
					break;
				}
				case (int)TAB_KIND.PETTY_CASH: {
					if ( listData[i].CfgPettyCash.order == pos ) {
						data = listData[i];
						return 0;
					}
					break;
				}
				case (int)TAB_KIND.CREDIT: {
					if ( listData[i].CfgCredit.order == pos ) {
						data = listData[i];
						return 0;
					}
					break;
				}
				case (int)TAB_KIND.CREDIT_SALES: {
					if ( listData[i].CfgCreditSales.order == pos ) {
						data = listData[i];
						return 0;
					}
					break;
				}
				case (int)TAB_KIND.PAYABLE: {
					if ( listData[i].CfgPayable.order == pos ) {
						data = listData[i];
						return 0;
					}
					break;
				}
				default: { break; }
				}
			}
			return 3;
		}

		//----------------------------------------------------
		/// 隔曳異毅仟禿耽孱僕坿階窃黍
		///
		public int mergegetByOrder( out String errMsg, out String logMsg, out AccountTitleData data, int tabKind, uint pos ) {
			errMsg = "";
			logMsg = "";
			data = new AccountTitleData();

			// This is the same lookup as getByOrder, but over the merge list loaded by mergeread.
			for ( int i = 0; i < mergecount; i++ ) {
				switch ( tabKind ) {
				case (int)TAB_KIND.CASH: {
					if ( mergelistData[i].CfgCash.order == pos ) {
						data = mergelistData[i];
						return 0;
					}
					break;
				}
				case (int)TAB_KIND.PETTY_CASH: {
					if ( mergelistData[i].CfgPettyCash.order == pos ) {
						data = mergelistData[i];
						return 0;
					}
					break;
				}
				case (int)TAB_KIND.CREDIT: {
					if ( mergelistData[i].CfgCredit.order == pos ) {
						data = mergelistData[i];
						return 0;
					}
					break;
				}
				case (int)TAB_KIND.CREDIT_SALES: {
					if ( mergelistData[i].CfgCreditSales.order == pos ) {
						data = mergelistData[i];
						return 0;
					}
					break;
				}
				case (int)TAB_KIND.PAYABLE: {
					if ( mergelistData[i].CfgPayable.order == pos ) {
						data = mergelistData[i];
						return 0;
					}
					break;
				}
				default: { break; }
				}
			}
			return 3;
		}

		//----------------------------------------------------
		/// storeTabKind異毅仟禿耽孱僕坿階窃黍
		///
		///     肝圄徨鮫, 茅負屈曝徨秀吶壓峽
		///
		public int getByTabKind( out String errMsg, out String logMsg, out AccountTitleData data, int tabKind ) {
			errMsg = "";
			logMsg = "";

			data = new AccountTitleData();

			for ( int i = 0; i < count; i++ ) {
				// Returns the first title that has intendTab set and a matching tabKind. add
				// always sets intendTab to false and no other method here sets it, so such titles
				// come only from read.
				if ( listData[i].intendTab && listData[i].tabKind == tabKind ) {
					data = listData[i];
					return 0;
				}
			}

			return 3;
		}

		//----------------------------------------------------
		/// memoList爾慌
		///
		public int setMemoList( out String errMsg, out String logMsg, uint id, String memoList ) {
			errMsg = "";
			logMsg = "";
			int pos;
			AccountTitleData data =  new AccountTitleData();

			int ret = listCheck( id, out pos );
			if ( ret == 3 ) {
				return 3;
			}

			// The struct is copied out, edited and stored back, because indexing the list yields a
			// copy.
			data = listData[pos];
			data.memoList = memoList;
			listData[pos] = data;

			Change = true;
			return 0;
		}

		//----------------------------------------------------
		/// 順崔欺送
		///
		public int changeOrder( out String errMsg, out String logMsg, uint id_1, uint id_2, int tabKind ) {
			errMsg = "";
			logMsg = "";

			int pos1;
			int pos2;
			int ret;
			uint workOrder;
			AccountTitleData targetData1 = new AccountTitleData();
			AccountTitleData targetData2 = new AccountTitleData();

			// Both ids must exist. If either one is missing, the method returns 3 before anything
			// is modified.
			ret = listCheck( id_1, out pos1 );
			if ( ret == 3 ) {
				return 3;
			}
			ret = listCheck( id_2, out pos2 );
			if ( ret == 3 ) {
				return 3;
			}

			targetData1 = listData[pos1];
			targetData2 = listData[pos2];

			// Only the two titles' order values in the chosen tab are swapped; both titles keep
			// their list positions. For example, if A has cash order 0 and B has cash order 2,
			// afterwards A has 2 and B has 0. For any other tabKind both records are stored back
			// unchanged, and Change is still set.
			switch ( tabKind ) {
			case (int)TAB_KIND.CASH: {
				workOrder = listData[pos2].CfgCash.order;
				targetData2.CfgCash.order = listData[pos1].CfgCash.order;
				targetData1.CfgCash.order = workOrder;
				break;
			}
			case (int)TAB_KIND.PETTY_CASH: {
				workOrder = listData[pos2].CfgPettyCash.order;
				targetData2.CfgPettyCash.order = listData[pos1].CfgPettyCash.order;
				targetData1.CfgPettyCash.order = workOrder;
				break;
			}
			case (int)TAB_KIND.CREDIT: {
				workOrder = listData[pos2].CfgCredit.order;
				targetData2.CfgCredit.order = listData[pos1].CfgCredit.order;
				targetData1.CfgCredit.order = workOrder;
				break;
			}
			case (int)TAB_KIND.CREDIT_SALES: {
				workOrder = listData[pos2].CfgCreditSales.order;
				targetData2.CfgCreditSales.order = listData[pos1].CfgCreditSales.order;
				targetData1.CfgCreditSales.order = workOrder;
				break;
			}
			case (int)TAB_KIND.PAYABLE: {
				workOrder = listData[pos2].CfgPayable.order;
				targetData2.CfgPayable.order = listData[pos1].CfgPayable.order;
				targetData1.CfgPayable.order = workOrder;
				break;
			}
			default: { break; }
			}
			// If id_1 equals id_2, pos1 equals pos2 and the same record is stored back unchanged.
			listData[pos1] = targetData1;
			listData[pos2] = targetData2;
			Change = true;
			return 0;
		}

		//----------------------------------------------------
		/// 眉槻, 荏恬葎牌匯句actdt
		///
		///     id      बX ID
		///     List<AccountTitleData>
		///         List<Value> 
		///
		public int write( out String errMsg, out String logMsg, BinaryWriter writeFile ) {
			errMsg = "";
			logMsg = "";

			// 寄匯
			writeFile.Write( idCount );
			// The header is idCount followed by the title count, then each record in list order.
			// read and mergeread expect exactly this layout.
			writeFile.Write( count );
			// 浜哈撚隠
			foreach (AccountTitleData data in listData) {
				data.write( out errMsg, out logMsg, writeFile );
			}

			// Saving clears the change flag. The merge list is not part of what is written.
			Change = false;
			return 0;
		}
		
		//----------------------------------------------------
		/// 喘僕, 塘沫饗牌匯句actdt邦稜
		///
		///     id      बX ID
		///     List<AccountTitleData>
		///         List<Value> 
		///
		public int read( out String errMsg, out String logMsg, BinaryReader readFile, uint version ) {
			errMsg = "";
			logMsg = "";

			// 寄匯
			idCount = readFile.ReadUInt32();
			// tbl_cnt records are appended to listData without clearing it first, so calling read
			// on a non-empty manager adds to the existing titles.
			uint tbl_cnt = readFile.ReadUInt32();
			for ( int i = 0; i < tbl_cnt; i++ ) {
				AccountTitleData data = new AccountTitleData();
				data.read( out errMsg, out logMsg, readFile, version );
				listData.Add( data );
			}

			return 0;
		}

		//----------------------------------------------------
		/// 喘僕, 塘沫饗牌匯句meract邦稜
		///
		///     id      耽孱僕坿階
		///     List<AccountTitleData>
		///         List<Value> 
		///
		public int mergeread( out String errMsg, out String logMsg, BinaryReader readFile, uint version ) {
			errMsg = "";
			logMsg = "";

			// 寄匯
			mergeidCount = readFile.ReadUInt32();
			// Uses the same layout as read but fills the merge list and its counter. Call
			// mergeclear first to replace the merge list instead of appending to it.
			uint tbl_cnt = readFile.ReadUInt32();
			for (int i = 0; i < tbl_cnt; i++ ) {
				AccountTitleData data = new AccountTitleData();
				data.read( out errMsg, out logMsg, readFile, version );
				mergelistData.Add( data );
			}

			return 0;
		}

		//========================================================
		/// List議脅曳毅峽
		/// 
		private int listCheck( uint id, out int ret_id ) {
			// A linear search by id. It returns 0 with the list index, or 3 with ret_id set to -1
			// when no title has that id; callers check only for 3.
			for (int i = 0; i < count; i++) {
				if ( listData[i].id == id ) {
					ret_id = i;
					return 0;
				}
			}
			ret_id = -1;  // 歌方直鉱
			return 3;
		}
	}
}
