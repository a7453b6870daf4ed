/*
 * Shows the application name, the assembly version and an icon image from resources, with an OK
 * button that both accepts and cancels.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace LogViewer
{
    /// <summary>
    /// バージョン情報ダイアログ
    /// </summary>
    public class Dialog_VersionInfo : Form
    {
        public Dialog_VersionInfo()
        {
            InitializeComponent();
            FontSetter.Fix(this);

            Label_ApplicationName.Text = Properties.Resources.ApplicationName;
            // The label's designer text serves as the format string. The version number fills its
            // {0}; text without a placeholder shows no version.
            Label_Version.Text = string.Format(Label_Version.Text, Assembly.GetExecutingAssembly().GetName().Version);
            PictureBox_Icon.Image = Properties.Resources.IxtelinLogo.ToBitmap();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(Dialog_VersionInfo));
            this.PictureBox_Icon = new System.Windows.Forms.PictureBox();
            this.Label_ApplicationName = new System.Windows.Forms.Label();
            this.Label_Version = new System.Windows.Forms.Label();
            this.Button_OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // PictureBox_Icon
            // 
            resources.ApplyResources(this.PictureBox_Icon, "PictureBox_Icon");
            this.PictureBox_Icon.Name = "PictureBox_Icon";
            this.PictureBox_Icon.TabStop = false;
            // 
            // Label_ApplicationName
            // 
            resources.ApplyResources(this.Label_ApplicationName, "Label_ApplicationName");
            this.Label_ApplicationName.Name = "Label_ApplicationName";
            // 
            // Label_Version
            // 
            resources.ApplyResources(this.Label_Version, "Label_Version");
            this.Label_Version.Name = "Label_Version";
            // 
            // Button_OK
            // 
            resources.ApplyResources(this.Button_OK, "Button_OK");
            this.Button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.UseVisualStyleBackColor = true;
            // 
            // Dialog_VersionInfo
            // 
            this.AcceptButton = this.Button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_OK;
            this.Controls.Add(this.Button_OK);
            this.Controls.Add(this.Label_Version);
            this.Controls.Add(this.Label_ApplicationName);
            this.Controls.Add(this.PictureBox_Icon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_VersionInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Icon)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only the PictureBox needs BeginInit/EndInit in InitializeComponent because it implements
        /// ISupportInitialize.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox PictureBox_Icon;
        private System.Windows.Forms.Label Label_ApplicationName;
        private System.Windows.Forms.Label Label_Version;
        private System.Windows.Forms.Button Button_OK;
    }
}
