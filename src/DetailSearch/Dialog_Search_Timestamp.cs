/*
 * Edits a TimeStampFilter's optional start and end bounds through a dialog, with a date picker and
 * hour, minute and second spinners for each bound. The constructor loads the filter into the
 * controls. Value_Changed keeps the spinners wrapping and disables OK while an enabled start lies
 * after an enabled end. Button_OK_Click writes the controls back into the same filter object, so
 * the caller sees the edits through its own reference. Set_Datetime must run after
 * InitializeComponent, because the controls and their ValueChanged handlers are created there.
 */
using System;
using System.Windows.Forms;
using LogViewer.Filter;

namespace LogViewer.DetailSearch
{
    //------------------------------------------------------------------
    // タイムスタンプフィルタのウィンドウ
    //------------------------------------------------------------------
    public partial class Dialog_Search_Timestamp : Dialog_Search_Base
    {
        // フィルタオブジェクト
        private TimeStampFilter _filter = null;

        //------------------------------------------------------------------
        // コンストラクタ
        // filter タイムスタンプフィルタ
        //------------------------------------------------------------------
        public Dialog_Search_Timestamp(TimeStampFilter filter)
            : base()
        {
            // The filter is stored before Set_Datetime reads it; a null filter makes Set_Datetime
            // throw when it reads EnableStartTime.
            _filter = filter;

            // フォームの初期化
            InitializeComponent();

            // フォントの微調整
            FontSetter.Fix(this);

            // データを表示
            Set_Datetime();
        }

        //------------------------------------------------------------------
        // コントロールにタイムスタンプデータをセットする
        //------------------------------------------------------------------
        private void Set_Datetime()
        {
            // A default DateTime (year 1, midnight) marks a bound that was never set. Such a bound
            // shows today's date in the picker, while its spinners still show 0:00:00 from that
            // default value.
            DateTime dummyDate = new DateTime();

            DateTime now = DateTime.Now;

            // 開始時間
            CB_StartTime.Checked = _filter.EnableStartTime;
            // 日付
            if(dummyDate == _filter.StartTime) {
                DTP_Start.Value = new DateTime(now.Year, now.Month, now.Day);
            }
            else {
                // Only the date part goes into the picker; the time of day is held by the three
                // spinners.
                DTP_Start.Value = new DateTime(_filter.StartTime.Year, _filter.StartTime.Month, _filter.StartTime.Day);
            }
            // 時間
            NUD_StartH.Value = _filter.StartTime.Hour;
            // 分
            NUD_StartM.Value = _filter.StartTime.Minute;
            // 秒
            NUD_StartS.Value = _filter.StartTime.Second;
            // 有効／無効
            DTP_Start.Enabled = CB_StartTime.Checked;
            // The handlers were attached in InitializeComponent, so the value assignments above
            // can already raise Value_Changed, and the OK button state reflects the loaded values
            // when the dialog opens.
            NUD_StartH.Enabled = CB_StartTime.Checked;
            NUD_StartM.Enabled = CB_StartTime.Checked;
            NUD_StartS.Enabled = CB_StartTime.Checked;

            // 終了時間
            CB_EndTime.Checked = _filter.EnableEndTime;
            // 日付
            if(dummyDate == _filter.EndTime) {
                DTP_End.Value = new DateTime(now.Year, now.Month, now.Day);
            }
            else {
                DTP_End.Value = new DateTime(_filter.EndTime.Year, _filter.EndTime.Month, _filter.EndTime.Day);
            }
            // 時間
            NUD_EndH.Value = _filter.EndTime.Hour;
            // 分
            NUD_EndM.Value = _filter.EndTime.Minute;
            // 秒
            NUD_EndS.Value = _filter.EndTime.Second;
            // 有効／無効
            DTP_End.Enabled = CB_EndTime.Checked;
            NUD_EndH.Enabled = CB_EndTime.Checked;
            NUD_EndM.Enabled = CB_EndTime.Checked;
            NUD_EndS.Enabled = CB_EndTime.Checked;
        }

