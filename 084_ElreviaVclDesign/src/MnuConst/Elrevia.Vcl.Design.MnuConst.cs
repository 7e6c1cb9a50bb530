/*
 * Declares the resource keys for the menu designer's message strings, each tagged with
 * TResourceKeyStringAttribute. Loading the class forces only the runtime unit's initialization.
 * Callers pass a key, together with this class's type, to LoadResString to get the text, as the
 * template overwrite prompt does.
 */
#pragma warning disable 108, 114
namespace Elrevia.Vcl.Design.MnuConst
{
	using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    /// <summary>
    /// These are const fields, so their values are copied into calling code at compile time. A
    /// changed key reaches those callers only after they are rebuilt.
    /// </summary>
    public class Unit
	{
		/// <summary>
		/// Each key is the namespace, a colon and the constant's own name. The lookup uses the
		/// string, so renaming a constant leaves its key unchanged unless the string is edited too.
		/// </summary>
		[TResourceKeyStringAttribute]
		public const string SInvalidMenu = "Elrevia.Vcl.Design.MnuConst:SInvalidMenu";
		[TResourceKeyStringAttribute]
		public const string SCantDeleteAncestor = "Elrevia.Vcl.Design.MnuConst:SCantDeleteAncestor";
		[TResourceKeyStringAttribute]
		public const string SMenuPasteError = "Elrevia.Vcl.Design.MnuConst:SMenuPasteError";
		/// <summary>
		/// Read by ConfirmOverwriteTemplate, which formats the loaded text with the template
		/// description as its single argument.
		/// </summary>
		[TResourceKeyStringAttribute]
		public const string SMenuTemplateExists = "Elrevia.Vcl.Design.MnuConst:SMenuTemplateExists";
		[TResourceKeyStringAttribute]
		public const string SMenuItemCaption = "Elrevia.Vcl.Design.MnuConst:SMenuItemCaption";
		[TResourceKeyStringAttribute]
		public const string SWindowCaption = "Elrevia.Vcl.Design.MnuConst:SWindowCaption";
		[TResourceKeyStringAttribute]
		public const string SPictureNone = "Elrevia.Vcl.Design.MnuConst:SPictureNone";
		[TResourceKeyStringAttribute]
		public const string SPictureMenu = "Elrevia.Vcl.Design.MnuConst:SPictureMenu";
		[TResourceKeyStringAttribute]
		public const string SMenuDesigner = "Elrevia.Vcl.Design.MnuConst:SMenuDesigner";
		[TResourceKeyStringAttribute]
		public const string SLineTooLong = "Elrevia.Vcl.Design.MnuConst:SLineTooLong";
		[TResourceKeyStringAttribute]
		public const string SParseError = "Elrevia.Vcl.Design.MnuConst:SParseError";
		[TResourceKeyStringAttribute]
		public const string SIdentifierExpected = "Elrevia.Vcl.Design.MnuConst:SIdentifierExpected";
		[TResourceKeyStringAttribute]
		public const string SStringExpected = "Elrevia.Vcl.Design.MnuConst:SStringExpected";
		[TResourceKeyStringAttribute]
		public const string SNumberExpected = "Elrevia.Vcl.Design.MnuConst:SNumberExpected";
		[TResourceKeyStringAttribute]
		public const string SCharExpected = "Elrevia.Vcl.Design.MnuConst:SCharExpected";
		[TResourceKeyStringAttribute]
		public const string SSymbolExpected = "Elrevia.Vcl.Design.MnuConst:SSymbolExpected";
		[TResourceKeyStringAttribute]
		public const string SInvalidNumber = "Elrevia.Vcl.Design.MnuConst:SInvalidNumber";
		[TResourceKeyStringAttribute]
		public const string SInvalidString = "Elrevia.Vcl.Design.MnuConst:SInvalidString";
		/// <summary>
		/// SUnexpectedEOF and SUnexpectedEOF1 are distinct keys, so each loads its own text.
		/// </summary>
		[TResourceKeyStringAttribute]
		public const string SUnexpectedEOF = "Elrevia.Vcl.Design.MnuConst:SUnexpectedEOF";
		[TResourceKeyStringAttribute]
		public const string SUnexpectedEOF1 = "Elrevia.Vcl.Design.MnuConst:SUnexpectedEOF1";
		[TResourceKeyStringAttribute]
		public const string SUnexpectedString = "Elrevia.Vcl.Design.MnuConst:SUnexpectedString";
		[TResourceKeyStringAttribute]
		public const string SUnexpectedInteger = "Elrevia.Vcl.Design.MnuConst:SUnexpectedInteger";
		[TResourceKeyStringAttribute]
		public const string SUnexpectedFloat = "Elrevia.Vcl.Design.MnuConst:SUnexpectedFloat";
		[TResourceKeyStringAttribute]
		public const string SExpectingBegin = "Elrevia.Vcl.Design.MnuConst:SExpectingBegin";
		[TResourceKeyStringAttribute]
		public const string SExpectingCaption = "Elrevia.Vcl.Design.MnuConst:SExpectingCaption";
		[TResourceKeyStringAttribute]
		public const string SExpectingPopup = "Elrevia.Vcl.Design.MnuConst:SExpectingPopup";
		[TResourceKeyStringAttribute]
		public const string SUnknownToken = "Elrevia.Vcl.Design.MnuConst:SUnknownToken";
		[TResourceKeyStringAttribute]
		public const string SInFile = "Elrevia.Vcl.Design.MnuConst:SInFile";
		
		/// <summary>
		/// Only the runtime unit is forced here; the keys are constants and need no setup.
		/// </summary>
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			InitializeModule();
		}
		
		/// <summary>
		/// Empty hook, called last by the static constructor.
		/// </summary>
		public static void InitializeModule()
		{
		}
	}
}
