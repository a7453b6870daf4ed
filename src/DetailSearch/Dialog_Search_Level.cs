/*
 * Shows severity-level checkboxes preset from the shared LevelFilter and writes their states back
 * on OK by matching captions to resource strings. When Program.IsEmodel is set, syslog-only levels
 * are placed among the common ones in order of severity. The common levels Error, Warning and
 * Information each drive two flags, the plain one and its syslog counterpart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LogViewer.Filter;
using LogViewer.Properties;

namespace LogViewer.DetailSearch
{
    public partial class Dialog_Search_Level : Dialog_Base_CheckBox
    {
        private LevelFilter _filter;

        private IContainer components;

        public Dialog_Search_Level( LevelFilter filter )
        {
            _filter = filter;
            
            InitializeComponent();
            FontSetter.Fix( this );
            Set_CheckItems();
        }

        /// <summary>
        /// The order is Emergency, Alert, Critical, Error, Warning, Notice, Information, Debug with
        /// Program.IsEmodel, and Error, Warning, Information without it.
        /// </summary>
        private void Set_CheckItems()
        {
            CheckBox cb;
            if ( Program.IsEmodel )
            {
                cb = new CheckBox();
                cb.Text = Resources.Level_SyslogEmergency;
                cb.Checked = _filter.SyslogEmergency;
                Add_CheckBox( cb );
                cb = new CheckBox();
                cb.Text = Resources.Level_SyslogAlert;
                cb.Checked = _filter.SyslogAlert;
                Add_CheckBox( cb );
                cb = new CheckBox();
                cb.Text = Resources.Level_SyslogCritical;
                cb.Checked = _filter.SyslogCritical;
                Add_CheckBox( cb );
            }
            cb = new CheckBox();
            cb.Text = Resources.Level_Error;
            cb.Checked = _filter.Error;
            Add_CheckBox( cb );
            cb = new CheckBox();
            cb.Text = Resources.Level_Warning;
            cb.Checked = _filter.Warning;
            Add_CheckBox( cb );
            if ( Program.IsEmodel )
            {
                cb = new CheckBox();
                cb.Text = Resources.Level_SyslogNotice;
                cb.Checked = _filter.SyslogNotice;
                Add_CheckBox( cb );
            }
            cb = new CheckBox();
            cb.Text = Resources.Level_Information;
            cb.Checked = _filter.Information;
            Add_CheckBox( cb );
            if ( Program.IsEmodel )
            {
                cb = new CheckBox();
                cb.Text = Resources.Level_SyslogDebug;
                cb.Checked = _filter.SyslogDebug;
                Add_CheckBox( cb );
            }
        }

        /// <summary>
        /// Separate if statements, not else-if, test each checkbox against every level caption, so
        /// every matching branch applies.
        /// </summary>
        private void Button_OK_Click( object sender, EventArgs e )
        {
            foreach ( object obj in CheckList.Controls )
            {
                if ( obj is CheckBox )
                {
                    CheckBox cb = (CheckBox)obj;
                    if ( string.Compare( cb.Text, Resources.Level_Error ) == 0 )
                    {
                        // One checkbox sets both the plain and the syslog flag, so the two always
                        // leave OK equal even if they differed before.
                        _filter.Error = cb.Checked;
                        _filter.SyslogError = cb.Checked;
                    }
                    if ( string.Compare( cb.Text, Resources.Level_Warning ) == 0 )
                    {
                        _filter.Warning = cb.Checked;
                        _filter.SyslogWarning = cb.Checked;
                    }
                    if ( string.Compare( cb.Text, Resources.Level_Information ) == 0 )
                    {
                        _filter.Information = cb.Checked;
                        _filter.SyslogInformation = cb.Checked;
                    }
                    // Without Program.IsEmodel these checkboxes do not exist, so the Emergency,
                    // Alert, Critical, Notice and Debug flags keep their existing values.
                    if ( string.Compare( cb.Text, Resources.Level_SyslogEmergency ) == 0 )
                    {
                        _filter.SyslogEmergency = cb.Checked;
                    }
                    if ( string.Compare( cb.Text, Resources.Level_SyslogAlert ) == 0 )
                    {
                        _filter.SyslogAlert = cb.Checked;
                    }
                    if ( string.Compare( cb.Text, Resources.Level_SyslogCritical ) == 0 )
                    {
                        _filter.SyslogCritical = cb.Checked;
                    }
                    if ( string.Compare( cb.Text, Resources.Level_SyslogNotice ) == 0 )
                    {
                        _filter.SyslogNotice = cb.Checked;
                    }
                    if ( string.Compare( cb.Text, Resources.Level_SyslogDebug ) == 0 )
                    {
                        _filter.SyslogDebug = cb.Checked;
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
            ComponentResourceManager resources = new ComponentResourceManager( typeof( Dialog_Search_Level ) );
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
            // Dialog_Search_Level
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "Dialog_Search_Level";
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
