/*
 * Supplies input controls and a MAC address value type. One text box shows a gray "**" placeholder
 * when empty, and another shows a Win32 cue banner. A NumericUpDown refuses typed digits once two
 * characters are present. MacAddress keeps everything in the single field i64, so the byte, string
 * and XML conversions all meet there. String parsing runs CheckStringFormat, then strips
 * separators, then parses hex.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace LogViewer
{
	/// <summary>イーサアドレス入力フォーム</summary>
	public class EthernetTextBox : TextBox
	{
		/// <summary>デフォルトのプロパティ</summary>
		public EthernetTextBox()
		{
			// Default Set
			SetDefault();
		}
		
		/// <summary>デフォルト入力</summary>
		public void SetDefault()
		{
			// The placeholder is real Text, so code reading Text sees "**" until the user types,
			// and a user who types exactly "**" is treated as the placeholder on the next focus.
			this.Text = "**";
			this.ForeColor = Color.Gray;
		}

		/// <summary>フォーカスが合ったとき</summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(EventArgs e)
		{
			// デフォルトのとき
			if (String.Compare(this.Text, "**") == 0) {
				this.Text = "";
			}
			// The color resets to black on every focus, whether or not the placeholder was
			// cleared.
			this.ForeColor = Color.Black;

			base.OnGotFocus(e);
		}
		
		/// <summary>フォーカスが外れた時</summary>
		/// <param name="e">EventArgs</param>
		protected override void OnLostFocus(EventArgs e)
		{
			// 空欄のとき
			if (this.TextLength <= 0)
			{
				// An empty box gets the placeholder back when it loses focus, so Text is never
				// empty while unfocused.
				this.SetDefault();
			}

			base.OnLostFocus(e);
		}
	}
	/// <summary>MACアドレスクラス</summary>
	[Serializable]
	public class MacAddress : System.Xml.Serialization.IXmlSerializable,
		IEquatable<MacAddress>, IComparable<MacAddress>, IComparable
	{
		/// <summary>
		/// Built on the first call to CheckStringFormat and then shared by every instance.
		/// </summary>
		protected static System.Text.RegularExpressions.Regex formatCheckRegex;
	
		/// <summary>MACアドレスの48bit値 (AA:BB:CC:DD:EE:FF --> 0x0000_AABBCCDDEEFF)</summary>
		public ulong i64;

		/// <summary>空のMACアドレスを生成</summary>
		public MacAddress()
		{
			i64 = 0;
		}
		/// <summary>符号なし64bit 整数でMACアドレスを設定する</summary>
		/// <param name="ni64">符号なし64bit 整数</param>
		public MacAddress(ulong ni64)
		{
			i64 = ni64;
		}
		/// <summary>文字列でMACアドレスを設定する</summary>
		/// <param name="MacAddrString">MACアドレス文字列</param>
		public MacAddress(string MacAddrString)
		{
			// An invalid string leaves i64 at its default of 0, since the conversion's return
			// value is ignored here.
			ConvertFromString(MacAddrString);
		}
	
		/// <summary> MACアドレスの符号付きlong値を返す (AA:BB:CC:DD:EE:FF --> 0x0000_AABBCCDDEEFF)</summary>
		/// <returns>符号付きlong</returns>
		
		public long GetLong()
		{
			// Masking clears bit 63; a value built from six bytes or twelve hex digits fits in 48
			// bits and comes back unchanged, e.g. AA:BB:CC:DD:EE:FF gives 0xAABBCCDDEEFF.
			return (long)i64 & Int64.MaxValue;
		}

		/// <summary>バイト配列からMACアドレスを作成する</summary>
		/// <param name="Buffer">バイト配列</param>
		/// <param name="Offset">オフセット</param>

		public void ConvertFromByteArray(byte[] Buffer, int Offset)
		{
			// Reads six bytes with the first one as the highest; Buffer must hold at least
			// Offset+6 bytes or indexing throws.
			i64 = ((ulong)Buffer[Offset] << 40)
			+ ((ulong)Buffer[Offset + 1] << 32)
			+ ((ulong)Buffer[Offset + 2] << 24)
			+ ((ulong)Buffer[Offset + 3] << 16)
			+ ((ulong)Buffer[Offset + 4] << 8)
			+ Buffer[Offset + 5];
		}

		/// <summary>MACアドレスをバイト配列に書き込む</summary>
		/// <param name="Buffer">書き込み先のバイト配列</param>
		/// <param name="Offset">オフセット</param>
		public void ConvertToByteArray(byte[] Buffer, int Offset)
		{
			// Mirrors ConvertFromByteArray: bits 47..40 go to Buffer[Offset] and bits 7..0 to
			// Buffer[Offset+5], and any bits above 47 are dropped.
			Buffer[Offset] = (byte)((i64 >> 40) & 0xFF);
			Buffer[Offset + 1] = (byte)((i64 >> 32) & 0xFF);
			Buffer[Offset + 2] = (byte)((i64 >> 24) & 0xFF);
			Buffer[Offset + 3] = (byte)((i64 >> 16) & 0xFF);
			Buffer[Offset + 4] = (byte)((i64 >> 8) & 0xFF);
			Buffer[Offset + 5] = (byte)((i64 >> 0) & 0xFF);
		}

		/// <summary>文字列への変換</summary>
		/// <returns>MACアドレスの文字列 (2桁毎にコロンで区切られている形式)</returns>
		public override string ToString()
		{
			// X2 gives two upper-case hex digits per byte, so 0x0011223344AA prints as
			// 00:11:22:33:44:AA.
			return String.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}",
				(i64 >> 40) & 0xFF, (i64 >> 32) & 0xFF, (i64 >> 24) & 0xFF,
				(i64 >> 16) & 0xFF, (i64 >> 8) & 0xFF, (i64 >> 0) & 0xFF);
		}

		/// <summary>文字列への変換 (区切り文字無し)</summary>
		/// <returns>MACアドレスの文字列 (2桁毎にコロンで区切る無し)</returns>
		public string ToStringWithoutSeparator()
		{
			return String.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}",
				(i64 >> 40) & 0xFF, (i64 >> 32) & 0xFF, (i64 >> 24) & 0xFF,
				(i64 >> 16) & 0xFF, (i64 >> 8) & 0xFF, (i64 >> 0) & 0xFF);
		}

		/// <summary>文字列をチェックする</summary>
		/// <param name="s">対象の文字列</param>
		/// <returns>MACアドレス用の書式を満たしているならTrue</returns>
		public static bool CheckStringFormat(string s)
		{
			if (formatCheckRegex == null)
			{
				// Accepts six hex-digit pairs, each optionally followed by one colon, hyphen or
				// whitespace character, so "AABBCCDDEEFF", "aa-bb-cc-dd-ee-ff" and a trailing
				// separator all match; a null string makes IsMatch throw.
				formatCheckRegex =
					new System.Text.RegularExpressions.Regex(
						@"^([0-9A-F]{2}[:\-\s]?){6}$"
						, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			}
			return formatCheckRegex.IsMatch(s);
		}
		/// <summary>BCD文字列からMACアドレスを作成する</summary>
		/// <param name="MacAddrString">MACアドレスの文字列</param>
		/// <returns>書式の妥当性</returns>
		public bool ConvertFromString(string MacAddrString)
		{
			// On a format failure i64 keeps its previous value.
			if ( ! CheckStringFormat(MacAddrString))
			{
				return false;
			}

			//セパレータ除去
			char[] SepChars = { ':', ' ', '-' };
			// Splitting on the separators and joining with no delimiter leaves only the hex
			// digits, e.g. "AA:BB:CC:DD:EE:FF" becomes "AABBCCDDEEFF".
			string hexString = String.Join(null, MacAddrString.Split(SepChars));

			//16進数定義で数値化
			return UInt64.TryParse(hexString,
				System.Globalization.NumberStyles.HexNumber, null, out i64);
		}
	
		#region IEquatable<MacAddress> メンバ

		/// <summary>ハッシュコードを返す</summary>
		/// <returns>符号なし64bit値のハッシュコード</returns>
		public override int GetHashCode()
		{
			//i64 のハッシュコードをそのまま返す
			return i64.GetHashCode();
		}

		/// <summary>MACアドレスの妥当性確認を含んだ変換</summary>
		/// <param name="s">MACアドレスの文字列</param>
		/// <param name="resultMac">解析に成功したらMACアドレスを格納した MacAddress</param>
		/// <returns>成功したらtrue</returns>
		public static bool TryParse(string s, out MacAddress resultMac)
		{
			// Parsing into a scratch instance means resultMac is either a fully parsed address or
			// null, never a partly filled one.
			MacAddress temp = new MacAddress();
			if (temp.ConvertFromString(s))
			{
				resultMac = temp;
				return true;
			}
			else
			{
				resultMac = null;
				return false;
			}
		}
		#endregion

		#region IXmlSerializable メンバ

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>XMLからの読み込み</summary>
		/// <param name="reader">読み込み対象</param>
		public void ReadXml(System.Xml.XmlReader reader)
		{
			// Accepts the separator-less form that WriteXml produces, so an address round-trips
			// through XML.
			ConvertFromString(reader.ReadString());
		}

		/// <summary>XMLへの書き込み</summary>
		/// <param name="writer">書き込み対象</param>
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(this.ToStringWithoutSeparator());
		}
		#endregion

		/// <summary>
		/// オブジェクトが同じかどうか
		/// </summary>
		/// <param name="obj">比較対象</param>
		/// <returns>同じならTrue</returns>
		public override bool Equals(object obj)
		{
			// A null argument or one that isn't a MacAddress compares unequal; otherwise equality
			// is equality of i64, which matches GetHashCode.
			MacAddress castObj = obj as MacAddress;
			if (castObj == null)
				return false;
			return Equals(castObj);
		}
		#region IEquatable<MacAddress> メンバ

		public bool Equals(MacAddress other)
		{
			return this.i64 == other.i64;
		}

		#endregion

		#region IComparable<MacAddress> メンバ

		public int CompareTo(MacAddress other)
		{
			return this.i64.CompareTo(other.i64);
		}
		#endregion

		#region IComparable メンバ
		public int CompareTo(object obj)
		{
			MacAddress other = obj as MacAddress;
			// A null argument or one that isn't a MacAddress makes this instance compare greater,
			// so such values sort first.
			if (other == null)
				return 1;
			return CompareTo(other);
		}
		#endregion
	}
	/// <summary>
	/// 独自のNumericUpDown
	/// </summary>
	public class ORNumericUpDown : NumericUpDown
	{
		/// <summary>デフォルトのプロパティ</summary>
		public ORNumericUpDown()
			: base()
		{

		}

		/// <summary>キーが押されたら発火</summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			//2文字
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') && (Text.Length >= 2))
				e.Handled = true;
			else
				e.Handled = false;

			// Handled was set above: digits are refused once Text already has two or more
			// characters, even when text is selected for replacement, and other keys such as
			// Backspace always pass.
			base.OnKeyPress(e);
		}

		/// <summary>テキストが変化したとき</summary>
		/// <param name="e">EventArgs</param>
		protected override void OnTextChanged(EventArgs e)
		{
			// Raises ValueChanged with null EventArgs on every text edit, so listeners react while
			// the user types, before Value is committed; handlers must not rely on the argument.
			OnValueChanged(null);

			base.OnTextChanged(e);
		}

		/// <summary>フォーカスが外れた時</summary>
		/// <param name="e">EventArgs</param>
		protected override void OnLostFocus(EventArgs e)
		{
			// 空欄のとき
			if (String.IsNullOrEmpty(Text))
			{
				// An emptied field is refilled with the current Value rather than left blank.
				Text = Value.ToString();
			}

			base.OnLostFocus(e);
		}
	}
	/// <summary>
	/// 独自のTextBox
	/// </summary>
	public class ORTextBox : TextBox
	{
		/// <summary>Cue</summary>
		private string cue;
		/// <summary>
		/// 未入力時に表示する文字列
		/// </summary>
		public string Cue
		{
			get { return this.cue; }
			// Setting Cue sends it to the native control at once if a handle exists; otherwise
			// OnHandleCreated applies it later.
			set { this.cue = value; this.UpdateCue(); }
		}

		/// <summary>ハンドルが作成されたら発火</summary>
		/// <param name="e">EventArgs</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Sends the cue again after each handle creation, covering a cue set before the handle
			// existed.
			this.UpdateCue();
		}

		/// <summary>キュー更新</summary>
		private void UpdateCue()
		{
			if (this.IsHandleCreated && this.cue != null)
			{
				// A wParam of 1 asks the edit control to keep showing the cue while it has focus.
				NativeMethods.SendMessage(this.Handle, NativeMethods.EM_SETCUEBANNER,
					(IntPtr)1, this.cue);
			}
		}

		/// <summary>
		/// メソッドの集まり
		/// </summary>
		private static class NativeMethods
		{
			internal const UInt32 EM_SETCUEBANNER = 0x1501;

			[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessageW")]
			public static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg,
				 IntPtr wParam, [MarshalAs(UnmanagedType.LPWStr)]string lParam);
		}
	}
}
