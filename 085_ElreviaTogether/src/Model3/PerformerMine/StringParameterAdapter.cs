/*
 * Describes a string registration parameter whose allowed values come from the public static
 * fields declared directly on a given type. Each value is wrapped in a StringCapsule tied to the
 * registration argument.
 */
namespace Elrevia.Together.Model3.PerformerMine
{
    using System;
	using System.Collections;
	using System.Collections.Generic;
	using Elrevia.Together.InternalAPI.Diagnostics;

	class StringParameterAdapter : RegistrationData.Parameters
	{
		private readonly List<StringCapsule> cap;
		private readonly Type vc;
		private readonly string str;
		private readonly bool mnd;

		public StringParameterAdapter(string name, Type valueContainer, bool mandatory, PerformerCategoryManifest.Argument argument)
		{
			mnd = mandatory;
			str = name;
			vc = valueContainer;
			cap = new List<StringCapsule>();

			foreach (System.Reflection.FieldInfo info in valueContainer.GetFields(
				System.Reflection.BindingFlags.DeclaredOnly |
				System.Reflection.BindingFlags.Public |
				System.Reflection.BindingFlags.Static))
			{
				// The field name labels the capsule, and a field whose value is not a string gives
				// a null value.
				string val = info.GetValue(null) as string;
				cap.Add(new StringCapsule(info.Name, val, argument));
			}
		}

		public string Name
		{
			get { return str; }
		}

		public Type Type
		{
			get { return vc; }
		}

		public ICollection ValueSet
		{
			get { return cap; }
		}

		public bool IsMandatory
		{
			get { return mnd; }
		}

	}
}
