/*
 * Adapts design-time objects to interop interfaces so outside code can query them without touching
 * the underlying types. Each wrapper keeps one wrapped value: event info, a persistent object, a
 * class reference or a custom module. Every interface member is an explicit implementation that
 * forwards to a protected internal method, which reads that value. TInteropDesignObject hands out
 * a new TInteropClass for its object's class, and TInteropClass hands out a new wrapper for its
 * parent class, so callers can walk up a class hierarchy. TInteropTopLevelsHandler is the
 * COM-visible entry point that turns window handles into components and reports on forms.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.Interop
{
    internal partial class TInteropEventInfo : IInteropEventInfo
    {
        /// <summary>
        /// Set by the constructor; every method of this class reads through it and does no null
        /// check of its own.
        /// </summary>
        internal Elrevia.Vcl.Design.DesignIntf.IEventInfo FEventInfo;

        #region IInteropEventInfo Members

        /// <summary>
        /// The kind comes back as an enum and is cast to int, because the interop interface carries
        /// only plain integers.
        /// </summary>
        protected internal int GetMethodKind() { return ((int)(FEventInfo.GetMethodKind())); }

        /// <summary>
        /// The explicit implementation only forwards, so the interface member and the protected
        /// internal method share one body.
        /// </summary>
        int IInteropEventInfo.GetMethodKind()
        {
            return this.GetMethodKind();
        }

        protected internal int GetParamCount() { return FEventInfo.GetParamCount(); }

        int IInteropEventInfo.GetParamCount()
        {
            return this.GetParamCount();
        }

        protected internal string GetParamName(int Index) { return FEventInfo.GetParamName(Index); }

        string IInteropEventInfo.GetParamName(int Index)
        {
            return this.GetParamName(Index);
        }

        protected internal string GetParamType(int Index) { return FEventInfo.GetParamType(Index); }

        string IInteropEventInfo.GetParamType(int Index)
        {
            return this.GetParamType(Index);
        }

        /// <summary>
        /// Rebuilds the flag set as a fixed bit mask whose values do not depend on how the enum is
        /// numbered. For example, a parameter flagged pfVar and pfOut yields 1 | 32 = 33.
        /// </summary>
        protected internal int GetParamFlags(int Index)
        {
            Elrevia.Vcl.TypInfo.TParamFlags flags;
            int result;
            flags = FEventInfo.GetParamFlags(Index);
            result = 0;
            // The tests are independent and each ORs in its own bit, so any combination of flags
            // adds up, and an empty set gives 0.
            if ((flags & Elrevia.Vcl.TypInfo.TParamFlags.pfVar) != 0) result |= 1/*pfVar*/;
            if ((flags & Elrevia.Vcl.TypInfo.TParamFlags.pfConst) != 0) result |= 2/*pfConst*/;
            if ((flags & Elrevia.Vcl.TypInfo.TParamFlags.pfArray) != 0) result |= 4/*pfArray*/;
            if ((flags & Elrevia.Vcl.TypInfo.TParamFlags.pfAddress) != 0) result |= 8/*pfAddress*/;
            if ((flags & Elrevia.Vcl.TypInfo.TParamFlags.pfReference) != 0) result |= 16/*pfReference*/;
            if ((flags & Elrevia.Vcl.TypInfo.TParamFlags.pfOut) != 0) result |= 32/*pfOut*/;
            return result;
        }

        int IInteropEventInfo.GetParamFlags(int Index)
        {
            return this.GetParamFlags(Index);
        }

        protected internal string GetResultType() { return FEventInfo.GetResultType(); }

        string IInteropEventInfo.GetResultType()
        {
            return this.GetResultType();
        }

        #endregion

        public TInteropEventInfo([In] Elrevia.Vcl.Design.DesignIntf.IEventInfo AEventInfo)
        { FEventInfo = AEventInfo; }
    }

    internal partial class TInteropDesignObject : IInteropDesignObject, IGetPersistent
    {
        /// <summary>
        /// Set by the constructor; every query on this wrapper reads this object.
        /// </summary>
        internal System.MarshalByRefObject FPersistent;

        #region IGetPersistent Members

        protected internal System.MarshalByRefObject get_Persistent()
        { return FPersistent; }

        System.MarshalByRefObject IGetPersistent.Persistent
        {
            get { return this.get_Persistent(); }
        }

        #endregion

        #region IInteropDesignObject Members

        /// <summary>
        /// Compares the wrapped objects, not the wrappers, so two separate wrappers around one
        /// object are equal. If Obj does not support IGetPersistent, Supports fails and the result
        /// is false. Because object.Equals is used, two wrappers that both hold null also compare
        /// equal.
        /// </summary>
        protected internal bool Equals([In] IInteropDesignObject Obj)
        {
            object persistentIntf;
            return Elrevia.Vcl.Units.SysUtils.Supports(Obj as object, typeof(IGetPersistent).TypeHandle, out persistentIntf) && object.Equals((persistentIntf as IGetPersistent).Persistent, FPersistent);
        }

        bool IInteropDesignObject.Equals(IInteropDesignObject Obj)
        {
            return this.Equals(Obj);
        }

        /// <summary>
        /// A new TInteropClass is built on each call, so callers should compare class wrappers by
        /// name rather than by reference.
        /// </summary>
        protected internal IInteropClass GetClassType()
        { return new TInteropClass(Elrevia.Delphi.TObjectHelper.ClassType(FPersistent)) as IInteropClass; }

        IInteropClass IInteropDesignObject.ClassType
        {
            get { return this.GetClassType(); }
        }

        /// <summary>
        /// The name is taken from the object's runtime class.
        /// </summary>
        protected internal string GetClassName()
        { return Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(FPersistent)); }

        string IInteropDesignObject.ClassName
        {
            get { return this.GetClassName(); }
        }

        /// <summary>
        /// Objects that are not components have no index, and -1 is returned for them.
        /// </summary>
        protected internal int GetComponentIndex()
        {
            if (FPersistent is System.ComponentModel.Component) return Elrevia.Vcl.Classes.TComponentHelper.get_ComponentIndex(FPersistent as System.ComponentModel.Component); else return -1;
        }

        int IInteropDesignObject.ComponentIndex
        {
            get { return this.GetComponentIndex(); }
        }

        /// <summary>
        /// Objects that are not components have no Name, so their name path is returned instead.
        /// </summary>
        protected internal string GetComponentName()
        {
            if (FPersistent is System.ComponentModel.Component) return Elrevia.Vcl.Classes.TComponentHelper.get_Name(FPersistent as System.ComponentModel.Component); else return this.GetNamePath();
        }

        string IInteropDesignObject.ComponentName
        {
            get { return this.GetComponentName(); }
        }

        protected internal bool GetIsComponent()
        { return FPersistent is System.ComponentModel.Component; }

        bool IInteropDesignObject.IsComponent
        {
            get { return this.GetIsComponent(); }
        }

        protected internal string GetNamePath()
        { return Elrevia.Vcl.Classes.TPersistentHelper.GetNamePath(FPersistent); }

        string IInteropDesignObject.NamePath
        {
            get { return this.GetNamePath(); }
        }

        #endregion


        public TInteropDesignObject(System.MarshalByRefObject APersistent)
        { FPersistent = APersistent; }
    }


    /// <summary>
    /// Wraps a class reference and exposes its name and parent class through IInteropClass.
    /// </summary>
    internal class TInteropClass : IInteropClass
    {
        internal Elrevia.Delphi.ClassReference FClass;

        #region IInteropClass Members

        /// <summary>
        /// Hands the name comparison to the class helper.
        /// </summary>
        protected internal bool ClassNameIs([In] string AClassName)
        { return Elrevia.Delphi.TObjectHelper.ClassNameIs(this.FClass, AClassName); }

        bool IInteropClass.ClassNameIs(string AClassName)
        {
            return this.ClassNameIs(AClassName);
        }

        protected internal string GetClassName()
        { return Elrevia.Delphi.TObjectHelper.ClassName(this.FClass); }

        string IInteropClass.ClassName
        {
            get { return this.GetClassName(); }
        }

        /// <summary>
        /// Returns null at the root of the hierarchy, which is where a caller walking up through
        /// ClassParent stops. The parent lookup runs twice: once for the test and once for the
        /// wrapped value.
        /// </summary>
        protected internal IInteropClass GetClassParent()
        {
            if (Elrevia.Delphi.TObjectHelper.ClassParent(this.FClass) != null) return (new TInteropClass(Elrevia.Delphi.TObjectHelper.ClassParent(this.FClass)) as IInteropClass); else return null;
        }

        IInteropClass IInteropClass.ClassParent
        {
            get { return this.GetClassParent(); }
        }

        #endregion

        public TInteropClass([Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))] Elrevia.Delphi.ClassReference AClass)
        { FClass = AClass; }
    }

    /// <summary>
    /// Holds a design module and also implements Iget_CustomModule, so code that receives the
    /// interop interface can get the module back.
    /// </summary>
    internal class TInteropCustomModule : IInteropCustomModule, Iget_CustomModule
    {
        internal Elrevia.Vcl.Design.DesignIntf.ICustomModule FCustomModule;

        #region Iget_CustomModule Members

        protected internal Elrevia.Vcl.Design.DesignIntf.ICustomModule get_CustomModule()
        { return FCustomModule; }

        Elrevia.Vcl.Design.DesignIntf.ICustomModule Iget_CustomModule.CustomModule
        {
            get { return this.get_CustomModule(); }
        }

        #endregion

        public TInteropCustomModule([In] Elrevia.Vcl.Design.DesignIntf.ICustomModule ACustomModule)
        { FCustomModule = ACustomModule; }
    }

    /// <summary>
    /// Exposed to COM under a fixed GUID. Unlike the other classes it keeps no state, so any
    /// instance acts the same.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("CE9997C2-70FC-4A05-9C0F-48670F996BF3")]
    public class TInteropTopLevelsHandler : IInteropTopLevelsHandler
    {
        #region IInteropTopLevelsHandler Members

        /// <summary>
        /// The as cast gives null when no control matches the handle or the control found is not an
        /// IComponent.
        /// </summary>
        protected internal System.ComponentModel.IComponent ComponentFromHandle(uint Window)
        { return Elrevia.Vcl.Controls.Unit.FindControl(Window) as System.ComponentModel.IComponent; }

        System.ComponentModel.IComponent IInteropTopLevelsHandler.ComponentFromHandle(uint Window)
        {
            return this.ComponentFromHandle(Window);
        }

        /// <summary>
        /// Only windowed controls have a handle to bring forward. For any other component nothing
        /// is done and false is returned.
        /// </summary>
        protected internal bool Activate([In] System.ComponentModel.IComponent Component)
        {
            bool result;
            result = (Component as object is Elrevia.Vcl.Controls.TWinControl);
            if (result) Elrevia.Vcl.Windows.Unit.BringWindowToTop((Component as Elrevia.Vcl.Controls.TWinControl).Handle);
            return result;
        }

        bool IInteropTopLevelsHandler.Activate(System.ComponentModel.IComponent Component)
        {
            return this.Activate(Component);
        }

        /// <summary>
        /// Only forms have a caption here; any other component gives an empty string.
        /// </summary>
        protected internal string GetCaptionOf([In] System.ComponentModel.IComponent Component)
        {
            string caption;
            if (Component as object is Elrevia.Vcl.Forms.TCustomForm)
            {
                caption = (Component as Elrevia.Vcl.Forms.TCustomForm).Caption;
                // An empty form caption is swapped for a resource string formatted with the form's
                // class name, so even an untitled form has something to show.
                if (Elrevia.Delphi.Units.System.CompareStr(caption, "") == 0) caption = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.Interop:SNoCaption"), new object[] { Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Component as object)) });
                return caption;
            }
            else return "";
        }

        string IInteropTopLevelsHandler.GetCaptionOf(System.ComponentModel.IComponent Component)
        {
            return this.GetCaptionOf(Component);
        }

        /// <summary>
        /// A form counts as a designer root only while a designer is attached to it; forms without
        /// one, and components that are not forms, give false.
        /// </summary>
        protected internal bool IsDesignerRoot([In] System.ComponentModel.IComponent Component)
        { return (Component as object is Elrevia.Vcl.Forms.TCustomForm) && (Component as Elrevia.Vcl.Forms.TCustomForm).Designer != null; }

        bool IInteropTopLevelsHandler.IsDesignerRoot(System.ComponentModel.IComponent Component)
        {
            return this.IsDesignerRoot(Component);
        }

        #endregion
    }
}
