/*
 * Supports a menu designer by turning menu item captions into unique component names, marking
 * items as transient or persistent, and selecting item windows inside the editor. GenerateItemName
 * builds a name by walking an item's owner chain, optionally mapping each caption through
 * LookupNameTable, an INI file that sits beside the designer's executable. AssignNamesRecursive
 * applies this to an item, its parents and all of its children. The static MenuEditor is shared
 * state: LookupNameTable, SelectAndMakeActive and the designer's UniqueName step read it, so it
 * must be assigned before they run. Register installs the editors only when the embedded designer
 * option is off.
 */
namespace Elrevia.Vcl.Design.MnuBuild {
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.SysUtils;
    using static Elrevia.Delphi.Units.System;
    
    
    public class Unit {
        
        public const System.UInt16 hcMenuDesigner = 1275;
        
        public const System.Byte adjDelta = 4;
        
        /// <summary>
        /// Shared editor instance that the naming and selection helpers below depend on; nothing
        /// here assigns it.
        /// </summary>
        public static TMenuBuilder MenuEditor = default;

        public static System.Int32 FNCHeight;
        /// <summary>
        /// When true, GenerateItemName sends each caption through LookupNameTable before filtering
        /// it.
        /// </summary>
        internal static bool UseNameTable = default;
        static Unit() {
            Initialize();
        }

        internal static void ReportFailure([ System.Runtime.InteropServices.InAttribute()] string message) {
        }
        
        internal static void AssertCondition([ System.Runtime.InteropServices.InAttribute()] bool condition, [ System.Runtime.InteropServices.InAttribute()] string message, [ System.Runtime.InteropServices.InAttribute()] [ System.Runtime.InteropServices.DefaultParameterValueAttribute("")] string otherMessage) {
            if (condition) {
                ReportFailure(message);
            } else if (Elrevia.Delphi.Units.System.CompareStr(otherMessage, "") != 0) {
                ReportFailure(otherMessage);
            }
        }
        
