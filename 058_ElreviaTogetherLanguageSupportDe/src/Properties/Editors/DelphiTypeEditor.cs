/*
 * Supplies the combo-box rows for the Delphi type key: a fixed set of Delphi built-in type names
 * in sorted order, followed by one browse-model row whose text is a localized resource.
 */
using System;
using	Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.DiagramClass.Properties;



namespace Elrevia.Together.LanguageSupport.Delphi.Properties.Editors
{
	internal class DelphiTypeEditor : ComboBoxEditor
	{
		internal static readonly string	VOID = "$browse_model";

		private static readonly string[] VNTYPES =  { 
			"Integer",
			"Cardinal",
			"ShortInt",
			"SmallInt",
			"LongInt",
			"Int64",
			"Byte",
			"Word",
			"LongWord",
			"Char",
			"AnsiChar",
			"WideChar",
			"Boolean",
			"ByteBool",
			"LongBool",
			"WordBool",
			"Real",
			"Real48",
			"Single",
			"Double",
			"Extended",
			"Comp",
			"Currency",
			"String",
			"ShortString",
			"WideString",
			"AnsiString"
		};

		public DelphiTypeEditor() : base("$editor.class.delphi.type", false)
		{
		}

		/// <summary>
		/// Sorts the static array in place on each call, then builds n+1 rows. Each type row holds
		/// the lower-cased name in column 0 and the name as written in column 1. With 27 names,
		/// rows 0 to 26 are types and row 27 pairs VOID with the localized browse text; for
		/// example, "Int64" gives {"int64", "Int64"}.
		/// </summary>
		protected override string[,] GetData()
		{
			Array.Sort(VNTYPES);

			string[,] ret = new string[VNTYPES.Length+1,2];
			
			for (int i = 0; i < VNTYPES.Length; i++) 
			{
				ret[i,0] = VNTYPES[i].ToLower();
				ret[i,1] = VNTYPES[i];			
			}

			ret[VNTYPES.Length,0] = VOID;
			ret[VNTYPES.Length,1] = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.AssemblyResourceProvider(typeof(Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes.ClassShape).Assembly).GetString("type_editor.browse_model");

			return ret;
		}

		protected override IResProvider GetResourceProvider()
		{
			return null;
		}
	}
}
