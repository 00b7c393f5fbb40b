/*
 * These UI tests show the TestForm controls on real forms and drive them with real mouse input
 * through Helpers.XDo. They judge the results by properties, by the first pixel of images and by
 * pixels copied from the screen. The advert controls read their list from the URL set with
 * Helpers.SetADUrl, and the expected images start red and then green. Asynchronous loading is
 * waited on with Helpers.Pump. TearDown restores the list URL after each test, so a test that
 * points at an unreachable address does not affect the next one.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using NUnit.Framework;
using TestForm;
using TestForm.AD;

[TestFixture]
public class TestFormTests
{
    /// <summary>
    /// These are the top-left pixel colours expected from the first and second advert images at
    /// Helpers.ListUrl.
    /// </summary>
    static readonly Color Red = Color.FromArgb(208, 48, 48), Green = Color.FromArgb(48, 160, 64);

    [TearDown]
    public void RestoreSetting()
    {
        Helpers.SetADUrl(Helpers.ListUrl);
    }

    static Form Show(Control control)
    {
        // The form is placed at the screen origin so that the screen points from PointToScreen,
        // used by XDo and CopyFromScreen, land on it.
        Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(400, 300) };
        form.Controls.Add(control);
        form.Show();
        // Processing pending messages lets the form show and paint before any assertion reads its
        // state.
        Application.DoEvents();
        return form;
    }

    static Color Pixel(Image image)
    {
        // A missing image yields Color.Empty, which equals neither Red nor Green, so a Pump
        // condition stays false until an image arrives.
        return image == null ? Color.Empty : ((Bitmap)image).GetPixel(0, 0);
    }

    static Color ScreenPixel(Control control, Point point)
    {
        // Copying one pixel from the screen checks what was actually drawn, such as borders and
        // outlines that no property exposes.
        using (Bitmap shot = new Bitmap(1, 1))
        {
            using (Graphics g = Graphics.FromImage(shot))
                g.CopyFromScreen(control.PointToScreen(point), Point.Empty, shot.Size);
            return shot.GetPixel(0, 0);
        }
    }

    [Test]
    public void Form7OpensWithItsControlsAndAZoomFormFollowsADrag()
    {
        using (Form7 form = new Form7 { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
        {
            form.Show();
            MyListControl list = (MyListControl)form.Controls["myListControl1"];
            CollectionAssert.AreEqual(new[] { "第一个", "第二个", "第三个", "第四个", "第五个" }, list.Items);
            Assert.AreEqual("第一个", form.Text);
            Assert.AreSame(KUIManager.font_Alibaba_PuHuiTi_Regular_20, list.Font);
            Control text = form.Controls["labAD1"].Controls[0];
            PictureBox picture = (PictureBox)form.Controls["picAD1"].Controls[0];
            // Both adverts fill in asynchronously, so the check waits for the first text and the
            // red image instead of reading them at once.
            Assert.IsTrue(Helpers.Pump(() => text.Text.StartsWith("第一条广告") && Pixel(picture.BackgroundImage) == Red));

            Point press = form.PointToScreen(new Point(100, form.ClientSize.Height - 20));
            Helpers.XDo(string.Format("mousemove {0} {1} mousedown 1", press.X, press.Y));
            // A press near the bottom edge is expected to open exactly one ZoomForm, with its left
            // edge at the press point.
            ZoomForm zoom = Application.OpenForms.OfType<ZoomForm>().Single();
            Assert.AreEqual(press.X, zoom.Left);
            Helpers.XDo(string.Format("mousemove {0} {1}", press.X + 150, press.Y + 5));
            // Dragging 150 px to the right makes the zoom form 150 wide.
            Assert.AreEqual(150, zoom.Width);
            // a repaint of a part draws no outline there; the form's own stays inside it
            zoom.Invalidate(new Rectangle(40, 40, 20, 20));
            zoom.Update();
            // Inside the invalidated 20 by 20 area the pixel stays white, while at x = 4, outside
            // it, the form's black outline shows.
            Assert.AreEqual(Color.White.ToArgb(), ScreenPixel(zoom, new Point(41, 50)).ToArgb());
            Assert.AreEqual(Color.Black.ToArgb(), ScreenPixel(zoom, new Point(4, 50)).ToArgb());
            Helpers.XDo("mouseup 1");
            Assert.IsFalse(zoom.Visible);
            Helpers.XDo(string.Format("mousemove {0} {1}", press.X + 60, press.Y));
            // After mouseup, moving the mouse no longer resizes the form.
            Assert.AreEqual(150, zoom.Width);   // the hook is gone
            zoom.Dispose();
        }
    }

    [Test]
    public void MyListControlClickAndSelectItem()
    {
        MyListControl list = new MyListControl { Size = new Size(200, 200), SelectColor = Color.Blue, MouseEnterColor = Color.Yellow };
        list.Items = new[] { "a", "b", "c" }.ToList();
        int clicks = 0;
        list.OnClickItem += (s, e) => clicks++;
        using (Show(list))
        {
            list.SetVertical(false);
            list.SetVertical(true);     // lays out again the labels the row made
            Control panel = list.Controls[0];
            // In column layout the item tops are 30 px apart.
            Assert.AreEqual(30, panel.Controls[1].Top - panel.Controls[0].Top);   // a column
            Point second = panel.Controls[1].PointToScreen(new Point(40, 10));
            Helpers.XDo(string.Format("mousemove {0} {1}", second.X, second.Y));
            Assert.AreEqual(Color.Yellow, panel.Controls[1].BackColor);
            Helpers.XDo("click 1");
            Assert.AreEqual(1, list.ClickItemIndex);
            Assert.AreEqual(Color.Blue, panel.Controls[1].BackColor);
            // The clicked item also paints a red border at its left edge.
            Assert.AreEqual(Color.Red.ToArgb(), ScreenPixel(panel.Controls[1], new Point(0, 15)).ToArgb());   // its border

            list.SelectItem(2);
            Assert.AreEqual(2, list.ClickItemIndex);
            // Selecting item 2 returns item 1 to NormalColor, and the out-of-range index 3 changes
            // nothing.
            Assert.AreEqual(list.NormalColor, panel.Controls[1].BackColor);
            list.SelectItem(3);
            Assert.AreEqual(2, list.ClickItemIndex);
            // There were two clicks: the mouse click and SelectItem(2), but not SelectItem(3).
            Assert.AreEqual(2, clicks);
        }
        // With no SetVertical call, the items are expected to be laid out in a row.
        MyListControl row = new MyListControl { Size = new Size(400, 40) };
        using (Show(row))
        {
            row.Refresh();
            Control panel = row.Controls[0];
            Assert.AreEqual(panel.Controls[0].Top, panel.Controls[1].Top);
            Assert.Greater(panel.Controls[1].Left, panel.Controls[0].Right);
        }
    }

    [Test]
    public void LabADShowsTheFirstAdvertThenTheDefaultTextWhenTheListCannotBeRead()
    {
        LabAD ad = new LabAD();
        using (Show(ad))
        {
            Control text = ad.Controls[0];
            ad.RefreshInfo();
            Assert.IsTrue(Helpers.Pump(() => text.Text == "第一条广告：本地广告服务的替身"));
            // Nothing listens on port 1 of the loopback address, so the list read fails and the
            // default text from ManageAD is expected.
            Helpers.SetADUrl("http://127.0.0.1:1/ad.txt");
            ad.RefreshInfo();
            Assert.IsTrue(Helpers.Pump(() => text.Text == new ManageAD().defTxt));
        }
    }

    [Test]
    public void PicADShowsBmpOnFailureThenTheAdvertsImagesInTurn()
    {
        // bmp is the image expected to be shown when the list cannot be read.
        PicAD ad = new PicAD { Dock = DockStyle.Fill, bmp = new Bitmap(4, 4) };
        using (Show(ad))
        {
            PictureBox picture = (PictureBox)ad.Controls[0];
            Helpers.SetADUrl("http://127.0.0.1:1/ad.txt");
            ad.RefreshInfo();
            Assert.IsTrue(Helpers.Pump(() => picture.BackgroundImage == ad.bmp));
            // after a failed load the switch timer is started again by the next good one
            Helpers.SetADUrl(Helpers.ListUrl);
            ad.RefreshInfo();
            Assert.IsTrue(Helpers.Pump(() => Pixel(picture.BackgroundImage) == Red));
            // After red, the advert switches to the second image, green, on its own.
            Assert.IsTrue(Helpers.Pump(() => Pixel(picture.BackgroundImage) == Green));
        }
    }

    [Test]
    public void KUIManagerFontsComeFromTheEmbeddedResources()
    {
        Assert.AreEqual("DejaVu Sans", KUIManager.PFCAwe.Families.Select(f => f.Name).Distinct().Single());
        Assert.AreEqual("DejaVu Sans", KUIManager.font_Alibaba_PuHuiTi_Regular_26.FontFamily.Name);
        Assert.AreEqual(GraphicsUnit.Pixel, KUIManager.font_Alibaba_PuHuiTi_Regular_48.Unit);
        // The _48 font is asserted to be 40 in pixel units, so the suffix is not its size.
        Assert.AreEqual(40, KUIManager.font_Alibaba_PuHuiTi_Regular_48.Size);

        ResourceManager resources = new ResourceManager("TestForm.Properties.Resources", typeof(KUIManager).Assembly);
        // Each key is passed as the assertion message, so a failure names the resource that is not
        // a Bitmap.
        foreach (string key in new[] { "_0", "3", "6", "Assign_Add", "img_cmb_eventselect", "Logic_Ifelse", "星翼正点原子4G网络技术数据传输软件" })
            Assert.IsInstanceOf<Bitmap>(resources.GetObject(key), key);
    }
}
