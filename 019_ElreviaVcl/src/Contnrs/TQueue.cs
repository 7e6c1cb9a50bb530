/*
 * Queue built on TOrderedList. Each pushed item is inserted at index 0 of List, so the oldest item
 * ends up last.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Contnrs
{
    public class TQueue : TOrderedList
    {
        protected internal override void PushItem([In] object AItem) => this.List.Insert(0, AItem);
        static TQueue()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
