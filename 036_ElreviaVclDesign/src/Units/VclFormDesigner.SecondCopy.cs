/*
 * Keeps one shared component designer and a cached design font for the form designer.
 * InitializeDesigner always creates the shared designer and adds it to the global designer list,
 * while CreateDesigner creates it only when none exists and does not add it. Finalization removes
 * the shared designer from that list when it is set. LoadDefaultFont reads the font once from the
 * environment's registry key and copies the cached result into every font it is given. IDERegister
 * registers the form class and then the property editors, guidelines and sprig types.
 */
namespace Elrevia.Vcl.Design.Units {
using System;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

public sealed class VclFormDesigner
{
	[TResourceKeyString]
	public const string sNoHelpFile = "Elrevia.Vcl.Design.VclFormDesigner:sNoHelpFile";
	[TResourceKeyString]
	public const string sRedirectLinks = "Elrevia.Vcl.Design.VclFormDesigner:sRedirectLinks";
	/// <summary>
	/// Filled on the first LoadDefaultFont call and reused afterwards; nothing here resets it.
	/// </summary>
	internal static TFont designFont;
	/// <summary>
	/// Set by InitializeDesigner, which always replaces it, or by CreateDesigner, which sets it
	/// only when null.
	/// </summary>
	internal static IInternalComponentDesigner designer;

	[DllImport("user32.dll", SetLastError = false, CharSet = CharSet.Auto, ExactSpelling = false, EntryPoint = "SendMessage")]
	[SuppressUnmanagedCodeSecurity()]
	[return: THandle()]
	internal static extern IntPtr SendMessage([THandle()] IntPtr HWnd, uint Msg, [THandle()] IntPtr wParam, [THandle()] IntPtr lParam);
	/// <summary>
	/// The registry value is a comma list of name, size and then optional style words; for example
	/// "Name,10,Bold,Italic" gives a 10 point bold italic font, and other words after the size are
	/// ignored.
	/// </summary>
	internal static void LoadDefaultFont(IDesignEnvironment Environment, TFont Font)
	{
		if (designFont == null) {
			designFont = new TFont();
			try {
				TStringList sFontList;
				int f;
				int lastIndex; 
				TRegIniFile reg = new TRegIniFile(Environment.GetBaseRegKey());
				string sFontString;
				try {
					sFontString = reg.ReadString("FormDesign","DefaultFont","");
				} finally {
					// Freed in finally so the registry object is released even when the read
					// throws.
					reg.Free();
				}
				// An empty value or a value of just two quote characters leaves the new font at
				// its defaults.
				if ((String.CompareOrdinal(sFontString,"") != 0) && (String.CompareOrdinal(sFontString,"\"\"") != 0)) {
					sFontList = new TStringList();
					try {
						sFontList.CommaText = sFontString;
						designFont.Name = sFontList.get_Strings(0);
						// If the second entry is missing or not an integer, the exception is
						// swallowed by the catch below, and designFont keeps what was set before
						// it, such as the name, and stays cached.
						designFont.Size = SysUtils.StrToInt(sFontList.get_Strings(1));
						// Style is cleared first, and the loop then ORs in each style word from
						// index 2 on; CompareText matches regardless of case.
						designFont.Style = new TFontStyles();
						lastIndex = sFontList.Count - 1;
						f = 2;
						while (f <= lastIndex) {
							sFontString = sFontList.get_Strings(f);
							if (SysUtils.CompareText(sFontString,"BOLD") == 0) {
								designFont.Style = designFont.Style | TFontStyles.fsBold;
							} else if (SysUtils.CompareText(sFontString,"ITALIC") == 0) {
								designFont.Style = designFont.Style | TFontStyles.fsItalic;
							}
							++f;
						}
					} finally {
						sFontList.Free();
					}
				}
			} catch (Exception) {
			}
		}
		// Runs even when reading failed, so the caller always receives the cached font, default or
		// partly filled.
		Font.Assign(designFont);
	}
	
	public static IRoot CreateRootDesigner([In] IComponentDesigner Designer, [In] IDesignerModule AModule, [In] string AFileName, bool Existing, [In] IDatedStream RootStream, [In] IDatedStream DesignStream, [In] string ARootName, [In] string AAncestor, [In] string AFileSystem)
	{
		object result = new RootDesigner(Designer, AModule, AFileName, Existing, RootStream, DesignStream, ARootName, AAncestor, AFileSystem);
		return (IRoot)result;
	}
	
	public static void InitializeDesigner([In] IDesignEnvironment Environment)
	{
		// Replaces any designer CreateDesigner made, then adds this one to the global list.
		designer = new VclComponentDesigner(Environment);
		IInternalComponentDesigners Designers;
		
		Designers = (IInternalComponentDesigners)(object)ComponentDesigner.Designers();
		Designers.AddDesigner(designer);
	}
	
