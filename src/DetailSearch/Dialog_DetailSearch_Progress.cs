/*
 * Shows a marquee progress dialog with no control box while the given action runs on a thread-pool
 * thread. The dialog closes itself on the UI thread when the action ends, logging any exception
 * first.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LogViewer.DetailSearch
{
    /// <summary>
    /// 処理中ダイアログ: 処理を別スレッドで実行し、終わったら自分で閉じる
    /// </summary>
    /// <remarks>
    /// The action runs on a worker thread while this dialog keeps the UI painting; the actions
    /// marshal their own UI work through Invoke.
    /// </remarks>
    public class Dialog_DetailSearch_Progress : Form
    {
        /// <summary>実行する処理</summary>
        private Action _action;

        public Dialog_DetailSearch_Progress(Action action, Form owner)
        {
            _action = action;

            InitializeComponent();
            FontSetter.Fix(this);
            Owner = owner;
        }

        /// <summary>
        /// Starting the work in OnShown rather than in the constructor means the dialog is already
        /// visible. The synchronization context captured here is the UI thread's.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // 処理が終わったらUIスレッドで閉じる
            Task.Run(_action).ContinueWith(task =>
            {
                // A faulted Task carries an AggregateException; only its first inner exception is
                // logged.
                if (task.Exception != null)
                {
                    DebugLog.Output("Dialog_DetailSearch_Progress : {0}", task.Exception.InnerException);
                }
                // Runs for success and failure alike, so the modal dialog never stays open after
                // the action ends.
                Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());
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
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(Dialog_DetailSearch_Progress));
            this.Label_Message = new System.Windows.Forms.Label();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // Label_Message
            // 
            resources.ApplyResources(this.Label_Message, "Label_Message");
            this.Label_Message.Name = "Label_Message";
            // 
            // ProgressBar
            // 
            resources.ApplyResources(this.ProgressBar, "ProgressBar");
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // Dialog_DetailSearch_Progress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.ProgressBar);
            this.Controls.Add(this.Label_Message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Dialog_DetailSearch_Progress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label Label_Message;
        private System.Windows.Forms.ProgressBar ProgressBar;
    }
}
