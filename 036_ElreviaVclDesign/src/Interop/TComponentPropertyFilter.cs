/*
 * Decides whether a property of an object on the design surface passes a filter made of a name
 * pattern, an optional component class and an optional property type. The interface-facing Match
 * finds the persistent object behind the design object and resolves the property's type, then
 * hands the object's class and that type to the class-based Match. That overload runs only the
 * checks whose criterion was set, and the name check always runs last. A nested metaclass keeps a
 * singleton Instance and a Create factory that takes the same three arguments as the constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
namespace Elrevia.Vcl.Design.Interop
{
	internal class TComponentPropertyFilter : Elrevia.Vcl.Design.Interop.TPropertyFilter
	{
		/// <summary>
		/// Required class of the owning component; null means any class passes.
		/// </summary>
		private Elrevia.Delphi.ClassReference FComponentClass;
		/// <summary>
		/// Required property type; null means any type passes.
		/// </summary>
		private Type FPropertyType;
		/// <summary>
		/// The property name goes to the base filter, which the name check later tests through
		/// FRegEx.
		/// </summary>
		public TComponentPropertyFilter([In] string APropertyName,  [Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))] Elrevia.Delphi.ClassReference AComponentClass, Type APropertyType) : base(APropertyName) 
		{
			this.FComponentClass = AComponentClass;
			this.FPropertyType = APropertyType;
		}
		/// <summary>
		/// Returns false at once when DesignObject does not support IDesignPersistent. If the
		/// property type cannot be resolved it stays null, and a filter with PropertyType set then
		/// rejects the property, because DoMatchPropertyType requires a non-null type.
		/// </summary>
		public override bool Match([In] string APropertyName, [In] Elrevia.Vcl.Design.DesignIntf.IDesignObject DesignObject, [DefaultParameterValue(null), In] Elrevia.Vcl.Design.DesignIntf.IProperty AProperty) 
		{
			bool _Match = false;
			object tempCompiler = DesignObject as object;
			IDesignPersistent _DesignPersistent;
			Type _PropertyType;
			MemberInfo _PropInfo;
			bool compassignResult = Elrevia.Vcl.Units.SysUtils.Supports(tempCompiler, typeof(IDesignPersistent).TypeHandle, out object tempSupportsOut);
			_DesignPersistent = tempSupportsOut as IDesignPersistent;
			if (compassignResult)
			{
				_PropertyType = null;
				// A supplied IProperty is preferred because it already knows its type; otherwise
				// the property is looked up by name.
				if (AProperty != null)
				{
					_PropertyType = AProperty.GetPropType();
				}
				else
				{
					// Looks up the property by name in the type info of the persistent object's
					// class; a name the class does not publish gives null.
					_PropInfo = TypInfo.Unit.GetPropInfo(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOf(_DesignPersistent.Persistent)), APropertyName);
					if (_PropInfo != null)
					{
						_PropertyType = TPropInfoHelper.TypeInfo(_PropInfo);
					}
				}
				_Match = this.Match(APropertyName, TObjectHelper.ClassType(_DesignPersistent.Persistent), _PropertyType);
			}
			return _Match;
		}
		/// <summary>
		/// Because the &amp;&amp; operators short-circuit, later checks are skipped once one fails.
		/// Example: ComponentClass set and PropertyType null gives DoMatchComponentClass followed
		/// by DoMatchName, and a wrong class never reaches the regex.
		/// </summary>
		public bool Match([In] string APropertyName,  [Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))] Elrevia.Delphi.ClassReference AComponentClass, Type APropertyType) 
		{
			if (this.ComponentClass != null)
			{
				if (this.PropertyType != null)
				{
					return this.DoMatchComponentClass(APropertyName, AComponentClass, APropertyType) && this.DoMatchPropertyType(APropertyName, AComponentClass, APropertyType) && this.DoMatchName(APropertyName);
				}
				else
				{
					return this.DoMatchComponentClass(APropertyName, AComponentClass, APropertyType) && this.DoMatchName(APropertyName);
				}
			}
			else if (this.PropertyType != null)
			{
				return this.DoMatchPropertyType(APropertyName, AComponentClass, APropertyType) && this.DoMatchName(APropertyName);
			}
			else
			{
				return this.DoMatchName(APropertyName);
			}
		}
		[Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass)), Browsable(false)]
		public Elrevia.Delphi.ClassReference ComponentClass
		{
			[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
			get
			{
				return this.FComponentClass;
			}
		}
		[Browsable(false)]
		public Type PropertyType
		{
			get
			{
				return this.FPropertyType;
			}
		}
		static TComponentPropertyFilter()
		{
			// Forces Unit's type initializer to run before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		private bool DoMatchName([In] string APropertyName) 
		{
			// A filter without a regex accepts every name.
			return this.FRegEx == null || this.FRegEx.Match(APropertyName).Success;
		}
		private bool DoMatchComponentClass([In] string APropertyName, Elrevia.Delphi.ClassReference AComponentClass, Type APropertyType) 
		{
			// A null class never matches. The class passes when it is the filter's class or
			// inherits from it, but not when it is an ancestor of it.
			return AComponentClass != null && (object.Equals(this.ComponentClass, AComponentClass) || TObjectHelper.InheritsFrom(AComponentClass, this.ComponentClass));
		}
		private bool DoMatchPropertyType([In] string APropertyName, Elrevia.Delphi.ClassReference AComponentClass, Type APropertyType) 
		{
			// Types pass when they are equal, or when both are class types and the candidate's
			// class descends from the filter's. Example: a filter on class TA accepts a property
			// of class TB that derives from TA, but a TA filter is not met by the reverse case.
			return APropertyType != null && (object.Equals(this.PropertyType, APropertyType) || TTypeInfoHelper.TypeKind(this.PropertyType) == Elrevia.Vcl.TypInfo.TTypeKind.tkClass && TTypeInfoHelper.TypeKind(APropertyType) == Elrevia.Vcl.TypInfo.TTypeKind.tkClass && TObjectHelper.InheritsFrom(TypInfo.Unit.GetTypeData(APropertyType).ClassType(), TypInfo.Unit.GetTypeData(this.PropertyType).ClassType()));
		}
		[ComVisible(false), 
		 CLSCompliant(false)]
		protected internal class MetaTComponentPropertyFilter : Elrevia.Vcl.Design.Interop.TPropertyFilter.MetaTPropertyFilter
		{
			public static new MetaTComponentPropertyFilter Instance;
			public MetaTComponentPropertyFilter() : base() 
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.Interop.TComponentPropertyFilter).TypeHandle;
				// Links this metaclass to its parent's singleton, which mirrors the class
				// hierarchy.
				FClassParent = Elrevia.Vcl.Design.Interop.TPropertyFilter.MetaTPropertyFilter.Instance;
			}
			static MetaTComponentPropertyFilter() 
			{
				// Builds the singleton first, then runs the outer class's type initializer.
				TComponentPropertyFilter.MetaTComponentPropertyFilter.Instance = new Elrevia.Vcl.Design.Interop.TComponentPropertyFilter.MetaTComponentPropertyFilter();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Interop.TComponentPropertyFilter).TypeHandle);
			}
			public virtual object Create([In] string APropertyName, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))] Elrevia.Delphi.ClassReference AComponentClass, Type APropertyType) 
			{
				return new Elrevia.Vcl.Design.Interop.TComponentPropertyFilter(APropertyName, AComponentClass, APropertyType);
			}
		}
	}
}
