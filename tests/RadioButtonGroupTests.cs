/*
 * These tests check that RadioButtonGroup keeps at most one member checked while buttons are
 * added, checked by hand, cleared and removed. They also check that the group renumbers clashing
 * tab indexes and orders its members by TabIndex, and that Remove rejects a null button or one it
 * does not hold. Finally they check that Sort reorders the members without raising StateChanged,
 * while a TabIndex change raises TabOrderChanged.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;
using TELRATEC.RadioButtonUtil;

[TestFixture]
public class RadioButtonGroupTests
{
    [Test]
    public void OneCheckedAcrossAddAndRemove()
    {
        // Buttons in different parents, so WinForms' own grouping plays no part.
        RadioButtonGroup group = new RadioButtonGroup();
        // a and c share TabIndex 4, so the group is expected to move c, the later arrival, to 5.
        RadioButton a = new RadioButton { TabIndex = 4 }, b = new RadioButton { TabIndex = 2 }, c = new RadioButton { TabIndex = 4 };
        new Panel().Controls.Add(a);
        new Panel().Controls.Add(b);
        new Panel().Controls.Add(c);
        int events = 0;
        group.StateChanged += (s, e) => events++;
        group.Add(a);
        group.Add(b);
        group.Add(c);
        Assert.AreEqual(5, c.TabIndex);     // moved past the taken index 4
        // b has the lowest TabIndex of 2, 4 and 5, so the group checks it on its own, and adding
        // more buttons does not move the check.
        Assert.AreSame(b, group.Current);   // lowest index is checked
        Assert.IsFalse(a.Checked || c.Checked);

        c.Checked = true;
        Assert.IsFalse(b.Checked);
        // CurrentIndex is a position in TabIndex order: b(2), a(4), c(5). That puts c at 2, and
        // once c is removed b is at 0 of b, a.
        Assert.AreEqual(2, group.CurrentIndex);

        group.Remove(c);
        Assert.AreSame(b, group.Current);
        Assert.AreEqual(0, group.CurrentIndex);
        Assert.Greater(events, 0);

        group.DeselectAll();
        Assert.IsNull(group.Current);
        // With nothing checked, CurrentIndex throws instead of returning a marker value such as
        // -1.
        Assert.Throws<InvalidOperationException>(() => { int i = group.CurrentIndex; });

        b.Checked = true;
        group.Remove(a);
        group.Remove(b);    // the last one, checked
        Assert.IsNull(group.Current);
    }

    [Test]
    public void RemoveOfAButtonNotHeldThrows()
    {
        RadioButtonGroup group = new RadioButtonGroup();
        group.Add(new RadioButton());
        // Remove tells an unknown button, which raises ArgumentException, apart from null, which
        // raises ArgumentNullException.
        Assert.Throws<ArgumentException>(() => group.Remove(new RadioButton()));
        Assert.Throws<ArgumentNullException>(() => group.Remove(null));
    }

    [Test]
    public void SortRaisesNoStateChangedAndTabOrderChangedFires()
    {
        RadioButtonGroup group = new RadioButtonGroup();
        RadioButton a = new RadioButton { TabIndex = 0 }, b = new RadioButton { TabIndex = 1 };
        group.Add(a);
        group.Add(b);
        int states = 0, tabs = 0;
        group.StateChanged += (s, e) => states++;
        group.TabOrderChanged += (s, e) => tabs++;
        // A member's TabIndex change raises TabOrderChanged once, but the members are reordered
        // only when Sort runs.
        a.TabIndex = 3;
        Assert.AreEqual(1, tabs);
        group.Sort();
        Assert.AreEqual(0, states);
        CollectionAssert.AreEqual(new[] { b, a }, group.Buttons);
        // a was checked on Add because its TabIndex 0 was then the lowest.
        Assert.AreSame(a, group.Current);   // the checked button stays checked, now last
        Assert.IsTrue(a.Checked && !b.Checked);
    }
}
