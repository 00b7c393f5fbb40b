/*
 * Shows string items as clickable labels in a flow panel, laid out as a horizontal row by Refresh
 * or as a column by SetVertical. Labels are cached by index and reused across rebuilds, and each
 * label's Tag holds its item index. A click, or SelectItem, recolours the previously selected
 * label and the new one, stores the new index and raises OnClickItem. Items, colours and layout
 * only take effect on labels after a rebuild.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TestForm
{
    public partial class MyListControl : UserControl
    {
        /// <summary>
        /// Starts with two entries from the constructor; the setter does not rebuild, so call
        /// Refresh or SetVertical afterwards.
        /// </summary>
        List<string> items;

        /// <summary>
        /// This cache only grows, so labels past the current item count stay in the list but are
        /// not added back to the panel.
        /// </summary>
        List<Label> labels;
        /// <summary>
        /// Holds the selected label; it is null until the first click or SelectItem call.
        /// </summary>
        public Label selectLab;
        public  event EventHandler OnClickItem;
        /// <summary>
        /// Stays 0 before any selection, so it reads as 0 even when nothing is selected.
        /// </summary>
        private int clickItemIndex=0;

        void ClickItem(EventArgs eventArgs)
        {
            OnClickItem?.Invoke(this, eventArgs);
        }

        // 鼠标移动标记颜色
        private   Color mouseEnterColor= Color.FromArgb(255, 255, 255);

        // 正常标记颜色
        private   Color normalColor= Color.FromArgb(255, 255, 255);

        // 选中颜色
        private   Color selectColor= Color.FromArgb(255, 255, 255);

        public List<string> Items
        {
            get { return items; }
            set { items = value;
                
            }
        }

        // 点击文字索引
        public int ClickItemIndex
        {
            get { return clickItemIndex; }
        }

        public Color MouseEnterColor
        {
            get
            {
                return mouseEnterColor;
            }

            set
            {
                mouseEnterColor = value;
                
            }
        }

        public Color NormalColor
        {
            get
            {
                return normalColor;
            }

            set
            {
                normalColor = value;
                
            }
        }

        public Color SelectColor
        {
            get
            {
                return selectColor;
            }

            set
            {
                selectColor = value;
            }
        }

        private Color txtColor = Color.Black;
        private Color selectTxtColor = Color.White;

        public Color TxtColor { get => txtColor; set => txtColor = value; }
        public Color SelectTxtColor { get => selectTxtColor; set => selectTxtColor = value; }

        public MyListControl()
        {
            InitializeComponent();
            items = new List<string>(){"测试1","测试2"};
            labels = new List<Label>();
        }

        public override void Refresh()
        {
            // 刷新项目
            RefreshItems();

            base.Refresh();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void RefreshItems()
        {
            // Clearing removes every child, including the designer's placeholder label, before the
            // cached labels are added back.
            flowLayoutPanel1.Controls.Clear();
            for (int i = 0; i < items.Count(); i++)
            {
                // A label is created only when the cache is shorter than the item list; existing
                // labels keep their size and handlers, so a label made 30 px tall by
                // SetVertical(true) keeps that height here.
                if (i>=labels.Count)
                {
                    var label = new Label();
                    label.AutoSize = false;
                    label.Text = items[i];
                    label.Padding = new Padding(30, 0, 0, 0);
                    label.TextAlign = ContentAlignment.MiddleLeft;
                    labels.Add(label);
                    // Full control height with a fixed width of 100 px gives a horizontal row.
                    label.Height = this.Height;
                    label.Width = 100;
                    label.Click += OnClick;
                    label.MouseEnter += OnMouseEnter;
                    label.MouseLeave += OnMouseLeave;

                }
                flowLayoutPanel1.Controls.Add(labels[i]);

                // Tag and Text are reassigned on every pass so that index and text follow the
                // current items.
                labels[i].Tag = i;
                labels[i].Text = items[i];
            }
        }

        public void SetVertical(bool isV)
        {
            flowLayoutPanel1.Controls.Clear();
            for (int i = 0; i < items.Count(); i++)
            {
                if (i >= labels.Count)
                {
                    var label = new Label();
                    label.AutoSize = false;
                    label.Text = items[i];
                    label.Padding = new Padding(30, 0, 0, 0);
                    label.TextAlign = ContentAlignment.MiddleLeft;
                    labels.Add(label);
                    label.Click += OnClick;
                    label.MouseEnter += OnMouseEnter;
                    label.MouseLeave += OnMouseLeave;

                }
                // Every label, new or made by an earlier rebuild, gets the border painter once and
                // this layout's size.
                labels[i].Paint -= OnLabelPaint;
                labels[i].Paint += OnLabelPaint;
                // When true, rows are 30 px tall and as wide as the control; otherwise the
                // sizes match RefreshItems.
                if (isV)
                {
                    labels[i].Height = 30;
                    labels[i].Width = this.Width;
                }
                else
                {
                    labels[i].Height = this.Height;
                    labels[i].Width = 100;
                }
                flowLayoutPanel1.Controls.Add(labels[i]);

                labels[i].Tag = i;
                labels[i].Text = items[i];
            }
        }

        private void OnClick(object sender, EventArgs e)
        {
            // The previous selection is restored to the normal colours before the new one is
            // marked.
            if (null != selectLab)
            {
                selectLab.BackColor = normalColor;
                selectLab.ForeColor = txtColor;
            }
            selectLab = sender as Label;
            selectLab.BackColor = selectColor;
            selectLab.ForeColor = selectTxtColor;
            clickItemIndex = (int)selectLab.Tag;

            // The event is raised after clickItemIndex is updated, so handlers can read it; when
            // the call comes from SelectItem, the args are null.
            ClickItem(e);
            // The explicit repaint makes OnLabelPaint draw the border on the newly selected
            // label.
            selectLab.Refresh();
        }

        // 创建矩形边框
        private void OnLabelPaint(object sender, PaintEventArgs e)
        {
            // Only the selected label gets red top, left and right edges, with no bottom edge; the
            // right edge is drawn at Width-1 because a line at Width would fall outside the label.
            if ((sender as Label)==this.selectLab)
            {
                Graphics gh = e.Graphics;
                using (Pen p = new Pen(Color.Red, 1))
                {
                    gh.DrawLine(p, 0, 0, selectLab.Width, 0);
                    gh.DrawLine(p, 0, 0, 0, selectLab.Height);
                    gh.DrawLine(p, selectLab.Width-1, 0, selectLab.Width-1,  selectLab.Height);
                    }
            }
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
            Label label = sender as Label;
            // The selected label keeps its selection colour while the mouse is over it.
            if(label!=this.selectLab)
            label.BackColor = mouseEnterColor;
        }
        private void OnMouseLeave(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label != this.selectLab)
                label.BackColor = normalColor;
        }

        /// <summary>
        /// 设置选中项目
        /// </summary>
        /// <param name="index"></param>
        public void SelectItem(int index)
        {
            // An index at or past the item count is ignored; other indexes go through OnClick, so
            // OnClickItem fires, and the labels must already exist from a rebuild.
            if (index >= items.Count)
                return;
            OnClick(labels[index],null);
        }
    }
}
