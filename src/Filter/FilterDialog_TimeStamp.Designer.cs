namespace LogViewer.Filter
{
    partial class FilterDialog_TimeStamp
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterDialog_TimeStamp));
            this.CB_StartTime = new System.Windows.Forms.CheckBox();
            this.CB_EndTime = new System.Windows.Forms.CheckBox();
            this.Numeric_StartH = new ORNumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.Numeric_StartM = new ORNumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.Numeric_StartS = new ORNumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.Numeric_EndM = new ORNumericUpDown();
            this.Numeric_EndS = new ORNumericUpDown();
            this.Numeric_EndH = new ORNumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_StartH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_StartM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_StartS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_EndM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_EndS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_EndH)).BeginInit();
            this.SuspendLayout();
            // 
            // Btn_Cancel
            // 
            resources.ApplyResources(this.Btn_Cancel, "Btn_Cancel");
            // 
            // Btn_OK
            // 
            resources.ApplyResources(this.Btn_OK, "Btn_OK");
            // 
            // CB_StartTime
            // 
            resources.ApplyResources(this.CB_StartTime, "CB_StartTime");
            this.CB_StartTime.Name = "CB_StartTime";
            this.CB_StartTime.UseVisualStyleBackColor = true;
            this.CB_StartTime.CheckedChanged += new System.EventHandler(this.CB_StartTime_CheckedChanged);
            // 
            // CB_EndTime
            // 
            resources.ApplyResources(this.CB_EndTime, "CB_EndTime");
            this.CB_EndTime.Name = "CB_EndTime";
            this.CB_EndTime.UseVisualStyleBackColor = true;
            this.CB_EndTime.CheckedChanged += new System.EventHandler(this.CB_EndTime_CheckedChanged);
            // 
            // Numeric_StartH
            // 
            resources.ApplyResources(this.Numeric_StartH, "Numeric_StartH");
            this.Numeric_StartH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.Numeric_StartH.Name = "Numeric_StartH";
            this.Numeric_StartH.ValueChanged += new System.EventHandler(this.StateChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Numeric_StartM
            // 
            resources.ApplyResources(this.Numeric_StartM, "Numeric_StartM");
            this.Numeric_StartM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.Numeric_StartM.Name = "Numeric_StartM";
            this.Numeric_StartM.ValueChanged += new System.EventHandler(this.StateChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // Numeric_StartS
            // 
            resources.ApplyResources(this.Numeric_StartS, "Numeric_StartS");
            this.Numeric_StartS.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.Numeric_StartS.Name = "Numeric_StartS";
            this.Numeric_StartS.ValueChanged += new System.EventHandler(this.StateChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // Numeric_EndM
            // 
            resources.ApplyResources(this.Numeric_EndM, "Numeric_EndM");
            this.Numeric_EndM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.Numeric_EndM.Name = "Numeric_EndM";
            this.Numeric_EndM.ValueChanged += new System.EventHandler(this.StateChanged);
            // 
            // Numeric_EndS
            // 
            resources.ApplyResources(this.Numeric_EndS, "Numeric_EndS");
            this.Numeric_EndS.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.Numeric_EndS.Name = "Numeric_EndS";
            this.Numeric_EndS.ValueChanged += new System.EventHandler(this.StateChanged);
            // 
            // Numeric_EndH
            // 
            resources.ApplyResources(this.Numeric_EndH, "Numeric_EndH");
            this.Numeric_EndH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.Numeric_EndH.Name = "Numeric_EndH";
            this.Numeric_EndH.ValueChanged += new System.EventHandler(this.StateChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // FilterDialog_TimeStamp
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.Numeric_EndH);
            this.Controls.Add(this.Numeric_EndS);
            this.Controls.Add(this.Numeric_EndM);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.Numeric_StartS);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Numeric_StartM);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Numeric_StartH);
            this.Controls.Add(this.CB_EndTime);
            this.Controls.Add(this.CB_StartTime);
            this.Name = "FilterDialog_TimeStamp";
            this.Load += new System.EventHandler(this.FilterDialog_TimeStamp_Load);
            this.Controls.SetChildIndex(this.Btn_Cancel, 0);
            this.Controls.SetChildIndex(this.Btn_OK, 0);
            this.Controls.SetChildIndex(this.CB_StartTime, 0);
            this.Controls.SetChildIndex(this.CB_EndTime, 0);
            this.Controls.SetChildIndex(this.Numeric_StartH, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.Numeric_StartM, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.Numeric_StartS, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.Numeric_EndM, 0);
            this.Controls.SetChildIndex(this.Numeric_EndS, 0);
            this.Controls.SetChildIndex(this.Numeric_EndH, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_StartH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_StartM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_StartS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_EndM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_EndS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_EndH)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox CB_StartTime;
        private System.Windows.Forms.CheckBox CB_EndTime;
        private ORNumericUpDown Numeric_StartH;
        private System.Windows.Forms.Label label1;
        private ORNumericUpDown Numeric_StartM;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private ORNumericUpDown Numeric_EndM;
        private ORNumericUpDown Numeric_EndS;
        private ORNumericUpDown Numeric_EndH;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private ORNumericUpDown Numeric_StartS;
    }
}
