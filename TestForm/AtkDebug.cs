/*
 * Wraps one native pointer field in a value type.
 */
using System;

namespace TestForm
{
    public struct AtkDebug
    {
        public IntPtr OutDebugInfo;
    }
}
