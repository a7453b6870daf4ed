/*
 * Holds an optional start bound and an optional end bound, each switched on by its own flag. Three
 * checks compare a DateTime against the bounds: IsMatch_Time uses only the time of day, IsMatch
 * uses the full date and time, and IsMatch_Date uses only the calendar date. Each check passes
 * everything when no bound is on and treats the enabled bounds as inclusive. Get_FilteringText
 * describes whichever bounds are enabled.
 */
using System;
using LogViewer.Log;

namespace LogViewer.Filter {
    [System.Serializable]
    public class TimeStampFilter : BaseFilter {
        #region Member
        /// <summary>
        /// フィルタ開始日時
        /// </summary>
        public DateTime StartTime;

        /// <summary>
        /// フィルタ終了日時
        /// </summary>
        public DateTime EndTime;

        /// <summary>
        /// The matching methods and the text ignore StartTime and EndTime while the matching flag
        /// is false.
        /// </summary>
        public bool EnableStartTime;
        public bool EnableEndTime;
        #endregion

        #region Constructor

        public TimeStampFilter() {
            // new DateTime() is DateTime.MinValue, so these values mean nothing until a caller
            // sets them.
            StartTime = new DateTime();
            EndTime = new DateTime();
            EnableStartTime = false;
            EnableEndTime = false;

        }

        #endregion

        #region Use Public Method

        /// <summary>
        /// フィルタを無効化
        /// </summary>
        public void ClearFilter() {
            // Only switches both bounds off. StartTime and EndTime keep their values for later
            // reuse.
            EnableStartTime = false;
            EnableEndTime = false;
        }


        #region Property
        /// <summary>
        /// フィルタリングが有効か
        /// </summary>
        public bool Filtering {
            get {
                return Check_FilterEnabled();
            }

        }
        #endregion

        #endregion

        #region Use Private Method

        /// <summary>
        /// フィルタ状態を確認
        /// </summary>
        /// <returns></returns>
        private bool Check_FilterEnabled() {
            // Filtering is active if either bound is enabled.
            if(EnableStartTime || EnableEndTime) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// フィルタと時刻をマッチさせる
        /// </summary>
        /// <returns>マッチはTrue / リジェクトはFalse</returns>

        public bool IsMatch_Time(DateTime time) {

            // どちらもフィルタリングしない場合は判定しない
            if (EnableStartTime == false && EnableEndTime == false) {
                // With no bound enabled, every time passes.
                return true;
            }

            // start timeのみフィルタリングする場合
            if (EnableStartTime == true && EnableEndTime == false) {
                // Only the time of day is compared, so the date is ignored. For example, a start
                // of 09:00 accepts 10:00 on any date and rejects 08:59 on any date.
                if (time.TimeOfDay >= StartTime.TimeOfDay) {
                    return true;
                } else {
                    return false;
                }
            }

            // end timeのみフィルタリングする場合
            if (EnableStartTime == false && EnableEndTime == true) {
                if (time.TimeOfDay <= EndTime.TimeOfDay) {
                    return true;
                } else {
                    return false;
                }
            }


            // 両方フィルタリングする場合
            if ((time.TimeOfDay >= StartTime.TimeOfDay) && (time.TimeOfDay <= EndTime.TimeOfDay)) {
                // Both bounds are inclusive. A range that runs past midnight, such as start 22:00
                // and end 06:00, matches no time of day.
                return true;
            }


            return false;
        }

        /// <summary>
        /// Same decision tree as IsMatch_Time, but it compares the full date and time, so the
        /// bounds are exact instants.
        /// </summary>
        public bool IsMatch(DateTime time) {

            // どちらもフィルタリングしない場合は判定しない
            if (EnableStartTime == false && EnableEndTime == false) {
                return true;
            }

            // start timeのみフィルタリングする場合
            if (EnableStartTime == true && EnableEndTime == false) {
                if (time >= StartTime) {
                    return true;
                } else {
                    return false;
                }
            }

            // end timeのみフィルタリングする場合
            if (EnableStartTime == false && EnableEndTime == true) {
                if (time <= EndTime) {
                    return true;
                } else {
                    return false;
                }
            }


            // 両方フィルタリングする場合
            if ((time >= StartTime) && (time <= EndTime)) {
                // Inclusive at both ends. A time exactly equal to StartTime or EndTime passes.
                return true;
            }


            return false;
        }

        /// <summary>
        /// Compares only the .Date part, so the time of day is dropped on both sides. An entry late
        /// on the end day still passes even if EndTime holds an earlier hour.
        /// </summary>
        public bool IsMatch_Date(DateTime time) {

            // どちらもフィルタリングしない場合は判定しない
            if (EnableStartTime == false && EnableEndTime == false) {
                return true;
            }

            // start timeのみフィルタリングする場合
            if (EnableStartTime == true && EnableEndTime == false) {
                if (time.Date >= StartTime.Date) {
                    return true;
                } else {
                    return false;
                }
            }

            // end timeのみフィルタリングする場合
            if (EnableStartTime == false && EnableEndTime == true) {
                if (time.Date <= EndTime.Date) {
                    return true;
                } else {
                    return false;
                }
            }


            // 両方フィルタリングする場合
            if ((time.Date >= StartTime.Date) && (time.Date <= EndTime.Date)) {
                // Inclusive whole-day range from the start date through the end date.
                return true;
            }


            return false;
        }
        #endregion

        #region Convert
        /// <summary>
        /// フィルタ表示文字列を取得する
        /// </summary>
        /// <returns>フィルタ表示文字列</returns>
        public string Get_FilteringText() {
            // Open-ended ranges get the "～" mark on the missing side. The result stays empty when
            // neither bound is enabled. In .NET custom formats, '/' is replaced by the current
            // culture's date separator.
            string str = "";
            if (EnableStartTime && EnableEndTime) {
                str = string.Format("{0} ～ {1}",
                    StartTime.ToString("yyyy/MM/dd HH:mm:ss"),
                    EndTime.ToString("yyyy/MM/dd HH:mm:ss"));
            } else if (EnableStartTime && !EnableEndTime) {
                str = string.Format("{0}～",StartTime.ToString("yyyy/MM/dd HH:mm:ss"));
            } else if (!EnableStartTime && EnableEndTime) {
                str = string.Format("～{0}", EndTime.ToString("yyyy/MM/dd HH:mm:ss"));
            }
            return str;
        }
        #endregion
    }


}
