/*
 * Registers design-time support for dialog and system components and declares a few small enums
 * used by other design namespaces. The static constructor forces the class constructors of the
 * dependent units to run first, so the resource strings and class references that Register reads
 * are ready. Register then adds the components to two groups whose names come from resource
 * strings. It attaches editors to the string properties Filter and Filename, and places the
 * dialogs' text properties in the localizable category.
 */
using System;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignConst;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DsnConst;
using Elrevia.Vcl.Design.FiltEdit;
using Elrevia.Vcl.Design.SysReg;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.DockTabSet;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.ExtDlgs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.MPlayer;
using Elrevia.Vcl.Windows;
using Attribute = System.Attribute;

namespace Elrevia.Vcl.Design.SysReg
{
	public class Unit
	{
		/// <summary>
		/// RunClassConstructor runs each listed type's static constructor at most once, in the
		/// order written, before InitializeUnit is called. Any resource string loaded or class
		/// reference read later in Register therefore comes from a unit that is already
		/// initialized.
		/// </summary>
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLEditors.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FiltEdit.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DsnConst.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MPlayer.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtDlgs.Unit).TypeHandle);
			// InitializeUnit has an empty body, and it is called only after every dependency above
			// has been initialized.
			InitializeUnit();
		}
		
		/// <summary>
		/// Register only makes calls into the DesignIntf and Classes units. It relies on the static
		/// constructor having run, which the runtime guarantees before this static method executes.
		/// </summary>
		public static void Register()
		{
			// The group name is loaded from a resource by its qualified key, so the group's
			// displayed name can change with localized resources. The array holds class
			// references, not instances.
			Elrevia.Vcl.Classes.Unit.RegisterComponents(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:srDialogs"), new Elrevia.Delphi.ClassReference[]{Elrevia.Vcl.Dialogs.TOpenDialog.ka.cox, Elrevia.Vcl.Dialogs.TSaveDialog.kb.coy, Elrevia.Vcl.ExtDlgs.TOpenPictureDialog.si.cxa, Elrevia.Vcl.ExtDlgs.TSavePictureDialog.sk.cxc, Elrevia.Vcl.Dialogs.TFontDialog.MetaTFontDialog.Instance, Elrevia.Vcl.Dialogs.TColorDialog.kc.coz, Elrevia.Vcl.Dialogs.TPrintDialog.MetaTPrintDialog.Instance, Elrevia.Vcl.Dialogs.TPrinterSetupDialog.MetaTPrinterSetupDialog.Instance, Elrevia.Vcl.Dialogs.TFindDialog.FindDialogMeta.cpf, Elrevia.Vcl.Dialogs.TReplaceDialog.ReplaceDialogMeta.cpg, Elrevia.Vcl.Dialogs.TPageSetupDialog.kg.cpd});
			// The second group uses its own resource key and lists three class references in the
			// same way.
			Elrevia.Vcl.Classes.Unit.RegisterComponents(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:srSystem"), new Elrevia.Delphi.ClassReference[]{Elrevia.Vcl.ExtCtrls.TTimer.iy.cnv, Elrevia.Vcl.ExtCtrls.TPaintBox.MetaTPaintBox.Instance, Elrevia.Vcl.MPlayer.TMediaPlayer.MetaInstance});
			// This binds the filter editor only to the string property Filter of the open dialog
			// class. TSaveDialog is not registered here, and neither are the picture dialogs.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.Dialogs.TOpenDialog.ka.cox, "Filter", Elrevia.Vcl.Design.FiltEdit.TFilterProperty.ap.fw);
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.MPlayer.TMediaPlayer.MetaInstance, "Filename", Elrevia.Vcl.Design.VCLEditors.TMPFilenameProperty.MetaTMPFilenameProperty.Instance);
			// Each call reloads the same localizable category name from resources and casts the
			// class reference to ClassReference. The string array names which properties of that
			// class join the category, here only FindText.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), (Elrevia.Delphi.ClassReference)Elrevia.Vcl.Dialogs.TFindDialog.FindDialogMeta.cpf, new string[]{"FindText"});
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), (Elrevia.Delphi.ClassReference)Elrevia.Vcl.Dialogs.TReplaceDialog.ReplaceDialogMeta.cpg, new string[]{"FindText", "ReplaceText"});
			// The open and save dialogs and both picture dialogs register the same pair of
			// property names, Filter and Title, in separate calls.
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), (Elrevia.Delphi.ClassReference)Elrevia.Vcl.Dialogs.TOpenDialog.ka.cox, new string[]{"Filter", "Title"});
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), (Elrevia.Delphi.ClassReference)Elrevia.Vcl.Dialogs.TSaveDialog.kb.coy, new string[]{"Filter", "Title"});
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), (Elrevia.Delphi.ClassReference)Elrevia.Vcl.ExtDlgs.TOpenPictureDialog.si.cxa, new string[]{"Filter", "Title"});
			Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), (Elrevia.Delphi.ClassReference)Elrevia.Vcl.ExtDlgs.TSavePictureDialog.sk.cxc, new string[]{"Filter", "Title"});
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
namespace Elrevia.Vcl.Design.ActnEdit
{
	/// <summary>
	/// With byte as the underlying type and no explicit values, ckCategory is 0, ckNone is 1 and
	/// ckAll is 2.
	/// </summary>
	public enum TCategoryKind : byte
	{
		ckCategory,
		ckNone,
		ckAll
	}
}
namespace Elrevia.Vcl.Design.ColnEdit
{
	public enum TColOption : byte
	{
		coAdd,
		coDelete,
		coMove
	}
	
	/// <summary>
	/// Each flag is 1 shifted left by the ordinal of the matching TColOption, which the attribute
	/// names as the element type. For example, coAdd (0) maps to 1 and coMove (2) maps to 4, so a
	/// set holding both is 5.
	/// </summary>
	[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TColOption))]
	[Serializable]
	[Flags]
	public enum TColOptions : byte
	{
		coAdd = 1,
		coDelete = 2,
		coMove = 4
	}
}
namespace Elrevia.Vcl.Design.ImgEdit
{
	/// <summary>
	/// The implicit values are ioCrop 0, ioStretch 1 and ioCenter 2, stored in a byte.
	/// </summary>
	public enum TImageOperation : byte
	{
		ioCrop,
		ioStretch,
		ioCenter
	}
}
