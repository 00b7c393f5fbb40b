/*
 * Builds a small Windows Forms test window around one TestControl and three buttons, then runs it
 * from Main. All control creation, sizing and event wiring happens in the constructor, inside one
 * SuspendLayout/ResumeLayout pair. Each button's Click handler forwards straight to the matching
 * Clear, Load or Save method on the hosted control, so the form keeps no state of its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class ControlTestForm : Form
{
    private TestControl testControl;
    private System.Windows.Forms.Button btnClear;
    private System.Windows.Forms.Button btnLoad;
    private System.Windows.Forms.Button btnSave;

    public ControlTestForm()
    {
        testControl = new TestControl();
        btnClear = new System.Windows.Forms.Button();
        btnLoad = new System.Windows.Forms.Button();
        btnSave = new System.Windows.Forms.Button();
        // Defers layout while every child is positioned and sized; ResumeLayout(false) at the end
        // resumes it without forcing an immediate layout pass.
        SuspendLayout();

        //
        // testControl
        //
        testControl.Location = new System.Drawing.Point(24, 16);
        testControl.Name = "testControl";
        testControl.Size = new System.Drawing.Size(240, 144);
        testControl.TabIndex = 0;
        testControl.Text = "testControl1";

        //
        // btnClear
        //
        btnClear.Location = new System.Drawing.Point(32, 184);
        btnClear.Name = "btnClear";
        btnClear.Size = new System.Drawing.Size(56, 24);
        // Tab order follows TabIndex, not position: Tab goes Clear, Load, Save, while on screen
        // the buttons sit Clear (x 32), Save (x 104), Load (x 176).
        btnClear.TabIndex = 1;
        btnClear.Text = "Clear";
        btnClear.Click +=
            new System.EventHandler(btnClear_Click);

        //
        // btnLoad
        //
        btnLoad.Location = new System.Drawing.Point(176, 184);
        btnLoad.Name = "btnLoad";
        btnLoad.Size = new System.Drawing.Size(56, 24);
        btnLoad.TabIndex = 2;
        btnLoad.Text = "Load";
        btnLoad.Click +=
            new System.EventHandler(btnLoad_Click);

        //
        // btnSave
        //
        btnSave.Location = new System.Drawing.Point(104, 184);
        btnSave.Name = "btnSave";
        btnSave.Size = new System.Drawing.Size(56, 24);
        btnSave.TabIndex = 3;
        btnSave.Text = "Save";
        btnSave.Click +=
            new System.EventHandler(btnSave_Click);

        //
        // Form1
        //
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(400, 285);
        this.Controls.AddRange(new System.Windows.Forms.Control[] {btnSave,
            btnLoad,
            btnClear,
            testControl});
        this.Name = "Form1";
        this.Text = "Control Test";
        ResumeLayout(false);
    }

    static void Main()
    {
        // Runs the message loop on this thread and returns only when the form closes.
        Application.Run(new ControlTestForm());
    }

    /// <summary>
    /// Handlers only delegate, so what Clear, Load and Save actually do lives entirely in
    /// TestControl.
    /// </summary>
    void btnClear_Click(object sender, EventArgs e)
    {
        testControl.Clear();
    }

    void btnLoad_Click(object sender, EventArgs e)
    {
        testControl.Load();
    }

    void btnSave_Click(object sender, EventArgs e)
    {
        testControl.Save();
    }
}