        /// <summary>
        /// Sets or clears the transient flag and returns the same item, so calls can be chained; a
        /// null item passes through untouched.
        /// </summary>
        internal static Elrevia.Vcl.Menus.TMenuItem MakeTransient(Elrevia.Vcl.Menus.TMenuItem item, [ System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool transient) {
            Elrevia.Vcl.Menus.TMenuItem result = default;
            result = item;
            if (result != null) {
                Elrevia.Vcl.Classes.Unit.SetComponentTransient(result, transient);
            }
            return result;
        }

        internal static Elrevia.Vcl.Menus.TMenuItem CreateTransientItem(System.ComponentModel.Component owner) {
            return MakeTransient(new Elrevia.Vcl.Menus.TMenuItem(owner), true);
        }

        /// <summary>
        /// Walks up the Parent chain and stays true only while every control is both visible and
        /// enabled. The loop stops at the first failure. A chain whose top control has no parent
        /// and is not a TCustomForm also gives false.
        /// </summary>
        internal static bool IsEnabledChain(Elrevia.Vcl.Controls.TWinControl control) {
            bool result = default;
            Elrevia.Vcl.Controls.TWinControl current = default;
            result = true;
            current = control;
            while ((current != null) & result) {
                {
                int flag = 0;
                if ((result & current.Visible & current.Enabled)) {
                    flag = 1;
                } else {
                    flag = 0;
                }
                result = flag != 0;
                }
                if ((current.Parent == null) && !(current is Elrevia.Vcl.Forms.TCustomForm)) {
                    result = false;
                }
                current = current.Parent;
            }
            return result;
        }

        /// <summary>
        /// True only for a non-null item whose caption and name are both empty. The item's
        /// transient flag is then set to match, so a named or captioned item has the flag cleared.
        /// </summary>
        internal static bool MarkTransientIfUnnamed(Elrevia.Vcl.Menus.TMenuItem item) {
            bool result = default;
            {
            int flag = 0;
            if (item != null && (Elrevia.Delphi.Units.System.CompareStr(item.Caption, "") == 0) && (Elrevia.Delphi.Units.System.CompareStr(item.Name, "") == 0)) {
                flag = 1;
            } else {
                flag = 0;
            }
            result = flag != 0;
            }
            MakeTransient(item, result);
            return result;
        }

        internal static bool IsModernWindows() {
            return Elrevia.Vcl.Units.SysUtils.Win32MajorVersion >= 4;
        }

        /// <summary>
        /// Maps a caption to a name through the "NameTable" section of a file named after the
        /// designer's path and base executable name plus ".DIN". Needs MenuEditor and its designer
        /// to be assigned.
        /// </summary>
        internal static string LookupNameTable([ System.Runtime.InteropServices.InAttribute()] string caption) {
            Elrevia.Vcl.IniFiles.TIniFile iniFile = default;
            string result = default;
            string key = default;
            key = "";
            key = caption;
            if (Elrevia.Delphi.Units.System.CompareStr(caption, "") != 0) {
                // Copy is 1-based, so this tests the last three characters; "Open..." becomes
                // "Open" before the lookup.
                if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.Copy(key, (key?.Length??0) - 2, 3), "...") == 0) {
                    key = Elrevia.Delphi.Units.System.Copy(key, 1, (key?.Length??0) - 3);
                }
                // Strips a four-character accelerator suffix such as "(&O)". For "Open(&O)" with
                // length 8, characters 5–6 are "(&" and character 8 is ")", so the first 4
                // characters are kept.
                if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.Copy(key, (key?.Length??0) - 3, 2), "(&") == 0) {
                    if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.Copy(key, (key?.Length??0), 1), ")") == 0) {
                        key = Elrevia.Delphi.Units.System.Copy(key, 1, (key?.Length??0) - 4);
                    }
                }
                iniFile = new Elrevia.Vcl.IniFiles.TIniFile((MenuEditor.Designer as Elrevia.Vcl.Design.DesignIntf.IDesigner60).GetPathAndBaseExeName() + ".DIN");
                result = caption;
                try {
                    // The fallback is the original caption, not the trimmed key, so an entry
                    // missing from the file leaves the caption unchanged.
                    result = iniFile.ReadString("NameTable", key, caption);
                }
                finally {
                    iniFile.Free();
                }
            }
            return result;
        }

        /// <summary>
        /// Builds an identifier by prepending each level's filtered caption while following item
        /// owners. For example, "&amp;Open..." owned by an item captioned "File" gives "FileOpen".
        /// If the chain ends at a popup menu named "PopupMenu1", the result is
        /// "PopupMenu1FileOpen". The owner parameter is not read.
        /// </summary>
        internal static string GenerateItemName(System.ComponentModel.Component owner, Elrevia.Vcl.Menus.TMenuItem item) {
            int index = 0;
            int length = 0;
            string part = default;
            string result = default;
            result = "";
            if (item != null) {
                do {
                    if (UseNameTable) {
                        part = LookupNameTable(item.Caption);
                    } else {
                        part = item.Caption;
                    }
                    length = (part?.Length??0);
                    index = 1;
                    if (index <= length) {
                        do {
                            // When the helper matches this character against LeadBytes and another
                            // character follows, the pair is removed together and the index stays
                            // put.
                            if (__n46ad78fe9814556cf167f535(Elrevia.Vcl.Units.SysUtils.LeadBytes, (byte)part[index - 1], 0x20) && (index < length)) {
                                Elrevia.Delphi.Units.System.Delete(ref part, index, 2);
                                length -= 2;
                            } else if ((part[index - 1] < '0') || ((part[index - 1] >= ':') && ((part[index - 1] < 'A') || ((part[index - 1] >= '[') && ((part[index - 1] < 'a') || (part[index - 1] >= '{')))))) {
                                Elrevia.Delphi.Units.System.Delete(ref part, index, 1);
                                length -= 1;
                            } else index += 1;
                        } while (!(index > length));
                    }
                    Elrevia.Delphi.Units.System.Insert(part, ref result, 1);
                    // Only owners of type TMenuItem continue the walk. A TPopupMenu owner adds its
                    // own name first; any other owner, or none, ends the loop.
                    if (Elrevia.Vcl.Classes.TComponentHelper.get_Owner(item) != null) {
                        if (Elrevia.Vcl.Classes.TComponentHelper.get_Owner(item) is Elrevia.Vcl.Menus.TMenuItem) {
                            item = Elrevia.Vcl.Classes.TComponentHelper.get_Owner(item) as Elrevia.Vcl.Menus.TMenuItem;
                        } else {
                            if (Elrevia.Vcl.Classes.TComponentHelper.get_Owner(item) is Elrevia.Vcl.Menus.TPopupMenu) {
                                Elrevia.Delphi.Units.System.Insert(Elrevia.Vcl.Classes.TComponentHelper.get_Name(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(item)), ref result, 1);
                            }
                            item = default;
                        }
                    } else {
                        item = default;
                    }
                } while (!(item == null));
            }
            // An empty result, or one that starts with a digit, gets an "N" prefix so that it
            // forms a valid identifier.
            if ((Elrevia.Delphi.Units.System.CompareStr(result, "") == 0) || char.IsDigit(result[0])) {
            {
                Elrevia.Delphi.Units.System.Insert("N", ref result, 1);
            }
            }
            if (MenuEditor != null && MenuEditor.Designer != null) {
                // The designer adjusts the name to be unique. This step is skipped when there is
                // no editor or designer, and the raw name is returned.
                result = (MenuEditor.Designer as Elrevia.Vcl.Design.DesignIntf.IDesigner60).UniqueName(result);
            }
            return result;
        }

        /// <summary>
        /// Names the item only if it has no name yet. The item is always marked persistent
        /// afterwards.
        /// </summary>
        internal static void AssignItemName(ref OwnerHolder holder, Elrevia.Vcl.Menus.TMenuItem item) {
            if (Elrevia.Delphi.Units.System.CompareStr(item.Name, "") == 0) {
                item.Name = GenerateItemName(holder.Owner, item);
            }
            MakeTransient(item, false);
        }

        /// <summary>
        /// Names the ancestors from the nearest upward, then the item itself, then recurses into
        /// children from the last index down. Each recursive call revisits the ancestors, but ones
        /// that already have names are not renamed.
        /// </summary>
        internal static void AssignNamesRecursive(System.ComponentModel.Component owner, Elrevia.Vcl.Menus.TMenuItem item) {
            OwnerHolder holder = default;
            int index = 0;
            Elrevia.Vcl.Menus.TMenuItem parent = default;
            holder.Owner = owner;
            if (item != null) {
                parent = item.Parent;
                if (parent != null) {
                    do {
                        AssignItemName(ref holder, parent);
                        parent = parent.Parent;
                    } while (!(parent == null));
                }
                AssignItemName(ref holder, item);
                for (index = item.Count - 1; index >= 0; index--) {
                    AssignNamesRecursive(holder.Owner, item[index]);
                }
            }
        }

        /// <summary>
        /// Clears selections according to clearMode and reveals the item's menu. It then selects
        /// the item and makes it the editor's active control. The final call requires the item's
        /// parent to be a TMenuWin.
        /// </summary>
        internal static void SelectAndMakeActive(TMenuItemWin itemWin, TSelectionClearMode clearMode, bool setFocus) {
            AssertCondition(itemWin != null, "SelectAndMakeActive: ItemCtl assigned", "SelectAndMakeActive: ...");
            if (itemWin != null) {
                switch (clearMode) {
                    case TSelectionClearMode.scm_All: {
                        MenuEditor.ResetAllSelections(null);
                        break;
                    }
                    case TSelectionClearMode.scm_Others: {
                        MenuEditor.ResetAllSelections(itemWin.Parent as TMenuWin);
                        break;
                    }
                    case TSelectionClearMode.scm_Parent: {
                        (itemWin.Parent as TMenuWin).ResetAllSelections();
                        break;
                    }
                }
                if (itemWin.Parent is TMenuWin) {
                    TMenuWin menuWin = itemWin.Parent as TMenuWin;
                    // Shows each hidden TMenuWin ancestor, climbing until a parent is not a
                    // TMenuWin, so that nested submenus holding the item become visible.
                    while (menuWin != null) {
                        if (!menuWin.Visible) {
                            menuWin.Show();
                        }
                        if (menuWin.Parent is TMenuWin) {
                            menuWin = menuWin.Parent as TMenuWin;
                        } else {
                            menuWin = null;
                        }
                    }
                }
                itemWin.Selected = true;
                // The item becomes the active control whenever it can take focus. Keyboard focus
                // is set only on request and only when the whole parent chain is visible and
                // enabled.
                if (itemWin.CanFocus()) {
                    MenuEditor.ActiveControl = itemWin;
                    if (setFocus && IsEnabledChain(itemWin)) {
                        itemWin.SetFocus();
                    }
                }
                (itemWin.Parent as TMenuWin).UpdatePropertyInspector();
            }
        }

        /// <summary>
        /// Loads a predefined system bitmap by resource ID and returns its width. The width is read
        /// before the finally block frees the bitmap.
        /// </summary>
        internal static System.Int32 GetBitmapWidth() {
            Elrevia.Vcl.Graphics.TBitmap bitmap = new Elrevia.Vcl.Graphics.TBitmap();
            try {
                bitmap.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(0, 32760);
                return bitmap.Width;
            }
            finally {
                bitmap.Free();
            }
        }

        internal static unsafe void InitNonClientMetrics(Elrevia.Vcl.Graphics.TFont font) {
            Elrevia.Vcl.Windows.tagNONCLIENTMETRICS metrics = default;
            metrics.cbSize = ((uint)(sizeof(Elrevia.Vcl.Windows.tagNONCLIENTMETRICS)));
        }

        /// <summary>
        /// Reads the "EmbeddedMenuDesigner" environment option through the IDE service. Only when
        /// that option is false does it register the menu item property editor, the menu component
        /// editor and no-icon handling for TMenuItem.
        /// </summary>
        public static void Register() {
            Elrevia.Studio.ToolsAPI.IOTAService service = default;
            service = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)) as Elrevia.Studio.ToolsAPI.IOTAService;
            if (!((bool)service.EnvironmentOptions.GetOptionValue("EmbeddedMenuDesigner"))) {
                Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Menus.TMenuItem), Elrevia.Vcl.Menus.TMenu.hs.cms, "", TMenuItemProperty.MenuItemPropertyEditorClass.ez);
                Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.Menus.TMenu.hs.cms, TMenuEditor.MenuEditorFactory.fa);
                Elrevia.Vcl.Classes.Unit.RegisterNoIcon(new ClassReference[] {Elrevia.Vcl.Menus.TMenuItem.MetaTMenuItem.cle});
            }
        }
        public static void Initialize() {
            return;
        }
    }
}
