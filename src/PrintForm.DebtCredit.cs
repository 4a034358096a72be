/*
 * Draws one A4 page of the receivable/payable listing for a PrintPageEventArgs callback, laying
 * out up to page_size side-by-side columns, each a rounded card for one record of
 * PrintData.dataDebtCredit. Each card shows a header (ledger kind, customer name, memo, cutoff day
 * and payment terms), followed by 19 rows of date and amount. The shared cursor PrintData.printPos
 * starts at the page's first record and moves forward by one per card drawn, so the next call
 * resumes where this one stopped. PrintData.printPage is compared with the computed page total to
 * decide whether another page follows, and a trial-version watermark is drawn over every page.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Reflection;
using System.Globalization;
using System.Windows.Forms;

namespace ElnoZo
{
	partial class PrintForm : System.Windows.Forms.Form
	{
		//売掛帳A4サイズ
		private bool printDebtCredit_A4(System.Drawing.Printing.PrintPageEventArgs e)
		{
			//------------------------------------------------
			//1ページ毎に表示する数
			//------------------------------------------------
			int page_size = LINE_NUM_DEBT_CREDIT_A4;

			//-------------------------------------
			//表の高さ
			//-------------------------------------
			float headerHeight = 11.0f + 7.3f * 3.0f;			// 見出し部の高さ
			// headerHeight is 11 + 21.9 = 32.9 mm, so the whole table is 32.9 + 7.3 × 19 = 171.6
			// mm, with one 7.3 mm row for each of the 19 date/amount rows.
			float tableHeight = headerHeight + 7.3f * 19.0f;	// 表全体の高さ

			//-------------------------------------
			//線の太さ
			//-------------------------------------
			Pen pen1 = new Pen(System.Drawing.Color.Black, 0.75f);
			Pen pen2 = new Pen(System.Drawing.Color.Black, 0.08f);


			string str;			// 表示文字列一時格納バッファ
			Font fontKind 	= new Font("ＭＳ ゴシック", 5f, FontStyle.Bold, GraphicsUnit.Millimeter);        // フォント
			Font fontName	= new Font("ＭＳ ゴシック", 3f, FontStyle.Bold, GraphicsUnit.Millimeter);
			Font fontCustom = new Font("ＭＳ ゴシック", 4f, FontStyle.Bold, GraphicsUnit.Millimeter);
			Font fontMemo	= new Font("ＭＳ ゴシック", 3.2f, GraphicsUnit.Millimeter);
			Font fontDate	= new Font("ＭＳ ゴシック", 3.3f, FontStyle.Bold, GraphicsUnit.Millimeter);
			SolidBrush brushBlack	= new SolidBrush(System.Drawing.Color.Black);	// ブラシ
			SolidBrush brushGray1	= new SolidBrush(System.Drawing.Color.FromArgb(170, 170, 170));
			SolidBrush brushGray2	= new SolidBrush(System.Drawing.Color.FromArgb(210, 210, 210));
			RectangleF rectangle1;
			// NoWrap keeps each value on a single line inside its cell rectangle; this one
			// StringFormat is reused, so Alignment is set again before every DrawString.
			StringFormat stringFormat1 = new StringFormat(StringFormatFlags.NoWrap);

			// Every coordinate and size below, including the translations, is in millimetres.
			e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Millimeter;      // mm単位に
			//--------------------------
			//位置原点をセット
			//--------------------------
			if (flgPrint)
			{
				// Converts the printable-area left and top offsets to tenths of a millimetre, then
				// divides by -10 to get negative millimetres, moving the origin back so positions
				// are measured from the paper edge and not from the printable margin.
				e.Graphics.TranslateTransform(
					(float)PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Left, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10f,
					(float)PrinterUnitConvert.Convert(printDocument.DefaultPageSettings.PrintableArea.Top, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / -10f);
			}
			// Applies the user's X/Y adjustment in whole millimetres; int.Parse throws if either
			// label does not hold an integer.
			e.Graphics.TranslateTransform(int.Parse(label_AdjustX.Text), int.Parse(label_AdjustY.Text));

			//-------------------------------------
			//全体のページ数
			//-------------------------------------
			int iPageCount = PrintData.dataDebtCredit.Count / page_size;
			// Rounds the page count up: 9 records with page_size 4 gives 9 / 4 = 2, remainder 1,
			// so 3 pages.
			if (PrintData.dataDebtCredit.Count % page_size != 0)
			{
				iPageCount = iPageCount + 1;
			}

			//-------------------------------------
			//現在のページ数     
			//-------------------------------------
			int pageNum = (PrintData.printPos / page_size) + 1;
			



			//-------------------------------------
			//ページの先頭タイトル
			//-------------------------------------
			str = "支払・入金一覧表";
			// The title box is 65 × page_size − 5 mm wide, reaching from the first card's left
			// edge to the last card's right edge (60 mm cards on a 65 mm stride); with 4 cards
			// that is 255 mm.
			float y1 = fontKind.GetHeight(e.Graphics);     // 行高さ取得
				rectangle1 = new RectangleF(
				8.0f+10.0f,					// x
				15.0f, 							// y
				(65.0f-5.0f) * page_size+ 5.0f*(page_size-1),	// 幅
				y1);				// 高さ
				// The title is left-aligned; the page counter further down reuses the same box but
				// right-aligned, so both share one line.
				stringFormat1.Alignment = System.Drawing.StringAlignment.Near;
				e.Graphics.DrawString(
				str,			// 文字列
				fontKind,		// フォント
				brushBlack,		// ブラシ
				rectangle1,		// レクタングル
				stringFormat1);		// 文字列描画フォーマット

			//-------------------------------------
			//ページ数   
			//-------------------------------------
			str = pageNum.ToString ()+ "/" + iPageCount.ToString() + "ﾍﾟｰｼﾞ" ;
			y1 = fontKind.GetHeight(e.Graphics);     // 行高さ取得
				rectangle1 = new RectangleF(
				8.0f+10.0f,					// x
				15.0f, 							// y
				(65.0f-5.0f) * page_size+ 5.0f*(page_size-1),	// 幅
				y1);				// 高さ
				stringFormat1.Alignment = System.Drawing.StringAlignment.Far;
				e.Graphics.DrawString(
				str,			// 文字列
				fontKind,		// フォント
				brushBlack,		// ブラシ
				rectangle1,		// レクタングル
				stringFormat1);		// 文字列描画フォーマット	

			//---------------------------------
			//Loop table per the size
			//---------------------------------

			for (int i = 0; i < page_size && PrintData.printPos < PrintData.dataDebtCredit.Count; i++)
			{
				//---------------------------------------------------------
				//関数 表の枠線を描く
				//---------------------------------------------------------

				//表の枠線を描く(背景のセルをグレーで描く) 外のセル
				drawRoundFillRect(e, brushGray2 , 8.0f+10.0f+(60.0f + 5.0f) * i,   23.0f,   26.0f, tableHeight ,2);
				// The square rectangle shares the right and bottom edges of the rounded left
				// strip, so its inner bottom-right corner at 26 mm is filled square, not rounded.
				e.Graphics.FillRectangle( brushGray2  , (8.0f+10.0f)+(60.0f + 5.0f) * i+2, 23.0f+2, 26.0f-2, tableHeight-2);

				//表の枠線を描く(背景のセルをグレーで描く) 背景のセル(内の右側)
				drawRoundFillRect(e,brushGray1 , 8.0f+10.0f+(60.0f + 5.0f) * i,    23.0f, 60.0f,    headerHeight, 2);
				// Covers the header from 2 mm down to its bottom edge, so only the top corners
				// keep the rounding of the outline.
				e.Graphics.FillRectangle( brushGray1  , 8.0f+10.0f+(60.0f + 5.0f) * i ,   23.0f+2  ,  60.0f, headerHeight-2.0f );

				//表の枠線を描く
				drawRoundRect(e, pen1, 8.0f+10.0f+(60.0f + 5.0f) * i, 23.0f, 60.0f,  tableHeight, 2 );
				// Thin vertical divider at 26 mm, running from under the header to the table
				// bottom, splitting the date column from the amount column.
				e.Graphics.DrawLine ( pen2 , 8.0f+10.0f+(60.0f + 5.0f) * i +26.0f , 23.0f+headerHeight , 8.0f+10.0f+(60.0f + 5.0f) * i +26.0f ,  23.0f+tableHeight);
                          
                //横罫を描く
				e.Graphics.DrawLine ( pen1 , 8.0f+10.0f+(60.0f + 5.0f) * i , 23.0f+11.0f , 8.0f+10.0f+(60.0f + 5.0f)* i +60.0f , 23.0f+11.0f );
                         
				//横罫を描く
				for (int k = 1; k <= LINE_NUM_SEARCH_A4; k++)
				{
					// Thin rules 7.3 mm apart below the 11 mm name band, the count set by
					// LINE_NUM_SEARCH_A4.
					e.Graphics.DrawLine ( pen2 , 8.0f+10.0f+(60.0f + 5.0f) * i , 23.0f+11.0f+7.3f*k , 8.0f+10.0f+(60.0f + 5.0f) * i +60.0f , 23.0f+11.0f+7.3f*k  );
				}
			

				// The ledger kind picks the header label; any other kind leaves it blank.
				int iKind = PrintData.dataDebtCredit[PrintData.printPos].tabData.kind;
				switch (iKind)
				{
					case (int)TAB_KIND.CREDIT_SALES:		//売掛帳
						str = "売掛帳";
						break;
					case (int)TAB_KIND.PAYABLE:		//買掛帳
						str = "買掛帳";
						break;
					default:
						str = "";
						break;
				}
				float y2 = fontName.GetHeight(e.Graphics);     // 行高さ取得
				rectangle1 = new RectangleF(
					8.0f+10.0f+1.0f+(60.0f + 5.0f) * i,				// x
					23.0f+1.0f, 							// y
					60.0f,	// 幅
					y2);				// 高さ
				stringFormat1.Alignment = System.Drawing.StringAlignment.Near;
				e.Graphics.DrawString(
					str,			// 文字列
					fontName,		// フォント
					brushBlack,		// ブラシ
					rectangle1,		// レクタングル
					stringFormat1);		// 文字列描画フォーマット

				//得意先名称
				str = PrintData.dataDebtCredit[PrintData.printPos].tabData.name;
				float y3 = fontCustom.GetHeight(e.Graphics);     // 行高さ取得
				// Bottom-aligns the name 1 mm above the rule at 11 mm, whatever the font height.
				rectangle1 = new RectangleF(
					8.0f+10.0f+1.0f+(60.0f + 5.0f) * i,				// x
					23.0f+11.0f-y3-1.0f, 							// y
					60.0f,	// 幅
					y3);				// 高さ
				stringFormat1.Alignment = System.Drawing.StringAlignment.Near;
				e.Graphics.DrawString(
					str,			// 文字列
					fontCustom,		// フォント
					brushBlack,		// ブラシ
					rectangle1,		// レクタングル
					stringFormat1);		// 文字列描画フォーマット


				//備考
				str = PrintData.dataDebtCredit[PrintData.printPos].tabData.memo;
				float y4 = fontMemo.GetHeight(e.Graphics);     // 行高さ取得
				rectangle1 = new RectangleF(
					8.0f+10.0f+1.0f+(60.0f + 5.0f) * i,			// x
					23.0f+11.0f+7.3f-y4-1.0f, 							// y
					60.0f,	// 幅
					y4);				// 高さ
				stringFormat1.Alignment = System.Drawing.StringAlignment.Near;
				e.Graphics.DrawString(
					str,			// 文字列
					fontMemo,		// フォント
					brushBlack,		// ブラシ
					rectangle1,		// レクタングル
					stringFormat1);		// 文字列描画フォーマット
				
				//締め日
				int iCutoffDate = PrintData.dataDebtCredit[PrintData.printPos].tabData.cutoffDate;
				// A stored cutoff of 1 means month end; any other value is shown one lower, e.g.
				// 21 prints "20日締め".
				if (iCutoffDate != 1){
					iCutoffDate = iCutoffDate - 1;
					str = iCutoffDate.ToString () + "日";
				}
				else{
					str = "月末";					
				}
				str = str + "締め";
				float y5 = fontDate.GetHeight(e.Graphics);     // 行高さ取得
				rectangle1 = new RectangleF(
					8.0f+10.0f+1.0f+(60.0f + 5.0f) * i,			// x
					23.0f+11.0f+7.3f*2.0f-y5-1.0f, 							// y
					60.0f,	// 幅
					y5);				// 高さ
				stringFormat1.Alignment = System.Drawing.StringAlignment.Near;
				e.Graphics.DrawString(
					str,			// 文字列
					fontDate,		// フォント
					brushBlack,		// ブラシ
					rectangle1,		// レクタングル
					stringFormat1);		// 文字列描画フォーマット

				//回収日・入金日
				switch (PrintData.dataDebtCredit[PrintData.printPos].tabData.payMonth)
				{
					// No default: an unmatched value leaves str holding the cutoff text built
					// above.
					case (int)PAYMONTH.NOW:
						str = "当月";
						break;
					case (int)PAYMONTH.AFTER_1:
						str = "翌月";
						break;
					case (int)PAYMONTH.AFTER_2:
						str = "翌々月";
						break;
					case (int)PAYMONTH.AFTER_3:
						str = "３ヵ月後";
						break;
					case (int)PAYMONTH.AFTER_4:
						str = "４ヵ月後";
						break;
					case (int)PAYMONTH.AFTER_5:
						str = "５ヵ月後";
						break;
					case (int)PAYMONTH.AFTER_6:
						str = "６ヵ月後";
						break;
				}

				// A payDate of 0 means month end; the suffix follows the kind, e.g. AFTER_1, 25,
				// credit sales gives "翌月 25日回収".
				str = str + " " + (PrintData.dataDebtCredit[PrintData.printPos].tabData.payDate == 0 ? "末" : PrintData.dataDebtCredit[PrintData.printPos].tabData.payDate.ToString() + "日") + (PrintData.dataDebtCredit[PrintData.printPos].tabData.kind == (int)TAB_KIND.CREDIT_SALES  ?  "回収" : "払い");
				float y6 = fontDate.GetHeight(e.Graphics);     // 行高さ取得
				rectangle1 = new RectangleF(
					8.0f+10.0f+1.0f+(60.0f + 5.0f) * i,			// x
					23.0f+11.0f+7.3f*3.0f-y6-1.0f, 							// y
					60.0f,	// 幅
					y6);				// 高さ
				stringFormat1.Alignment = System.Drawing.StringAlignment.Near;
				e.Graphics.DrawString(
					str,			// 文字列
					fontDate,		// フォント
					brushBlack,		// ブラシ
					rectangle1,		// レクタングル
					stringFormat1);		// 文字列描画フォーマット

				//回収日・入金額表示
				for (int j = 0; j < 19; j++)
				{

					//ベースとなる和暦の情報を取得
					if (optiondataset.dspCalendarChange)
					{
						//和暦を取得
						var s = new DateTime(int.Parse(PrintData.dataDebtCredit[PrintData.printPos].payDate[j].Substring(0, 4)),
							int.Parse(PrintData.dataDebtCredit[PrintData.printPos].payDate[j].Substring(5, 2)),
							int.Parse(PrintData.dataDebtCredit[PrintData.printPos].payDate[j].Substring(8, 2))
						);
						// The date was parsed from fixed positions (year 0–3, month 5–6, day 8–9),
						// so each payDate entry must follow that layout when the era display is
						// on.
						var culture = new CultureInfo("ja-JP", true);
						culture.DateTimeFormat.Calendar = new JapaneseCalendar();

						var jpDate2 = new System.Globalization.DateTimeFormatInfo();
						jpDate2 = culture.DateTimeFormat;
						jpDate2.Calendar = culture.DateTimeFormat.Calendar;

						// Reads the non-public AbbreviatedEnglishEraNames property by reflection
						// to get a short era prefix for each era.
						var method = jpDate2.GetType();
						var pi = method.GetProperty("AbbreviatedEnglishEraNames",
							BindingFlags.Instance | BindingFlags.NonPublic);

						string[] eraMixed = null;
						eraMixed = (string[])pi.GetValue(jpDate2, null);
						int era = jpDate2.Calendar.GetEra(s);
						// GetEra numbers eras from 1, so era − 1 indexes the prefix array.
						string strEra = eraMixed[era - 1];
						// The era year is printed as two digits after the prefix, in the
						// Japanese-calendar culture.
						str = strEra + s.ToString("yy/MM/dd", culture);
					}
					else
					{
						//文字列をそのまま
 						str = PrintData.dataDebtCredit[PrintData.printPos].payDate[j];
					}
					// Row j's cell ends 1 mm above the rule at 7.3 × (j + 1) mm below the header,
					// so text sits on the row's bottom line; width 26 mm fits the date column.
					rectangle1 = new RectangleF(
						8.0f+10.0f+1.0f+(60.0f + 5.0f) * i,			// x
						23.0f+headerHeight+7.3f*(j+1)-y6-1.0f, 						// y
						 26.0f,	// 幅
						y6);				// 高さ
					stringFormat1.Alignment = System.Drawing.StringAlignment.Near;
					e.Graphics.DrawString(
						str,			// 文字列
						fontDate,		// フォント
						brushBlack,		// ブラシ
						rectangle1,		// レクタングル
						stringFormat1);		// 文字列描画フォーマット
					//金額
					str = PrintData.dataDebtCredit[PrintData.printPos].totalMonth[j];
					// The amount cell runs from the divider at 26 mm to 1 mm before the card's
					// right edge (33 mm wide) and is right-aligned.
					rectangle1 = new RectangleF(
						8.0f+10.0f+26.0f+(60.0f + 5.0f) * i,			// x					
						23.0f+headerHeight+7.3f*(j+1)-y6-1.0f, 						// y
						 (60.0f) - (26.0f) -1.0f,	// 幅
						y6);				// 高さ
					stringFormat1.Alignment = System.Drawing.StringAlignment.Far;
					e.Graphics.DrawString(
						str,			// 文字列
						fontDate,		// フォント
						brushBlack,		// ブラシ
						rectangle1,		// レクタングル
						stringFormat1);		// 文字列描画フォーマット
				}
				// Moves on to the next record; the loop also ends early once the data runs out, so
				// the last page may hold fewer cards.
				PrintData.printPos++;
			}
			
			
			//体験版表示
			using (Font fontWorkingcopy = new Font("ＭＳ ゴシック", 30f, GraphicsUnit.Millimeter))
			{
				// Bottom of the watermark sits at 105 mm, the vertical middle of a 210 mm-high
				// landscape A4 sheet, centred across its 297 mm width.
				float y9 = fontWorkingcopy.GetHeight(e.Graphics);
				RectangleF rectangle2 = new RectangleF(
					0f,						// x
					105f - y9,					// y
					297f,					// 幅
					y9);					// 高さ
				stringFormat1.Alignment = System.Drawing.StringAlignment.Center;
				e.Graphics.DrawString(
					"体 験 版",
					fontWorkingcopy,		// フォント
					new SolidBrush(System.Drawing.Color.Gray),	// ブラシ
					rectangle2,				// レクタングル
					stringFormat1);			// 文字列描画フォーマット
			}
			
			// 次ページ印刷の必要があるか
			if (PrintData.printPage == iPageCount)
				return false;
			// true tells the caller another page remains; false is returned once the page just
			// drawn equals the total page count.
			PrintData.printPage++;			// 印刷ページ数をインクリメント
			return true;
			
		}
		
		
	}
}
