/*
 * The program's main window: lists MyEnum's descriptions in a MyListControl, shows the clicked
 * item in the title, starts the advert controls once it is shown, and opens a ZoomForm at the
 * point where the left mouse button goes down on the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TestForm
{
    public partial class Form7 : Form
    {
        public Form7()
        {
            InitializeComponent();
            myListControl1.Items.Clear();
            foreach (MyEnum value in Enum.GetValues(typeof(MyEnum)))
            {
                DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(
                    typeof(MyEnum).GetField(value.ToString()), typeof(DescriptionAttribute));
                myListControl1.Items.Add(description.Description);
            }
            myListControl1.SetVertical(true);
            myListControl1.SelectItem(0);
        }

        private void myListControl1_OnClickItem(object sender, EventArgs e)
        {
            this.Text = myListControl1.Items[myListControl1.ClickItemIndex];
        }

        private void Form7_Shown(object sender, EventArgs e)
        {
            labAD1.RefreshInfo();
            picAD1.RefreshInfo();
        }

        private void Form7_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // 缩放窗体 左边缘在按下的位置, 拖动时右边缘跟随鼠标
            ZoomForm zoomForm = new ZoomForm(PointToScreen(e.Location));
            zoomForm.StartPosition = FormStartPosition.Manual;
            zoomForm.Location = zoomForm.start;
            zoomForm.Width = 1;
            zoomForm.Show(this);
        }
    }
}
