/*
 * Draws a balance-sheet chart onto a Graphics surface: two stacked bar columns, assets on the left
 * and payables on the right, scaled to one shared height, with a color-keyed legend of names and
 * amounts beside each column and totals beneath. BalanceSheet takes two lists of BalanceSheetData,
 * fixes a palette for each side in its constructor, and drawChart does all drawing in one pass.
 * Every position is a fraction of the given width and height, with the width split into 27.3 units
 * and the height into 16, so the layout scales with the target size. Amounts are formatted through
 * StrConv.toCommaMoney.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
namespace CompLib
{
    /// <summary>
    /// 値と名前をペアで管理するデータ
    /// </summary>
    public struct BalanceSheetData
    {
        /// <summary>
        /// Shown in the legend, cut to its first 13 characters when longer.
        /// </summary>
        public string labelX;		/* 名前 */
        /// <summary>
        /// The absolute value sets the bar height; the signed value is what gets summed into the
        /// displayed totals.
        /// </summary>
        public decimal num;         /* 値 */
    }
    /// <summary>
    /// Holds the two sides of the sheet and their palettes; the only output is what drawChart
    /// paints onto the Graphics it is given.
    /// </summary>
    public class BalanceSheet
    {
        /** インスタンス変数プロパティ */
        private List<BalanceSheetData> data_assets = new List<BalanceSheetData>();	/* 資産サイド  */
        /// <summary>
        /// The constructor replaces both data lists with the caller's lists, so these initial empty
        /// lists are discarded.
        /// </summary>
        private List<BalanceSheetData> data_payable = new List<BalanceSheetData>();	/* 負債サイド  */
        /// <summary>
        /// Bar and legend swatch colors, picked by item index modulo the palette size, so an item
        /// list longer than the palette repeats colors from the start.
        /// </summary>
        private List<Color> colorTable_assets = new List<Color>();													 	/* 資産棒グラフの色 */
        private List<Color> colorTable_payable = new List<Color>();												     /* 負債棒グラフの色 */
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="chartData_assets">資産サイドの値</param>
        /// <param name="chartData_payable">負債サイドの値</param>
        public BalanceSheet(List<BalanceSheetData> chartData_assets, List<BalanceSheetData> chartData_payable)
        {
            // List is a reference type, so the caller's lists are stored, not copied; changes the
            // caller makes before drawChart runs show up in the chart.
            data_assets = chartData_assets;
            data_payable = chartData_payable;
            colorTable_assets.Add(Color.FromArgb(0, 0, 255));
            colorTable_assets.Add(Color.FromArgb(0, 153, 204));
            colorTable_assets.Add(Color.FromArgb(0, 204, 255));
            colorTable_assets.Add(Color.FromArgb(153, 255, 255));
            colorTable_assets.Add(Color.FromArgb(51, 153, 255));
            colorTable_assets.Add(Color.FromArgb(0, 139, 139));
            colorTable_assets.Add(Color.FromArgb(102, 102, 255));
            colorTable_assets.Add(Color.FromArgb(102, 153, 153));
            colorTable_assets.Add(Color.FromArgb(30, 144, 255));
            colorTable_assets.Add(Color.FromArgb(65, 105, 225));
            colorTable_assets.Add(Color.FromArgb(0, 128, 0));
            colorTable_assets.Add(Color.FromArgb(128, 128, 0));
            colorTable_assets.Add(Color.FromArgb(0, 102, 0));
            colorTable_assets.Add(Color.FromArgb(204, 204, 51));
            colorTable_payable.Add(Color.FromArgb(255, 153, 0));
            colorTable_payable.Add(Color.FromArgb(230, 197, 147));
            colorTable_payable.Add(Color.FromArgb(184, 134, 11));
            colorTable_payable.Add(Color.FromArgb(153, 51, 0));
            colorTable_payable.Add(Color.FromArgb(198, 104, 43));
            colorTable_payable.Add(Color.FromArgb(255, 0, 153));
            colorTable_payable.Add(Color.FromArgb(210, 180, 140));
            colorTable_payable.Add(Color.FromArgb(255, 127, 80));
            colorTable_payable.Add(Color.FromArgb(255, 255, 0));
            colorTable_payable.Add(Color.FromArgb(255, 182, 193));
            colorTable_payable.Add(Color.FromArgb(204, 51, 51));
            colorTable_payable.Add(Color.FromArgb(216, 191, 216));
            colorTable_payable.Add(Color.FromArgb(188, 143, 143));
            colorTable_payable.Add(Color.FromArgb(255, 255, 204));
        }
        /// <summary>
        /// 貸借対照表表を描く
        /// </summary>
        /// <param name="width">出力する貸借対照表Formの幅</param>
        /// <param name="height">出力する貸借対照表Formの高さ</param>
        /// <param name="wLine">Formの線の幅</param>
        /// <param name="font">フォント</param>
        /// <param name="fontSubTitle">見出しのフォント</param>
        /// <param name="pen">ペン</param>
        /// <param name="dotpen">点線のペン</param>
        /// <param name="graphics">出力先</param>
        public void drawChart(float width, float height, float wLine, Font font, Font fontSubTitle, Pen pen, Pen dotpen, Graphics graphics)
        {
            // x1..y4 describe the two double rules across the page, one near the top and one near
            // the bottom.
            float x1, y1, x2, y2, x3, y3, x4, y4;
            float cellHeight = 0;
            float chartHeight = 0;
            // A bold copy of the body font for legend labels; it is disposed at the end of the
            // method.
            Font boldFont = new Font(font, FontStyle.Bold);
            decimal assets = 0;
            decimal payable = 0;
            decimal max = 0;
            decimal total = 0;
            decimal totalPayable = 0;
            string writestring = "";
            // With width 546, one horizontal unit is 20, so the rules run from x=27.3 to x=518.7,
            // leaving a twentieth of the width as margin on each side.
            x1 = width / 20;
            x2 = width - x1;
            // Each rule is drawn twice, the second one wLine higher, giving a double line at 3.3
            // and 13.7 height units.
            y1 = height / 16f * 3.3f;
            y2 = y1 - wLine;
            x3 = width / 20;
            x4 = width - x3;
            y3 = height / 16f * 13.7f;
            y4 = y3 - wLine;
            graphics.DrawLine(pen, x1, y1, x2, y1);
            graphics.DrawLine(pen, x1, y2, x2, y2);
            graphics.DrawLine(pen, x3, y3, x4, y3);
            graphics.DrawLine(pen, x3, y4, x4, y4);
            for (int i = 0; i < data_assets.Count; i++)
            {
                // assets accumulates magnitudes for scaling the bars, while total keeps signs for
                // the printed sum; with items 500 and -100, assets is 600 and total is 400.
                assets += Math.Abs(data_assets[i].num);
                total += data_assets[i].num;
            }
            for (int i = 0; i < data_payable.Count; i++)
            {
                payable += Math.Abs(data_payable[i].num);
                totalPayable += data_payable[i].num;
            }
            // Both columns share the scale of the larger side, so the taller stack fills the whole
            // chart area and the shorter one stops below it.
            max += (assets >= payable ? assets : payable);
            // The chart area spans height units 4 to 13; with height 800 that is y=200 to y=650,
            // so chartHeight is 450.
            chartHeight = height / 16f * 13 - height / 16f * 4;
            // Pixels per currency unit: with max 900 and chartHeight 450, cellHeight is 0.5.
            cellHeight = chartHeight / (float)max;
            float pos = 0;
            for (int i = 0; i < data_assets.Count; i++)
            {
                // pos is the running stack height, so each bar's top edge is the bottom line minus
                // pos scaled, and the first item sits at the bottom.
                pos += (float)Math.Abs(data_assets[i].num);
                graphics.FillRectangle(new SolidBrush(colorTable_assets[i % colorTable_assets.Count]), width / 27.3f * 10.6f, height / 16f * 13 - pos * cellHeight,
                    width / 27.3f * 13.2f - width / 27.3f * 10.6f, (float)(Math.Abs(data_assets[i].num) / 1000000) * 1000000 * cellHeight);
                graphics.DrawRectangle(pen, width / 27.3f * 10.6f, height / 16f * 13 - pos * cellHeight,
                    width / 27.3f * 13.2f - width / 27.3f * 10.6f, (float)(Math.Abs(data_assets[i].num) / 1000000) * 1000000 * cellHeight);
            }
            // Only the shorter side gets a grey filler from the top of the chart area down to the
            // top of its stack; with assets 600 and payables 900 at cellHeight 0.5, the asset
            // filler is 450 - 300 = 150 pixels tall. When both sides are equal, neither column
            // gets a filler.
            if (max != assets)
            {
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(187, 187, 187)), width / 27.3f * 10.6f, height / 16f * 4,
                    width / 27.3f * 13.2f - width / 27.3f * 10.6f, (chartHeight - pos * cellHeight));
                // The filler's top and outer left edge are dotted, while its right and bottom
                // edges use the solid pen.
                graphics.DrawLine(dotpen, width / 27.3f * 10.6f, height / 16f * 4, width / 27.3f * 13.2f, height / 16f * 4);
                graphics.DrawLine(dotpen, width / 27.3f * 10.6f, height / 16f * 4, width / 27.3f * 10.6f, height / 16f * 4 + (chartHeight - pos * cellHeight));
                graphics.DrawLine(pen, width / 27.3f * 13.2f, height / 16f * 4, width / 27.3f * 13.2f, height / 16f * 4 + (chartHeight - pos * cellHeight));
                graphics.DrawLine(pen, width / 27.3f * 13.2f, height / 16f * 4 + (chartHeight - pos * cellHeight), width / 27.3f * 10.6f, height / 16f * 4 + (chartHeight - pos * cellHeight));
            }
            // pos is reset so the payable stack starts again from the bottom line.
            pos = 0;
            for (int i = 0; i < data_payable.Count; i++)
            {
                pos += (float)Math.Abs(data_payable[i].num);
                graphics.FillRectangle(new SolidBrush(colorTable_payable[i % colorTable_assets.Count]), width / 27.3f * 13.2f, height / 16f * 13 - pos * cellHeight,
                    width / 27.3f * 15.8f - width / 27.3f * 13.2f, (float)Math.Abs(data_payable[i].num) * cellHeight);
                graphics.DrawRectangle(pen, width / 27.3f * 13.2f, height / 16f * 13 - pos * cellHeight,
                    width / 27.3f * 15.8f - width / 27.3f * 13.2f, (float)Math.Abs(data_payable[i].num) * cellHeight);
            }
            // Same grey filler as the asset side, for when payables are the shorter column; its
            // outer right edge is dotted.
            if (max != payable)
            {
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(187, 187, 187)), width / 27.3f * 13.2f, height / 16f * 4,
                    width / 27.3f * 15.8f - width / 27.3f * 13.2f, (chartHeight - pos * cellHeight));
                graphics.DrawLine(dotpen, width / 27.3f * 13.2f, height / 16f * 4, width / 27.3f * 15.8f, height / 16f * 4);
                graphics.DrawLine(dotpen, width / 27.3f * 15.8f, height / 16f * 4, width / 27.3f * 15.8f, height / 16f * 4 + (chartHeight - pos * cellHeight));
                graphics.DrawLine(pen, width / 27.3f * 13.2f, height / 16f * 4, width / 27.3f * 13.2f, height / 16f * 4 + (chartHeight - pos * cellHeight));
                graphics.DrawLine(pen, width / 27.3f * 13.2f, height / 16f * 4 + (chartHeight - pos * cellHeight), width / 27.3f * 15.8f, height / 16f * 4 + (chartHeight - pos * cellHeight));
            }
            // Legend for the asset side, with its heading at 1.5 units from the left.
            graphics.DrawString("現金・預金・売掛", fontSubTitle, new SolidBrush(Color.Black), width / 27.3f * 1.5f, height / 16f * 2.6f);
            for (int i = 0; i < data_assets.Count; i++)
            {
                // cellHeight is reused here as the bold font's line height: it sets the square
                // swatch size, and rows are spaced 1.2 line heights apart starting at 4.3 height
                // units.
                cellHeight = boldFont.GetHeight(graphics);
                graphics.FillRectangle(new SolidBrush(colorTable_assets[i % colorTable_assets.Count]), width / 27.3f * 1.5f, height / 16f * 4.3f + (i * cellHeight * 1.2f), cellHeight, cellHeight);
                graphics.DrawRectangle(pen, width / 27.3f * 1.5f, height / 16f * 4.3f + (i * cellHeight * 1.2f), cellHeight, cellHeight);
                if (data_assets[i].labelX.Length <= 13)
                {
                    writestring = data_assets[i].labelX;
                }
                else
                {
                    writestring = data_assets[i].labelX.Substring(0, 13);
                }
                graphics.DrawString(writestring, boldFont, new SolidBrush(Color.Black), width / 27.3f * 1.5f + cellHeight * 1.2f, height / 16f * 4.3f + (i * cellHeight * 1.2f));
                // The amount is right-aligned on 10.1 units by subtracting its measured width from
                // that x position.
                graphics.DrawString(StrConv.toCommaMoney(data_assets[i].num.ToString()) + "円", font, new SolidBrush(Color.Black), width / 27.3f * 10.1f - graphics.MeasureString(StrConv.toCommaMoney(data_assets[i].num.ToString()) + "円", font).Width, height / 16f * 4.3f + (i * cellHeight * 1.2f));
            }
            // Switches cellHeight to the heading font's line height, so the extra row under the
            // total sits 1.2 heading lines below it.
            cellHeight = fontSubTitle.GetHeight(graphics);
            graphics.DrawString("合計", fontSubTitle, new SolidBrush(Color.Black), width / 27.3f * 1.5f, height / 16f * 13.9f);
            graphics.DrawString(StrConv.toCommaMoney(total.ToString()) + "円", fontSubTitle, new SolidBrush(Color.Black), width / 27.3f * 10.1f - graphics.MeasureString(StrConv.toCommaMoney(total.ToString()) + "円", fontSubTitle).Width, height / 16f * 13.9f);
            // Only one balance line appears: when the signed asset total is below the payable
            // total, the shortfall goes under the asset column; otherwise, including a tie, the
            // excess goes under the payable column. For example, total 500 and totalPayable 700
            // print 200 here.
            if ((total - totalPayable) < 0)
            {
                graphics.DrawString("負債超過額", fontSubTitle, new SolidBrush(Color.Black), width / 27.3f * 1.5f, height / 16f * 13.9f + cellHeight * 1.2f);
                graphics.DrawString(StrConv.toCommaMoney(Math.Abs(total - totalPayable).ToString()) + "円", fontSubTitle, new SolidBrush(Color.Black), width / 27.3f * 10.1f - graphics.MeasureString(StrConv.toCommaMoney(Math.Abs(total - totalPayable).ToString()) + "円", fontSubTitle).Width, height / 16f * 13.9f + cellHeight * 1.2f);
            }
            // The payable legend mirrors the asset legend, placed at 16.2 units with amounts
            // right-aligned on 25.1 units.
            graphics.DrawString("買掛", fontSubTitle, new SolidBrush(Color.Black), width / 27.3f * 16.2f, height / 16f * 2.6f);
            for (int i = 0; i < data_payable.Count; i++)
            {
                cellHeight = boldFont.GetHeight(graphics);
                graphics.FillRectangle(new SolidBrush(colorTable_payable[i % colorTable_payable.Count]), width / 27.3f * 16.2f, height / 16f * 4.3f + (i * cellHeight * 1.2f), cellHeight, cellHeight);
                graphics.DrawRectangle(pen, width / 27.3f * 16.2f, height / 16f * 4.3f + (i * cellHeight * 1.2f), cellHeight, cellHeight);
                if (data_payable[i].labelX.Length <= 13)
                {
                    writestring = data_payable[i].labelX;
                }
                else
                {
                    writestring = data_payable[i].labelX.Substring(0, 13);
                }
                graphics.DrawString(writestring, boldFont, new SolidBrush(Color.Black), width / 27.3f * 16.2f + cellHeight * 1.2f, height / 16f * 4.3f + (i * cellHeight * 1.2f));
                graphics.DrawString(StrConv.toCommaMoney(data_payable[i].num.ToString()) + "円", font, new SolidBrush(Color.Black), width / 27.3f * 25.1f - graphics.MeasureString(StrConv.toCommaMoney(data_payable[i].num.ToString()) + "円", font).Width, height / 16f * 4.3f + (i * cellHeight * 1.2f));
            }
            cellHeight = fontSubTitle.GetHeight(graphics);
            graphics.DrawString("合計", fontSubTitle, new SolidBrush(Color.Black), width / 27.3f * 16.2f, height / 16f * 13.9f);
            graphics.DrawString(StrConv.toCommaMoney(totalPayable.ToString()) + "円", fontSubTitle, new SolidBrush(Color.Black), width / 27.3f * 25.1f - graphics.MeasureString(StrConv.toCommaMoney(totalPayable.ToString()) + "円", fontSubTitle).Width, height / 16f * 13.9f);
            // A tie of zero lands here and prints an excess of 0.
            if ((total - totalPayable) >= 0)
            {
                graphics.DrawString("資産超過額", fontSubTitle, new SolidBrush(Color.Black), width / 27.3f * 16.2f, height / 16f * 13.9f + cellHeight * 1.2f);
                graphics.DrawString(StrConv.toCommaMoney(Math.Abs(total - totalPayable).ToString()) + "円", fontSubTitle, new SolidBrush(Color.Black), width / 27.3f * 25.1f - graphics.MeasureString(StrConv.toCommaMoney(Math.Abs(total - totalPayable).ToString()) + "円", fontSubTitle).Width, height / 16f * 13.9f + cellHeight * 1.2f);
            }
            // boldFont was created by this method, so it is released here; the font and pens
            // passed in stay with the caller.
            boldFont.Dispose();
        }
    }
}
