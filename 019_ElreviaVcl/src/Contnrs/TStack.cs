/*
 * Stack built on TOrderedList. Each pushed item is appended to the end of List, so the newest item
 * is always last.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Contnrs
{
    public class TStack : TOrderedList
    {
        protected internal override void PushItem([In] object AItem) => this.List.Add(AItem);
        static TStack()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
