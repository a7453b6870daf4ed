/*
 * Picks one UI font the first time it is needed and caches it in a static field. The choice
 * depends on the culture name, which SetCulture may set beforehand, and on the OS version. Fix
 * applies the cached font to a form's direct child controls. SetCulture has an effect only if it
 * is called before the first Fix, because the font is never chosen again after that.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace LogViewer {
    public class FontSetter {
        /// <summary>
        /// Cached font. It stays null until the first Fix, and after that it is never rebuilt.
        /// </summary>
        private static Font font = null;
        /// <summary>
        /// Culture override set by SetCulture. When it is empty, SetFont fills it from the current
        /// culture.
        /// </summary>
        private static string cultureName = null;
        static FontSetter() {
        }

        private static void SetFont() {

            // OSバージョンを取得
            OperatingSystem osInfo = Environment.OSVersion;
            // Major and minor OS version numbers. For ja-JP, version 6.2 or later selects the
            // first family below.
            int majorVersion = osInfo.Version.Major;
            int minorVersion = osInfo.Version.Minor;

            // カルチャ情報を取得
            if (string.IsNullOrEmpty(cultureName)) {
                // An explicit culture from SetCulture takes priority. The current culture is used
                // only when none was given.
                cultureName = CultureInfo.CurrentCulture.Name;
            }
            
            // インストール済みフォントファミリーを取得
            InstalledFontCollection installedFonts = new InstalledFontCollection();
            List<FontFamily> fontFamilyList = installedFonts.Families.ToList();


            // フォントファミリー名（後でインストール済みか確認）
            string fontFamily = "";

            // 適切なフォントを選択
            if (cultureName == "ja-JP") {
                //ja-JP

                //OS バージョン 6.2 以降
                if (majorVersion > 6 || (majorVersion == 6 && minorVersion >= 2)) {
                    //Meiryo UI
                    fontFamily = "Meiryo UI";
                } else {
                    //メイリオ
                    fontFamily = "メイリオ";
                }
            } else if (cultureName == "zh-CN") {
                //zh-CN
                fontFamily = "微软雅黑";
            } else {
                //default
                fontFamily = "Segoe UI";
            }


            // フォントが見つかったかどうか
            IEnumerable<FontFamily> ff = fontFamilyList.Where(family => string.Compare(fontFamily, family.Name) == 0);
            // The family name must match an installed family exactly, compared with
            // string.Compare, before a 9-point font is built. Otherwise the system default font is
            // used.
            if (ff.Any()) {
                // フォントファミリー情報が見つかった場合はそのフォント指定
                font = new Font(fontFamily, 9);
            } else {
                // 見つからなかった場合は、システムデフォルトフォントを指定
                font = SystemFonts.DefaultFont;
            }

            // 取得したフォント情報を解放
            fontFamilyList.ForEach(family => family.Dispose());
            // The families and the collection are disposed after the lookup. The chosen Font was
            // built from the family name, not from these objects.
            installedFonts.Dispose();
        }


        public static void SetCulture(string name) {
            // Affects only the next SetFont, which runs only while no font is cached.
            cultureName = name;
        }
        /// <summary>
        /// フォーム内のコントロールにフォントを適用する
        /// </summary>
        /// <param name="form"></param>
        public static void Fix( Form form ) {
            // Builds the font lazily on the first call. Later calls reuse the cached font.
            if(font == null) {
                SetFont();
            }

            // Only the form's direct children are assigned here. Controls nested inside containers
            // are not visited by this loop.
            foreach(Control control in form.Controls) {
                control.Font = font;
            }
        }
    }
}
