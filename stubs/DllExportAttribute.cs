// Stand-in for the RGiesecke.DllExport package, which is not served here. The real package
// rewrites the built DLL after compiling, so that a native host (the trading terminal) can call
// the methods marked with this attribute. This stand-in only lets the marks compile: here the
// marked methods are called as managed code.
using System;
using System.Runtime.InteropServices;

namespace RGiesecke.DllExport
{
    /// <summary>
    /// Marks a static method to be exported from the DLL under exportName.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class DllExportAttribute : Attribute
    {
        public DllExportAttribute(string exportName, CallingConvention callingConvention)
        {
        }
    }
}
