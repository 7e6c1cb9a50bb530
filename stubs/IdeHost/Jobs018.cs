// Stands in for the native IDE core: the action manager job of the action bands (018). A form
// holds the actions and an action manager whose two action bars carry items linked to them, as
// the form designer sets them up; the manager saves its bars to a stream and to a file (019's
// filer) and a new manager loads them back.
using System;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Classes;

namespace IdeHost
{
    public static class Jobs018
    {
        /// <summary>Makes the form's actions and a manager with two bars ("File" menu, tool bar) and their items.</summary>
        public static TActionManager MakeManager(System.ComponentModel.Component Form)
        {
            var Manager = new TActionManager(Form);
            TComponentHelper.set_Name(Manager, "ActionManager1");
            string[][] Actions = { new[] { "FileOpen", "&Open...", "File" }, new[] { "FileSave", "&Save", "File" }, new[] { "EditCopy", "&Copy", "Edit" } };
            foreach (string[] A in Actions) {
                var Action = new TAction(Form);
                TComponentHelper.set_Name(Action, A[0]);
                Action.Caption = A[1];
                Action.Category = A[2];
                Action.ActionList = Manager;
            }
            TActionBarItem Menu = Manager.ActionBars.Add();
            TActionClientItem File = Menu.Items.Add();
            File.Caption = "&File";
            File.Items.Add().Action = Manager[0];
            File.Items.Add().Action = Manager[1];
            TActionBarItem Tools = Manager.ActionBars.Add();
            Tools.Items.Add().Action = Manager[1];
            Tools.Items.Add().Action = Manager[2];
            return Manager;
        }

        /// <summary>Prints the manager's bars and items, nested, with their actions.</summary>
        public static void PrintBars(TCustomActionManager Manager)
        {
            for (int I = 0; I < Manager.ActionBars.Count; I++) {
                Console.WriteLine("bar {0}: {1} items", I, Manager.ActionBars[I].Items.Count);
                PrintItems(Manager.ActionBars[I].Items, "  ");
            }
        }

        static void PrintItems(TActionClients Items, string Indent)
        {
            for (int I = 0; I < Items.Count; I++) {
                TActionClientItem Item = Items[I];
                Console.WriteLine("{0}{1} (action {2})", Indent, Item.Caption,
                    Item.Action == null ? "none" : TComponentHelper.get_Name(Item.Action));
                if (Item.HasItems) PrintItems(Item.Items, Indent + "  ");
            }
        }

        /// <summary>file: two bars saved to a stream and the file, each loaded into a new manager.</summary>
        public static int ActionManager(string[] args)
        {
            if (args.Length != 1) { Console.Error.WriteLine("usage: actionmanager file"); return 2; }
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TComponentHelper.set_Name(Form, "ActionForm");
            TActionManager Manager = MakeManager(Form);
            PrintBars(Manager);
            var Stream = new TMemoryStream();
            Manager.SaveToStream(Stream);
            Manager.SaveToFile(args[0]);
            Console.WriteLine("saved: {0} bytes to the stream, {1} bytes to {2}", Stream.Size, new System.IO.FileInfo(args[0]).Length, args[0]);
            TComponentHelper.set_Name(Manager, "OldManager");

            var FromStream = new TActionManager(Form);
            Stream.Position = 0;
            FromStream.LoadFromStream(Stream);
            Console.WriteLine("loaded from the stream:");
            PrintBars(FromStream);
            TComponentHelper.set_Name(FromStream, "StreamManager");

            var FromFile = new TActionManager(Form);
            FromFile.LoadFromFile(args[0]);
            Console.WriteLine("loaded from {0}:", args[0]);
            PrintBars(FromFile);
            return 0;
        }

        /// <summary>The colours a map gives its bars, in the order the bars' controls read them.</summary>
        public static readonly string[] MapColors = { "Color", "MenuColor", "FontColor", "HighlightColor", "SelectedColor",
            "SelectedFontColor", "ShadowColor", "DisabledColor", "DisabledFontColor", "FrameTopLeftOuter", "UnusedColor" };

