/*
 * Declares the design-time resource string keys for this unit, plus one literal constant. Each
 * [TResourceKeyString] constant holds a lookup key of the form unit-name:identifier and not
 * display text; other units turn such keys into text with LoadResString(typeof(Unit), key). The
 * static constructor makes the runtime System unit initialize before this unit's own, empty,
 * initializer runs.
 */
namespace Elrevia.Vcl.Design.DesignConst
{
    using Elrevia.Delphi;
    
    // UNIT Elrevia.Vcl.Design.DesignConst;

	public class Unit
	{
		/// <summary>
		/// The CLR runs this once, before Unit is first used. RunClassConstructor forces the System
		/// unit's static constructor to finish first, and does nothing if it already ran, so the
		/// dependency order holds however the units are first touched.
		/// </summary>
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			InitializeUnit_Elrevia_Vcl_Design_DesignConst();
		}
		
		/// <summary>
		/// Each key is the full unit name, a colon and the constant's own name, so keys with the
		/// same identifier in different units stay distinct; new entries should follow the same
		/// pattern.
		/// </summary>
		[TResourceKeyString]
		public const string srNone = "Elrevia.Vcl.Design.DesignConst:srNone";
		
		[TResourceKeyString]
		public const string srLine = "Elrevia.Vcl.Design.DesignConst:srLine";
		
		[TResourceKeyString]
		public const string srLines = "Elrevia.Vcl.Design.DesignConst:srLines";
		
		[TResourceKeyString]
		public const string SInvalidFormat = "Elrevia.Vcl.Design.DesignConst:SInvalidFormat";
		
		[TResourceKeyString]
		public const string SUnableToFindComponent = "Elrevia.Vcl.Design.DesignConst:SUnableToFindComponent";
		
		[TResourceKeyString]
		public const string SCantFindProperty = "Elrevia.Vcl.Design.DesignConst:SCantFindProperty";
		
		[TResourceKeyString]
		public const string SStringsPropertyInvalid = "Elrevia.Vcl.Design.DesignConst:SStringsPropertyInvalid";
		
		[TResourceKeyString]
		public const string SLoadPictureTitle = "Elrevia.Vcl.Design.DesignConst:SLoadPictureTitle";
		
		[TResourceKeyString]
		public const string SSavePictureTitle = "Elrevia.Vcl.Design.DesignConst:SSavePictureTitle";
		
		[TResourceKeyString]
		public const string SAboutVerb = "Elrevia.Vcl.Design.DesignConst:SAboutVerb";
		
		[TResourceKeyString]
		public const string SNoPropertyPageAvailable = "Elrevia.Vcl.Design.DesignConst:SNoPropertyPageAvailable";
		
		[TResourceKeyString]
		public const string SNoAboutBoxAvailable = "Elrevia.Vcl.Design.DesignConst:SNoAboutBoxAvailable";
		
		[TResourceKeyString]
		public const string SNull = "Elrevia.Vcl.Design.DesignConst:SNull";
		
		[TResourceKeyString]
		public const string SUnassigned = "Elrevia.Vcl.Design.DesignConst:SUnassigned";
		
		[TResourceKeyString]
		public const string SUnknown = "Elrevia.Vcl.Design.DesignConst:SUnknown";
		
		[TResourceKeyString]
		public const string SString = "Elrevia.Vcl.Design.DesignConst:SString";
		
		[TResourceKeyString]
		public const string SUnknownType = "Elrevia.Vcl.Design.DesignConst:SUnknownType";
		
		[TResourceKeyString]
		public const string SCannotCreateName = "Elrevia.Vcl.Design.DesignConst:SCannotCreateName";
		
		[TResourceKeyString]
		public const string SColEditCaption = "Elrevia.Vcl.Design.DesignConst:SColEditCaption";
		
		[TResourceKeyString]
		public const string SCantDeleteAncestor = "Elrevia.Vcl.Design.DesignConst:SCantDeleteAncestor";
		
		[TResourceKeyString]
		public const string SCantAddToFrame = "Elrevia.Vcl.Design.DesignConst:SCantAddToFrame";
		
		[TResourceKeyString]
		public const string SAllFiles = "Elrevia.Vcl.Design.DesignConst:SAllFiles";
		
		/// <summary>
		/// Unlike the keys above, this constant has no resource attribute, so its value is used as
		/// written and is not looked up.
		/// </summary>
		public const string SIniEditorsName = "Property Editors";
		
		/// <summary>
		/// The static constructor calls this last, after its dependency is initialized; it holds no
		/// code.
		/// </summary>
		public static void InitializeUnit_Elrevia_Vcl_Design_DesignConst()
		{
		}

	}
}
