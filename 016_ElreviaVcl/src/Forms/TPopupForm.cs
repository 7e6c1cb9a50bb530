/*
 * Declares an empty TPopupForm struct whose static constructor first triggers Unit's static
 * initialization.
 */
namespace Elrevia.Vcl.Forms
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Menus;
    
    [StructLayout(LayoutKind.Auto)]
    public struct TPopupForm
    {
        static TPopupForm()
        {
            // Repeat calls are harmless, since the runtime runs a type initializer only once.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
