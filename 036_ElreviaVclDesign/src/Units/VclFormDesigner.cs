/*
 * Sets up the VCL form designer and its design-time registrations. The static constructor forces a
 * long list of dependent unit classes to initialize and queues Finalization to run at shutdown.
 * InitializeDesigner or CreateDesigner creates the shared ComponentDesignerAdapter kept in
 * InternalDesigner, Designer hands it out, and Finalization passes it to RemoveDesigner.
 * SetFontToDefault reads a default designer font from the registry once, caches it, and copies it
 * into caller fonts. Register and IDERegister attach property editors, guidelines and sprig types
 * to VCL classes, and CreateRootDesigner builds a FormRootDesigner from its arguments.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Forms;
using Elrevia.Vcl;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Registry;
using Elrevia.Vcl.IniFiles;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Design.Designer;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;

namespace Elrevia.Vcl.Design.Units {

	/// <summary>
	/// Static-only holder; all state lives in two static fields shared by every caller in the
	/// process.
	/// </summary>
	public sealed class VclFormDesigner {
		/// <summary>
		/// Both constants hold resource keys in "unit:name" form, marked by the attribute for
		/// lookup, not the text shown to the user.
		/// </summary>
		[TResourceKeyStringAttribute]public const string sNoHelpFile = "Elrevia.Vcl.Design.VclFormDesigner:sNoHelpFile";
		[TResourceKeyStringAttribute]public const string sRedirectLinks = "Elrevia.Vcl.Design.VclFormDesigner:sRedirectLinks";

		/// <summary>
		/// RunClassConstructor makes each listed type's static initialization happen before this
		/// class finishes its own, in the listed order for any type not yet initialized.
		/// </summary>
		static VclFormDesigner() {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VclFormDesigner).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Designer.ComponentDesigner).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Clipbrd).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Designer.Designer).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.DesignIntf).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.DesignEditors).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.VCLEditors).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.FIRecov).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.LibHelp).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.FormRead).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DMForm).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.WCtlForm).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ImgList).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Printers).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.FrmPrint).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.TreeIntf).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSprigs).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignerTypes).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VclFormContainer).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignInterfaces).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Interop).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActiveX).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.IStreams).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IniFiles).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Update).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
        // AddFinalization queues Finalization as a shutdown handler; NoOp has an empty body.
        Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Elrevia.Vcl.Design.Units.VclFormDesigner.Finalization)); NoOp(); }
		#region Fields
		/// <summary>
		/// Null until the first SetFontToDefault call creates it, then reused by every later call.
		/// </summary>
		internal static TFont FormDesignerFont;
		/// <summary>
		/// Set by InitializeDesigner, which always replaces it, or by CreateDesigner, which only
		/// fills it when null.
		/// </summary>
		internal static IInternalComponentDesigner InternalDesigner;
		#endregion

		#region Methods
			/// <summary>
			/// Win32 SendMessage import; CharSet.Auto selects the wide-character entry point on
			/// Unicode Windows, and the THandle attributes mark the handle-sized parameters.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
			[System.Security.SuppressUnmanagedCodeSecurity]
			[return: THandle()]
			internal static extern IntPtr SendMessage(
				[THandle()] IntPtr hWnd,
				uint Msg,
				[THandle()] IntPtr wParam,
				[THandle()] IntPtr lParam);

		/// <summary>
		/// Gives Font the cached designer default; Environment is read only on the first call, when
		/// the cache is built.
		/// </summary>
		internal static void SetFontToDefault(
			IDesignEnvironment Environment,
			TFont Font)
		{
			// Only the first call reads the registry; if that read fails, the cache keeps whatever
			// values it had reached and later calls still just copy it.
			if (Elrevia.Vcl.Design.Units.VclFormDesigner.FormDesignerFont == null)
			{
				Elrevia.Vcl.Design.Units.VclFormDesigner.FormDesignerFont = new TFont();
				try
				{
					string S;
					// Registry root comes from the environment; the value read is
					// FormDesign/DefaultFont with an empty default.
					TRegIniFile RegIni = new TRegIniFile(Environment.GetBaseRegKey());
					try
					{
						S = RegIni.ReadString("FormDesign", "DefaultFont", "");
					}
					finally
					{
						RegIni.Free();
					}
					// An empty value or a value that is just two quote characters means no font is
					// stored, so the cache keeps plain TFont defaults.
					if (Elrevia.Delphi.Units.System.CompareStr(S, "") != 0 && Elrevia.Delphi.Units.System.CompareStr(S, "\"\"") != 0)
					{
						TStringList FontData = new TStringList();
						try
						{
							((TStrings)FontData).CommaText = S;
							Elrevia.Vcl.Design.Units.VclFormDesigner.FormDesignerFont.Name = ((TStrings)FontData).get_Strings(0);
							// A size that is not an integer makes StrToInt raise; the catch below
							// absorbs it, leaving Name already changed but Size and Style
							// unchanged.
							Elrevia.Vcl.Design.Units.VclFormDesigner.FormDesignerFont.Size = Elrevia.Vcl.Units.SysUtils.StrToInt(((TStrings)FontData).get_Strings(1));
							// Style is cleared first so only the style words present in the value
							// end up set.
							Elrevia.Vcl.Design.Units.VclFormDesigner.FormDesignerFont.Style = (TFontStyles)0;
							int Last2 = ((TStrings)FontData).Count - 1;
							// Entries from index 2 onward are style words; matching ignores case,
							// and any word other than BOLD or ITALIC is skipped.
							for (int i = 2; i <= Last2; i++)
							{
								S = ((TStrings)FontData).get_Strings(i);
								if (Elrevia.Vcl.Units.SysUtils.CompareText(S, "BOLD") == 0)
								{
									Elrevia.Vcl.Design.Units.VclFormDesigner.FormDesignerFont.Style = (TFontStyles)((TFontStyles)(Elrevia.Vcl.Design.Units.VclFormDesigner.FormDesignerFont.Style) | (TFontStyles)(FontStyle.Bold));
								}
								else if (Elrevia.Vcl.Units.SysUtils.CompareText(S, "ITALIC") == 0)
								{
									Elrevia.Vcl.Design.Units.VclFormDesigner.FormDesignerFont.Style = (TFontStyles)((TFontStyles)(Elrevia.Vcl.Design.Units.VclFormDesigner.FormDesignerFont.Style) | (TFontStyles)(FontStyle.Italic));
								}
							}
						}
						finally
						{
							((TStrings)FontData).Free();
						}
					}
				}
				catch (System.Exception E)
				{
					// RuntimeWrappedException carries throwables that are not System.Exception;
					// unwrapping exposes the thrown object itself.
					object ExceptionObject = E is System.Runtime.CompilerServices.RuntimeWrappedException
						? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException
						: E;
					// The error is published as the current exception and cleared at once, so it
					// goes no further and the method carries on to the Assign below.
					Elrevia.Delphi.Units.System.CurrentException = ExceptionObject;
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
			// Assign copies the cached settings into the caller's font, so callers may change
			// their font without touching the cache.
			Font.Assign(Elrevia.Vcl.Design.Units.VclFormDesigner.FormDesignerFont);
		}

		/// <summary>
		/// Passes every argument unchanged to FormRootDesigner and returns it as IRoot; nothing is
		/// checked here.
		/// </summary>
		public static IRoot CreateRootDesigner(
			[In] IComponentDesigner Designer,
			[In] IDesignerModule AModule,
			[In] string AFileName,
			bool Existing,
			[In] IDatedStream RootStream,
			[In] IDatedStream DesignStream,
			[In] string ARootName,
			[In] string AAncestor,
			[In] string AFileSystem)
		{
			IRoot Result = new FormRootDesigner(Designer, AModule, AFileName, Existing, RootStream, DesignStream, ARootName, AAncestor, AFileSystem);
			return Result;
		}

		/// <summary>
		/// Always builds a new adapter and adds it to the global designer list; a second call
		/// replaces the field and adds a second entry.
		/// </summary>
		public static void InitializeDesigner([In] IDesignEnvironment Environment)
		{
			Elrevia.Vcl.Design.Units.VclFormDesigner.InternalDesigner = new ComponentDesignerAdapter(Environment);
			IInternalComponentDesigners Designers = (IInternalComponentDesigners)ComponentDesigner.Designers();
			Designers.AddDesigner(Elrevia.Vcl.Design.Units.VclFormDesigner.InternalDesigner);
		}

		/// <summary>
		/// Returns null until InitializeDesigner or CreateDesigner has run.
		/// </summary>
		public static IComponentDesigner Designer()
		{
			IComponentDesigner Result = Elrevia.Vcl.Design.Units.VclFormDesigner.InternalDesigner;
			return Result;
		}

		/// <summary>
		/// Creates the adapter only when none exists but, unlike InitializeDesigner, does not add
		/// it to the global designer list.
		/// </summary>
		public static IComponentDesigner CreateDesigner([In] IDesignEnvironment Environment)
		{
			if (Elrevia.Vcl.Design.Units.VclFormDesigner.InternalDesigner == null)
			{
				Elrevia.Vcl.Design.Units.VclFormDesigner.InternalDesigner = new ComponentDesignerAdapter(Environment);
			}
			IComponentDesigner Result = Elrevia.Vcl.Design.Units.VclFormDesigner.InternalDesigner;
			return Result;
		}

		/// <summary>
		/// A null component class with an empty property name makes each editor apply to every
		/// property of the given type on any component.
		/// </summary>
		internal static void Register()
		{
			DesignIntf.RegisterPropertyEditor(typeof(TFontName), null, "", TFontNameProperty.FontNamePropertyClass.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(TFontCharset), null, "", TFontCharsetProperty.FontCharsetPropertyClass.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(TImeName), null, "", TImeNameProperty.ImeNamePropertyClass.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(TColor), null, "", TColorProperty.ColorPropertyClass.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(TCursor), null, "", TCursorProperty.CursorPropertyClass.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(TFont), null, "", TFontProperty.FontPropertyClass.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(TModalResult), null, "", TModalResultProperty.ModalResultPropertyClass.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(TShortCut), null, "", TShortCutProperty.ShortCutPropertyClass.Instance);
			// The shortcut editor is put into the group of the class referenced through TControl's
			// member.
			DesignIntf.SetPropertyEditorGroup(TShortCutProperty.ShortCutPropertyClass.Instance, TControl.__n4ca8c4fc9c8d6b046098b255.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(TTabOrder), null, "", TTabOrderProperty.TabOrderPropertyClass.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(TCaption), null, "", TCaptionProperty.CaptionPropertyClass.Instance);
			// Guidelines are registered per class, from TControl through TWinControl to
			// TCustomForm.
			DesignIntf.RegisterComponentGuidelines(TControl.__n4ca8c4fc9c8d6b046098b255.Instance, TControlGuidelines.ControlGuidelinesClass.Instance);
			DesignIntf.RegisterComponentGuidelines(TWinControl.WinControlFactoryBase.Instance, TWinControlGuidelines.WinControlGuidelinesClass.Instance);
			DesignIntf.RegisterComponentGuidelines(TCustomForm.CustomFormFactoryBase.Instance, TCustomFormGuidelines.CustomFormGuidelinesClass.Instance);
			// Sprig registrations map component classes to the node classes TreeIntf uses; root
			// sprigs cover designed roots such as forms and data modules.
			TreeIntf.RegisterSprigType((ClassReference)TControl.__n4ca8c4fc9c8d6b046098b255.Instance, (TSprig.SprigClassRef)TControlSprig.ControlSprigFactory.Instance);
			TreeIntf.RegisterSprigType((ClassReference)TWinControl.WinControlFactoryBase.Instance, (TSprig.SprigClassRef)TWinControlSprig.WinControlSprigFactory.Instance);
			TreeIntf.RegisterSprigType((ClassReference)TCustomFrame.MetaTCustomFrame.Instance, (TSprig.SprigClassRef)TFrameSprig.FrameSprigFactory.Instance);
			TreeIntf.RegisterRootSprigType((ClassReference)TWinControl.WinControlFactoryBase.Instance, (TRootSprig.RootSprigClass)TWinControlRootSprig.WinControlRootSprigFactory.Instance);
			TreeIntf.RegisterRootSprigType((ClassReference)TCustomForm.CustomFormFactoryBase.Instance, (TRootSprig.RootSprigClass)TCustomFormRootSprig.CustomFormRootSprigFactory.Instance);
			TreeIntf.RegisterRootSprigType((ClassReference)TDataModule.MetaTDataModule.Instance, (TRootSprig.RootSprigClass)TDataModuleRootSprig.DataModuleRootSprigFactory.Instance);
		}

		/// <summary>
		/// RegisterClasses puts TForm in the class registry, so streaming code can find it by name,
		/// before the editor and sprig registrations run.
		/// </summary>
		public static void IDERegister()
		{
			ClassReference[] TFormType = new ClassReference[]{TForm.FormFactoryBase.Instance};
			Elrevia.Vcl.Units.Classes.RegisterClasses(TFormType);
			Elrevia.Vcl.Design.Units.VclFormDesigner.Register();
		}

		/// <summary>
		/// RemoveDesigner is called whenever the field is set, including an adapter CreateDesigner
		/// made but never added.
		/// </summary>
		public static void Finalization()
		{
			if (Elrevia.Vcl.Design.Units.VclFormDesigner.InternalDesigner != null)
			{
				IInternalComponentDesigners Designers = (IInternalComponentDesigners)ComponentDesigner.Designers();
				Designers.RemoveDesigner(Elrevia.Vcl.Design.Units.VclFormDesigner.InternalDesigner);
			}
		}

		public static void NoOp()
		{
		}
		#endregion
	}
}
