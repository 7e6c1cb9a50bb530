/*
 * Hosts the VCL form designer. It keeps a single TVCLFormDesigner in formDesigner, creates root
 * designers for modules, registers the form class and the VCL property editors, and supplies the
 * default designer font. The static constructor runs the dependent units' class constructors and
 * queues Finalization but calls no Initialization, so formDesigner exists only after
 * InitializeDesigner or CreateDesigner. InitializeDesigner also adds the designer to the shared
 * designer list, and Finalization takes it off that list. GetDefaultFont parses the font from the
 * registry once, caches it in defaultFont and copies it into the caller's font on every call.
 */
namespace Elrevia.Vcl.Design.VclFormDesigner
{
    public class Unit {
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sNoHelpFile = "Elrevia.Vcl.Design.VclFormDesigner:sNoHelpFile";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sRedirectLinks = "Elrevia.Vcl.Design.VclFormDesigner:sRedirectLinks";
        /// <summary>
        /// Built on the first GetDefaultFont call and kept afterwards, even when the registry read
        /// or parse failed part way.
        /// </summary>
        internal static Elrevia.Vcl.Graphics.TFont defaultFont;
        /// <summary>
        /// Shared by InitializeDesigner, CreateDesigner, Designer and Finalization; null until one
        /// of the first two runs.
        /// </summary>
        internal static Elrevia.Vcl.Design.ComponentDesigner.IInternalComponentDesigner formDesigner;
        /// <summary>
        /// Binds to the Win32 SendMessage in user32.dll; CharSet.Auto selects the ANSI or Unicode
        /// entry point for the platform.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint="SendMessage", CharSet=System.Runtime.InteropServices.CharSet.Auto), System.Security.SuppressUnmanagedCodeSecurityAttribute]
        internal static extern int SendMessage([Elrevia.Vcl.Windows.HWND] uint hWnd, uint msg, int wParam, int lParam);

        /// <summary>
        /// Forces every listed unit's class constructor to run before Finalization is queued; each
        /// class constructor runs at most once, whatever order units are touched in.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentDesigner.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Clipbrd.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Designer.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLEditors.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FIRecov.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLSurface.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.LibHelp.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FormRead.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Registry.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DMForm.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.WCtlForm.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Printers.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FrmPrint.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignerTypes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignInterfaces.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Interop.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.IStreams.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.IniFiles.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Update.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
        }

