/*
 * Holds the tax category master: each entry carries an id, a name, a rate in percent and a
 * rounding method, and the manager keeps the entries in a list along with the next id to issue.
 * The manager's write stores the next id, then the entry count, then each entry field by field,
 * and read consumes exactly that sequence, so the two must change together. Lookups and I/O return
 * 0 on success, and getById returns 3 when no entry matches.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElnoZo {

	//========================================================
	/// TaxingDistrictData 構造体（課税区分）
	///
	public struct TaxingDistrictData {
		/// 内部ID
		public uint    id;
		/// 名称
		public String name;
		/// 税率（%）
		public decimal rate;
		/// 端数計算方法 0:切捨て 1:切上げ 2:四捨五入
		public int roundingOff;

		//----------------------------------------------------
		/// 書き込み
		///
		public int write( out String errMsg, out String logMsg, BinaryWriter writeFile ) {
			errMsg = "";
			logMsg = "";

			writeFile.Write( id );
			// The name is XOR-scrambled before writing, and read passes it through the same call
			// to restore it.
			writeFile.Write( CompLib.StrConv.encryptionXor( name ) );
			writeFile.Write( rate );
			writeFile.Write( roundingOff );

			return 0;
		}

		//----------------------------------------------------
		/// 読み込み
		///
		public int read( out String errMsg, out String logMsg, BinaryReader readFile, uint version ) {
			errMsg = "";
			logMsg = "";

			id = readFile.ReadUInt32();
			name = CompLib.StrConv.encryptionXor( readFile.ReadString() );
			rate = readFile.ReadDecimal();
			roundingOff = readFile.ReadInt32();

			return 0;
		}
	}

	//========================================================
	/// TaxingDistrictMgr 課税区分マスタ
	///
	public class TaxingDistrictMgr {
		// 次の内部ID
		private uint idCount;
		// 変更フラグ
		private bool Change;
		/// Get-変更有無
		public bool isChanged {
			get { return Change; }
		}

		private List<TaxingDistrictData> listData = new List<TaxingDistrictData>();

		//----------------------------------------------------
		/// idから課税区分を取得
		///
		public int getById( out String errMsg, out String logMsg, out TaxingDistrictData data, uint id ) {
			errMsg = "";
			logMsg = "";

			data = new TaxingDistrictData();

			foreach ( TaxingDistrictData d in listData ) {
				if ( d.id == id ) {
					data = d;
					return 0;
				}
			}
			// When nothing is found, data stays a default entry with id 0 and a null name.
			return 3;
		}

		//----------------------------------------------------
		/// 書き込み
		///
		public int write( out String errMsg, out String logMsg, BinaryWriter writeFile ) {
			errMsg = "";
			logMsg = "";

			writeFile.Write( idCount );
			writeFile.Write( (uint)listData.Count );
			foreach ( TaxingDistrictData data in listData ) {
				data.write( out errMsg, out logMsg, writeFile );
			}

			// Writing clears the change flag, so isChanged reports false right after a save.
			Change = false;
			return 0;
		}

		//----------------------------------------------------
		/// 読み込み
		///
		public int read( out String errMsg, out String logMsg, BinaryReader readFile, uint version ) {
			errMsg = "";
			logMsg = "";

			idCount = readFile.ReadUInt32();
			uint tbl_cnt = readFile.ReadUInt32();
			// Entries are appended to whatever listData already holds, and the count read just
			// before bounds the loop.
			for ( int i = 0; i < tbl_cnt; i++ ) {
				TaxingDistrictData data = new TaxingDistrictData();
				data.read( out errMsg, out logMsg, readFile, version );
				listData.Add( data );
			}

			return 0;
		}
	}
}
