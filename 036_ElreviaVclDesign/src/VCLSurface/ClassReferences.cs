// The class references (metaclasses) of the VCLSurface unit's classes, under the names their
// class methods take them by, and what its grab handles name and no file declares: the handle
// windows' wrapper and cursors, the grab-point drawing record, the drag entries' fields.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.VCLSurface
{
    internal partial class TDesignDragClassEntry
    {
        internal TDragObject.gw DragClass;

        public class MetaClass : ClassReference
        {
            public MetaClass() { FInstanceTypeHandle = typeof(TDesignDragClassEntry).TypeHandle; }
        }
    }

    internal partial class TDragTargetEntry
    {
        internal TDragTarget.cc FTargetClass;

        public class MetaClass : ClassReference
        {
            public MetaClass() { FInstanceTypeHandle = typeof(TDragTargetEntry).TypeHandle; }
        }
    }

    internal partial class TDragNilTarget
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : TDragTarget.cc
        {
            public static readonly MetaClass Instance = new MetaClass();
            public MetaClass() { FInstanceTypeHandle = typeof(TDragNilTarget).TypeHandle; }
            public override object __n44d8890f883820620ec58307(IDesigner ADesigner) => new TDragNilTarget(ADesigner);
        }
    }

    internal abstract partial class TMarkedItem
    {
        [CLSCompliant(false), ComVisible(false)]
        protected internal class TMarkedItemClass : ClassReference
        {
            public static TMarkedItemClass Instance = new TMarkedItemClass();
            public TMarkedItemClass() { FInstanceTypeHandle = typeof(TMarkedItem).TypeHandle; }
        }
    }

    internal partial class TComponentObserver
    {
        internal System.ComponentModel.Component FComponent;
        internal TContainer FContainer;

        void IVclComponent.set_Name(string NewName) => SetName(NewName);

        protected internal partial class TComponentObserverClass
        {
            public static TComponentObserverClass Instance;
        }
    }

    internal partial class TDesignerHintWindow
    {
        internal TVclDesignSurface FSurface;
    }

    internal partial class TVclDragBoxes
    {
        internal TVclDesignSurface FSurface;

        /// <summary>The rectangle round all the boxes.</summary>
        internal Elrevia.Vcl.Types.TRect BoundingRect()
        {
            Elrevia.Vcl.Types.TRect Result = default;
            for (int I = 0; I < FCount; I++)
                if (I == 0)
                    Result = FRects[0];
                else
                    { Elrevia.Vcl.Types.TRect LUnion; Elrevia.Vcl.Types.Unit.UnionRect(out LUnion, Result, FRects[I]); Result = LUnion; }
            return Result;
        }
    }

    internal partial class TContainedComponentItem
    {
        internal Elrevia.Vcl.Design.Designer.IItem FRootItem;
        internal TContainer FContainer;
    }

    internal partial class TGrabHandles
    {
        /// <summary>The surface the handles stand on.</summary>
        internal TVclDesignSurface tj;

        [CLSCompliant(false), ComVisible(false)]
        public class gw : ClassReference
        {
            public gw() { FInstanceTypeHandle = typeof(TGrabHandles).TypeHandle; }
        }
    }

    /// <summary>A grab handle's window and the window procedure instance made for it.</summary>
    internal class THwndWrapper
    {
        internal uint Handle;
        internal TFNWndProc FObjInstance;
    }

    /// <summary>The device context a grab point is drawn on.</summary>
    internal struct TGrabDrawInfo
    {
        public uint DC;
    }

    /// <summary>The sizing cursor of each grab location (TGrabLocation's order: IDC_SIZENWSE, IDC_SIZENS, IDC_SIZENESW, IDC_SIZEWE ...).</summary>
    internal static class bd
    {
        internal static readonly int[] a = { 32642, 32645, 32643, 32644, 32642, 32645, 32643, 32644 };
    }
}
