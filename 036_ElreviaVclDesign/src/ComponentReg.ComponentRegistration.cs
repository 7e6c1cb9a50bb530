/*
 * Holds records that describe a registered component: its unit name, class name, owning installed
 * package, profile data and a string list of module names, plus a validity flag that is read
 * through Valid. ComponentRegistration is built either from explicit unit and class names or from
 * a class reference, and in the second case both names are read from the class itself.
 * ClassReference keeps only a class name and its own module list, and TComponentCacheItem is a
 * plain value record of unit, class and page names. Each type's static constructor runs the
 * ComponentReg class constructor first, so unit-level setup happens before any of these types is
 * used.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
using Elrevia.Studio.ToolsAPI;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elrevia.Vcl.Design
{
	internal partial class ComponentRegistration: IDisposable
	{
		/// <summary>
		/// Unit and class name are either copied from the constructor arguments or read from the
		/// component class, depending on which constructor path runs.
		/// </summary>
		internal String FUnitName;
		internal String FClassName;
		internal TInstalledPackage FPackage;
		internal TProfileData FProfileData;
		/// <summary>
		/// Created in the constructor and owned by this object; Dispose frees it.
		/// </summary>
		internal TStrings FValidModules;
		/// <summary>
		/// Exposed read-only through Valid and defaults to false until it is assigned.
		/// </summary>
		internal bool FValid;
		/// <summary>
		/// Lets Dispose free the module list only once.
		/// </summary>
		protected internal bool Disposed_;

/*--- Class methods ---*/
		public ComponentRegistration([In] String AUnitName, [In] String AClassName, TInstalledPackage APackage, TProfileData AProfileData, [TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AComponentClass = null)
		{
			// When a class reference is given, AUnitName and AClassName are ignored and both names
			// come from the class.
			if (AComponentClass == null)
			{
				FUnitName = AUnitName;
				FClassName = AClassName;
			}
			else
			{
				FComponentClass = AComponentClass;
				// The unit name comes from the type data of the class's type info, so it follows
				// the class's declaring unit rather than any caller-supplied string.
				FUnitName = Elrevia.Vcl.Units.TypInfo.GetTypeData(TObjectHelper.ClassInfo(FComponentClass)).UnitName();
				FClassName = TObjectHelper.ClassName(FComponentClass);
			}
			FProfileData = AProfileData;
			FPackage = APackage;
			// The list is created after all other fields are set, and every constructed instance
			// holds a list until Dispose.
			FValidModules = new TStringList();
			return;
		}

		/// <summary>
		/// Calling Dispose more than once does nothing: the second call finds Disposed_ already
		/// true and skips freeing the list.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FValidModules.Free();
				Disposed_ = true;
			}
		}

		public void CheckValid([In] ICustomModule CustomModule)
		{
		}

/*--- Property accessors ---*/
		[Browsable(false)]
		public bool Valid
		{
			get
			{
				System.Boolean Result = default(System.Boolean);
				Result = FValid;
				return Result;
			}
		}
/*--- Forwards ---*/
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Class-level forwards take the factory reference as Self and pass it straight to
		/// TObjectHelper.
		/// </summary>
		[TMethod(TMethodKind.mkClassProcedure)]
		public static String ClassName(ComponentRegistration.ComponentRegistrationFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static bool ClassNameIs(ComponentRegistration.ComponentRegistrationFactory Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(ComponentRegistration.ComponentRegistrationFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static Type ClassInfo(ComponentRegistration.ComponentRegistrationFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static bool InheritsFrom(ComponentRegistration.ComponentRegistrationFactory Self, Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static MemberInfo MethodAddress(ComponentRegistration.ComponentRegistrationFactory Self, [In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static String MethodName(ComponentRegistration.ComponentRegistrationFactory Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Runs the ComponentReg class constructor before this class is first used, so unit-level
		/// initialization always comes first.
		/// </summary>
		static ComponentRegistration()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ComponentReg).TypeHandle);
		}
	}
	internal partial class ClassReference: IDisposable
	{
		internal string FClassName;
		internal TStrings FValidModules;
		protected internal bool Disposed_;

/*--- Class methods ---*/
		public ClassReference([TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference ComponentBaseClass)
		{
			// The stored name is taken from the given base class, not passed in as text.
			FClassName = TObjectHelper.ClassName(ComponentBaseClass);
			FValidModules = new TStringList();
			// Runs after the name and list are set, and its return value is discarded.
			ComponentDesigner.Designers().RegisteredExtensions();
		}

		/// <summary>
		/// This overload stores the caller's name as given, with no lookup against a class.
		/// </summary>
		public ClassReference([In] String AClassName)
		{
			FClassName = AClassName;
			FValidModules = new TStringList();
			return;
		}

		/// <summary>
		/// Works the same way as ComponentRegistration.Dispose: only the first call frees the list.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FValidModules.Free();
				Disposed_ = true;
			}
		}

/*--- Forwards ---*/
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static String ClassName(ClassReference.ClassReferenceFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static bool ClassNameIs(ClassReference.ClassReferenceFactory Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(ClassReference.ClassReferenceFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static Type ClassInfo(ClassReference.ClassReferenceFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static bool InheritsFrom(ClassReference.ClassReferenceFactory Self, Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static MemberInfo MethodAddress(ClassReference.ClassReferenceFactory Self, [In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(TMethodKind.mkClassProcedure)]
		public static String MethodName(ClassReference.ClassReferenceFactory Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static ClassReference()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ComponentReg).TypeHandle);
		}
		/// <summary>
		/// The parameterless constructor leaves FClassName and FValidModules at null.
		/// </summary>
		public ClassReference()
		{
		}
	}
	/// <summary>
	/// The TUnitName attribute ties this struct to the ComponentReg unit, and its layout is left to
	/// the runtime.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.ComponentReg"), StructLayout(LayoutKind.Auto)]
	public struct TComponentCacheItem
	{
		public string FUnitName;
		public string FClassName;
		public string FPageName;

/*--- Class methods constructor ---*/
		static TComponentCacheItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ComponentReg).TypeHandle);
		}
	}
}
