// Stands in for the native IDE core: the menu designer's "Save as template" and "Insert from
// template" on a designed form. The core's form designer host (Jobs036Design) opens a form; a main
// menu is put on it; its items are saved as a menu template to the template file beside the IDE
// (<exe>.dmt, named by the active designer's environment), as the save dialog's OK does, and the
// templates are read back from that file, as the insert dialog lists them.
using System;
using System.ComponentModel;
using Elrevia.Studio.Interop;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design.MenuTmpl;
using Elrevia.Vcl.Menus;
using ComponentDesignerUnit = Elrevia.Vcl.Design.ComponentDesigner.Unit;

namespace IdeHost
{
    public static class Jobs084
    {
        static TMenuItem Item(Component Owner, string Name, string Caption, params TMenuItem[] Items)
        {
            var Result = new TMenuItem(Owner) { Name = Name, Caption = Caption };
            foreach (TMenuItem Sub in Items) Result.Add(Sub);
            return Result;
        }

        static void Print(TMenuItem Item, string Indent)
        {
            for (int I = 0; I < Item.Count; I++)
            {
                Console.WriteLine("{0}{1}", Indent, Item[I].Caption);
                Print(Item[I], Indent + "  ");
            }
        }

        /// <summary>[description]: a form's main menu saved as a menu template and the templates read back from the template file.</summary>
        public static int MenuTemplate(string[] args)
        {
            string Description = args.Length > 0 ? args[0] : "Form1.MainMenu1";
            try
            {
                IInteropComponentDesigner Designer = (IInteropComponentDesigner)TInteropComponentDesigner.MetaClass.Instance.__n44d8890f883820620ec58307();
                Designer.Initialize(new Jobs036Design.DesignEnvironment());
                Designer.CreateRoot(new Jobs036Design.DesignerModule("Form1.dfm"), "Form1.dfm", false, "Form1", "Form", "");
                Component Form = ComponentDesignerUnit.ActiveDesigner().FindRoot("Form1").Root;
                var Menu = new TMainMenu(Form);
                Elrevia.Vcl.Classes.TComponentHelper.SetName(Menu, "MainMenu1");
                Menu.Items.Add(Item(Form, "File1", "&File", Item(Form, "Open1", "&Open..."), Item(Form, "Save1", "&Save"), Item(Form, "N1", "-"), Item(Form, "Exit1", "E&xit")));
                Menu.Items.Add(Item(Form, "Help1", "&Help", Item(Form, "About1", "&About...")));
                TMenuTemplateManager Manager = Elrevia.Vcl.Design.MnuBuild.TMenuBuilder.CreateTemplateManager(null);
                var Template = new TMenuTemplate(null) { Description = Description };
                Template.Item = Elrevia.Vcl.Design.MtMisc.Unit.MenuClone(Menu.Items, Template);
                Manager.TemplateSaveAs(Template);
                Manager.StreamTemplatesOut();
                Console.WriteLine("saved {0} to {1}", Description, System.IO.Path.GetFileName(ComponentDesignerUnit.ActiveDesigner().Environment.GetPathAndBaseExeName() + ".dmt"));
                TMenuTemplateManager Loaded = Elrevia.Vcl.Design.MnuBuild.TMenuBuilder.CreateTemplateManager(null);
                for (int I = 0; I < Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(Loaded); I++)
                {
                    var Read = (TMenuTemplate)Elrevia.Vcl.Classes.TComponentHelper.get_Components(Loaded, I);
                    Console.WriteLine("template {0}", Read.Description);
                    Print(Read.Item, "  ");
                }
                return 0;
            }
            catch (Exception E)
            {
                return Jobs036.Stops(E);
            }
        }
    }
}
