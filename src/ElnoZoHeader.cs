using System.Drawing.Printing;
using System.Windows.Forms;

namespace ElnoZo {
/// <summary>
/// Ledger kinds, numbered 0 to 4 without gaps. The explicit values fix each member's integer, so
/// inserting or reordering members would change what any stored or compared number means.
/// </summary>
internal enum TAB_KIND {
	/// <summary>
	/// 現金
	/// </summary>
	CASH = 0,
	/// <summary>
	/// 小口現金
	/// </summary>
	PETTY_CASH = 1,
	/// <summary>
	/// 掛取
	/// </summary>
	CREDIT = 2,
	/// <summary>
	/// 掛売
	/// </summary>
	CREDIT_SALES = 3,
	/// <summary>
	/// 未払金
	/// </summary>
	PAYABLE = 4
};

/// <summary>
/// Print targets, numbered 0 to 4. The values are fixed explicitly, so adding a target at the end
/// keeps existing numbers unchanged.
/// </summary>
internal enum PRINT_STATE {
	/// <summary>
	/// 帳票
	/// </summary>
	TAB = 0,
	/// <summary>
	/// 科目一覧
	/// </summary>
	ACCOUNTTITLE = 1,
	/// <summary>
	/// 年度科目
	/// </summary>
	YEARACCOUNTTITLE = 2,
	/// <summary>
	/// 科目別貸借
	/// </summary>
	DEBT_CREDIT = 3,
	/// <summary>
	/// 検索
	/// </summary>
	SEARCH = 4
};
/// <summary>
/// 全処理の戻り値項目
/// </summary>
internal enum RETURN_NUMS {
	/// <summary>
	/// 成功
	/// </summary>
	SUCCESS = 0,
	/// <summary>
	/// 入力エラー
	/// </summary>
	INPUT_ERROR = 1,
	/// <summary>
	/// 処理失敗
	/// </summary>
	GENERAL_ERROR = 2,
	/// <summary>
	/// データ取得エラー
	/// </summary>
	DATA_GET_ERROR = 3,
	/// <summary>
	/// データ格納エラー
	/// </summary>
	DATA_SET_ERROR = 4,
	/// <summary>
	/// ファイル読込エラー
	/// </summary>
	FILE_READ_ERROR = 5,
	/// <summary>
	/// 一時ファイル書込エラー
	/// </summary>
	TMP_FILE_WRITE_ERROR = 6,
	/// <summary>
	/// ファイルコピーエラー
	/// </summary>
	FILE_COPY_ERROR = 7
}

/// <summary>
/// 四捨五入の設定
/// </summary>
internal enum ROUNDING_OFF {
	/// <summary>
	/// 切捨て
	/// </summary>
	ROUND_DOWN = 0,
	/// <summary>
	/// 切上げ
	/// </summary>
	ROUND_UP = 1,
	/// <summary>
	/// 四捨五入
	/// </summary>
	HALF_ADJUST = 2
};

/// <summary>
/// 支払い月を選択する
/// </summary>
internal enum PAYMONTH {
	/// <summary>
	/// 当月
	/// </summary>
	NOW = 0,
	/// <summary>
	/// 翌月
	/// </summary>
	AFTER_1 = 1,
	/// <summary>
	/// 翌々月
	/// </summary>
	AFTER_2 = 2,
	/// <summary>
	/// ３ヵ月後
	/// </summary>
	AFTER_3 = 3,
	/// <summary>
	/// ４ヵ月後
	/// </summary>
	AFTER_4 = 4,
	/// <summary>
	/// ５ヵ月後
	/// </summary>
	AFTER_5 = 5,
	/// <summary>
	/// ６か月後
	/// </summary>
	AFTER_6 = 6
};
/// <summary>
/// フォントサイズを選択する
/// </summary>
internal enum PRINT_FONT_SIZE {
	/// <summary>
	/// Sizes run from largest to smallest as the value rises. LARGE is 0, so it is also the default
	/// value of an unassigned field of this type.
	/// </summary>
	LARGE = 0,
	MIDDLE = 1,
	SMALL = 2
};
}
