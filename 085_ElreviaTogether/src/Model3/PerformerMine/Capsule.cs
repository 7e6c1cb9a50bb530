/*
 * Pairs a performer manifest argument with the field it fills and the value found for it.
 * MetaInfoCapsule holds a model MetaInfo and StringCapsule a string, while the shared base keeps
 * the field name and argument, which are read-only after construction.
 */
#region Using directives

using System;

using ToModel = Elrevia.Together.OpenAPI3.Model.Elements;

#endregion


namespace Elrevia.Together.Model3.PerformerMine
{
	internal abstract class Capsule
	{
		private PerformerCategoryManifest.Argument _argument;
		private string _field;

		protected Capsule(string field, PerformerCategoryManifest.Argument argument)
		{
			_field = field;
			_argument = argument;
		}

		public PerformerCategoryManifest.Argument Argument
		{
			get
			{
				return _argument;
			}
		}

		protected string Field
		{
			get
			{
				return _field;
			}
		}
	}



	internal class MetaInfoCapsule : Capsule
	{
		private ToModel.MetaInfo _MetaInfo;

		public MetaInfoCapsule(string field, ToModel.MetaInfo mifo, PerformerCategoryManifest.Argument argument)
			: base(field, argument)
		{
			_MetaInfo = mifo;
		}

		public ToModel.MetaInfo MetaInfo
		{
			get
			{
				return _MetaInfo;
			}
		}

		public override string ToString()
		{
			// Field is left-aligned and padded to 20 columns without truncation, followed by a
			// space and the MetaInfo's registration class in parentheses.
			return string.Format("{0,-20} ({1})", Field, _MetaInfo.TheRegistrationClass);
		}
	}


	internal class StringCapsule : Capsule
	{
		private readonly string _string;

		public StringCapsule(string field, string value, PerformerCategoryManifest.Argument argument)
			: base(field, argument)
		{
			_string = value;
		}

		public string String
		{
			get
			{
				return _string;
			}
		}

		public override string ToString()
		{
			// Example: Field "name" with value "x" gives "name", 16 padding spaces, then a space
			// and ("x").
			return string.Format("{0,-20} (\"{1}\")", Field, _string);
		}
	}
}