        /// <summary>The XP and twilight colour maps, each made through its class reference as a style
        /// makes a bar's map, their colours printed.</summary>
        public static int ColorMaps(string[] args)
        {
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            var Maps = new Elrevia.Vcl.ActnMan.TCustomActionBarColorMap.bd[] {
                Elrevia.Vcl.ActnColorMaps.TXPColorMap.cg.hj, Elrevia.Vcl.ActnColorMaps.TTwilightColorMap.cu.hx };
            foreach (var MapClass in Maps) {
                var Map = (TCustomActionBarColorMap)MapClass.__n44d8890f883820620ec58307(Form);
                Console.WriteLine(Map.GetType().Name + ":");
                foreach (string Name in MapColors) {
                    var Color = (Elrevia.Vcl.Graphics.TColor)typeof(TCustomActionBarColorMap).GetProperty(Name).GetValue(Map);
                    Console.WriteLine("  {0,-18} {1}", Name, Elrevia.Vcl.Graphics.Unit.ColorToString(Color));
                }
            }
            return 0;
        }

        /// <summary>The manager's tool bar item shown on a tool bar on a form: its item controls listed.</summary>
        public static int ActionBars(string[] args)
        {
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TComponentHelper.set_Name(Form, "BarsForm");
            TActionManager Manager = MakeManager(Form);
            var ToolBar = new Elrevia.Vcl.ActnCtrls.TActionToolBar(Form);
            ToolBar.Parent = Form;
            Manager.ActionBars[1].ActionBar = ToolBar;
            Console.WriteLine("{0} on bar {1} of {2}: {3} controls", ToolBar.GetType().Name, Manager.ActionBars[1].Index,
                TComponentHelper.get_Name(ToolBar.ActionManager), ToolBar.ControlCount);
            for (int I = 0; I < ToolBar.Items.Count; I++) {
                TCustomActionControl Control = ToolBar.Items[I].Control;
                Console.WriteLine("  {0}: {1} '{2}' at {3},{4} {5}x{6}", I, Control.GetType().Name, Control.Caption,
                    Control.Left, Control.Top, Control.Width, Control.Height);
            }
            // The menu item shown on the form's main menu bar (ActnMenus): the bar makes a menu
            // button for it, which measures its caption on the form's window (Win32).
            var MenuBar = new Elrevia.Vcl.ActnMenus.TActionMainMenuBar(Form);
            MenuBar.Parent = Form;
            Console.WriteLine("{0} made: animation {1}, expand delay {2} ms, system menu font {3}", MenuBar.GetType().Name,
                MenuBar.AnimationStyle, MenuBar.ExpandDelay, MenuBar.UseSystemFont);
            try {
                Manager.ActionBars[0].ActionBar = MenuBar;
            } catch (EntryPointNotFoundException e) {
                Console.WriteLine("the menu bar's '{0}' button stops at {1} (Win32)", Manager.ActionBars[0].Items[0].Caption, e.Message.Split(' ')[0]);
            }
            return 0;
        }

        /// <summary>
        /// The customize action of the manager (BandActn) run as a menu runs it: it hands the
        /// manager to its customize dialog and shows it; the dialog makes its form, whose windows
        /// are Win32.
        /// </summary>
        public static int Customize(string[] args)
        {
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TComponentHelper.set_Name(Form, "CustomizeForm");
            TActionManager Manager = MakeManager(Form);
            var Customize = new Elrevia.Vcl.BandActn.TCustomizeActionBars(Form);
            Customize.ActionList = Manager;
            Console.WriteLine("{0} '{1}' in {2}: handles its target {3}, dialog {4}", Customize.GetType().Name, Customize.Caption,
                TComponentHelper.get_Name(Manager), Customize.HandlesTarget(null), TComponentHelper.get_Name(Customize.CustomizeDlg));
            try {
                Customize.ExecuteTarget(null);
                Console.WriteLine("shown for {0}", TComponentHelper.get_Name(Customize.CustomizeDlg.ActionManager));
            } catch (Exception e) {
                var Frames = new System.Collections.Generic.List<string>();
                foreach (var Frame in new System.Diagnostics.StackTrace(e).GetFrames()) {
                    var Method = Frame.GetMethod();
                    if (Method == null || Method.DeclaringType == null) continue;
                    Frames.Add(Method.DeclaringType.Name + "." + Method.Name);
                    if (Method.DeclaringType == typeof(Elrevia.Vcl.CustomizeDlg.TCustomizeFrm)) break;
                }
                Console.WriteLine("the dialog (for {0}) makes its form and stops: {1} ({2})", TComponentHelper.get_Name(Customize.CustomizeDlg.ActionManager),
                    e.Message.Split(' ')[0] + " < " + string.Join(" < ", Frames), e.GetType().Name);
            }
            return 0;
        }

