/*
 * Shows a single line of advert text that scrolls when it is wider than the control and opens its
 * link when clicked. RefreshInfo loads advert data on a worker task, then returns to the UI thread
 * to set the switch timer and the text. Each text change resets the position and decides whether
 * timer_Scroll runs. time_switch moves to the next advert at the interval ManageAD supplies.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using System.Reflection.Emit;

namespace TestForm.AD
{
    public partial class LabAD : UserControl
    {
        /// <summary>
        /// These flags are used when measuring, so the measured width leaves out padding and
        /// ampersand prefixes.
        /// </summary>
        public const TextFormatFlags CTextFormatFlags = TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding;

        private delegate void UpdateADInfoDelegate(string str);
        ManageAD manageAD;
        private Color txtColor;
        /// <summary>
        /// Cached delegate for UpdateAD, used by UpdateADInfo to set the label through Invoke.
        /// </summary>
        private UpdateADInfoDelegate updateADInfo;

        public Color TxtColor
        {
            get
            {
                return txtColor;
            }

            set
            {
                txtColor = value;
                lab_adtxt.ForeColor = txtColor;
            }
        }

        public LabAD()
        {
            InitializeComponent();
            manageAD = new ManageAD();
            updateADInfo = UpdateAD;
        }

        private void UpdateAD(string str)
        {
            lab_adtxt.Text = str;
        }

        private void UpdateADInfo(string str)
        {
            // Invoke runs UpdateAD on the UI thread; when called from the UI thread, as in both
            // current callers, it runs directly.
            this.Invoke(updateADInfo, str);
        }
        /// <summary>
        /// 刷新信息
        /// </summary>
        public void RefreshInfo()
        {
            // 创建新线程
            Task task = new Task(()=> { 
                
                // This call runs on a thread-pool task, so the UI stays responsive while the
                // advert data loads.
                manageAD.GetADInfo();
                // Timers and label text belong to the UI thread, so the result is applied through
                // Invoke.
                this.Invoke(new Action(()=> {

                    if(manageAD.result)
                    {
                        // time_switch is enabled only after a successful load, and the advert list
                        // then rotates every manageAD.time milliseconds.
                        time_switch.Interval = manageAD.time;
                        time_switch.Enabled = true;
                        UpdateADInfo(manageAD.currentAD.txt);
                    }
                    else
                    {
                        time_switch.Enabled = false;
                        UpdateADInfo(manageAD.defTxt);
                    }
                }));
            });
            task.Start();
        }

        private void timer_Scroll_Tick(object sender, EventArgs e)
        {
            // Moves the text 1 px per tick, 80 ms, which is about 12 px per second.
            lab_adtxt.Left -= 1;
            // Once the text's right edge passes the left side, it restarts at the control's right
            // edge; for example, at width 685 it reappears at Left 685.
            if(lab_adtxt.Right<0)
            {
                lab_adtxt.Left = this.Width;
            }
        }

        private void lab_adtxt_Click(object sender, EventArgs e)
        {
            if (manageAD.result)
            {
                OpenWebLink(manageAD.currentAD.url);
            }
            else
            {
                OpenWebLink(manageAD.defUrl);
            }
        }

        /// <summary>
        /// Clicks on the control's background open the same link as clicks on the text;
        /// base.OnClick is not called, so handlers on this control's Click event are not raised.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (manageAD.result)
            {
                OpenWebLink(manageAD.currentAD.url);
            }
            else
            {
                OpenWebLink(manageAD.defUrl);
            }
        }

        /// <summary>
        /// 在浏览器中打开网页链接
        /// </summary>
        /// <param name="url"></param>
        private void OpenWebLink(string url)
        {
            Uri uri;
            // Only absolute http or https addresses are opened, through the shell's default
            // handler; anything else is silently ignored.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(uri.AbsoluteUri);
            }
        }

        private void lab_adtxt_TextChanged(object sender, EventArgs e)
        {
            lab_adtxt.Refresh();
            // Scrolling stops and the text returns to the left edge before measuring, so every new
            // text starts from position 0.
            timer_Scroll.Enabled = false;
            lab_adtxt.Left = 0;

            using (Graphics g = CreateGraphics())
            {
                // 长度大于一行时 开始动画
                if (GetStringWidth(g,lab_adtxt.Text,lab_adtxt.Font)>this.Width)
                {
                    // This 80 ms interval replaces the designer's 1000 ms and is set each time
                    // scrolling starts.
                    timer_Scroll.Interval = 80;
                    timer_Scroll.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 信息切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void time_switch_Tick(object sender, EventArgs e)
        {
            manageAD.SwitchAD();
            UpdateADInfo( manageAD.currentAD.txt);
        }

        /// <summary>
        /// 获取标签长度
        /// </summary>
        /// <param name="g"></param>
        /// <param name="str"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        public int GetStringWidth(Graphics g, string str, Font font)
        {
            // For empty or null text this returns the control width, and since that is not greater
            // than Width, scrolling does not start.
            if (null == str || str.Length == 0)
                return this.Width;
            Size result =
                TextRenderer.MeasureText(g, str, font, new Size(short.MaxValue, short.MaxValue), CTextFormatFlags);
            return result.Width;
        }
    }
}
