/*
 * Property names and resource keys shared by the model view code.
 */
using System;
using System.Windows.Forms;

namespace Elrevia.Together.ModelView
{
	// ################################################
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	internal sealed class Constants
	{
		public const System.String name = "$name";
		/// <summary>
		/// IsShortcut treats a reference as a shortcut only when this property equals "True"
		/// exactly.
		/// </summary>
		public const System.String shortcutReference = "Shortcut";
		/// <summary>
		/// During a full rebuild, any non-null value of this property hides a top-level entity
		/// unless libraries are imported.
		/// </summary>
		public const System.String libraryImport = "$libraryImport";
		public const System.String Readonly = "ReadOnly";
		public const System.String ElementTypeClass = "ModelClass";
		public const System.String ElementTypeUnknown = "";

		public const System.String MV_PFF = "mv_%d";
		public const System.String MV_ELEMENT_VISIBLE = "ModelView_Text_Pff";
		public const System.String MV_ELEMENT_TO_DISPLAY = "ModelView_Text_ElementToDisplay";
		public const System.String MV_SELECT_ELEMENTS = "ModelView_Text_SelectElementsToShowInTheTree";
		public const System.String MV_CAPTION = "ModelView_Text_Caption";
	}
}
