namespace Elrevia.Together.Model3.PerformerMine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
	using Elrevia.Together.InternalAPI.Diagnostics;

	/// <summary>
	/// Describes a category or family parameter whose allowed values are the public static fields
	/// of Metaclass (a registration class defaults to its metaclass), each resolved to a MetaInfo through the model.
	/// </summary>
	class RegistrationClassParameterAdapter : RegistrationData.Parameters
	{
		private readonly List<MetaInfoCapsule> cap;
		private readonly string str;
		private readonly bool mnd;

		public RegistrationClassParameterAdapter(string name, bool mandatory, PerformerCategoryManifest.Argument argument)
		{
			mnd = mandatory;
			str = name;
			cap = new List<MetaInfoCapsule>();

			foreach (System.Reflection.FieldInfo info in typeof(global::Elrevia.Together.OpenAPI3.Model.Elements.Metaclass).GetFields(
				System.Reflection.BindingFlags.DeclaredOnly |
				System.Reflection.BindingFlags.Public |
				System.Reflection.BindingFlags.Static))
			{
				string val = info.GetValue(null) as string;
                // Runs once per field in the constructor, so building this adapter depends on
                // ModelAccess already being available.
                global::Elrevia.Together.OpenAPI3.Model.Elements.MetaInfo mi = global::Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().getMetaInfo(val);
				cap.Add(new MetaInfoCapsule(info.Name, mi, argument));
			}
		}

		public Type Type
		{
			// Reports the capsule type rather than a field's type, because ValueSet holds
			// MetaInfoCapsule items.
			get { return typeof(MetaInfoCapsule); }
		}

		public ICollection ValueSet
		{
			get { return cap; }
		}

		public string Name
		{
			get { return str; }
		}

		public bool IsMandatory
		{
			get { return mnd; }
		}
	}
}