        /// <summary>
        /// The action-bar styles: the standard and XP styles' units register them (RegisterActnBarStyle), the
        /// registered styles are listed, and the one named is picked for a manager whose tool bar
        /// then takes the style's colour map and item controls.
        /// </summary>
        public static int Styles(string[] args)
        {
            string Name = args.Length > 0 ? args[0] : "Standard";
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdStyleActnCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.XPStyleActnCtrls.Unit).TypeHandle);
            TActionBarStyleList Styles = Elrevia.Vcl.ActnMan.Unit.ActionBarStyles;
            for (int I = 0; I < Styles.Count; I++)
                Console.WriteLine("style {0}: {1} ({2})", I, Styles.get_Strings(I), Styles[I].GetType().Name);
            int Index = Styles.IndexOf(Name);
            if (Index == -1) { Console.Error.WriteLine("no style named {0}", Name); return 1; }

            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TActionManager Manager = MakeManager(Form);
            Manager.Style = Styles[Index];
            var Style = (Elrevia.Vcl.ActnMenus.TActionBarStyleEx)Manager.Style;
            var MenuBar = new Elrevia.Vcl.ActnMenus.TActionMainMenuBar(Form);
            var ToolBar = new Elrevia.Vcl.ActnCtrls.TActionToolBar(Form);
            Console.WriteLine("picked: {0}; it names for the menu bar {1}, {2}, popups {3}; for the tool bar {4}, {5}, popups {6}; scroll button {7}",
                Style.GetStyleName(), Style.GetColorMapClass(MenuBar).InstanceType().Name, Style.GetControlClass(MenuBar, Manager.ActionBars[0].Items[0]).InstanceType().Name,
                Style.GetPopupClass(MenuBar).InstanceType().Name, Style.GetColorMapClass(ToolBar).InstanceType().Name,
                Style.GetControlClass(ToolBar, Manager.ActionBars[1].Items[0]).InstanceType().Name, Style.GetPopupClass(ToolBar).InstanceType().Name,
                Style.GetScrollBtnClass().InstanceType().Name);
            var Map = (TCustomActionBarColorMap)Style.GetColorMapClass(ToolBar).__n44d8890f883820620ec58307(Form);
            foreach (string Color in MapColors) {
                var Value = (Elrevia.Vcl.Graphics.TColor)typeof(TCustomActionBarColorMap).GetProperty(Color).GetValue(Map);
                Console.WriteLine("  {0,-18} {1}", Color, Elrevia.Vcl.Graphics.Unit.ColorToString(Value));
            }
            // Shown, the tool bar makes the style's controls, which measure their captions on the form's window.
            ToolBar.Parent = Form;
            try {
                Manager.ActionBars[1].ActionBar = ToolBar;
            } catch (EntryPointNotFoundException e) {
                Console.WriteLine("the tool bar's {0} stops at {1} (Win32)", ToolBar.Items[0].Control.GetType().Name, e.Message.Split(' ')[0]);
            }
            // A popup action bar (ActnPopup) shows a popup menu's items on the XP style's popup, which
            // copies them into its action clients (LoadMenu; a submenu's items only when it pops up).
            var Root = new Elrevia.Vcl.Menus.TMenuItem(Form);
            foreach (string Caption in new[] { "&Edit", "-" }) {
                var MenuItem = new Elrevia.Vcl.Menus.TMenuItem(Form);
                MenuItem.Caption = Caption;
                Root.Add(MenuItem);
            }
            var Undo = new Elrevia.Vcl.Menus.TMenuItem(Form);
            Undo.Caption = "&Undo";
            Root[0].Add(Undo);
            var XPPopup = new Elrevia.Vcl.ActnPopup.TCustomActionPopupMenuEx(null);
            TActionClients Clients = Manager.ActionBars.Add().Items;
            XPPopup.LoadMenu(Clients, Root);
            for (int I = 0; I < Clients.Count; I++)
                Console.WriteLine("popup item {0}: {1}, {2} items, action {3}", I, Clients[I].Caption, Clients[I].Items.Count, Clients[I].Action == null ? "none" : Clients[I].Action.GetType().Name);
            try {
                var Popup = new Elrevia.Vcl.ActnPopup.TPopupActionBar(Form);
                Popup.Items.Add(Root);
                Popup.Popup(10, 10);
            } catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException) {
                Console.WriteLine("a TPopupActionBar stops at {0} (Win32)", e.Message.Split(' ')[0]);
            }
            return 0;
        }
    }
}
