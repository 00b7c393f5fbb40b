/*
 * Checks that ControlTestForm's Save, Clear and Load buttons carry TestControl's checked option
 * through the settings file, within one form and into a second form opened after it.
 */
using System.Windows.Forms;
using NUnit.Framework;

[TestFixture]
public class ControlTestFormTests
{
    static Form Open(out TestControl control)
    {
        Form form = new ControlTestForm();
        form.Show();
        // Pumping messages lets the form finish showing, so the container's load-time setup has
        // run before the test reads it.
        Application.DoEvents();
        control = (TestControl)form.Controls["testControl"];
        return form;
    }

    static void Click(Form form, string button)
    {
        ((Button)form.Controls[button]).PerformClick();
    }

    [Test]
    public void ClearSaveAndLoadBringTheSavedOptionBack()
    {
        TestControl control;
        using (Form form = Open(out control))
        {
            Assert.AreEqual(3, control.RadioButtonCount);
            control.GetRadioButtonAt(2).Checked = true;
            Click(form, "btnSave");
            Click(form, "btnClear");
            Assert.IsFalse(control.IsOptionSelected);
            Click(form, "btnLoad");
            Assert.AreEqual(2, control.CurrentOptionIndex);
        }
        using (Form later = Open(out control))      // a later run
        {
            // A fresh form starts on option 0, so the 2 seen after Load can only come from the
            // file the first form saved.
            Assert.AreEqual(0, control.CurrentOptionIndex);
            Click(later, "btnLoad");
            Assert.AreEqual(2, control.CurrentOptionIndex);
            Click(later, "btnClear");
            // Clear then Save writes -1; checking option 1 afterwards is undone by Load, which
            // deselects every option for a negative index.
            Click(later, "btnSave");
            control.GetRadioButtonAt(1).Checked = true;
            Click(later, "btnLoad");
            Assert.IsFalse(control.IsOptionSelected);
        }
    }
}
