using System.Windows.Forms;
using CompLib;

namespace ElnoZo
{
	/// <summary>
	/// フォームの入力系状態
	/// </summary>
	internal enum FORM_STATE_INPUT
	{
		/// <summary>新規入力系画面</summary>
		INPUT = 0,
		/// <summary>修正入力系状態</summary>
		CHANGE,
		/// <summary>検索系状態</summary>
		SEARCH,
	}

	/// <summary>
	/// フォームのメイン画面の状態
	/// </summary>
	internal enum FORM_STATE_MAIN
	{
		/// <summary>ファイルオープン待状態</summary>
		WAIT_FILE_OPEN = 0,
		/// <summary>現預金表示状態　</summary>
		VIEW_CASH,
		/// <summary>小口現金表示状態</summary>
		VIEW_PETTY_CASH,
		/// <summary>クレジット表示状態</summary>
		VIEW_CREDIT,
		/// <summary>売掛金表示状態</summary>
		VIEW_CREDIT_SALES,
		/// <summary>買掛金表示状態</summary>
		VIEW_PAYABLE,
		/// <summary>検索結果表示状態</summary>
		VIEW_SEARCH_RESULTS
	};

	/// <summary>
	/// 金銭入力の場所
	/// </summary>
	internal enum MONEY_INPUT_SIDE
	{
		/// <summary>収入サイド</summary>
		INCOME = 0,
		/// <summary>支出サイド </summary>
		OUTGO,
		/// <summary>両サイド </summary>
		BOTH,
	};

}
