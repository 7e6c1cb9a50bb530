/*
 * Adapts an ICompInfo held in FCompInfo to the IInteropCompInfo interface. Each interface member
 * is an explicit implementation that calls a protected internal method of the same name. That
 * method reads from FCompInfo, so every answer comes from the wrapped object at call time and
 * nothing is cached. Results that are themselves info objects (event info, sub-infos and the
 * component handle) are wrapped in new interop adapters on every call, which lets a caller walk a
 * nested tree of component infos one level at a time. The trailing Free, ClassType and related
 * members hand object-class queries to TObjectHelper.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.IStreams;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design.VclFormDesigner;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Forms;
using System.Windows.Forms;
namespace Elrevia.Vcl.Design.Interop
{
    internal partial class TInteropCompInfo : IInteropCompInfo
    {
        /// <summary>
        /// Source for every query. It is set once by the constructor and dereferenced by each
        /// forwarding method, so it must be non-null before any interface call.
        /// </summary>
        internal ICompInfo FCompInfo;
        protected internal void ClearEvent(int Index)
        {
            FCompInfo.ClearEvent(Index);
        }

		void IInteropCompInfo.ClearEvent(int Index)
		{
		    ClearEvent(Index);
		}

		protected internal string GetClassName()
		{
		    return FCompInfo.GetClassName();
		}

		string IInteropCompInfo.GetClassName()
		{
		    return GetClassName();
		}

		protected internal int GetEventCount()
		{
		    return FCompInfo.GetEventCount();
		}

		int IInteropCompInfo.GetEventCount()
		{
		    return GetEventCount();
		}

		protected internal IInteropEventInfo GetEventInfo(int Index)
		{
		    // Builds a fresh TInteropEventInfo on each call, so two calls with the same Index
		    // return distinct wrapper objects over whatever FCompInfo returns.
		    return new TInteropEventInfo(FCompInfo.GetEventInfo(Index)) as IInteropEventInfo;
		}

		IInteropEventInfo IInteropCompInfo.GetEventInfo(int Index)
		{
		    return GetEventInfo(Index);
		}

		protected internal string GetEventName(int Index)
		{
		    return FCompInfo.GetEventName(Index);
		}

		string IInteropCompInfo.GetEventName(int Index)
		{
		    return GetEventName(Index);
		}

		protected internal string GetEventValue(int Index)
		{
		    return FCompInfo.GetEventValue(Index);
		}

		string IInteropCompInfo.GetEventValue(int Index)
		{
		    return GetEventValue(Index);
		}

		protected internal IInteropDesignObject GetComponentHandle()
		{
		    object ComponentHandle = FCompInfo.GetComponentHandle();
		    bool supports_result;
		    IDesignPersistent IPersist;
		    object _Temp2;
		    // Supports reports whether the handle exposes IDesignPersistent and hands that
		    // interface back through the out parameter; the as cast on the next line gives it its
		    // typed form.
		    supports_result = Elrevia.Vcl.Units.SysUtils.Supports(ComponentHandle, typeof(Elrevia.Vcl.Design.DesignIntf.IDesignPersistent).TypeHandle, out _Temp2);
		    IPersist = _Temp2 as IDesignPersistent;
		    // Only a handle that supports IDesignPersistent is exposed, wrapped around its
		    // Persistent object; for any other handle the method returns null rather than a
		    // wrapper.
		    if (supports_result)
				return new TInteropDesignObject(IPersist.Persistent) as IInteropDesignObject;
		    else
		        return null;
		}

		IInteropDesignObject IInteropCompInfo.GetComponentHandle()
		{
		    return GetComponentHandle();
		}

		protected internal string GetNamePath()
		{
		    return FCompInfo.GetNamePath();
		}

		string IInteropCompInfo.GetNamePath()
		{
		    return GetNamePath();
		}

		protected internal int GetSubInfoCount()
		{
		    return FCompInfo.GetSubInfoCount();
		}

		int IInteropCompInfo.GetSubInfoCount()
		{
		    return GetSubInfoCount();
		}

		protected internal IInteropCompInfo GetSubInfo(int Index)
		{
		    ICompInfo SubInfo = FCompInfo.GetSubInfo(Index);
		    // A null sub-info stays null instead of becoming a wrapper around null, so callers can
		    // test the result directly. A non-null one gets its own TInteropCompInfo, and its
		    // children are wrapped only when asked for.
		    if (SubInfo != null)
                return new TInteropCompInfo(SubInfo) as IInteropCompInfo;
		    
			return null;
		}

		IInteropCompInfo IInteropCompInfo.GetSubInfo(int Index)
		{
		    return GetSubInfo(Index);
		}

        public TInteropCompInfo([In]ICompInfo ACompInfo)
        {
            FCompInfo = ACompInfo;
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// The static class-level helpers take the class as Self and return whatever TObjectHelper
        /// reports for it.
        /// </summary>
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(MetaClass Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        public static MemberInfo MethodAddress(MetaClass Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
