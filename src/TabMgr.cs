/*
 * Keeps the list of tabs (each with a kind, name, initial balance, memo and three date-related
 * integers) and saves and loads it in binary form. Unlike account titles, a tab's display order is
 * simply its position in the list, so reordering swaps list entries and lookups by order index the
 * list directly. Edits set a change flag that write clears. A separate merge list is loaded by
 * mergeread and is only read back through mergegetByOrder. Methods return 0 on success and 3 when
 * the id or position is not found.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElnoZo {

	//========================================================
	/// TabData 構収休体
	///
	public struct TabData {
		/// 休体域句
		public uint    id;   
		/// 麗央
		public int kind;
		/// 兆慌
		public String name;
		/// 兆慌
		public decimal initialBalance;
		/// 芙乂
		public String memo;
		/// 芙乂
		public int cutoffDate;
		/// 芙乂
		public int payMonth;
		/// 芙乂
		public int payDate;

		//----------------------------------------------------
		/// 眉槻賦佩会繁歌方
		///
		public int write( out String errMsg, out String logMsg, BinaryWriter writeFile ) {
			errMsg = "";
			logMsg = "";
			
			// Fields are written in the order id, kind, name, initialBalance, memo, cutoffDate,
			// payMonth, payDate. read must follow exactly the same order.
			writeFile.Write( id );
			writeFile.Write( kind );
			// name and memo are passed through CompLib.StrConv.encryptionXor here, and read
			// applies the same call after reading them.
			writeFile.Write( CompLib.StrConv.encryptionXor( name ) );
			// BinaryWriter stores a decimal as 16 bytes, which ReadDecimal reads back.
			writeFile.Write( initialBalance );
			writeFile.Write( CompLib.StrConv.encryptionXor( memo ) );
			writeFile.Write( cutoffDate );
			writeFile.Write( payMonth );
			writeFile.Write( payDate );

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
			kind = readFile.ReadInt32();
			name = CompLib.StrConv.encryptionXor( readFile.ReadString() );
			initialBalance = readFile.ReadDecimal();
			memo = CompLib.StrConv.encryptionXor( readFile.ReadString() );
			cutoffDate = readFile.ReadInt32();
			payMonth = readFile.ReadInt32();
			payDate  = readFile.ReadInt32();

			return 0;
		}
	}

	//========================================================
	/// TabMgr 叟
	///
	public class TabMgr {
		// 狛しい InternalID
		private uint idCount;   
		// 狛しい InternalID( 耽孱喘僕坿階 )
		private uint mergeidCount;   
		// 掲激祥頭塀
		private bool Change;
		/// Get-接什僅伉
		public bool isChanged {
			// Set by each successful add, delete, change and changeOrder, and cleared only by
			// write.
			get { return Change; }
		}

		/// <summary>
		/// A tab's position in this list is its display order. getByOrder and changeOrder work
		/// directly on these indexes.
		/// </summary>
		private List<TabData> listData = new List<TabData>();  
		/// Get-接什僅伉
		public uint count {
			get { return (uint)listData.Count; }
		}

		/// <summary>
		/// Filled by mergeread, emptied by mergeclear, and never written out.
		/// </summary>
		private List<TabData> mergelistData = new List<TabData>();  
		/// Get-接什僅伉
		public uint mergecount {
			get { return (uint)mergelistData.Count; }
		}

		//----------------------------------------------------
		// 潮撞塋
		public TabMgr() {
			idCount = 0;
			mergeidCount = 0;
		}

		//----------------------------------------------------
		/// 耽孱僕坿階遏仇
		/// 
		public int mergeclear( out String errMsg, out String logMsg ) {
			errMsg = "";
			logMsg = "";
			
			mergeidCount = 0;
			mergelistData.Clear();
			return 0;
		}

		//----------------------------------------------------
		/// 耽孱僕坿階梓紗陣汽胎蛍
		/// 
		public int add( 
			out String errMsg, out String logMsg, 
			int kind, 
			String name, 
			decimal initialBalance, 
			String memo, 
			int cutoffDate, int payMonth, int payDate
		) {
			errMsg = "";
			logMsg = "";
			TabData data =  new TabData();
			data.kind    = kind;
			data.name    = name;
			data.initialBalance = initialBalance;
			data.memo  = memo;
			data.cutoffDate = cutoffDate;
			data.payMonth = payMonth;
			data.payDate = payDate;

			// The id comes from idCount, which write saves, so ids keep rising across save and
			// load.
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

			int ret = listCheck( id, out pos );
			if ( ret == 3 ) {   
				return 3;
			}
			// Removing an entry shifts every later tab up one position, which is its display
			// order, so nothing else needs adjusting.
			listData.RemoveAt( pos );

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
			decimal initialBalance,
			String memo,
			int cutoffDate, int payMonth, int payDate
		) {
			errMsg = "";
			logMsg = "";
			TabData data =  new TabData();
			int pos;

			int ret = listCheck( id, out pos );
			if ( ret == 3 ) {
				return 3;
			}

			// kind and id are kept; only the editable fields are replaced before the copy is
			// stored back.
			data = listData[pos];
			data.name  = name;
			data.initialBalance  = initialBalance;
			data.memo  = memo;
			data.cutoffDate = cutoffDate;
			data.payMonth = payMonth;
			data.payDate = payDate;
			listData[pos] = data;

			Change = true;
			return 0;
		}

		//----------------------------------------------------
		/// id謹異毅仟禿耽孱僕坿階窃黍
		///
		public int getById( out String errMsg, out String logMsg, out TabData data, uint id ) {
			errMsg = "";
			logMsg = "";

			int pos;
			data = new TabData();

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
		public int getByOrder( out String errMsg, out String logMsg, out TabData data, uint pos ) {
			errMsg = "";
			logMsg = "";

			data = new TabData();

			// pos is a list index. Any value at or past count returns 3 with an empty record.
			if ( pos >= count ) {
				return 3;
			}

			data = listData[(int)pos];
			return 0;
		}

		//----------------------------------------------------
		/// 隔曳異毅仟禿耽孱僕坿階窃黍
		///
		public int mergegetByOrder( out String errMsg, out String logMsg, out TabData data, uint pos ) {
			errMsg = "";
			logMsg = "";

			data = new TabData();

			// The same index check as getByOrder, applied to the merge list.
			if ( pos >= mergecount ) {
				return 3;
			}

			data = mergelistData[(int)pos];
			return 0;
		}

		//----------------------------------------------------
		/// 順崔欺送
		///
		public int changeOrder( out String errMsg, out String logMsg, uint id_1, uint id_2 ) {
			errMsg = "";
			logMsg = "";
			int pos1;
			int pos2;
			int ret;

			ret = listCheck( id_1, out pos1 );
			if ( ret == 3 ) {
				return 3;
			}
			ret = listCheck( id_2, out pos2 );
			if ( ret == 3 ) {
				return 3;
			}

			// Swapping the two entries exchanges their display positions. For example, the tabs at
			// positions 0 and 2 trade places while the tab at 1 stays put. Equal ids leave the
			// list as it was.
			TabData workData = new TabData();
			workData = listData[pos2];
			listData[pos2] = listData[pos1];
			listData[pos1] = workData;

			Change = true;
			return 0;
		}


		//----------------------------------------------------
		/// 尖曝厘峭窃黍
		///
		public int getCashData( out String errMsg, out String logMsg, out TabData data ) {
			errMsg = "";
			logMsg = "";

			data = new TabData();

			// Returns the first tab whose kind is TAB_KIND.CASH, or 3 with an empty record when
			// there is none.
			for ( int i = 0; i < count; i++ ) {
				if ( listData[i].kind == (int)TAB_KIND.CASH ) {
					data = listData[i];
					return 0;
				}
			}

			return 3;
		}

		//----------------------------------------------------
		/// 眉槻, 荏恬葎牌匯句kcdt
		///
		///     id      بX ID
		///     List<TabData>
		///         List<Value> 
		///
		public int write( out String errMsg, out String logMsg, BinaryWriter writeFile ) {
			errMsg = "";
			logMsg = "";

			// 寄匯
			writeFile.Write( idCount );
			// The header is idCount followed by the tab count, then each record in list order.
			// This is the layout that read and mergeread parse.
			writeFile.Write( count );
			// 浜哈撚隠
			foreach (TabData data in listData) {
				data.write( out errMsg, out logMsg, writeFile );
			}

			Change = false;
			return 0;
		}
		
		//----------------------------------------------------
		/// 喘僕, 塘沫饗牌匯句kcdt邦稜
		///
		///     id      بX ID
		///     List<TabData>
		///         List<Value> 
		///
		public int read( out String errMsg, out String logMsg, BinaryReader readFile, uint version ) {
			errMsg = "";
			logMsg = "";

			idCount = readFile.ReadUInt32();
			// Records are appended to listData without clearing it first, and the change flag is
			// left as it was.
			uint tbl_cnt = readFile.ReadUInt32();
			for ( int i = 0; i < tbl_cnt; i++ ) {
				TabData data = new TabData();
				data.read( out errMsg, out logMsg, readFile, version );
				listData.Add( data );
			}

			return 0;
		}

		//----------------------------------------------------
		/// 喘僕, 塘沫饗牌匯句merdt邦稜
		///
		///     id      耽孱僕坿階
		///     List<TabData>
		///         List<Value> 
		///
		public int mergeread( out String errMsg, out String logMsg, BinaryReader readFile, uint version ) {
			errMsg = "";
			logMsg = "";

			mergeidCount = readFile.ReadUInt32();
			// Uses the same layout as read but fills the merge list. mergeclear has to be called
			// first to avoid appending to earlier merge data.
			uint tbl_cnt = readFile.ReadUInt32();
			for (int i = 0; i < tbl_cnt; i++ ) {
				TabData data = new TabData();
				data.read( out errMsg, out logMsg, readFile, version );
				mergelistData.Add( data );
			}

			return 0;
		}

		//========================================================
		/// List議脅曳毅峽
		/// 
		private int listCheck( uint id, out int ret_id ) {
			// A linear search by id. It returns 0 with the index, or 3 with ret_id set to -1 when
			// no tab matches.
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
