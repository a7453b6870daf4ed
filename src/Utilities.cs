/*
 * Provides stateless helpers for measuring text, centering a window on its parent, building a path
 * under the executable's drive root, and reading an eight-digit directory name as a date. Both
 * Get_OverNum overloads measure on a throwaway bitmap and count how many trailing characters must
 * go before the text fits the target width.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace LogViewer
{
	/// <summary>ユーティリティ</summary>
	public class Utilities
	{
		/// <summary>文字列の高さを算出</summary>
		/// <param name="str">文字列</param>
		/// <param name="g">Graphics</param>
		/// <param name="font">フォント</param>
		/// <returns>算出された高さ</returns>
		public static Size Get_StringHeight(Graphics g, string str, Font font)
		{
			return TextRenderer.MeasureText(g, str, font);
		}

		/// <summary>中央位置の位置を算出</summary>
		/// <param name="parentSize">親の画面サイズ</param>
		/// <param name="parentLocation">親の画面座像</param>
		/// <param name="mySize">自画面サイズ</param>
		/// <returns>画面表示座標</returns>
		public static Point Get_MyLocation(Size parentSize, Point parentLocation, Size mySize)
		{
			// Centers by offsetting half of each size difference: a parent at (100,50) sized
			// 800x600 and a 200x100 window give (400,300).
			return new Point() {
				X = parentLocation.X + (parentSize.Width / 2) - (mySize.Width / 2),
				Y = parentLocation.Y + (parentSize.Height / 2) - (mySize.Height / 2)
			};
		}

		/// <summary>正確なサイズを得るため標準文字数オーバー分算出(右から)</summary>
		/// <param name="text">テキスト</param>
		/// <param name="font">フォント</param>
		/// <param name="targetSize">Size</param>
		/// <returns>サイズ</returns>
		public static int Get_OverNum(string text, Font font, Size targetSize, Point point)
		{
			int overCount = 0;

			if (targetSize.Width <= 0 || targetSize.Height <= 0)
				return overCount;

			// The bitmap only supplies a Graphics for MeasureString, and targetSize.Height is
			// never compared.
			Bitmap bmp = new Bitmap(targetSize.Width, targetSize.Height);
			Graphics g = Graphics.FromImage(bmp);

			using (StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic))
			{
				//左端なら下が切れるので、テキストは少し戻って計算しておく
				SizeF sizef = g.MeasureString(text, font, point, stringFormat);
				// Drops one character from the right on each pass; e.g. if the full text measures
				// 120, one character fewer measures 108 and two fewer measures 96, a width of 100
				// gives 2.
				while (targetSize.Width < sizef.Width)
				{
					//文字数を減らしたSizeで計算する
					overCount++;
					string target = text.Substring(0, text.Length - overCount);
					sizef = g.MeasureString(target, font, point, stringFormat);
				}
			}

			g.Dispose();
			bmp.Dispose();

			return overCount;
		}

		/// <summary>
		/// 正確なサイズを得るため標準文字数オーバー分を算出(右から)
		/// </summary>
		/// <param name="text">テキスト</param>
		/// <param name="font">フォント</param>
		/// <param name="targetSize">Size</param>
		/// <returns>標準文字数オーバー分</returns>
		public static int Get_OverNum(string text, Font font, Size targetSize)
		{
			int OverNum = 0;

			if (targetSize.Width <= 0 || targetSize.Height <= 0)
				return OverNum;

			Bitmap bmp = new Bitmap(targetSize.Width, targetSize.Height);
			Graphics g = Graphics.FromImage(bmp);
			// 文字列をpt(ポイント単位)で測る
			SizeF sizef = g.MeasureString(text, font);
			// 見切れてないか小数点以下を丸めて比較
			while (Math.Round((decimal)sizef.Width) > Math.Round((decimal)targetSize.Width))
			{
				// 文字数を減らしたSizeで再計算する
				OverNum++;
				// Rounding both widths first means 100.4 against 100 counts as fitting, unlike the
				// other overload, which measures with GenericTypographic and compares without
				// rounding.
				string targetText = text.Substring(0, text.Length - OverNum);
				sizef = g.MeasureString(targetText, font);
			}
			g.Dispose();
			bmp.Dispose();

			return OverNum;
		}

		/// <summary>絶対パスに変換</summary>
		/// <param name="filePath">ファイルパス</param>
		/// <param name="fileName">ファイル名</param>
		/// <returns>文字列</returns>
		public static string Get_RootPath(string filePath, string fileName)
		{
			// 与えられたパスをトップディレクトリ相対パスに補正する
			string rootPath = Path.GetPathRoot(Application.ExecutablePath);
			// With the executable on C:\, Get_RootPath("Logs", "a.log") gives C:\Logs\a.log; a
			// rooted filePath makes Path.Combine discard the drive root.
			return Path.Combine(rootPath, filePath, fileName);

		}

		/// <summary>日付のチェック</summary>
		/// <param name="str">文字列</param>
		/// <returns>時刻</returns>
		public static DateTime Check_DateString(string str)
		{
			DateTime dt = new DateTime();
			//20160124 ログのディレクトリ名から日付抜き出し
			if (String.IsNullOrEmpty(str) || (str.Length != 8))
				return dt;
			// For "YYYYMMDD" the first insert gives "YYYYMM/DD" and the second, counted from the
			// new length, gives "YYYY/MM/DD", which TryParse reads with the current culture; any
			// failure returns the default DateTime.
			str = str.Insert(str.Length - 2, "/");
			str = str.Insert(str.Length - 5, "/");
			DateTime.TryParse(str, out dt);
			return dt;
		}
	}
}
