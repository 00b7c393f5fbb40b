/*
 * The control that ControlTestForm tests: a RadioButtonContainer with three options. Save writes
 * the index of the checked option (-1 when none is) to a file in the user's application-data
 * folder, and Load checks that option again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TELRATEC.RadioButtonUtil;

public class TestControl : RadioButtonContainer
{
    private static readonly string settingsFile = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
        "ControlTestForm", "TestControl.txt");

    public TestControl()
    {
        for (int i = 0; i < 3; i++)
        {
            RadioButton option = new RadioButton();
            option.Location = new System.Drawing.Point(16, 16 + i * 32);
            option.Name = "option" + (i + 1);
            option.TabIndex = i;
            option.Text = "Option " + (i + 1);
            this.Controls.Add(option);
        }
    }

    public void Clear()
    {
        DeselectAllOptions();
    }

    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(settingsFile));
        File.WriteAllText(settingsFile, (IsOptionSelected ? CurrentOptionIndex : -1).ToString());
    }

    /// <summary>
    /// Hides UserControl.Load, as the form calls Load() to restore the saved option.
    /// </summary>
    public new void Load()
    {
        if (!File.Exists(settingsFile))
            return;
        int index = int.Parse(File.ReadAllText(settingsFile));
        if (index < 0)
            DeselectAllOptions();
        else
            GetRadioButtonAt(index).Checked = true;
    }
}
