using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.Units
{
	/// <summary>This class defines a container unit for a subset of Delphi language constructs: a group of procedures and variable declarations.</summary>
	public sealed class DesignConst
	{
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string srNone = "Elrevia.Vcl.Design.DesignConst:srNone";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string srLine = "Elrevia.Vcl.Design.DesignConst:srLine";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string srLines = "Elrevia.Vcl.Design.DesignConst:srLines";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SInvalidFormat = "Elrevia.Vcl.Design.DesignConst:SInvalidFormat";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SUnableToFindComponent = "Elrevia.Vcl.Design.DesignConst:SUnableToFindComponent";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SCantFindProperty = "Elrevia.Vcl.Design.DesignConst:SCantFindProperty";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SStringsPropertyInvalid = "Elrevia.Vcl.Design.DesignConst:SStringsPropertyInvalid";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SLoadPictureTitle = "Elrevia.Vcl.Design.DesignConst:SLoadPictureTitle";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SSavePictureTitle = "Elrevia.Vcl.Design.DesignConst:SSavePictureTitle";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SAboutVerb = "Elrevia.Vcl.Design.DesignConst:SAboutVerb";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SNoPropertyPageAvailable = "Elrevia.Vcl.Design.DesignConst:SNoPropertyPageAvailable";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SNoAboutBoxAvailable = "Elrevia.Vcl.Design.DesignConst:SNoAboutBoxAvailable";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SNull = "Elrevia.Vcl.Design.DesignConst:SNull";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SUnassigned = "Elrevia.Vcl.Design.DesignConst:SUnassigned";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SUnknown = "Elrevia.Vcl.Design.DesignConst:SUnknown";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SString = "Elrevia.Vcl.Design.DesignConst:SString";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SUnknownType = "Elrevia.Vcl.Design.DesignConst:SUnknownType";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SCannotCreateName = "Elrevia.Vcl.Design.DesignConst:SCannotCreateName";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SColEditCaption = "Elrevia.Vcl.Design.DesignConst:SColEditCaption";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SCantDeleteAncestor = "Elrevia.Vcl.Design.DesignConst:SCantDeleteAncestor";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SCantAddToFrame = "Elrevia.Vcl.Design.DesignConst:SCantAddToFrame";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SAllFiles = "Elrevia.Vcl.Design.DesignConst:SAllFiles";
		/// <summary>Defines a main constant for identifiers etc.</summary>
		public const string SIniEditorsName = "Property Editors";
		/// <summary>
		/// Makes sure the runtime unit's class constructor has run before InitializeDesignConst is
		/// called.
		/// </summary>
		static DesignConst()
		{
			// This call has no effect while the class constructor of the same type is already
			// running.
			RuntimeHelpers.RunClassConstructor(typeof(DesignConst).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			InitializeDesignConst();
		}

		/// <summary>
		/// Called once from the class constructor; the body is empty.
		/// </summary>
		public static void InitializeDesignConst()
		{
		}
	}
}
