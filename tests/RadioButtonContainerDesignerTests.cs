/*
 * Places RadioButtonContainer on a design surface, where RadioButtonContainerDesigner attaches,
 * and checks how the designer handles a tab order change, paints its outline and updates an empty
 * container. Design builds the surface, adds the buttons and shows the surface's view in a real
 * form; the TearDown disposes the form and the surface that the last Design made.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using TELRATEC.RadioButtonUtil;
using TELRATEC.RadioButtonUtil.Design;

[TestFixture]
public class RadioButtonContainerDesignerTests
{
    DesignSurface surface;
    Form viewForm;

    [TearDown]
    public void Close()
    {
        viewForm.Dispose();
        surface.Dispose();
    }

    RadioButtonContainer Design(int buttons)
    {
        surface = new DesignSurface(typeof(Form));
        IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
        // Created through the host rather than with new, so the surface assigns the designer that
        // Design asserts on.
        RadioButtonContainer container = (RadioButtonContainer)host.CreateComponent(typeof(RadioButtonContainer));
        ((Form)host.RootComponent).Controls.Add(container);
        for (int i = 0; i < buttons; i++)
            container.Controls.Add(new RadioButton { TabIndex = i });
        viewForm = new Form();
        Control view = (Control)surface.View;
        view.Dock = DockStyle.Fill;
        viewForm.Controls.Add(view);
        viewForm.Show();
        // Showing the view and pumping messages lets the designer paint before a test reads the
        // screen.
        Application.DoEvents();
        Assert.IsInstanceOf<RadioButtonContainerDesigner>(host.GetDesigner(container));
        return container;
    }

    [Test]
    public void TabOrderChangeLeavesOnlyTheLowestChecked()
    {
        RadioButtonContainer c = Design(3);
        RadioButton first = c.GetRadioButtonAt(0), second = c.GetRadioButtonAt(1);
        c.GetRadioButtonAt(2).Checked = true;
        // Tab indexes become 9, 1, 2; the designer leaves one button checked, the second, which
        // now has the lowest index.
        first.TabIndex = 9;
        Assert.AreEqual(1, Array.FindAll(c.RadioButtons, b => b.Checked).Length);
        Assert.IsTrue(second.Checked);
    }

    [Test]
    public void TheDashedOutlineIsPainted()
    {
        RadioButtonContainer c = Design(1);
        c.Size = new Size(200, 100);
        Application.DoEvents();
        Point corner = c.PointToScreen(Point.Empty);
        // Copies the container's top row of pixels from the screen, so this test needs a display.
        using (Bitmap top = new Bitmap(c.Width, 1))
        {
            using (Graphics g = Graphics.FromImage(top))
                g.CopyFromScreen(corner, Point.Empty, top.Size);
            int black = 0, white = 0;
            for (int x = 0; x < top.Width; x++)
            {
                if (top.GetPixel(x, 0).ToArgb() == Color.Black.ToArgb()) black++;
                if (top.GetPixel(x, 0).ToArgb() == Color.White.ToArgb()) white++;
            }
            Assert.That(black, Is.InRange(20, top.Width - 20));     // dashes, on a white line
            Assert.Greater(white, 0);
        }
    }

    [Test]
    public void EmptyContainerLoadsAndUpdatesWithoutThrowing()
    {
        RadioButtonContainer c = Design(0);
        object designer = ((IDesignerHost)surface.GetService(typeof(IDesignerHost))).GetDesigner(c);
        // the check that a drop runs after the dropped control is placed
        designer.GetType().GetMethod("UpdateRadioButtons", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(designer, null);
        Assert.AreEqual(0, c.RadioButtonCount);
    }
}
