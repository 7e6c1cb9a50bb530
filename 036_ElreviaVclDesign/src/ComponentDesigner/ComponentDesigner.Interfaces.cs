/*
 * Declares contracts that the component designer code programs against, with no behaviour of their
 * own. IBounder describes a control's geometry. Position and size can be read and written, the
 * client size can only be read, and Parent leads to the next outer bounder. ICompInfo exposes a
 * component's events and nested infos by index, so callers read a count and then fetch each item.
 * IComponentDesignSurface extends IDesignSurface with item lookup, container ordering and option
 * and initialization switches. Every IBounder property carries Browsable(false), which keeps it
 * out of property browsers.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComObj;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.Designer;
using Elrevia.Vcl.Design.Events;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.Design.ComponentDesigner {
    /// <summary>
    /// Parent returns another IBounder, so geometry can be walked outward one level at a time; it
    /// is read-only and can't re-parent a control.
    /// </summary>
    internal interface IBounder {
        [Browsable(false)]
        int Left {
            get;
            set;
        }
        [Browsable(false)]
        int Top {
            get;
            set;
        }
        [Browsable(false)]
        int Width {
            get;
            set;
        }
        [Browsable(false)]
        int Height {
            get;
            set;
        }
        [Browsable(false)]
        int ClientHeight {
            get;
        }
        [Browsable(false)]
        int ClientWidth {
            get;
        }
        [Browsable(false)]
        Elrevia.Vcl.Types.TRect Bounds {
            [param: In] set;
            get;
        }
        [Browsable(false)]
        IBounder Parent {
            get;
        }
    }
    /// <summary>
    /// GetSubInfo returns ICompInfo again, so the information for a component and its sub-objects
    /// forms a tree.
    /// </summary>
    public interface ICompInfo {
        void ClearEvent(int Index);
        string GetClassName();
        int GetEventCount();
        Elrevia.Vcl.Design.DesignIntf.IEventInfo GetEventInfo(int Index);
        string GetEventName(int Index);
        string GetEventValue(int Index);
        Elrevia.Vcl.Design.DesignIntf.IDesignObject GetComponentHandle();
        string GetNamePath();
        int GetSubInfoCount();
        ICompInfo GetSubInfo(int Index);
    }
    public interface IComponentDesignSurface : Elrevia.Vcl.Design.Designer.IDesignSurface {
        Elrevia.Vcl.Design.Designer.IItem ItemFor(System.MarshalByRefObject APersistent);
        void MoveContainersFront();
        void ResyncContainers();
        void Update();
        void InstanceRemoved(System.MarshalByRefObject AInstance);
        Elrevia.Vcl.Classes.TShiftState GetShiftState();
        void FlipContainers();
        void SetOptions([In] TDesignSurfaceOptions Value);
        void SetInitializing(bool Value);
    }
}
