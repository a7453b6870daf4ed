/*
 * Edits a time-of-day range filter for log entries: two checkboxes switch a start and an end bound
 * on, and three spin boxes per bound hold its hour, minute and second. On load the spin boxes are
 * filled from the stored filter, or from the earliest and latest entry times when a bound was
 * never set. Each checkbox and spin box change runs StateChanged, which keeps OK off while both
 * bounds are on and start is after end. Set_FilterStatus writes the checkbox states and the
 * assembled times back into the filter object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LogViewer.Filter
{
    public partial class FilterDialog_TimeStamp : FilterBaseDialog
    {
        private List<LogInfo> _logInfoList;
        /// <summary>
        /// The filter is held by reference, and Set_FilterStatus writes into this same object, so
        /// the caller sees the result without any return value.
        /// </summary>
        private TimeStampFilter _filter;

        public FilterDialog_TimeStamp(List<LogInfo> logInfoList, TimeStampFilter filter, Point columnLocation, Size columnSize)
            : base(columnLocation, columnSize)
        {
            _logInfoList = logInfoList;
            _filter = filter;
            InitializeComponent();
            FontSetter.Fix(this);
        }

        private void FilterDialog_TimeStamp_Load(object sender, EventArgs e)
        {
            // Runs at form Load, after InitializeComponent has wired the handlers, so setting the
            // checkboxes and spin boxes here can also run the CheckedChanged handlers and
            // StateChanged.
            Load_FilterStatus();
        }

        private void CB_StartTime_CheckedChanged(object sender, EventArgs e)
        {
            // A bound's spin boxes are usable only while its checkbox is on; StateChanged then
            // rechecks OK, because turning a bound off lifts the start-before-end rule.
            Numeric_StartH.Enabled = CB_StartTime.Checked;
            Numeric_StartM.Enabled = CB_StartTime.Checked;
            Numeric_StartS.Enabled = CB_StartTime.Checked;

            StateChanged(sender, e);
        }

        private void CB_EndTime_CheckedChanged(object sender, EventArgs e)
        {
            Numeric_EndH.Enabled = CB_EndTime.Checked;
            Numeric_EndM.Enabled = CB_EndTime.Checked;
            Numeric_EndS.Enabled = CB_EndTime.Checked;

            StateChanged(sender, e);
        }

        private void Check_StartTime()
        {
            if (!CB_StartTime.Checked)
            {
                return;
            }

            var startDateTime = Get_StartTime();
            var endDateTime = Get_EndTime();

            if (startDateTime > endDateTime)
            {
                Numeric_StartH.Value = Numeric_EndH.Value;
                Numeric_StartM.Value = Numeric_EndM.Value;
                Numeric_StartS.Value = Numeric_EndS.Value;
            }
        }

        private void Check_EndTime()
        {
            if (!CB_EndTime.Checked)
            {
                return;
            }

            var startDateTime = Get_StartTime();
            var endDateTime = Get_EndTime();

            if (startDateTime > endDateTime)
            {
                Numeric_EndH.Value = Numeric_StartH.Value;
                Numeric_EndM.Value = Numeric_StartM.Value;
                Numeric_EndS.Value = Numeric_StartS.Value;
            }
        }

        private DateTime Get_StartTime()
        {
            // The time is built on the default date, so the stored value carries only a time of
            // day, and 00:00:00 equals the default DateTime tested in Load_FilterStatus.
            var startDateTime = new DateTime();
            startDateTime = startDateTime.AddHours((double)Numeric_StartH.Value);
            startDateTime = startDateTime.AddMinutes((double)Numeric_StartM.Value);
            startDateTime = startDateTime.AddSeconds((double)Numeric_StartS.Value);

            return startDateTime;
        }

        private DateTime Get_EndTime()
        {
            var endDateTime = new DateTime();
            endDateTime = endDateTime.AddHours((double)Numeric_EndH.Value);
            endDateTime = endDateTime.AddMinutes((double)Numeric_EndM.Value);
            endDateTime = endDateTime.AddSeconds((double)Numeric_EndS.Value);

            return endDateTime;
        }

        private void Load_FilterStatus()
        {
            // With no entries the filter is not read and the controls keep their designer state.
            if (_logInfoList.Count <= 0)
            {
                return;
            }

            CB_StartTime.Checked = _filter.EnableStartTime;
            CB_EndTime.Checked = _filter.EnableEndTime;

            // A default DateTime in a bound that is off marks a bound never set, so the earliest or
            // latest entry is used instead. A bound that is on keeps its value, midnight included.
            var defaultTime = new DateTime();
            if (_filter.StartTime == defaultTime && !_filter.EnableStartTime)
            {
                var minTime = _logInfoList[0].TimeStamp;
                // Only TimeOfDay is compared and dates are ignored: entries at 23:10 on one day
                // and 01:05 on the next give a start of 01:05.
                foreach (var item in _logInfoList)
                {
                    if (item.TimeStamp.TimeOfDay < minTime.TimeOfDay)
                    {
                        minTime = item.TimeStamp;
                    }
                }
                Numeric_StartH.Value = minTime.Hour;
                Numeric_StartM.Value = minTime.Minute;
                Numeric_StartS.Value = minTime.Second;
            }
            else
            {
                Numeric_StartH.Value = _filter.StartTime.Hour;
                Numeric_StartM.Value = _filter.StartTime.Minute;
                Numeric_StartS.Value = _filter.StartTime.Second;
            }

            if (_filter.EndTime == defaultTime && !_filter.EnableEndTime)
            {
                var maxTime = _logInfoList[0].TimeStamp;
                foreach (var item in _logInfoList)
                {
                    // Latest time of day across all dates; with the entries above the end becomes
                    // 23:10.
                    if (item.TimeStamp.TimeOfDay > maxTime.TimeOfDay)
                    {
                        maxTime = item.TimeStamp;
                    }
                }
                Numeric_EndH.Value = maxTime.Hour;
                Numeric_EndM.Value = maxTime.Minute;
                Numeric_EndS.Value = maxTime.Second;
            }
            else
            {
                Numeric_EndH.Value = _filter.EndTime.Hour;
                Numeric_EndM.Value = _filter.EndTime.Minute;
                Numeric_EndS.Value = _filter.EndTime.Second;
            }
        }

        private void StateChanged(object sender, EventArgs e)
        {
            // With either bound off there is no range to order, so OK is allowed.
            if (!CB_StartTime.Checked || !CB_EndTime.Checked)
            {
                Btn_OK.Enabled = true;
                return;
            }

            // Both bounds share one fixed date so only the time of day decides; equal times keep
            // OK on, while start 10:00:00 against end 09:59:59 turns it off.
            var startDateTime = new DateTime(1970, 1, 1, (int)Numeric_StartH.Value, (int)Numeric_StartM.Value, (int)Numeric_StartS.Value);
            var endDateTime = new DateTime(1970, 1, 1, (int)Numeric_EndH.Value, (int)Numeric_EndM.Value, (int)Numeric_EndS.Value);

            if (startDateTime > endDateTime)
            {
                Btn_OK.Enabled = false;
                return;
            }

            Btn_OK.Enabled = true;
        }

        public override void Set_FilterStatus()
        {
            _filter.EnableStartTime = CB_StartTime.Checked;
            _filter.EnableEndTime = CB_EndTime.Checked;

            // Times are written even for a bound that is off, so the next Load shows the last
            // entered value, except a disabled 00:00:00, which counts as never set.
            _filter.StartTime = Get_StartTime();
            _filter.EndTime = Get_EndTime();
        }
    }
}
