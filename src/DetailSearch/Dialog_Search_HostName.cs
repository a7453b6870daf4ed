/*
 * Edits a host name filter: the constructor copies the filter's entries into the inherited list
 * through Add_FilterItem. The OK handler replaces the filter's list with a set built from whatever
 * the list holds then. Closing the dialog any other way leaves the filter unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LogViewer.Filter;

namespace LogViewer.DetailSearch
{
    /// <summary>
    /// ホスト名フィルタ
    /// </summary>
    public class Dialog_Search_HostName : Dialog_Base_Text
    {
        /// <summary>
        /// ホスト名フィルタ
        /// </summary>
        private HostNameFilter _filter;

        /// <summary>
        /// The designer code shown never assigns this container, so Dispose disposes it only if
        /// something else has set it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filter">ホスト名フィルタ</param>
        public Dialog_Search_HostName( HostNameFilter filter )
        {
            _filter = filter;

            // The controls must exist before fonts are fixed and entries are loaded, which is why
            // InitializeComponent runs first.
            InitializeComponent();
            FontSetter.Fix( this );
            Set_FilterItem();
        }
        /// <summary>
        /// フィルタ内容をリストにセットする
        /// </summary>
        private void Set_FilterItem()
        {
            foreach ( string item in _filter.FilterList )
            {
                Add_FilterItem( item );
            }
        }

        /// <summary>
        /// OKボタンクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_OK_Click( object sender, EventArgs e )
        {
            // A new set replaces the old list, so removed entries drop out and identical texts
            // collapse into one.
            HashSet<string> hs = new HashSet<string>();
            foreach ( object obj in ItemList.Items )
            {
                hs.Add( obj.ToString() );
            }
            _filter.FilterList = hs;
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
            ComponentResourceManager resources = new ComponentResourceManager( typeof( Dialog_Search_HostName ) );
            this.SuspendLayout();
            // 
            // ItemList
            // 
            resources.ApplyResources( this.ItemList, "ItemList" );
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
            // Dialog_Search_HostName
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "Dialog_Search_HostName";
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
