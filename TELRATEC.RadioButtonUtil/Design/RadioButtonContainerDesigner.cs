using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;

using TELRATEC.RadioButtonUtil;

namespace TELRATEC.RadioButtonUtil.Design
{
    public class RadioButtonContainerDesigner : ParentControlDesigner
    {
        //regenerate the tab indices if the tab indices changed
        protected override void OnCreateHandle()
        {
            base.OnCreateHandle();

            // The designer may be attached to other controls. The cast guards the subscription,
            // but UpdateRadioButtons casts without checking.
            RadioButtonContainer rbc = this.Control as RadioButtonContainer;
            if (rbc != null)
            {
                rbc.TabOrderChanged += new EventHandler(rbc_TabOrderChanged);
            }
        }

        //if a control was dropped into the container we ensure here
        //that the radio buttons have ensured states (u never know)
        protected override void OnDragDrop(DragEventArgs de)
        {            
            // Layout is suspended so the drop and the recheck happen as one layout pass.
            // ResumeLayout(false) skips an immediate relayout.
            Control.SuspendLayout();
            base.OnDragDrop(de);
            UpdateRadioButtons();            
            Control.ResumeLayout(false);
        }

        //callback to tab order being changed
        void rbc_TabOrderChanged(object sender, EventArgs e)
        {
            UpdateRadioButtons();
        }

        //enforce that at least and no more than one element gets always checked
        private void UpdateRadioButtons()
        {
            //ensure all but the lowest tab order is unchecked
            RadioButtonGroup group = ((RadioButtonContainer)Control).InternalGroup;
            // An empty container, for example after a non-radio control is dropped into it, has
            // nothing to check.
            if (group.Count == 0)
                return;
            RadioButton lowestTabRB = group[0];
            for (int i = 0; i < group.Count; i++)
            {
                // Every button is unchecked while the loop searches, so only the one with the
                // lowest TabIndex ends up checked. Ties keep the earlier button in group order.
                group[i].Checked = false;
                if (group[i].TabIndex < lowestTabRB.TabIndex)
                    lowestTabRB = group[i];
            }
            lowestTabRB.Checked = true;
        }

        //draws the container control on the surface
        protected override void OnPaintAdornments(PaintEventArgs pe)
        {

            base.OnPaintAdornments(pe);
            Pen pen = new Pen(Brushes.Black);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            
            // A solid white rectangle is drawn under the black dashed one, so the gaps between the
            // dashes show white and the outline stays visible on any background.
            pe.Graphics.DrawRectangle(Pens.White,
                new Rectangle(Control.DisplayRectangle.X, Control.DisplayRectangle.Y,
                    Control.DisplayRectangle.Width - 1, Control.DisplayRectangle.Height - 1));

            // Width and Height are reduced by 1 because DrawRectangle draws one pixel beyond its
            // size. A 100x50 area becomes a 99x49 rectangle that stays inside the bounds.
            pe.Graphics.DrawRectangle(pen,
                new Rectangle(Control.DisplayRectangle.X, Control.DisplayRectangle.Y,
                    Control.DisplayRectangle.Width - 1, Control.DisplayRectangle.Height - 1));
            pen.Dispose();
        }


    }
}
