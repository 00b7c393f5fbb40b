namespace TestForm.AD
{
    partial class LabAD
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
            this.components = new System.ComponentModel.Container();
            this.lab_adtxt = new System.Windows.Forms.Label();
            this.timer_Scroll = new System.Windows.Forms.Timer(this.components);
            this.time_switch = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lab_adtxt
            // 
            this.lab_adtxt.AutoSize = true;
            this.lab_adtxt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lab_adtxt.ForeColor = System.Drawing.Color.Blue;
            this.lab_adtxt.Location = new System.Drawing.Point(0, 0);
            this.lab_adtxt.Name = "lab_adtxt";
            this.lab_adtxt.Size = new System.Drawing.Size(251, 12);
            this.lab_adtxt.TabIndex = 0;
            this.lab_adtxt.Text = "旗舰店：https://store.example";
            this.lab_adtxt.TextChanged += new System.EventHandler(this.lab_adtxt_TextChanged);
            this.lab_adtxt.Click += new System.EventHandler(this.lab_adtxt_Click);
            // 
            // timer_Scroll
            // 
            this.timer_Scroll.Interval = 1000;
            this.timer_Scroll.Tick += new System.EventHandler(this.timer_Scroll_Tick);
            // 
            // time_switch
            // 
            this.time_switch.Interval = 1000;
            this.time_switch.Tick += new System.EventHandler(this.time_switch_Tick);
            // 
            // LabAD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lab_adtxt);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "LabAD";
            this.Size = new System.Drawing.Size(685, 12);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lab_adtxt;
        private System.Windows.Forms.Timer timer_Scroll;
        private System.Windows.Forms.Timer time_switch;
    }
}
