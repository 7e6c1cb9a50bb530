/*
 * Declares string constants that serve as resource keys, each tagged with the TResourceKeyString
 * attribute. A static constructor makes sure Elrevia.Delphi.Units.System is initialized before
 * this class, then calls dbj. The constants themselves need no initialization.
 */
namespace Elrevia.Vcl.ComStrs
{
	using Elrevia.Delphi;
	using System.Runtime.CompilerServices;
	/// <summary>
	/// Reading one of the constants below does not run the static constructor, because C# compiles
	/// a const's value straight into the code that uses it. Only touching another static member,
	/// such as calling dbj, triggers the constructor.
	/// </summary>
	public class Unit
	{
		/// <summary>
		/// Every key follows the pattern namespace, colon, field name, so sTabFailClear holds
		/// "Elrevia.Vcl.ComStrs:sTabFailClear". Const values are copied into calling assemblies, so
		/// a change to a key's text reaches those callers only once they are rebuilt.
		/// </summary>
		[TResourceKeyString] public const string sTabFailClear = "Elrevia.Vcl.ComStrs:sTabFailClear";
		[TResourceKeyString] public const string sTabFailDelete = "Elrevia.Vcl.ComStrs:sTabFailDelete";
		[TResourceKeyString] public const string sTabFailRetrieve = "Elrevia.Vcl.ComStrs:sTabFailRetrieve";
		[TResourceKeyString] public const string sTabFailGetObject = "Elrevia.Vcl.ComStrs:sTabFailGetObject";
		[TResourceKeyString] public const string sTabFailSet = "Elrevia.Vcl.ComStrs:sTabFailSet";
		[TResourceKeyString] public const string sTabFailSetObject = "Elrevia.Vcl.ComStrs:sTabFailSetObject";
		[TResourceKeyString] public const string sTabMustBeMultiLine = "Elrevia.Vcl.ComStrs:sTabMustBeMultiLine";
		[TResourceKeyString] public const string sInvalidLevel = "Elrevia.Vcl.ComStrs:sInvalidLevel";
		[TResourceKeyString] public const string sInvalidLevelEx = "Elrevia.Vcl.ComStrs:sInvalidLevelEx";
		[TResourceKeyString] public const string sInvalidIndex = "Elrevia.Vcl.ComStrs:sInvalidIndex";
		[TResourceKeyString] public const string sInsertError = "Elrevia.Vcl.ComStrs:sInsertError";
		[TResourceKeyString] public const string sInvalidOwner = "Elrevia.Vcl.ComStrs:sInvalidOwner";
		[TResourceKeyString] public const string sUnableToCreateColumn = "Elrevia.Vcl.ComStrs:sUnableToCreateColumn";
		[TResourceKeyString] public const string sUnableToCreateItem = "Elrevia.Vcl.ComStrs:sUnableToCreateItem";
		[TResourceKeyString] public const string sRichEditInsertError = "Elrevia.Vcl.ComStrs:sRichEditInsertError";
		[TResourceKeyString] public const string sRichEditLoadFail = "Elrevia.Vcl.ComStrs:sRichEditLoadFail";
		[TResourceKeyString] public const string sRichEditSaveFail = "Elrevia.Vcl.ComStrs:sRichEditSaveFail";
		[TResourceKeyString] public const string sTooManyPanels = "Elrevia.Vcl.ComStrs:sTooManyPanels";
		[TResourceKeyString] public const string sHKError = "Elrevia.Vcl.ComStrs:sHKError";
		[TResourceKeyString] public const string sHKInvalid = "Elrevia.Vcl.ComStrs:sHKInvalid";
		[TResourceKeyString] public const string sHKInvalidWindow = "Elrevia.Vcl.ComStrs:sHKInvalidWindow";
		[TResourceKeyString] public const string sHKAssigned = "Elrevia.Vcl.ComStrs:sHKAssigned";
		[TResourceKeyString] public const string sUDAssociated = "Elrevia.Vcl.ComStrs:sUDAssociated";
		[TResourceKeyString] public  const string sPageIndexError = "Elrevia.Vcl.ComStrs:sPageIndexError";
		[TResourceKeyString] public const string sInvalidComCtl32 = "Elrevia.Vcl.ComStrs:sInvalidComCtl32";
		[TResourceKeyString] public const string sDateTimeMax = "Elrevia.Vcl.ComStrs:sDateTimeMax";
		[TResourceKeyString] public const string sDateTimeMin = "Elrevia.Vcl.ComStrs:sDateTimeMin";
		[TResourceKeyString] public const string sNeedAllowNone = "Elrevia.Vcl.ComStrs:sNeedAllowNone";
		[TResourceKeyString] public const string sFailSetCalDateTime = "Elrevia.Vcl.ComStrs:sFailSetCalDateTime";
		[TResourceKeyString] public const string sFailSetCalMaxSelRange = "Elrevia.Vcl.ComStrs:sFailSetCalMaxSelRange";
		[TResourceKeyString] public const string sFailSetCalMinMaxRange = "Elrevia.Vcl.ComStrs:sFailSetCalMinMaxRange";
		[TResourceKeyString] public const string sCalRangeNeedsMultiSelect = "Elrevia.Vcl.ComStrs:sCalRangeNeedsMultiSelect";
		[TResourceKeyString] public const string sFailsetCalSelRange = "Elrevia.Vcl.ComStrs:sFailsetCalSelRange";
		static Unit()
		{
			// RunClassConstructor does nothing if System's static constructor has already run.
			// Placing it before dbj ensures System is ready before anything else in this
			// constructor.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			dbj();
		}
		
		/// <summary>
		/// The body is empty. A call from outside the class therefore does nothing beyond making
		/// the runtime run this class's static constructor first.
		/// </summary>
		public static void dbj()
		{
		}

	}
	
} // Elrevia.Vcl.ComStrs
