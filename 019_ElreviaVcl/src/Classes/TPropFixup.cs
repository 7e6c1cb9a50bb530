/*
 * Records a pending object reference for one property of one instance: the property, the
 * instance's root, and the referenced name, which may be qualified by another root.
 * MakeGlobalReference splits a qualified name into root and name, and ResolveReference stores the
 * found object into the property.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.RTLConsts;

namespace Elrevia.Vcl.Classes {
	internal partial class TPropFixup {
		public System.MarshalByRefObject FInstance;
		public System.ComponentModel.Component FInstanceRoot;
		public MemberInfo FPropInfo;
		public string FRootName;
		public string FName;

		public TPropFixup(System.MarshalByRefObject Instance, System.ComponentModel.Component InstanceRoot, MemberInfo PropInfo, string RootName, string Name) {
			FInstance = Instance;
			FInstanceRoot = InstanceRoot;
			FPropInfo = PropInfo;
			FRootName = RootName;
			FName = Name;
		}

		/// <summary>
		/// Splits the name at the first dot, using 1-based positions. For Other.Item the scan stops
		/// at 6, the root becomes Other, the name becomes Item and the result is true. With no dot,
		/// or with a null or empty name, both fields stay unchanged and the result is false.
		/// </summary>
		public bool MakeGlobalReference()  //MakeGlobalReference
{
			bool Result = false;
			int i;
			i = 1;
			while (((FName != null) ? FName.Length : 0) >= i && FName[i - 1] != '.') {
				i++;
			}
			if (((FName != null) ? FName.Length : 0) >= i) {
				FRootName = Elrevia.Delphi.Units.System.Copy(FName, 1, i - 1);
				FName = Elrevia.Delphi.Units.System.Copy(FName, i + 1, int.MaxValue);
				Result = true;
			}
			return (Result);
		}

		/// <summary>
		/// Virtual, so a descendant can handle the found object in another way than setting the
		/// recorded property.
		/// </summary>
		public virtual void ResolveReference(object Reference)  //ResolveReference
{
			TypInfo.Unit.SetObjectProp(FInstance, FPropInfo, Reference, true);
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(Elrevia.Delphi.ClassReference Self) {
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(Elrevia.Delphi.ClassReference Self, string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Delphi.ClassReference Self) {
			return TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(Elrevia.Delphi.ClassReference Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(Elrevia.Delphi.ClassReference Self, Elrevia.Delphi.ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self, string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(Elrevia.Delphi.ClassReference Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the unit's class constructor to run before this type is used.
		/// </summary>
		static TPropFixup() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
		}
	}
}
