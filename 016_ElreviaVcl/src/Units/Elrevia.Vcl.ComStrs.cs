/*
 * Defines string constants whose values act as message keys rather than message text, grouped by
 * prefixes such as sTab, sRichEdit, sHK and sCal. Each value is the qualified class name, a colon
 * and the constant's own name. The class also has a static constructor that calls boh.
 */
namespace Elrevia.Vcl.Units
{
	#region Consts

	public sealed class ComStrs
	{

		/// <summary>
		/// The attribute applies to every declarator in this one declaration. Each value follows
		/// the key pattern, so sInvalidIndex holds "Elrevia.Vcl.ComStrs:sInvalidIndex". A new entry
		/// should keep that pattern so its key stays unique and matches its name. Because these are
		/// const, callers compile the values in, so a changed value reaches them only when they are
		/// rebuilt.
		/// </summary>
		[Elrevia.Delphi.TResourceKeyString]
		public const string
			sTabFailClear = "Elrevia.Vcl.ComStrs:sTabFailClear",

			sTabFailDelete = "Elrevia.Vcl.ComStrs:sTabFailDelete",

			sTabFailRetrieve = "Elrevia.Vcl.ComStrs:sTabFailRetrieve",

			sTabFailGetObject = "Elrevia.Vcl.ComStrs:sTabFailGetObject",

			sTabFailSet = "Elrevia.Vcl.ComStrs:sTabFailSet",

			sTabFailSetObject = "Elrevia.Vcl.ComStrs:sTabFailSetObject",

			sTabMustBeMultiLine = "Elrevia.Vcl.ComStrs:sTabMustBeMultiLine",

			sInvalidLevel = "Elrevia.Vcl.ComStrs:sInvalidLevel",

			sInvalidLevelEx = "Elrevia.Vcl.ComStrs:sInvalidLevelEx",

			sInvalidIndex = "Elrevia.Vcl.ComStrs:sInvalidIndex",

			sInsertError = "Elrevia.Vcl.ComStrs:sInsertError",

			sInvalidOwner = "Elrevia.Vcl.ComStrs:sInvalidOwner",

			sUnableToCreateColumn = "Elrevia.Vcl.ComStrs:sUnableToCreateColumn",

			sUnableToCreateItem = "Elrevia.Vcl.ComStrs:sUnableToCreateItem",

			sRichEditInsertError = "Elrevia.Vcl.ComStrs:sRichEditInsertError",

			sRichEditLoadFail = "Elrevia.Vcl.ComStrs:sRichEditLoadFail",

			sRichEditSaveFail = "Elrevia.Vcl.ComStrs:sRichEditSaveFail",

			sTooManyPanels = "Elrevia.Vcl.ComStrs:sTooManyPanels",

			sHKError = "Elrevia.Vcl.ComStrs:sHKError",

			sHKInvalid = "Elrevia.Vcl.ComStrs:sHKInvalid",

			sHKInvalidWindow = "Elrevia.Vcl.ComStrs:sHKInvalidWindow",

			sHKAssigned = "Elrevia.Vcl.ComStrs:sHKAssigned",

			sUDAssociated = "Elrevia.Vcl.ComStrs:sUDAssociated",

			sPageIndexError = "Elrevia.Vcl.ComStrs:sPageIndexError",

			sInvalidComCtl32 = "Elrevia.Vcl.ComStrs:sInvalidComCtl32",

			sDateTimeMax = "Elrevia.Vcl.ComStrs:sDateTimeMax",

			sDateTimeMin = "Elrevia.Vcl.ComStrs:sDateTimeMin",

			sNeedAllowNone = "Elrevia.Vcl.ComStrs:sNeedAllowNone",

			sFailSetCalDateTime = "Elrevia.Vcl.ComStrs:sFailSetCalDateTime",

			sFailSetCalMaxSelRange = "Elrevia.Vcl.ComStrs:sFailSetCalMaxSelRange",

			sFailSetCalMinMaxRange = "Elrevia.Vcl.ComStrs:sFailSetCalMinMaxRange",

			sCalRangeNeedsMultiSelect = "Elrevia.Vcl.ComStrs:sCalRangeNeedsMultiSelect",

			sFailsetCalSelRange = "Elrevia.Vcl.ComStrs:sFailsetCalSelRange";

		#endregion

		#region Unbound methods

		/// <summary>
		/// Runs once, before the first call to a static method such as boh. Reading the constants
		/// above does not trigger it, because const values are substituted at compile time.
		/// </summary>
		static ComStrs()
		{
			boh();
		}

		public static void boh()
		{
		}

		#endregion

	}
}
