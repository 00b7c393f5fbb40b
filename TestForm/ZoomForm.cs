/*
 * Implements a borderless form that a global mouse hook drives: while the hook is set, each mouse
 * message stretches the form's right edge to the pointer's X. When the hook reports WParam 0x0202,
 * the form hides and removes the hook, and closing the form removes it too. White is the
 * transparency key and each paint clears to white, so only the black outline shows.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TestForm
{
    public partial class ZoomForm : Form
    {
        private const int MOUSEEVENTF_MOVE = 0x0001;/* mouse move */
        private const int MOUSEEVENTF_LEFTDOWN = 0x0002;/* left button down */
        private const int MOUSEEVENTF_LEFTUP = 0x0004;/* left button up */
        private const int MOUSEEVENTF_RIGHTDOWN = 0x0008;/* right button down */
        private const int MOUSEEVENTF_RIGHTUP = 0x0010;/* right button up */

        //模拟鼠标左键按下

        [DllImport("user32.dll", EntryPoint = "mouse_event", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern void mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// 鼠标钩子
        /// </summary>
        private MouseHook mh;

        public Point start = new Point(0, 0);
        /// <summary>
        /// Draws the 5 px black outline in OnPaint.
        /// </summary>
        System.Drawing.Pen pen = new System.Drawing.Pen(Color.Black,5);
        public ZoomForm(Point start)
        {
            
            InitializeComponent();
            // Double buffering with ResizeRedraw repaints the whole form on every width change,
            // which avoids flicker during dragging.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            this.start = start;
        }


        private void ZoomForm_Load(object sender, EventArgs e)
        {
            // This overrides the designer's transparency key, so that the white fill from OnPaint
            // becomes see-through.
            TransparencyKey = Color.White;
            mh = new MouseHook();
            mh.SetHook();
            // 注意 ： 全局钩子 创建后 在全局使用
            // 如果 当前 窗体中创建全局钩子 在没有关闭钩子时
            // 在其他窗口操作将仍然受到响应
            mh.MouseMoveEvent += new MouseHook.MouseMoveHandler(mh_MouseMoveEvent);
            this.Cursor = Cursors.SizeWE;
        }
        /// <summary>
        /// The hook is global, so this runs for mouse messages anywhere on screen until UnHook is
        /// called.
        /// </summary>
        private void mh_MouseMoveEvent(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.SizeWE;
            MouseHook hook = (sender as MouseHook);
            if (hook.WParam == 0x0202)
            {
                this.Hide();
                mh.UnHook();
            }
            else
            {
                this.Cursor = Cursors.SizeWE;
                // The form's width follows the screen pointer, for example Left 200 with the
                // pointer at X 650 gives a width of 450; the left edge does not move.
                this.Width = MousePosition.X - this.Left;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            // The outline frames the whole client area whatever part is repainted, inset by half
            // the pen's width so that all of the line stays inside.
            int inset = (int)pen.Width / 2;
            e.Graphics.DrawRectangle(pen, inset, inset, ClientSize.Width - 2 * inset - 1, ClientSize.Height - 2 * inset - 1);
            base.OnPaint(e);
        }
        private void ZoomForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The hook is removed again on close, which covers a form closed before the hide path
            // ran.
            mh.UnHook();
        }
    }
}
