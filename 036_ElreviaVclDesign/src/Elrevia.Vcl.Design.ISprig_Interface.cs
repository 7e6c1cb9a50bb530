/*
 * Declares tree-view contracts. ISprig returns a TSprig. ISprigCollection exposes a root sprig, a
 * separate RootSprigAssigned check and a settable ISprigDesigner. ISprigDesigner gives access to
 * the TCustomTreeView and its RootSprig, and it offers BeforeItemsModified and AfterItemsModified
 * notifications.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Design;

using Elrevia.Delphi.Native;

namespace Elrevia.Vcl.Design
{
    [
    Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")
    ]
    public interface ISprig
    {
        TSprig GetSprig();
    }

    [
    Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf"),
    Guid("0B6ABAEE-E1A4-4DAC-8E20-C6B741A5082D")
    ]
    public interface ISprigCollection
    {
        /// <summary>
        /// This bool query is separate from RootSprig, so a caller can test for a root before
        /// asking for it.
        /// </summary>
        bool RootSprigAssigned();

        TRootSprig RootSprig();

        [Browsable(false)]
        ISprigDesigner SprigDesigner
        {
            get;
            // [param: In] applies to the setter's value parameter.
            [param: In]
            set;
        }
    }

    [
    Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf"),
	Guid("6AC141E3-2FBE-425E-B299-AB29E7DF3FBB")
    ]
    public interface ISprigDesigner
    {
        TCustomTreeView GetTreeView();

        void BeforeItemsModified();

        void AfterItemsModified();

        [Browsable(false)]
        TRootSprig RootSprig
        {
            get;
            set;
        }
    }
}
