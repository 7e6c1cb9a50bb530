/*
 * Wraps a designed object, held as a MarshalByRefObject, so interop callers can ask for its class,
 * name, name path and component index through IInteropDesignObject. Each explicit interface member
 * forwards to a protected internal method of the same name. The wrapper also exposes the held
 * object through IDesignObjectSource, and Equals uses that to compare wrappers by the object they
 * hold rather than by wrapper identity. Component queries first test whether the object is a
 * System.ComponentModel.Component and fall back otherwise: index -1, and the name path in place of
 * a name.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl.Design
{
    internal class DesignObjectWrapper : IInteropDesignObject, IDesignObjectSource
    {
        internal MarshalByRefObject Persistent;
        protected internal MarshalByRefObject get_Persistent()
        {
            MarshalByRefObject Result = default(MarshalByRefObject);
            Result = Persistent;
            return Result;
        }
        protected internal bool Equals([In] IInteropDesignObject Obj)
        {
            bool Supported = default(bool);
            bool Result = default(bool);
            IInteropDesignObject L = default(IInteropDesignObject);
            IDesignObjectSource Source = default(IDesignObjectSource);
            object Intf = default(object);
            L = Obj;
            // If Obj does not expose IDesignObjectSource, Supported is false and the && below
            // short-circuits before Source.Persistent is read.
            Supported = SysUtils.Supports(L, typeof(IDesignObjectSource).TypeHandle, out Intf);
            Source = Intf as IDesignObjectSource;
            // Two distinct wrappers built around the same form compare equal here, because only
            // the held objects are compared.
            if (Supported && object.Equals(Source.Persistent, Persistent))
                Result = true;
            else
                Result = false;
            return Result;
        }
        bool IInteropDesignObject.Equals(IInteropDesignObject Obj)
        {
            return Equals(Obj);
        }
        protected internal IInteropClass GetClassType()
        {
            IInteropClass Result = default(IInteropClass);
            // A new ClassTypeWrapper is built on each call, so two calls give different wrapper
            // instances for the same class.
            Result = new ClassTypeWrapper(TObjectHelper.ClassType(Persistent));
            return Result;
        }
        IInteropClass IInteropDesignObject.GetClassType()
        {
            return GetClassType();
        }
        protected internal string GetClassName()
        {
            string Result = default(string);
            // The name is taken from the runtime class of the held object, found through
            // ClassOfObject.
            Result = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Persistent));
            return Result;
        }
        string IInteropDesignObject.GetClassName()
        {
            return GetClassName();
        }
        protected internal int GetComponentIndex()
        {
            int Result = default(int);
            // -1 marks an object that is not a component, because only components have an index in
            // an owner.
            if (Persistent is System.ComponentModel.Component)
                Result = TComponentHelper.get_ComponentIndex(Persistent as System.ComponentModel.Component);
            else
                Result = -1;
            return Result;
        }
        int IInteropDesignObject.GetComponentIndex()
        {
            return GetComponentIndex();
        }
        protected internal string GetComponentName()
        {
            string Result = default(string);
            // Objects that are not components have no Name, so their name path is returned as the
            // display name.
            if (Persistent is System.ComponentModel.Component)
                Result = TComponentHelper.get_Name(Persistent as System.ComponentModel.Component);
            else
                Result = GetNamePath();
            return Result;
        }
        string IInteropDesignObject.GetComponentName()
        {
            return GetComponentName();
        }
        protected internal bool GetIsComponent()
        {
            bool Result = default(bool);
            Result = Persistent is System.ComponentModel.Component;
            return Result;
        }
        bool IInteropDesignObject.GetIsComponent()
        {
            return GetIsComponent();
        }
        protected internal string GetNamePath()
        {
            string Result = default(string);
            // The TPersistentHelper class helper for the object is fetched and used as
            // IPersistentObject to compute the name path.
            Result = (Elrevia.Delphi.Units.System.GetClassHelper(Persistent, typeof(TPersistentHelper)) as Elrevia.Vcl.IPersistentObject).GetNamePath();
            return Result;
        }
        string IInteropDesignObject.GetNamePath()
        {
            return GetNamePath();
        }
        public DesignObjectWrapper(System.MarshalByRefObject APersistent)
        {
            Persistent = APersistent;
        }
    }
}
