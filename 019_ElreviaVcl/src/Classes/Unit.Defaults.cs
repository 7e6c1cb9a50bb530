using System;
using System.ComponentModel;
using System.Reflection;

namespace Elrevia.Vcl.Classes {
	/// <summary>
	/// Whether a property holds its default value, as the form writer and the design-time property
	/// editors (036) ask it: against the ancestor's value when the component has a valid
	/// ancestor, else against the property's DefaultValue (or its type's empty value).
	/// </summary>
	public partial class Unit {
		public static bool AncestorIsValid(MarshalByRefObject Ancestor, Component Root, Component RootAncestor) {
			return Ancestor != null && RootAncestor != null && Root != null && RootAncestor.GetType().IsInstanceOfType(Root);
		}

		public static bool IsDefaultPropertyValue(object Instance, MemberInfo PropInfo, TGetLookupInfoEvent OnGetLookupInfo, TWriter Writer, object OnFindComponentValue) {
			PropertyInfo P = PropInfo as PropertyInfo;
			if (P == null || !P.CanRead) return true;
			object Value = P.GetValue(Instance, null);
			MarshalByRefObject Ancestor = null;
			Component Root = null, LookupRoot = null, RootAncestor = null;
			if (OnGetLookupInfo != null) OnGetLookupInfo(ref Ancestor, ref Root, ref LookupRoot, ref RootAncestor);
			if (Ancestor != null && P.DeclaringType.IsInstanceOfType(Ancestor)) {
				object AncestorValue = P.GetValue(Ancestor, null);
				// A reference to a component of the ancestor's own tree stands for the same
				// component here when the names match.
				if (AncestorValue is Component && Value is Component)
					return string.Equals(TComponentHelper.get_Name((Component) AncestorValue), TComponentHelper.get_Name((Component) Value));
				return object.Equals(Value, AncestorValue);
			}
			DefaultValueAttribute Default = (DefaultValueAttribute) Attribute.GetCustomAttribute(P, typeof(DefaultValueAttribute));
			if (Default != null) return object.Equals(Value, Default.Value) || (Value != null && Default.Value != null && Value.GetType().IsEnum && System.Convert.ToInt64(Value) == System.Convert.ToInt64(Default.Value));
			if (Value == null) return true;
			if (Value is string) return ((string) Value).Length == 0;
			if (Value is Delegate) return false;
			if (P.PropertyType.IsValueType) return object.Equals(Value, Activator.CreateInstance(P.PropertyType));
			return false;
		}

		/// <summary>
		/// Two collections are equal when they hold as many items and each item's published
		/// properties have the same values as the other's.
		/// </summary>
		public static bool CollectionsEqual(TCollection C1, TCollection C2, Component Owner1, Component Owner2) {
			if (C1 == null || C2 == null) return C1 == C2;
			if (C1.Count != C2.Count || C1.GetType() != C2.GetType()) return false;
			for (int I = 0; I < C1.Count; I++)
				foreach (MemberInfo M in Elrevia.Vcl.TypInfo.Unit.GetPropInfos(C1[I].GetType()))
					if (!object.Equals(((PropertyInfo) M).GetValue(C1[I], null), ((PropertyInfo) M).GetValue(C2[I], null))) return false;
			return true;
		}
	}
}