	public static IComponentDesigner Designer()
	{
		IComponentDesigner result = designer;
		return result;
	}
	
	public static IComponentDesigner CreateDesigner([In] IDesignEnvironment Environment)
	{
		IComponentDesigner result;
		// Reuses the existing designer, and a new one made here is not added to the global
		// designer list.
		if (designer == null) {
			designer = new VclComponentDesigner(Environment);
		}
		result = designer;
		return result;
	}
	
	internal static void RegisterEditors()
	{
		DesignIntf.RegisterPropertyEditor(typeof(TFontName), null, "", TFontNameProperty.FontNamePropertyFactory.TFontNamePropertyClassFactory);
		DesignIntf.RegisterPropertyEditor(typeof(TFontCharset), null, "", TFontCharsetProperty.FontCharsetPropertyFactory.TFontCharsetPropertyClassFactory);
		DesignIntf.RegisterPropertyEditor(typeof(TImeName), null, "", TImeNameProperty.ImeNamePropertyFactory.TImeNamePropertyClassFactory);
		DesignIntf.RegisterPropertyEditor(typeof(TColor), null, "", TColorProperty.ColorPropertyFactory.TColorPropertyClassFactory);
		DesignIntf.RegisterPropertyEditor(typeof(TCursor), null, "", TCursorProperty.CursorPropertyFactory.TCursorPropertyClassFactory);
		DesignIntf.RegisterPropertyEditor(typeof(TFont), null, "", TFontProperty.FontPropertyFactory.TFontPropertyClassFactory);
		DesignIntf.RegisterPropertyEditor(typeof(TModalResult), null, "", TModalResultProperty.ModalResultPropertyFactory.TModalResultPropertyClassFactory);
		DesignIntf.RegisterPropertyEditor(typeof(TShortCut), null, "", TShortCutProperty.ShortCutPropertyFactory.TShortCutPropertyClassFactory);
		// Puts the shortcut editor in the group of TControl's type token, right after registering
		// it.
		DesignIntf.SetPropertyEditorGroup(TShortCutProperty.ShortCutPropertyFactory.TShortCutPropertyClassFactory, TControl.ControlTypeToken.Instance);
		DesignIntf.RegisterPropertyEditor(typeof(TTabOrder), null, "", TTabOrderProperty.TabOrderPropertyFactory.TTabOrderPropertyClassFactory);
		DesignIntf.RegisterPropertyEditor(typeof(TCaption), null, "", TCaptionProperty.CaptionPropertyFactory.TCaptionPropertyClassFactory);
		DesignIntf.RegisterComponentGuidelines(TControl.ControlTypeToken.Instance, TControlGuidelines.ControlGuidelinesFactory.TControlGuidelinesClassFactory);
		DesignIntf.RegisterComponentGuidelines(TWinControl.WinControlClass.Instance, TWinControlGuidelines.WinControlGuidelinesFactory.TWinControlGuidelinesClassFactory);
		DesignIntf.RegisterComponentGuidelines(TCustomForm.CustomFormClass.Instance, TCustomFormGuidelines.CustomFormGuidelinesFactory.TCustomFormGuidelinesClassFactory);
		TreeIntf.RegisterSprigType(TControl.ControlTypeToken.Instance, TControlSprig.ControlSprigFactory.TControlSprigClassFactory);
		TreeIntf.RegisterSprigType(TWinControl.WinControlClass.Instance, TWinControlSprig.WinControlSprigFactory.TWinControlSprigClassFactory);
		TreeIntf.RegisterSprigType(TCustomFrame.CustomFrameClass.Instance, TFrameSprig.FrameSprigFactory.TFrameSprigClassFactory);
		TreeIntf.RegisterRootSprigType(TWinControl.WinControlClass.Instance, TWinControlRootSprig.WinControlRootSprigFactory.TWinControlRootSprigClassFactory);
		TreeIntf.RegisterRootSprigType(TCustomForm.CustomFormClass.Instance, TCustomFormRootSprig.CustomFormRootSprigFactory.TCustomFormRootSprigClassFactory);
		TreeIntf.RegisterRootSprigType(TDataModule.DataModuleClass.Instance, TDataModuleRootSprig.DataModuleRootSprigFactory.TDataModuleRootSprigClassFactory);
	}
	
	public static void IDERegister()
	{
		// The form class is registered first, then RegisterEditors installs the editors,
		// guidelines and sprig types.
		Classes.RegisterClasses(new ClassReference[] { TForm.FormClass.Instance	});
		RegisterEditors();
	}
	
	public static void Finalization()
	{
		// Skips removal when no designer was ever created.
		if (designer != null) {
			IInternalComponentDesigners Designers;
			
			Designers = (IInternalComponentDesigners)(object)ComponentDesigner.Designers();
			Designers.RemoveDesigner(designer);
		}
	}
	
}
}
