/*
 * Constant keys for the Delphi-specific inspector properties and their type editor; the provider,
 * editor and factories match on these exact strings.
 */
using Elrevia.Together.LanguageSupport.Delphi.Properties.Editors;
namespace Elrevia.Together.LanguageSupport.Delphi.Properties
{
	internal struct DelphiProperties
	{
		public const string TYPE            = "$editor.class.delphi.type";
        // Operation attributes
		public const string RETURN_TYPE     = "$editor.class.delphi.return_type";
		public const string CLASS           = "$editor.class.delphi.class";
        // General
		public const string REINTRODUCE     = "$editor.class.delphi.reintoduce";
		public const string FINAL			= "$editor.class.delphi.final";
		public const string INITIAL			= "$editor.class.delphi.initial";
	}

	internal struct DelphiPropertyEditors
	{
		/// <summary>
		/// Same string as TYPE and as the key DelphiTypeEditor passes to its base constructor.
		/// </summary>
		public const string TYPE_EDITOR     = "$editor.class.delphi.type";
	}
}
