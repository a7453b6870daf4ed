/*
 * Holds one on/off flag per event category, and every flag starts on. Filtering becomes active as
 * soon as any flag is cleared. Get_FilteringText turns the enabled categories into localized
 * labels, one per line or comma-separated on one line. The label order is fixed in code and
 * differs from the order in which the fields are declared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LogViewer.Log;

namespace LogViewer.Filter {
    [System.Serializable]
    public class EventTypeFilter : BaseFilter {
        #region Member

        /// <summary>
        /// Each flag set to true means log entries of that event category are selected. Callers
        /// read and write these fields directly.
        /// </summary>
        public bool IPSet;
        public bool Config;
        public bool Initialize;
        public bool Restart;
        public bool FWUp;
        public bool WatchStart;
        public bool WatchStop;
        public bool Found;
        public bool Lost;
        public bool Refound;
        public bool Other;
        public bool GetSyslog;
        public bool ApplicationStart;
        public bool ApplicationClose;
        public bool FirmwareSyslog;
        public bool EmailAlert;
        /// <summary>
        /// Labelled in the filter text with the shared Properties.Resources.Unknown string rather
        /// than an EventT_ resource.
        /// </summary>
        public bool Unknown;

        #endregion

        #region Constructor

        public EventTypeFilter() {
            // Starting with every category on means a new filter reports Filtering as false.
            CheckStateChange_AllItem(true);
        }

        #endregion

        #region Use Public Method

        
        
        /// <summary>
        /// 許可状態を変更する
        /// </summary>
        /// <param name="state">状態</param>
        public void CheckStateChange_AllItem( bool state ) {
            // Passing true turns filtering off. Passing false deselects every category, which
            // makes Filtering true and makes Get_FilteringText return an empty string.
            IPSet = state;
            Config = state;
            Initialize = state;
            Restart = state;
            FWUp = state;
            WatchStart = state;
            WatchStop = state;
            Found = state;
            Lost = state;
            Refound = state;
            Other = state;
            GetSyslog = state;
            ApplicationStart = state;
            ApplicationClose = state;
            FirmwareSyslog = state;
            EmailAlert = state;
            Unknown = state;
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
            // Filtering is active if even one of the 17 flags is false. Only the case with all
            // flags true counts as no filtering.
            bool result = true;
            if (IPSet && Config && Initialize && Restart && FWUp && WatchStart && WatchStop && Found && Lost && Refound && Other && GetSyslog
                && ApplicationStart && ApplicationClose && FirmwareSyslog && EmailAlert && Unknown) {
                result = false;
            }
            return result;
        }

        #endregion

        #region Convert

        /// <summary>
        /// フィルタ表示文字列を取得
        /// </summary>
        /// <param name="vertical">縦行く区切りかどうか</param>
        /// <returns>フィルタ表示文字列</returns>
        public string Get_FilteringText( bool vertical) {

            // Every enabled category adds its label followed by a separator. Vertical mode uses
            // "," plus a line break; horizontal mode uses ", ".
            StringBuilder sb = new StringBuilder();

            if(IPSet) {
                if(vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_IPSet));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_IPSet));
                }  
            }

            if (Config) {
                if(vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_Config));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_Config));
                }
            }

            if (Initialize) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_Initialize));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_Initialize));
                }

            }


            if (Restart) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_Restart));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_Restart));
                }
            }


            if (FWUp) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_FWUp));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_FWUp));
                }
            }

            // GetSyslog and EmailAlert are listed straight after FWUp, ahead of the watch and node
            // events, not in their declaration order.
            if(GetSyslog) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_GetSyslog));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_GetSyslog));
                }
            }

            if(EmailAlert) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_EmailAlert));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_EmailAlert));
                }
            }

            // Watch and node events follow in this order: WatchStart, WatchStop, Found, Refound,
            // then Lost.
            if (WatchStart) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_WatchStart));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_WatchStart ));
                }

            }
            if (WatchStop) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_WatchStop));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_WatchStop ));
                }
            }
            if (Found) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_Found));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_Found ));
                }
            }
            // Refound is listed before Lost even though Lost is declared first. Its label comes
            // from the EventT_ReFound resource.
            if (Refound) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_ReFound));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_ReFound ));
                }
            }
            if (Lost) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_Lost));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_Lost ));
                }
            }
            if (Other) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_Other));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_Other ));
                }
            }


            // Application start and close are listed after Other, and FirmwareSyslog comes after
            // them.
            if(ApplicationStart) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_ApplicationStart));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_ApplicationStart ));
                }
            }

            if(ApplicationClose) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_ApplicationClose));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_ApplicationClose ));
                }
            }

            if(FirmwareSyslog) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.EventT_FirmwareSyslog));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.EventT_FirmwareSyslog));
                }
            }

            // Unknown always comes last.
            if (Unknown) {
                if (vertical) {
                    sb.AppendLine(string.Format("{0},", Properties.Resources.Unknown));
                } else {
                    sb.Append(string.Format("{0}, ", Properties.Resources.Unknown));
                }
            }
            // Removes the separator after the last label. For example, with only IPSet and Config
            // on in horizontal mode, "IPSet-label, Config-label, " becomes "IPSet-label,
            // Config-label". Vertical mode cuts the comma and the two-character line break.
            if(vertical && sb.Length >= 3) {
                sb.Remove(sb.Length - 3, 3);
            } else if (!vertical && sb.Length >= 2) {
                sb.Remove(sb.Length - 2, 2);
            }
            

            // Empty when no flag is set. When every flag is set, all seventeen labels are listed.
            return sb.ToString();
        }


        #endregion
    }
}
