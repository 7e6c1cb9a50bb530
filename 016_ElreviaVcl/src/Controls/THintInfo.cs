/*
 * Ties THintInfo's type initialization to Unit, so that Unit's static state is set up first.
 */
namespace Elrevia.Vcl.Controls
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Menus;
    
    [StructLayout(LayoutKind.Auto)]
    public partial struct THintInfo
    {
        static THintInfo()
        {
            // RunClassConstructor runs Unit's static constructor at most once, and later calls
            // return without running it again.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
