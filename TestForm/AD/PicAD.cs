/*
 * A user control that shows a rotating advertisement image, filling itself with one picture box.
 * Advert data lives in a ManageAD instance. RefreshInfo loads it on a background task, then hops
 * to the UI thread to set the timer interval and first image, or to stop the timer and show the
 * fallback bitmap. Each timer tick advances ManageAD and shows its next image. Clicks open the
 * current advert's link, or the default link when loading failed.
 */
namespace TestForm.AD
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Threading;
    using System.Threading.Tasks;
    
    public class PicAD : UserControl
    {
        /// <summary>
        /// Delegate type used to hand an image to Invoke so it is applied on the UI thread.
        /// </summary>
        private delegate void UpdateADInfoDelegate(Image bmp);
        private void UpdateAD(Image bmp)
        {
            this.pic_AD.BackgroundImage = bmp;
        }
        private void UpdateADInfo(Image bmp)
        {
            // Invoke blocks until UpdateAD has run on the UI thread; when already on that thread
            // it runs directly.
            this.Invoke(this.updateADInfo, bmp);
        }
        private IContainer components = null;

        public PicAD()
        {
            InitializeComponent();
            this.manageAD = new ManageAD();
            this.updateADInfo = UpdateAD;
            // The timer runs from construction, so ticks call SwitchAD even before RefreshInfo has
            // loaded anything.
            this.time_picswitch.Enabled = true;
        }

        public void RefreshInfo()
        {
            // GetADInfo runs off the UI thread so loading does not freeze the form.
            Task task = new Task(new Action(() =>
            {
                manageAD.GetADInfo();
                // Timers belong to the UI thread, so the result is applied through Invoke.
                this.Invoke(new Action(() =>
                {
                if (manageAD.result)
                {
                    // The interval is taken straight from manageAD.time in milliseconds; a value
                    // below 1 makes the Timer throw.
                    time_picswitch.Interval = manageAD.time;
                    time_picswitch.Enabled = true;
                    Image im = manageAD.GetImage();
                    if (im != null)
                        UpdateADInfo(im);
                }
                else
                {
                    // On failure rotation stops, and the public bmp is shown only if a caller
                    // assigned one.
                    time_picswitch.Enabled = false;
                    if (bmp != null)
                        UpdateADInfo(bmp);
                }
                }));
            }));
            task.Start();
        }

        private void time_picswitch_Tick(object sender, EventArgs e)
        {
            manageAD.SwitchAD();
            Image im = manageAD.GetImage();
            if (im != null)
                UpdateADInfo(im);
        }

        private void pic_AD_Click(object sender, EventArgs e)
        {
            if (manageAD.result)
                OpenLink(manageAD.currentAD.url);
            else
                OpenLink(manageAD.defUrl);
        }

        /// <summary>
        /// Handles clicks on the control's own surface, with the same choice of link as
        /// pic_AD_Click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (manageAD.result)
                OpenLink(manageAD.currentAD.url);
            else
                OpenLink(manageAD.defUrl);

            base.OnClick(e);
        }

        private static void OpenLink(string url)
        {
            Uri uri;
            // Only absolute http or https addresses are launched; null, relative or other-scheme
            // values are ignored silently.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the timer, so disposing it also stops rotation.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        ManageAD manageAD;
        /// <summary>
        /// Fallback image shown by RefreshInfo when ManageAD reports no result.
        /// </summary>
        public Bitmap bmp;
        UpdateADInfoDelegate updateADInfo;
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pic_AD = new System.Windows.Forms.PictureBox();
            this.time_picswitch = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pic_AD)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_AD
            // 
            this.pic_AD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pic_AD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_AD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic_AD.Location = new System.Drawing.Point(0, 0);
            this.pic_AD.Name = "pic_AD";
            this.pic_AD.Size = new System.Drawing.Size(150, 150);
            this.pic_AD.TabIndex = 0;
            this.pic_AD.TabStop = false;
            this.pic_AD.Click += new System.EventHandler(this.pic_AD_Click);
            // 
            // time_picswitch
            // 
            this.time_picswitch.Enabled = true;
            this.time_picswitch.Interval = 1000;
            this.time_picswitch.Tick += new System.EventHandler(this.time_picswitch_Tick);
            // 
            // PicAD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pic_AD);
            this.Name = "PicAD";
            ((System.ComponentModel.ISupportInitialize)(this.pic_AD)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pic_AD;
        private System.Windows.Forms.Timer time_picswitch;

    }
}
