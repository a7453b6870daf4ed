/*
 * Gives managed code typed access to SendMessageW for list-view and header controls. Header
 * message values are offsets from 0x1200, so GetItem resolves to 0x120B and SetItem to 0x120C; the
 * list-view ones start at 0x1000, with GetHeader at 0x101F. Mask flags choose which HeaderItem
 * fields the control reads or fills, and Height shares Width's bit. HeaderItem lays out the same
 * fields as the native header item, so it can be passed by reference and filled or read by the
 * control in place.
 */
using System;
using System.Runtime.InteropServices;

namespace LogViewer
{
	/// <summary>Win32APIを呼ぶ</summary>
	internal class Win32ApiHelper
	{
		/// <summary>右クリック処理</summary>
		public static int WM_RBUTTONUP = 0x0205;

		/// <summary>Win32APIを呼ぶメソッドのコレクション</summary>
		private class NativeMethods
		{
			/// <summary>
			/// Both declarations use the wide entry point, matching the W message values that
			/// GetItem and SetItem resolve to.
			/// </summary>
			[DllImport("USER32.DLL", CharSet = CharSet.Unicode)]
			public static extern IntPtr SendMessageW(IntPtr hwnd, Int32 msg, Int32 wParam, Int32 lParam);

			/// <summary>
			/// The ref overload lets the control write results, such as a header item read with
			/// GetItem, back into the caller's struct.
			/// </summary>
			[DllImport("USER32.DLL", CharSet = CharSet.Unicode)]
			public static extern IntPtr SendMessageW(IntPtr hwnd, Int32 msg, Int32 wParam, ref HeaderItem lParam);
		}

		/// <summary>ヘッダアイテム</summary>
		[Flags]
		public enum HeaderItemMask : uint
		{
			/// <summary>幅</summary>
			Width = 0x1,

			/// <summary>高さ</summary>
			Height = Width,

			/// <summary>テキスト</summary>
			Text = 0x2,

			/// <summary>フォーマット</summary>
			Format = 0x4,

			/// <summary>LPARAM値</summary>
			LParam = 0x8,

			/// <summary>ビットマップ</summary>
			Bitmap = 0x10,

			/// <summary>イメージ</summary>
			Image = 0x20,

			/// <summary>値のセットアイテム</summary>
			DISetItem = 0x40,

			/// <summary>オーダー</summary>
			Order = 0x80,

			/// <summary>フィルタ</summary>
			Filter = 0x100,

			/// <summary>内容</summary>
			State = 0x200
		}

		/// <summary>ヘッダ列の書式</summary>
		[Flags]
		public enum ListViewColumnFormat
		{
			/// <summary>左詰め</summary>
			Left = 0x0,

			/// <summary>右詰め</summary>
			Right = 0x1,

			/// <summary>中央</summary>
			Center = 0x2,

			/// <summary>配置のマスク</summary>
			JustifyMask = 0x3,

			/// <summary>右から左に読む</summary>
			RightToLeftReading = 0x4,

			/// <summary>ビットマップ</summary>
			Bitmap = 0x2000,

			/// <summary>文字列</summary>
			String = 0x4000,

			/// <summary>オーナー描画</summary>
			OwnerDraw = 0x8000,

			/// <summary>イメージ</summary>
			Image = 0x800,

			/// <summary>右側にビットマップ</summary>
			BitmapOnRight = 0x1000,

			/// <summary>上へソート</summary>
			SortUp = 0x400,

			/// <summary>下へソート</summary>
			SortDown = 0x200,

			/// <summary>チェックボックス</summary>
			CheckBox = 0x40,

			/// <summary>Checkedされた</summary>
			Checked = 0x80,

			/// <summary>幅固定</summary>
			FixedWidth = 0x100,

			/// <summary>スプリットボタン</summary>
			SplitButton = 0x1000000

		}

		/// <summary>ヘッダメッセージ</summary>
		public enum HeaderMessage
		{
			/// <summary>ヘッダメッセージの先頭</summary>
			First = 0x1200,

			/// <summary>アイテムを得る</summary>
			GetItemA = First + 3,

			/// <summary>アイテムを得る</summary>
			GetItemW = First + 11,

			/// <summary>アイテムを得る</summary>
			GetItem = GetItemW,

			/// <summary>アイテムを設定する</summary>
			SetItemA = First + 4,

			/// <summary>アイテムを設定する</summary>
			SetItemW = First + 12,

			/// <summary>アイテムを設定する</summary>
			SetItem = SetItemW,
		}

		/// <summary>リストのメッセージ</summary>
		public enum ListViewMessage
		{
			/// <summary>リストメッセージの先頭</summary>
			First = 0x1000,

			/// <summary>選択した列を設定</summary>
			SetSelectedColumn = First + 140,

			/// <summary>選択した列を得る</summary>
			GetSelectedColumn = First + 174,

			/// <summary>ヘッダの取得</summary>
			GetHeader = First + 31,
		}

		/// <summary>ウィンドウにメッセージを送信する</summary>
		/// <param name="lParam">LPARAM値</param>
		/// <returns>LRESULT値</returns>
		public static IntPtr SendMessage(IntPtr hwnd, int msg, int wParam, int lParam)
		{
			// Returns the control's raw LRESULT, whose meaning depends on the message; e.g.
			// GetHeader returns the header control's handle.
			return NativeMethods.SendMessageW(hwnd, msg, wParam, lParam);
		}

		/// <summary>ウィンドウにメッセージを送信する</summary>
		/// <param name="lParam">ヘッダアイテム</param>
		/// <returns>LRESULT値</returns>
		public static IntPtr SendMessage(IntPtr hwnd, int msg, int wParam, ref HeaderItem lParam)
		{
			// HeaderItem must keep its declared field order, since it is marshaled sequentially.
			// Set Mask to name the valid fields, e.g. Mask = Format before a SetItem that changes
			// only Format flags such as SortUp.
			return NativeMethods.SendMessageW(hwnd, msg, wParam, ref lParam);
		}

		/// <summary>ヘッダ</summary>
		public struct HeaderItem
		{
			/// <summary>マスク</summary>
			public HeaderItemMask Mask;
			/// <summary>CXY値</summary>
			public int CXY;
			/// <summary>テキスト</summary>
			public string Text;
			/// <summary>ビットマップ</summary>
			public IntPtr Bitmap;
			/// <summary>文字列の最大数</summary>
			public int TextMax;
			/// <summary>書式</summary>
			public ListViewColumnFormat Format;
			/// <summary>LPARAM値</summary>
			public IntPtr LParam;
			/// <summary>イメージインデックス</summary>
			public int ImageIndex;
			/// <summary>オーダー値</summary>
			public int OrderIndex;
			/// <summary>タイプ</summary>
			public uint Type;
			/// <summary>フィルタ</summary>
			public IntPtr Filter;
			/// <summary>ステート</summary>
			public uint State;
		}
	}
}