        /// <summary>
        /// The registry value is comma text holding a font name, a size, then optional style words.
        /// For example, "Tahoma,8,Bold,Italic" gives Name "Tahoma", Size 8 and both style flags.
        /// Style words other than BOLD or ITALIC are skipped. The registry is read only when
        /// defaultFont is null.
        /// </summary>
        internal static void GetDefaultFont(Elrevia.Vcl.Design.ComponentDesigner.IDesignEnvironment environment, Elrevia.Vcl.Graphics.TFont font)
        {
            if (defaultFont == null)
            {
                defaultFont = new Elrevia.Vcl.Graphics.TFont();
                try
                {
                    Elrevia.Vcl.Classes.TStringList list;
                    int last, index;
                    // The registry object is freed in the finally block right after the single
                    // read, so it is released before parsing starts, even if ReadString throws.
                    Elrevia.Vcl.Registry.TRegIniFile regIni = new Elrevia.Vcl.Registry.TRegIniFile(environment.GetBaseRegKey());
                    string value;
                    try
                    {
                        value = regIni.ReadString("FormDesign", "DefaultFont", "");
                    }
                    finally
                    {
                        ((Elrevia.Vcl.Registry.TRegistry)(regIni)).Free();
                    }
                    // Both an empty value and a literal pair of double quotes count as unset, and
                    // the new TFont then keeps its constructor defaults.
                    if ((Elrevia.Delphi.Units.System.CompareStr(value, "") != 0) && (Elrevia.Delphi.Units.System.CompareStr(value, "\"\"") != 0))
                    {
                        list = new Elrevia.Vcl.Classes.TStringList();
                        try
                        {
                            ((Elrevia.Vcl.Classes.TStrings)(list)).CommaText = value;
                            defaultFont.Name = ((Elrevia.Vcl.Classes.TStrings)(list)).get_Strings(0);
                            // A value with fewer than two items, or a size that is not an integer,
                            // throws here. The catch below swallows it, so the cached font keeps
                            // the name already set but its default size.
                            defaultFont.Size = Elrevia.Vcl.Units.SysUtils.StrToInt(((Elrevia.Vcl.Classes.TStrings)(list)).get_Strings(1));
                            // Style is reset before the loop so only the flags named in the value
                            // end up set.
                            defaultFont.Style = 0;
                            int firstIndex = 2;
                            last = ((Elrevia.Vcl.Classes.TStrings)(list)).Count - 1;
                            index = firstIndex;
                            // Items from index 2 to Count - 1 are style words; with exactly two
                            // items the loop does not run.
                            if (last >= index)
                            {
                                last++;
                                do
                                {
                                    value = ((Elrevia.Vcl.Classes.TStrings)(list)).get_Strings(index);
                                    // Matching ignores case: "BOLD" ORs in flag 1 and "ITALIC" ORs
                                    // in flag 2, so repeating a word changes nothing.
                                    if (Elrevia.Vcl.Units.SysUtils.CompareText(value, "BOLD") == 0) defaultFont.Style = defaultFont.Style | (Elrevia.Vcl.Graphics.TFontStyles)1; else
                                    if (Elrevia.Vcl.Units.SysUtils.CompareText(value, "ITALIC") == 0) defaultFont.Style = defaultFont.Style | (Elrevia.Vcl.Graphics.TFontStyles)2;
                                    index++;
                                }
                                while (index != last);
                            }
                        }
                        finally
                        {
                            ((Elrevia.Vcl.Classes.TStrings)(list)).Free();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Non-Exception throws are unwrapped, and CurrentException is set and then
                    // cleared, so the failure goes no further. defaultFont stays cached in its
                    // partial state and the registry is not read again.
                    object exceptionObject = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                    {
                        Elrevia.Delphi.Units.System.CurrentException = exceptionObject;
                        Elrevia.Delphi.Units.System.CurrentException = null;
                    };
                }
            }
            // Assign copies the cached settings into the caller's font, so callers never share the
            // cached TFont itself.
            font.Assign((System.MarshalByRefObject)defaultFont);
        }

        /// <summary>
        /// AFileSystem is forwarded as the last constructor argument.
        /// </summary>
        public static Elrevia.Vcl.Design.ComponentDesigner.IRoot CreateRootDesigner([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.ComponentDesigner.IComponentDesigner Designer, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.ComponentDesigner.IDesignerModule AModule, [System.Runtime.InteropServices.In] string AFileName, bool Existing, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.ComponentDesigner.IDatedStream RootStream, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.ComponentDesigner.IDatedStream DesignStream, [System.Runtime.InteropServices.In] string ARootName, [System.Runtime.InteropServices.In] string AAncestor, [System.Runtime.InteropServices.In] string AFileSystem) => new TVCLRootDesigner(Designer, AModule, AFileName, Existing, RootStream, DesignStream, ARootName, AAncestor, AFileSystem) as Elrevia.Vcl.Design.ComponentDesigner.IRoot;
        /// <summary>
        /// A new designer is created on each call, replacing any earlier one in formDesigner, and
        /// it is added to the shared designer list that Finalization later removes it from.
        /// </summary>
        public static void InitializeDesigner([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.ComponentDesigner.IDesignEnvironment Environment)
        {
            formDesigner = new TVCLFormDesigner(Environment) as Elrevia.Vcl.Design.ComponentDesigner.IInternalComponentDesigner;
            Elrevia.Vcl.Design.ComponentDesigner.IInternalComponentDesigners designers = Elrevia.Vcl.Design.ComponentDesigner.Unit.Designers() as Elrevia.Vcl.Design.ComponentDesigner.IInternalComponentDesigners;
            designers.AddDesigner(formDesigner);
        }

        /// <summary>
        /// Returns null until InitializeDesigner or CreateDesigner has run.
        /// </summary>
        public static Elrevia.Vcl.Design.ComponentDesigner.IComponentDesigner Designer() => formDesigner;
        /// <summary>
        /// Creates the designer only when none exists, ignoring Environment otherwise, and does not
        /// add it to the shared designer list.
        /// </summary>
        public static Elrevia.Vcl.Design.ComponentDesigner.IComponentDesigner CreateDesigner([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.ComponentDesigner.IDesignEnvironment Environment)
        {
            if (formDesigner == null) formDesigner = new TVCLFormDesigner(Environment) as Elrevia.Vcl.Design.ComponentDesigner.IInternalComponentDesigner;
            return formDesigner;
        }

        /// <summary>
        /// Every call passes a null component class and an empty property name, so only the
        /// property type and the editor differ between the registrations.
        /// </summary>
        internal static void RegisterPropertyEditors()
        {
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Graphics.TFontName), null, "", Elrevia.Vcl.Design.VCLEditors.TFontNameProperty.fp.acv);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Graphics.TFontCharset), null, "", Elrevia.Vcl.Design.VCLEditors.TFontCharsetProperty.fq.acw);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Controls.TImeName), null, "", Elrevia.Vcl.Design.VCLEditors.TImeNameProperty.fr.acx);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Graphics.TColor), null, "", Elrevia.Vcl.Design.VCLEditors.TColorProperty.fs.acy);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Controls.TCursor), null, "", Elrevia.Vcl.Design.VCLEditors.TCursorProperty.fw.adc);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Graphics.TFont), null, "", Elrevia.Vcl.Design.VCLEditors.TFontProperty.fx.ade);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Controls.TModalResult), null, "", Elrevia.Vcl.Design.VCLEditors.TModalResultProperty.fz.adg);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Classes.TShortCut), null, "", Elrevia.Vcl.Design.VCLEditors.TShortCutProperty.ga.adh);
            // Follows the shortcut editor's registration and refers to that same editor class,
            // placing it in a property editor group.
            Elrevia.Vcl.Design.DesignIntf.Unit.SetPropertyEditorGroup(Elrevia.Vcl.Design.VCLEditors.TShortCutProperty.ga.adh, Elrevia.Vcl.Controls.TControl.gb.clb);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Controls.TTabOrder), null, "", Elrevia.Vcl.Design.VCLEditors.TTabOrderProperty.gd.adk);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Controls.TCaption), null, "", Elrevia.Vcl.Design.VCLEditors.TCaptionProperty.ge.adl);
        }

        /// <summary>
        /// Registers the form class through Classes.RegisterClasses as a one-element array, then
        /// registers the VCL property editors.
        /// </summary>
        public static void IDERegister()
        {
            Elrevia.Delphi.ClassReference[] classes = new Elrevia.Delphi.ClassReference[1];
            classes[0] = Elrevia.Vcl.Forms.TForm.gn.cln;
            Elrevia.Vcl.Classes.Unit.RegisterClasses(classes);
            RegisterPropertyEditors();
        }

        /// <summary>
        /// Removal runs only when a designer was created; in that case it is taken off the shared
        /// list that InitializeDesigner added it to.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                if (formDesigner != null)
                {
                    Elrevia.Vcl.Design.ComponentDesigner.IInternalComponentDesigners designers = Elrevia.Vcl.Design.ComponentDesigner.Unit.Designers() as Elrevia.Vcl.Design.ComponentDesigner.IInternalComponentDesigners;
                    designers.RemoveDesigner(formDesigner);
                }
            }
            finally
            {
            }
        }
    }
}
