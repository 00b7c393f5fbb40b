namespace TestForm
{
    partial class Form7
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
            this.labAD1 = new TestForm.AD.LabAD();
            this.picAD1 = new TestForm.AD.PicAD();
            this.myListControl1 = new TestForm.MyListControl();
            this.SuspendLayout();
            // 
            // labAD1
            // 
            this.labAD1.Location = new System.Drawing.Point(12, 12);
            this.labAD1.Name = "labAD1";
            this.labAD1.Size = new System.Drawing.Size(560, 16);
            this.labAD1.TabIndex = 0;
            // 
            // picAD1
            // 
            this.picAD1.Location = new System.Drawing.Point(240, 40);
            this.picAD1.Name = "picAD1";
            this.picAD1.Size = new System.Drawing.Size(320, 180);
            this.picAD1.TabIndex = 1;
            // 
            // myListControl1
            // 
            this.myListControl1.Font = TestForm.KUIManager.font_Alibaba_PuHuiTi_Regular_20;
            this.myListControl1.Location = new System.Drawing.Point(12, 40);
            this.myListControl1.MouseEnterColor = System.Drawing.Color.LightSkyBlue;
            this.myListControl1.Name = "myListControl1";
            this.myListControl1.NormalColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.myListControl1.SelectColor = System.Drawing.Color.RoyalBlue;
            this.myListControl1.Size = new System.Drawing.Size(200, 170);
            this.myListControl1.TabIndex = 2;
            this.myListControl1.OnClickItem += new System.EventHandler(this.myListControl1_OnClickItem);
            // 
            // Form7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.myListControl1);
            this.Controls.Add(this.picAD1);
            this.Controls.Add(this.labAD1);
            this.Name = "Form7";
            this.Text = "Form7";
            this.Shown += new System.EventHandler(this.Form7_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form7_MouseDown);
            this.ResumeLayout(false);
        }

        private TestForm.AD.LabAD labAD1;
        private TestForm.AD.PicAD picAD1;
        private TestForm.MyListControl myListControl1;
    }
}
