/*
 * Checks HMIAppLibrary.ComplieScript on bracket pairing, the line and message it returns in
 * _parser_res_t, and the debug callback registered through DebugInfo_Init.
 */
using System;
using System.Runtime.InteropServices;
using NUnit.Framework;
using TestForm;

[TestFixture]
public class HMIAppLibraryTests
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate void OutDebugInfo(string msg);

    static string Compile(string script, out bool passed)
    {
        _parser_res_t res = new _parser_res_t();
        passed = HMIAppLibrary.ComplieScript(7, "page7.c", script, ref res);
        // Joins line and message, so success reads "0: " and a failure starts with the line that
        // holds the error.
        return res.line + ": " + res.GetMsg();
    }

    [Test]
    public void ComplieScriptPassesOnlyWhenBracketsPairAndNest()
    {
        bool passed;
        Assert.AreEqual("0: ", Compile("int f(int a[2]) {\n  return (a[0] + a[1]);\n}\n", out passed));
        Assert.IsTrue(passed);
        Assert.AreEqual("2: page 7, line 2: ']' does not close '(' from line 2", Compile("x = 1;\ny = (2];\n", out passed));
        Assert.IsFalse(passed);
        Assert.AreEqual("1: page 7, line 1: unexpected '}'", Compile("}", out passed));
        Assert.AreEqual("2: page 7, line 2: '[' is never closed", Compile("{\n[\n", out passed));
    }

    [Test]
    public void ARegisteredDebugStructureReceivesTheMessage()
    {
        string received = null;
        OutDebugInfo callback = msg => received = msg;
        // The delegate becomes a Cdecl function pointer in AtkDebug; a failing compile passes it
        // the message without the line prefix, and a passing one calls nothing.
        HMIAppLibrary.DebugInfo_Init(new AtkDebug { OutDebugInfo = Marshal.GetFunctionPointerForDelegate(callback) });
        bool passed;
        Compile("(", out passed);
        Assert.AreEqual("page 7, line 1: '(' is never closed", received);
        received = null;
        Compile("()", out passed);
        Assert.IsNull(received);
        HMIAppLibrary.DebugInfo_Init(new AtkDebug());   // a null OutDebugInfo is not called
        Compile(")", out passed);
        // Keeps the delegate reachable until here, as the pointer registered from it is only valid
        // while the delegate lives.
        GC.KeepAlive(callback);
    }
}
