/*
 * Internal interface through which a caller asks an implementing object for a TWinControl.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design
{
    [
    Guid("ADB25CFE-1D03-4000-99FD-796D424E4918")
    ]
    internal interface IWinControlProvider
    {
        TWinControl GetWinControl();
    }

}
