/*
 * Runtime tests of RadioButtonContainer: one checked option at a time, sorting by TabIndex and
 * checking DefaultOptionIndex when the form loads, StateChanged arguments, index bounds, an empty
 * container and a later Sort. Show puts a container on a new form and fails the test if loading
 * raised an exception; the TearDown disposes the last form Show made.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using TELRATEC.RadioButtonUtil;

[TestFixture]
public class RadioButtonContainerTests
{
    Form form;

    [TearDown]
    public void CloseForm()
    {
        if (form != null) form.Dispose();
    }

    RadioButtonContainer Show(RadioButtonContainer container)
    {
        // Mono hands an exception thrown while the form loads to Application.ThreadException.
        Exception thrown = null;
        ThreadExceptionEventHandler record = (s, e) => thrown = e.Exception;
        // Attached only while the form shows and removed before the assertion, so it records no
        // exception from other code.
        Application.ThreadException += record;
        form = new Form();
        form.Controls.Add(container);
        form.Show();
        Application.DoEvents();
        Application.ThreadException -= record;
        Assert.IsNull(thrown);
        return container;
    }

    static RadioButtonContainer WithButtons(params int[] tabIndexes)
    {
        RadioButtonContainer container = new RadioButtonContainer();
        // Buttons are added in argument order, which need not be tab order; 5, 3, 9 stays unsorted
        // until the container loads.
        foreach (int tab in tabIndexes)
            container.Controls.Add(new RadioButton { TabIndex = tab, Text = "tab " + tab });
        return container;
    }

    [Test]
    public void KeepsOneOptionChecked()
    {
        RadioButtonContainer c = Show(WithButtons(0, 1, 2));
        c.GetRadioButtonAt(2).PerformClick();
        c.GetRadioButtonAt(1).Checked = true;
        Assert.AreEqual(1, c.CurrentOptionIndex);
        Assert.AreEqual(1, Array.FindAll(c.RadioButtons, b => b.Checked).Length);
        // A TextBox among the controls is not an option, so the count stays 3.
        c.Controls.Add(new TextBox());
        Assert.AreEqual(3, c.RadioButtonCount);
    }

    [Test]
    public void LoadSortsByTabIndexAndChecksTheDefault()
    {
        RadioButtonContainer c = WithButtons(5, 3, 9);
        c.RadioButtons[2].TabIndex = 1;     // the group keeps it last until sorted
        c.DefaultOptionIndex = 2;
        Show(c);
        // The default of 2 counts in sorted order, tab indexes 1, 3, 5, so the checked option is
        // tab 5, not the third button added.
        CollectionAssert.AreEqual(new[] { 1, 3, 5 }, Array.ConvertAll(c.RadioButtons, b => b.TabIndex));
        Assert.AreEqual(5, c.CurrentOption.TabIndex);
        // With three buttons the valid range is 0 to 2, so 3 throws.
        Assert.Throws<IndexOutOfRangeException>(() => c.DefaultOptionIndex = 3);
    }

    [Test]
    public void StateChangedReportsTheButtonAndIndex()
    {
        RadioButtonContainer c = Show(WithButtons(0, 1, 2));
        RadioBtnContainerEventArgs last = null;
        c.StateChanged += (s, e) => last = e;
        c.GetRadioButtonAt(2).Checked = true;
        Assert.AreSame(c.GetRadioButtonAt(2), last.Button);
        Assert.AreEqual(2, last.Index);

        c.DeselectAllOptions();
        Assert.IsNull(last.Button);
        Assert.IsFalse(last.IsOptionSelected || c.IsOptionSelected);
        // With nothing selected the arguments have no index to give, so Index throws rather than
        // returning a number.
        Assert.Throws<InvalidOperationException>(() => { int i = last.Index; });
    }

    [Test]
    public void GetRadioButtonAtOutOfRangeNamesTheBounds()
    {
        RadioButtonContainer c = Show(WithButtons(0, 1, 2));
        IndexOutOfRangeException ex = Assert.Throws<IndexOutOfRangeException>(() => c.GetRadioButtonAt(5));
        Assert.AreEqual("Current: 5, min: 0, max: 2", ex.Message);
        Assert.Throws<IndexOutOfRangeException>(() => c.GetRadioButtonAt(-1));
    }

    [Test]
    public void EmptyContainerLoads()
    {
        RadioButtonContainer c = Show(new RadioButtonContainer());
        Assert.AreEqual(0, c.RadioButtonCount);
        Assert.IsFalse(c.IsOptionSelected);

        // a default set while empty, past the one button added after it
        form.Dispose();
        // While empty, a default of 2 is accepted; with one button added later, loading checks
        // button 0 instead.
        RadioButtonContainer few = new RadioButtonContainer { DefaultOptionIndex = 2 };
        few.Controls.Add(new RadioButton());
        Show(few);
        Assert.AreSame(few.GetRadioButtonAt(0), few.CurrentOption);
    }

    [Test]
    public void SortAfterTabOrderChange()
    {
        RadioButtonContainer c = Show(WithButtons(0, 1, 2));
        int tabOrderChanges = 0;
        c.TabOrderChanged += (s, e) => tabOrderChanges++;
        c.GetRadioButtonAt(0).TabIndex = 7;
        c.Sort();
        CollectionAssert.AreEqual(new[] { 1, 2, 7 }, Array.ConvertAll(c.RadioButtons, b => b.TabIndex));
        // One event for the TabIndex change and the Sort together.
        Assert.AreEqual(1, tabOrderChanges);
    }
}