        //------------------------------------------------------------------
        // 値変更イベントハンドラ
        //------------------------------------------------------------------
        private void Value_Changed(object sender, EventArgs e)
        {
            // 数値入力コントロールの数値を調整する
            if(sender is NumericUpDown) {
                // Each spinner's designer range runs from one below zero up to its Maximum, one
                // past the highest valid value, so stepping past either end lands on a value that
                // is wrapped here. The Maximum (24 for hours, 60 for minutes and seconds) is what
                // picks the rule below.
                NumericUpDown nud = sender as NumericUpDown;
                // 0-23時の間に収める
                if(nud.Maximum == 24) {
                    if(nud.Value < 0) {
                        // Stepping down from 0 to -1 gives 23, and stepping up from 23 to 24 gives
                        // 0. This assignment raises ValueChanged again, and that call finds the
                        // value in range.
                        nud.Value = 23;
                    }
                    if(nud.Value > 23) {
                        nud.Value = 0;
                    }
                }
                // 0-59分の間に収める
                if(nud.Maximum == 60) {
                    if(nud.Value < 0) {
                        // Minutes and seconds wrap the same way, -1 to 59 and 60 to 0, without
                        // carrying into the next larger unit.
                        nud.Value = 59;
                    }
                    if(nud.Value > 59) {
                        nud.Value = 0;
                    }
                }
            }
            // 開始時間チェックボックス
            if(sender == CB_StartTime) {
                // 有効／無効
                DTP_Start.Enabled = CB_StartTime.Checked;
                // Disabling only greys out an unchecked bound; Button_OK_Click still saves its
                // values.
                NUD_StartH.Enabled = CB_StartTime.Checked;
                NUD_StartM.Enabled = CB_StartTime.Checked;
                NUD_StartS.Enabled = CB_StartTime.Checked;
            }
            // 終了時間チェックボックス
            if(sender == CB_EndTime) {
                // 有効／無効
                DTP_End.Enabled = CB_EndTime.Checked;
                NUD_EndH.Enabled = CB_EndTime.Checked;
                NUD_EndM.Enabled = CB_EndTime.Checked;
                NUD_EndS.Enabled = CB_EndTime.Checked;
            }

            // 値が逆だったらOKボタンを禁止する
            if( CB_StartTime.Checked && CB_EndTime.Checked &&
                (
                    DTP_Start.Value > DTP_End.Value ||
                    ((DTP_Start.Value == DTP_End.Value) && NUD_StartH.Value > NUD_EndH.Value) ||
                    ((DTP_Start.Value == DTP_End.Value) && NUD_StartH.Value == NUD_EndH.Value && NUD_StartM.Value > NUD_EndM.Value) ||
                    ((DTP_Start.Value == DTP_End.Value) && NUD_StartH.Value == NUD_EndH.Value && NUD_StartM.Value == NUD_EndM.Value && NUD_StartS.Value > NUD_EndS.Value)
                )
              ) {
                // The bounds are compared by date, then hour, minute and second in turn, and only
                // when both are enabled. For example, on the same date 10:30:00 against 10:29:59
                // first differs at minutes, 30 > 29, so OK is disabled; equal start and end leave
                // it enabled.
                Button_OK.Enabled = false;
            }
            else {
                Button_OK.Enabled = true;
            }
        }

        //------------------------------------------------------------------
        // OKボタン押下
        //------------------------------------------------------------------
        private void Button_OK_Click(object sender, EventArgs e)
        {
            // 開始時間
            _filter.EnableStartTime = CB_StartTime.Checked;
            // Both bounds are written whether or not they are enabled, joining the picker's date
            // with the spinner values cast from decimal to int.
            _filter.StartTime = new DateTime(DTP_Start.Value.Year, DTP_Start.Value.Month, DTP_Start.Value.Day, (int)NUD_StartH.Value, (int)NUD_StartM.Value, (int)NUD_StartS.Value);
            // 終了時間
            _filter.EnableEndTime = CB_EndTime.Checked;
            _filter.EndTime = new DateTime(DTP_End.Value.Year, DTP_End.Value.Month, DTP_End.Value.Day, (int)NUD_EndH.Value, (int)NUD_EndM.Value, (int)NUD_EndS.Value);
        }
    }
}
