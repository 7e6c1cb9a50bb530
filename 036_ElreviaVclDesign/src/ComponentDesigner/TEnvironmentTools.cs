/*
 * Answers the ITools question of whether a tool is selected by asking the design environment given
 * at construction for its current component class. Any non-null class counts as a selected tool.
 * The remaining public members forward Delphi-style object operations to TObjectHelper, passing
 * this instance or the given class.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.Designer;

namespace Elrevia.Vcl.Design.ComponentDesigner
{
	public partial class TEnvironmentTools : ITools
	{
		/// <summary>
		/// Set only by the constructor. It must be non-null before ToolSelected is called, since
		/// that method calls through it directly.
		/// </summary>
		internal IDesignEnvironment environment;

		protected internal bool ToolSelected()
		{
			return environment.GetCurCompClass() != null;
		}

		bool ITools.ToolSelected()
		{
			return this.ToolSelected();
		}

		public TEnvironmentTools([In] IDesignEnvironment Environment)
		{
			environment = Environment;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static String ClassName(Klass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(Klass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(Klass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(Klass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(Klass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(Klass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static String MethodName(Klass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
