/*
 * The mouse hook that ZoomForm uses. Windows' global hook (user32) does not exist under Mono, so
 * this is an application message filter: while it is set, it sees every mouse message of the
 * application (0x0200-0x020E), keeps the message id in WParam, raises MouseMoveEvent with the
 * pointer's screen position and lets the message go on.
 */
using System.Windows.Forms;

namespace TestForm
{
    /// <summary>
    /// 鼠标钩子
    /// </summary>
    public class MouseHook : IMessageFilter
    {
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_MOUSELAST = 0x020E;

        public delegate void MouseMoveHandler(object sender, MouseEventArgs e);
        public event MouseMoveHandler MouseMoveEvent;

        /// <summary>
        /// 最近一条鼠标消息的 id, 如 0x0202 左键抬起
        /// </summary>
        public int WParam;

        public void SetHook()
        {
            Application.AddMessageFilter(this);
        }

        public void UnHook()
        {
            Application.RemoveMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST)
            {
                WParam = m.Msg;
                if (MouseMoveEvent != null)
                    MouseMoveEvent(this, new MouseEventArgs(Control.MouseButtons, 0,
                        Control.MousePosition.X, Control.MousePosition.Y, 0));
            }
            return false;
        }
    }
}
