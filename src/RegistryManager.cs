/*
 * Stores two settings objects as BinaryFormatter blobs under one key in the current user's
 * registry, in the values "History" and "WindowSettings". Writers serialize the whole object,
 * create the key if needed and show any exception in a message box. Readers install
 * SettingsBinder, so a blob naming a type outside its allow list fails to deserialize. Their empty
 * catch blocks turn any such failure into default settings.
 */
using System;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LogViewer
{
	/// <summary>レジストリ操作用クラス</summary>
	class RegistryManager
	{
		/// <summary>レジストリのキー名</summary>
		const string KEYNAME = @"Software\IXTELIN\LANSheet Light Manager\Plugin\{9CD47BE7-9877-4ECE-8E99-D477B555AAB2}";

		/// <summary>アプリケーション設定値の書き込み</summary>
		/// <param name="settings">設定値</param>
		public static void Write_AppSettings(ApplicationSettings settings)
		{
			MemoryStream ms = null;
			RegistryKey key = null;
			try
			{
				ms = new MemoryStream();
				BinaryFormatter binFmt = new BinaryFormatter();

				//一連の設定値をまとめて行う
				binFmt.Serialize(ms, settings);
				// CreateSubKey opens the key if it already exists, so each write replaces only its
				// own value.
				key = Registry.CurrentUser.CreateSubKey(KEYNAME);

				key.SetValue("History", ms.ToArray());
				// Closing here and again in finally does no harm; the finally covers the paths
				// where an exception skipped these lines.
				ms.Close();
				key.Close();
			}
			catch(Exception ex) {
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if (ms != null) { ms.Close(); }
				if (key != null) { key.Close(); }
			}
		}

		/// <summary>アプリケーション設定値の読み込み</summary>
		/// <returns>アプリケーション設定値</returns>
		public static ApplicationSettings Load_AppSettings()
		{
			MemoryStream ms = null;
			RegistryKey key = null;
			ApplicationSettings app = new ApplicationSettings();
			try
			{
				BinaryFormatter binFmt = new BinaryFormatter();
				binFmt.Binder = new SettingsBinder();

				// When the key is absent, OpenSubKey returns null and the next call throws, so the
				// caller gets the fresh ApplicationSettings created above.
				key = Registry.CurrentUser.OpenSubKey(KEYNAME, false);
				//レジストリ値の取得
				byte[] setting = (byte[])key.GetValue("History");
				// A key that exists but has no History value returns null rather than defaults, so
				// callers must handle both outcomes.
				if (setting == null) { return null; }
				ms = new MemoryStream(setting, false);
				app = (ApplicationSettings)binFmt.Deserialize(ms);
				ms.Close();
				key.Close();
			}
			catch (Exception)
			{
			}
			finally
			{
				if (ms != null) { ms.Close(); }
				if (key != null) { key.Close(); }
			}

			return app;
		}
		/// <summary>ウィンドウ設定値の書き込み</summary>
		/// <param name="settings">設定値</param>
		public static void Write_WindowSettings(WindowSettings settings)
		{
			MemoryStream ms = null;
			RegistryKey key = null;
			try
			{
				ms = new MemoryStream();
				BinaryFormatter binFmt = new BinaryFormatter();

				//一連の設定値をまとめて行う
				binFmt.Serialize(ms, settings);
				key = Registry.CurrentUser.CreateSubKey(KEYNAME);

				key.SetValue("WindowSettings", ms.ToArray());
				ms.Close();
				key.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if (ms != null) { ms.Close(); }
				if (key != null) { key.Close(); }
			}
		}

		/// <summary>ウィンドウ設定値の読み込み</summary>
		/// <returns>ウィンドウ設定値</returns>
		public static WindowSettings Load_WindowSettings()
		{
			MemoryStream ms = null;
			RegistryKey key = null;
			WindowSettings ws = null;
			try
			{
				BinaryFormatter binFmt = new BinaryFormatter();
				binFmt.Binder = new SettingsBinder();

				key = Registry.CurrentUser.OpenSubKey(KEYNAME, false);
				//レジストリ値の取得
				byte[] setting = (byte[])key.GetValue("WindowSettings");
				// Here, unlike in Load_AppSettings, a missing value yields defaults, and this
				// method never returns null.
				if (setting == null) { return new WindowSettings(); }
				ms = new MemoryStream(setting, false);
				ws = (WindowSettings)binFmt.Deserialize(ms);
				ms.Close();
				key.Close();
			}
			catch (Exception)
			{
			}
			finally
			{
				if (ms != null) { ms.Close(); }
				if (key != null) { key.Close(); }
			}

			// Deserialization bypasses constructors and field initializers, so Check_MyMember
			// fills in any column-width object that came back null.
			if (ws == null)	ws = new WindowSettings();
			//設定されてなかったら初期化
			else ws.Check_MyMember();

			return ws;
		}

		/// <summary>設定値の復元で許可された型だけを解決するバインダ</summary>
		private sealed class SettingsBinder : SerializationBinder
		{
			/// <summary>型の解決</summary>
			/// <param name="assemblyName">アセンブリ名</param>
			/// <param name="typeName">型名</param>
			/// <returns>許可された型</returns>
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Resolves the requested type from its assembly-qualified name; a type that can't
				// be resolved or isn't allowed throws SerializationException, which makes the
				// whole Deserialize call fail.
				Type type = Type.GetType(Assembly.CreateQualifiedName(assemblyName, typeName), false);
				if (type == null || !IsAllowed(type))
					throw new SerializationException("Type is not allowed: " + typeName);
				return type;
			}

			/// <summary>復元してよい型か</summary>
			/// <param name="type">型</param>
			/// <returns>許可されていればtrue</returns>
			private static bool IsAllowed(Type type)
			{
				// Arrays are judged by their element type, and a generic type passes only if every
				// type argument and its open definition pass; e.g. List<string> passes because
				// string does and List<> is a System.Collections.Generic type in the core library.
				if (type.IsArray) return IsAllowed(type.GetElementType());
				if (type.IsGenericType)
				{
					foreach (Type arg in type.GetGenericArguments())
					{
						if (!IsAllowed(arg)) return false;
					}
					type = type.GetGenericTypeDefinition();
				}
				if (type.Assembly == typeof(RegistryManager).Assembly) return true;
				if (type.IsPrimitive || type.IsEnum) return true;
				if (type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal)
					|| type == typeof(TimeSpan) || type == typeof(Guid)) return true;
				// System.Drawing's Size and Point are listed separately because WindowSettings
				// stores them and they fall outside the other accepted groups.
				if (type == typeof(Size) || type == typeof(Point)) return true;
				return type.Assembly == typeof(object).Assembly
					&& type.Namespace == "System.Collections.Generic";
			}
		}
	}
}
