/*
 * Edits a MAC address filter through six two-character boxes, one per octet, and a list of
 * entries. Add joins the boxes into a colon-separated entry, with the wildcard resource for any
 * empty box, and puts it in the list through Add_Item. Add_Item skips duplicates and resets every
 * box. Key filtering admits only hex digits, '*' and backspace, and a full box moves focus to the
 * next one. The Add and Delete buttons are enabled according to box contents and list selection,
 * and only OK writes the list back into the shared filter as a new set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using LogViewer.Filter;
using LogViewer.Properties;


namespace LogViewer.DetailSearch
{
    /// <summary>
    /// MACアドレスフィルタダイアログ
    /// </summary>
    public class Dialog_Search_EthernetAddress : Dialog_Search_Base
    {
        /// <summary>
        /// MACアドレスフィルタ
        /// </summary>
        private EthernetAddressFilter _filter;

        private IContainer components;
        private Button Button_Add;
        private Button Button_Delete;
        private ListBox ItemList;
        private EthernetTextBox TB_MAC1;
        private EthernetTextBox TB_MAC2;
        private Label label1;
        private Label label2;
        private EthernetTextBox TB_MAC3;
        private Label label3;
        private EthernetTextBox TB_MAC4;
        private Label label4;
        private EthernetTextBox TB_MAC5;
        private Label label5;
        private EthernetTextBox TB_MAC6;
        private Label Line;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filter">MACアドレスフィルタ</param>
        public Dialog_Search_EthernetAddress( EthernetAddressFilter filter )
        {
            _filter = filter;

            InitializeComponent();
            FontSetter.Fix( this );
            // Existing entries pass through Add_Item, so loading them also resets all six boxes
            // through SetDefault.
            Set_FilterItem();
        }
        /// <summary>
        /// フィルタ内容をリストにセットする
        /// </summary>
        private void Set_FilterItem()
        {
            foreach ( string item in _filter.FilterList )
            {
                Add_Item( item );
            }
        }
        /// <summary>
        /// 追加ボタンクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Add_Click( object sender, EventArgs e )
        {
            // Each box becomes one octet: an empty box gives the wildcard resource, one character
            // is zero-padded, and anything longer is copied as typed. For example, boxes "A", "",
            // "12", "3", "ff", "0" give "0A:" + wildcard + ":12:03:ff:00". Every octet but the
            // sixth is followed by a colon.
            StringBuilder sb = new StringBuilder();
            string str = TB_MAC1.Text;
            if ( string.IsNullOrEmpty( str ) )
            {
                sb.Append( string.Format( "{0}:", Resources.WildCard ) );
            }
            else if ( str.Length == 1 )
            {
                sb.Append( string.Format( "{0}:", str.PadLeft( 2, '0' ) ) );
            }
            else
            {
                sb.Append( string.Format( "{0}:", str ) );
            }

            str = TB_MAC2.Text;
            if ( string.IsNullOrEmpty( str ) )
            {
                sb.Append( string.Format( "{0}:", Resources.WildCard ) );
            }
            else if ( str.Length == 1 )
            {
                sb.Append( string.Format( "{0}:", str.PadLeft( 2, '0' ) ) );
            }
            else
            {
                sb.Append( string.Format( "{0}:", str ) );
            }
            str = TB_MAC3.Text;
            if ( string.IsNullOrEmpty( str ) )
            {
                sb.Append( string.Format( "{0}:", Resources.WildCard ) );
            }
            else if ( str.Length == 1 )
            {
                sb.Append( string.Format( "{0}:", str.PadLeft( 2, '0' ) ) );
            }
            else
            {
                sb.Append( string.Format( "{0}:", str ) );
            }
            str = TB_MAC4.Text;
            if ( string.IsNullOrEmpty( str ) )
            {
                sb.Append( string.Format( "{0}:", Resources.WildCard ) );
            }
            else if ( str.Length == 1 )
            {
                sb.Append( string.Format( "{0}:", str.PadLeft( 2, '0' ) ) );
            }
            else
            {
                sb.Append( string.Format( "{0}:", str ) );
            }
            str = TB_MAC5.Text;
            if ( string.IsNullOrEmpty( str ) )
            {
                sb.Append( string.Format( "{0}:", Resources.WildCard ) );
            }
            else if ( str.Length == 1 )
            {
                sb.Append( string.Format( "{0}:", str.PadLeft( 2, '0' ) ) );
            }
            else
            {
                sb.Append( string.Format( "{0}:", str ) );
            }
            // The last octet takes no trailing colon, which keeps six octets to five separators.
            str = TB_MAC6.Text;
            if ( string.IsNullOrEmpty( str ) )
            {
                sb.Append( Resources.WildCard );
            }
            else if ( str.Length == 1 )
            {
                sb.Append( str.PadLeft( 2, '0' ) );
            }
            else
            {
                sb.Append( str );
            }
            Add_Item( sb.ToString() );
        }
        /// <summary>
        /// 追加ボタンのリストにアイテムを追加する
        /// </summary>
        /// <param name="str">アイテム</param>
        private void Add_Item( string str )
        {
            // The duplicate check compares the whole string, so entries that differ only in letter
            // case are both kept.
            if ( !ItemList.Items.Contains( str ) )
            {
                ItemList.Items.Add( str );
            }
            // The boxes are reset even when the entry was already present, so an Add always clears
            // the input.
            TB_MAC1.SetDefault();
            TB_MAC2.SetDefault();
            TB_MAC3.SetDefault();
            TB_MAC4.SetDefault();
            TB_MAC5.SetDefault();
            TB_MAC6.SetDefault();
        }
        /// <summary>
        /// 削除ボタンクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Delete_Click( object sender, EventArgs e )
        {
            // In MultiExtended mode SelectedIndex is the lowest selected index. Removing it shifts
            // the remaining selection, so the loop runs until no item is left selected.
            while ( ItemList.SelectedIndex > -1 )
            {
                ItemList.Items.RemoveAt( ItemList.SelectedIndex );
            }
        }
        /// <summary>
        /// OKボタンクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_OK_Click( object sender, EventArgs e )
        {
            // A new set replaces the filter's list, so the filter matches exactly what is shown,
            // with each string once.
            HashSet<string> hs = new HashSet<string>();
            foreach ( object obj in ItemList.Items )
            {
                hs.Add( obj.ToString() );
            }
            _filter.FilterList = hs;
        }

        /// <summary>
        /// テキストボックスのテキスト変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TB_MAC_TextChanged( object sender, EventArgs e )
        {
            // The handler is shared by all six boxes, so the sender identifies which one changed.
            EthernetTextBox tb = (EthernetTextBox)sender;
            if ( tb.TextLength == 2 )
            {
                // A two-character octet other than "**" moves focus forward in tab order without
                // wrapping, so a full address can be typed without tabbing.
                if ( string.Compare( tb.Text, "**" ) != 0 )
                {
                    SelectNextControl( tb, true, true, true, false );
                }
            }
            // This runs on every text change, including SetDefault resets, so the Add button
            // follows the current contents.
            Set_AddButtonStatus();
        }
        /// <summary>
        /// 追加ボタンの状態をセットする
        /// </summary>
        private void Set_AddButtonStatus()
        {
            // Add is enabled if at least one box has text; with all six empty, there is nothing to
            // build an entry from.
            bool flg = false;
            if ( !string.IsNullOrEmpty( TB_MAC1.Text ) )
            {
                flg = true;
            }
            else if ( !string.IsNullOrEmpty( TB_MAC2.Text ) )
            {
                flg = true;
            }
            else if ( !string.IsNullOrEmpty( TB_MAC3.Text ) )
            {
                flg = true;
            }
            else if ( !string.IsNullOrEmpty( TB_MAC4.Text ) )
            {
                flg = true;
            }
            else if ( !string.IsNullOrEmpty( TB_MAC5.Text ) )
            {
                flg = true;
            }
            else if ( !string.IsNullOrEmpty( TB_MAC6.Text ) )
            {
                flg = true;
            }
            Button_Add.Enabled = flg;
        }
        /// <summary>
        /// リストのアイテム変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemList_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Delete is enabled only while at least one list item is selected.
            Button_Delete.Enabled = ItemList.SelectedIndex > -1;
        }

        private void TB_MAC_KeyPress( object sender, KeyPressEventArgs e )
        {
            // Only keys 0-9, a-f, A-F, '*' and backspace (0x08) reach the box; any other typed key
            // is suppressed by marking it handled.
            if ( (e.KeyChar >= '0' && e.KeyChar <= '9')
                 || (e.KeyChar >= 'a' && e.KeyChar <= 'f')
                 || (e.KeyChar >= 'A' && e.KeyChar <= 'F')
                 || (e.KeyChar == '*' || e.KeyChar == 0x08) )
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void TB_MAC6_KeyDown( object sender, KeyEventArgs e )
        {
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The form's own buttons, list and boxes are created here. Button_OK and Button_Cancel are
        /// not created here; only their resources and the OK click handler are applied.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( Dialog_Search_EthernetAddress ) );
            this.Button_Add = new Button();
            this.Button_Delete = new Button();
            this.ItemList = new ListBox();
            this.TB_MAC1 = new EthernetTextBox();
            this.TB_MAC2 = new EthernetTextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.TB_MAC3 = new EthernetTextBox();
            this.label3 = new Label();
            this.TB_MAC4 = new EthernetTextBox();
            this.label4 = new Label();
            this.TB_MAC5 = new EthernetTextBox();
            this.label5 = new Label();
            this.TB_MAC6 = new EthernetTextBox();
            this.Line = new Label();
            this.SuspendLayout();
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
            // Button_Add
            // 
            resources.ApplyResources( this.Button_Add, "Button_Add" );
            this.Button_Add.Name = "Button_Add";
            this.Button_Add.UseVisualStyleBackColor = true;
            this.Button_Add.Click += new EventHandler( this.Button_Add_Click );
            // 
            // Button_Delete
            // 
            resources.ApplyResources( this.Button_Delete, "Button_Delete" );
            this.Button_Delete.Name = "Button_Delete";
            this.Button_Delete.UseVisualStyleBackColor = true;
            this.Button_Delete.Click += new EventHandler( this.Button_Delete_Click );
            // 
            // ItemList
            // 
            resources.ApplyResources( this.ItemList, "ItemList" );
            this.ItemList.FormattingEnabled = true;
            this.ItemList.Name = "ItemList";
            this.ItemList.SelectionMode = SelectionMode.MultiExtended;
            this.ItemList.SelectedIndexChanged += new EventHandler( this.ItemList_SelectedIndexChanged );
            // 
            // TB_MAC1
            // 
            resources.ApplyResources( this.TB_MAC1, "TB_MAC1" );
            this.TB_MAC1.ForeColor = Color.Gray;
            this.TB_MAC1.Name = "TB_MAC1";
            this.TB_MAC1.TextChanged += new EventHandler( this.TB_MAC_TextChanged );
            this.TB_MAC1.KeyPress += new KeyPressEventHandler( this.TB_MAC_KeyPress );
            // 
            // TB_MAC2
            // 
            resources.ApplyResources( this.TB_MAC2, "TB_MAC2" );
            this.TB_MAC2.ForeColor = Color.Gray;
            this.TB_MAC2.Name = "TB_MAC2";
            this.TB_MAC2.TextChanged += new EventHandler( this.TB_MAC_TextChanged );
            this.TB_MAC2.KeyPress += new KeyPressEventHandler( this.TB_MAC_KeyPress );
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
            // 
            // TB_MAC3
            // 
            resources.ApplyResources( this.TB_MAC3, "TB_MAC3" );
            this.TB_MAC3.ForeColor = Color.Gray;
            this.TB_MAC3.Name = "TB_MAC3";
            this.TB_MAC3.TextChanged += new EventHandler( this.TB_MAC_TextChanged );
            this.TB_MAC3.KeyPress += new KeyPressEventHandler( this.TB_MAC_KeyPress );
            // 
            // label3
            // 
            resources.ApplyResources( this.label3, "label3" );
            this.label3.Name = "label3";
            // 
            // TB_MAC4
            // 
            resources.ApplyResources( this.TB_MAC4, "TB_MAC4" );
            this.TB_MAC4.ForeColor = Color.Gray;
            this.TB_MAC4.Name = "TB_MAC4";
            this.TB_MAC4.TextChanged += new EventHandler( this.TB_MAC_TextChanged );
            this.TB_MAC4.KeyPress += new KeyPressEventHandler( this.TB_MAC_KeyPress );
            // 
            // label4
            // 
            resources.ApplyResources( this.label4, "label4" );
            this.label4.Name = "label4";
            // 
            // TB_MAC5
            // 
            resources.ApplyResources( this.TB_MAC5, "TB_MAC5" );
            this.TB_MAC5.ForeColor = Color.Gray;
            this.TB_MAC5.Name = "TB_MAC5";
            this.TB_MAC5.TextChanged += new EventHandler( this.TB_MAC_TextChanged );
            this.TB_MAC5.KeyPress += new KeyPressEventHandler( this.TB_MAC_KeyPress );
            // 
            // label5
            // 
            resources.ApplyResources( this.label5, "label5" );
            this.label5.Name = "label5";
            // 
            // TB_MAC6
            // 
            resources.ApplyResources( this.TB_MAC6, "TB_MAC6" );
            this.TB_MAC6.ForeColor = Color.Gray;
            this.TB_MAC6.Name = "TB_MAC6";
            this.TB_MAC6.TextChanged += new EventHandler( this.TB_MAC_TextChanged );
            this.TB_MAC6.KeyPress += new KeyPressEventHandler( this.TB_MAC_KeyPress );
            // 
            // Line
            // 
            resources.ApplyResources( this.Line, "Line" );
            this.Line.BorderStyle = BorderStyle.Fixed3D;
            this.Line.Name = "Line";
            // 
            // Dialog_Search_EthernetAddress
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( this.Line );
            this.Controls.Add( this.label5 );
            this.Controls.Add( this.TB_MAC6 );
            this.Controls.Add( this.label4 );
            this.Controls.Add( this.TB_MAC5 );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.TB_MAC4 );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.TB_MAC3 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.TB_MAC2 );
            this.Controls.Add( this.TB_MAC1 );
            this.Controls.Add( this.ItemList );
            this.Controls.Add( this.Button_Delete );
            this.Controls.Add( this.Button_Add );
            this.Name = "Dialog_Search_EthernetAddress";
            this.Controls.SetChildIndex( this.Button_Add, 0 );
            this.Controls.SetChildIndex( this.Button_Delete, 0 );
            this.Controls.SetChildIndex( this.Button_OK, 0 );
            this.Controls.SetChildIndex( this.Button_Cancel, 0 );
            this.Controls.SetChildIndex( this.ItemList, 0 );
            this.Controls.SetChildIndex( this.TB_MAC1, 0 );
            this.Controls.SetChildIndex( this.TB_MAC2, 0 );
            this.Controls.SetChildIndex( this.label1, 0 );
            this.Controls.SetChildIndex( this.TB_MAC3, 0 );
            this.Controls.SetChildIndex( this.label2, 0 );
            this.Controls.SetChildIndex( this.TB_MAC4, 0 );
            this.Controls.SetChildIndex( this.label3, 0 );
            this.Controls.SetChildIndex( this.TB_MAC5, 0 );
            this.Controls.SetChildIndex( this.label4, 0 );
            this.Controls.SetChildIndex( this.TB_MAC6, 0 );
            this.Controls.SetChildIndex( this.label5, 0 );
            this.Controls.SetChildIndex( this.Line, 0 );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
