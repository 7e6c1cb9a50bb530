using System;
using System.Collections;
using System.Reflection;
using Elrevia.SCI;
using Elrevia.SCI.VS.LIB;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// The properties (visibility and modifiers) of a compiled element, read once from its
	/// reflection flags. They can be read but not set: a compiled element cannot be edited.
	/// </summary>
	[Serializable]
	internal abstract class ClsPropertiesLib : SciProperties
	{
		readonly Hashtable _set = new Hashtable();
		protected readonly ClsElementLib _owner;

		protected ClsPropertiesLib(ClsElementLib owner)
		{
			_owner = owner;
		}

		protected void Set(SciProperty property, bool value)
		{
			if (value)
				_set[property] = true;
		}

		protected void SetVisibility(bool isPublic, bool isPrivate, bool isFamily, bool isAssembly, bool isFamilyOrAssembly)
		{
			Set(SciProperty.Public, isPublic);
			Set(SciProperty.Private, isPrivate);
			Set(SciProperty.Protected, isFamily);
			Set(SciProperty.Internal, isAssembly);
			Set(SciProperty.Protected_Internal, isFamilyOrAssembly);
		}

		public bool this[SciProperty property]
		{
			get { return _set.ContainsKey(property); }
			set { ClsLibImplState.IndicateState(ImplState.NotSupported, ImplAction.DoNothing); }
		}

		public bool CanSet(SciProperty property, bool value)
		{
			return false;
		}

		public bool Readable(SciProperty property)
		{
			return true;
		}

		public bool Writable(SciProperty property)
		{
			return false;
		}
	}

	[Serializable]
	internal class ClsClassPropertiesLib : ClsPropertiesLib
	{
		internal ClsClassPropertiesLib(ClsElementLib owner, Type t) : base(owner)
		{
			SetVisibility(t.IsPublic || t.IsNestedPublic, t.IsNestedPrivate, t.IsNestedFamily,
				t.IsNotPublic || t.IsNestedAssembly, t.IsNestedFamORAssem);
			// A static class is compiled as abstract and sealed.
			bool isStatic = t.IsAbstract && t.IsSealed;
			Set(SciProperty.Static, isStatic);
			Set(SciProperty.Abstract, t.IsAbstract && !t.IsInterface && !isStatic);
			Set(SciProperty.Sealed, t.IsSealed && t.IsClass && !isStatic);
		}
	}

	[Serializable]
	internal class ClsFieldPropertiesLib : ClsPropertiesLib
	{
		internal ClsFieldPropertiesLib(ClsElementLib owner, FieldInfo fi) : base(owner)
		{
			SetVisibility(fi.IsPublic, fi.IsPrivate, fi.IsFamily, fi.IsAssembly, fi.IsFamilyOrAssembly);
			Set(SciProperty.Const, fi.IsLiteral);
			Set(SciProperty.Static, fi.IsStatic && !fi.IsLiteral);
			Set(SciProperty.ReadOnly, fi.IsInitOnly);
		}
	}

	[Serializable]
	internal class ClsMethodPropertiesLib : ClsPropertiesLib
	{
		internal ClsMethodPropertiesLib(ClsElementLib owner, MethodBase mi) : base(owner)
		{
			SetVisibility(mi.IsPublic, mi.IsPrivate, mi.IsFamily, mi.IsAssembly, mi.IsFamilyOrAssembly);
			Set(SciProperty.Static, mi.IsStatic);
			Set(SciProperty.Abstract, mi.IsAbstract);
			Set(SciProperty.Constructor, mi.IsConstructor);
			Set(SciProperty.Extern, (mi.Attributes & MethodAttributes.PinvokeImpl) != 0);
			if (mi.IsVirtual && !mi.IsAbstract)
			{
				MethodInfo m = mi as MethodInfo;
				// A virtual method that takes no new slot overrides the one of a base class.
				bool isOverride = m != null && (mi.Attributes & MethodAttributes.NewSlot) == 0
					&& m.GetBaseDefinition().DeclaringType != m.DeclaringType;
				Set(SciProperty.Override, isOverride && !mi.IsFinal);
				Set(SciProperty.Sealed, isOverride && mi.IsFinal);
				Set(SciProperty.Virtual, !isOverride && !mi.IsFinal);
			}
		}
	}
	/// <summary>
	/// How a compiled parameter is passed: by value, by reference, out, optional or as params.
	/// </summary>
	[Serializable]
	internal class ClsParameterPropertiesLib : ClsPropertiesLib
	{
		internal ClsParameterPropertiesLib(ClsElementLib owner, ParameterInfo pi) : base(owner)
		{
			bool byRef = pi.ParameterType.IsByRef;
			Set(SciProperty.Parameter_Out, byRef && pi.IsOut);
			Set(SciProperty.Parameter_ByRef, byRef && !pi.IsOut);
			Set(SciProperty.Parameter_ByValue, !byRef);
			Set(SciProperty.Parameter_Optional, pi.IsOptional);
			Set(SciProperty.Parameter_Params, pi.IsDefined(typeof(ParamArrayAttribute), false));
		}
	}

	/// <summary>
	/// The properties of a compiled property or event are those of the accessor its member
	/// names (get, else set; add), and whether it is the class's default member.
	/// </summary>
	[Serializable]
	internal class ClsPropertyPropertiesLib : ClsMethodPropertiesLib
	{
		internal ClsPropertyPropertiesLib(ClsCompoundMemberLib owner, MemberInfo member)
			: base(owner, owner.GetAccessorToReadProps(member))
		{
			Set(SciProperty.Property_Default, owner.IsDefault(member));
		}
	}
}
