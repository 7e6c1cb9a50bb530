/*
 * Base COM interface giving each testable declaration a read-only name and a settable Enabled
 * flag.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.UnitTest
{
    [Guid("14DEFBB4-85C8-49BC-8290-FE27374D2459")]
    [ComVisible(true)]
    public interface ITestableCodeObject
    {
        string Name { get; }
        bool Enabled { get; set; }
    }
}
