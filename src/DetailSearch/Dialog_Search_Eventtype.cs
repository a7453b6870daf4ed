/*
 * Shows one checkbox per event type in the inherited check list, each preset from the matching
 * flag of the shared EventTypeFilter. The firmware syslog type appears only when Program.IsEmodel
 * is set. On OK, the handler walks the list's controls and finds each checkbox's flag by comparing
 * its text with the resource string used to create it, then copies the checked state into the
 * filter. The captions therefore act as keys and must stay distinct from one another.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LogViewer.Properties;
using LogViewer.Filter;

namespace LogViewer.DetailSearch
{
    /// <summary>
    /// イベントタイプフィルタダイアログ
    /// </summary>
    public partial class Dialog_Search_Eventtype : Dialog_Base_CheckBox
    {
        /// <summary>
        /// イベントタイプフィルタ
        /// </summary>
        private EventTypeFilter _filter;

        /// <summary>
        /// The designer code shown never assigns this container, so Dispose disposes it only if
        /// something else has set it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filter">イベントタイプフィルタ</param>
        public Dialog_Search_Eventtype( EventTypeFilter filter )
        {
            _filter = filter;

            InitializeComponent();
            FontSetter.Fix( this );
            // Checkboxes are added after InitializeComponent, so CheckList already exists when
            // Add_CheckBox is called.
            Set_CheckItems();
        }

        /// <summary>
        /// チェックボックスにフィルタをセットする
        /// </summary>
        private void Set_CheckItems()
        {
            // Each checkbox's caption doubles as its key: Button_OK_Click maps it back to a flag
            // by this same resource text, so caption and flag must stay paired.
            CheckBox cb = new CheckBox();
            cb.Text = Resources.EventT_IPSet;
            cb.Checked = _filter.IPSet;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_Config;
            cb.Checked = _filter.Config;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_Initialize;
            cb.Checked = _filter.Initialize;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_Restart;
            cb.Checked = _filter.Restart;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_FWUp;
            cb.Checked = _filter.FWUp;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_GetSyslog;
            cb.Checked = _filter.GetSyslog;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_EmailAlert;
            cb.Checked = _filter.EmailAlert;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_WatchStart;
            cb.Checked = _filter.WatchStart;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_WatchStop;
            cb.Checked = _filter.WatchStop;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_Found;
            cb.Checked = _filter.Found;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_ReFound;
            cb.Checked = _filter.Refound;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_Lost;
            cb.Checked = _filter.Lost;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_Other;
            cb.Checked = _filter.Other;
            Add_CheckBox( cb );

            cb = new CheckBox();
            cb.Text = Resources.EventT_ApplicationStart;
            cb.Checked = _filter.ApplicationStart;
            Add_CheckBox( cb );
            cb = new CheckBox();
            cb.Text = Resources.EventT_ApplicationClose;
            cb.Checked = _filter.ApplicationClose;
            Add_CheckBox( cb );

            // Without Program.IsEmodel no firmware syslog checkbox is made, so OK leaves
            // _filter.FirmwareSyslog at its current value.
            if ( Program.IsEmodel )
            {
                cb = new CheckBox();
                cb.Text = Resources.EventT_FirmwareSyslog;
                cb.Checked = _filter.FirmwareSyslog;
                Add_CheckBox( cb );
            }

            // The unknown-type checkbox is added last, after the model-specific one, so it stays
            // at the end of the list.
            cb = new CheckBox();
            cb.Text = Resources.Unknown;
            cb.Checked = _filter.Unknown;
            Add_CheckBox( cb );
        }
        /// <summary>
        /// OKボタンクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_OK_Click( object sender, EventArgs e )
        {
            // Controls that are not checkboxes are skipped. The branch order here need not match
            // the creation order, because each checkbox is matched by its text alone.
            foreach ( object obj in CheckList.Controls )
            {
                if ( obj is CheckBox )
                {
                    CheckBox cb = (CheckBox)obj;
                    // Comparison is ordinal-culture exact text, and the first matching branch
                    // wins, so two event types with the same resource text would both map to the
                    // earlier flag.
                    if ( string.Compare( cb.Text, Resources.EventT_IPSet ) == 0 )
                    {
                        _filter.IPSet = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_Config ) == 0 )
                    {
                        _filter.Config = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_Initialize ) == 0 )
                    {
                        _filter.Initialize = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_Restart ) == 0 )
                    {
                        _filter.Restart = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_FWUp ) == 0 )
                    {
                        _filter.FWUp = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_WatchStart ) == 0 )
                    {
                        _filter.WatchStart = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_WatchStop ) == 0 )
                    {
                        _filter.WatchStop = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_Found ) == 0 )
                    {
                        _filter.Found = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_Lost ) == 0 )
                    {
                        _filter.Lost = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_ReFound ) == 0 )
                    {
                        _filter.Refound = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_Other ) == 0 )
                    {
                        _filter.Other = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_GetSyslog ) == 0 )
                    {
                        _filter.GetSyslog = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_ApplicationStart ) == 0 )
                    {
                        _filter.ApplicationStart = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_ApplicationClose ) == 0 )
                    {
                        _filter.ApplicationClose = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_FirmwareSyslog ) == 0 )
                    {
                        _filter.FirmwareSyslog = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.EventT_EmailAlert ) == 0 )
                    {
                        _filter.EmailAlert = cb.Checked;
                    }
                    else if ( string.Compare( cb.Text, Resources.Unknown ) == 0 )
                    {
                        _filter.Unknown = cb.Checked;
                    }
                }
            }
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( Dialog_Search_Eventtype ) );
            this.SuspendLayout();
            // 
            // CheckList
            // 
            resources.ApplyResources( this.CheckList, "CheckList" );
            // 
            // Button_Cancel
            // 
            resources.ApplyResources( this.Button_Cancel, "Button_Cancel" );
            // 
            // Button_OK
            // 
            resources.ApplyResources( this.Button_OK, "Button_OK" );
            this.Button_OK.Click += new EventHandler( this.Button_OK_Click );
            // 
            // Dialog_Search_Eventtype
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "Dialog_Search_Eventtype";
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
