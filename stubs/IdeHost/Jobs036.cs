// Stands in for the native IDE core: the jobs of the component library's design-time core (036).
// The core runs the form designer's IDERegister (IdeCore.PackageEntries): its unit's start loads
// the DesignEditors unit (whose start installs the registration hooks of DesignIntf), and it
// registers TForm and the VCL property editors by type; the Object Inspector then asks
// DesignEditors for the editors of a selection's properties and reads, lists and writes their
// values as text.
using System;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.VCLEditors;
using DesignIntfUnit = Elrevia.Vcl.Design.DesignIntf.Unit;
using DesignEditorsUnit = Elrevia.Vcl.Design.DesignEditors.Unit;

namespace IdeHost
{
    public static class Jobs036
    {
        /// <summary>
        /// The form designer's entry, as the core calls it once (a class registers once): TForm and
        /// the VCL property editors registered, unless the core's start did it already.
        /// </summary>
        public static void RegisterVclEditors()
        {
            if ((object)Elrevia.Vcl.Classes.Unit.GetClass("TForm") == null)
                Elrevia.Vcl.Design.VclFormDesigner.Unit.IDERegister();
        }

        /// <summary>The properties the Object Inspector shows for a component, each through its editor.</summary>
        public static System.Collections.Generic.Dictionary<string, IProperty> Properties(System.ComponentModel.Component Component)
        {
            var Result = new System.Collections.Generic.Dictionary<string, IProperty>();
            IDesignerSelections Selections = DesignIntfUnit.CreateSelectionList();
            Selections.Add(Component);
            DesignEditorsUnit.GetComponentProperties(Selections, Elrevia.Vcl.TypInfo.Unit.tkAny, null, Prop => Result[Prop.GetName()] = Prop, null);
            return Result;
        }

        /// <summary>[property=text ...]: a button's and a menu item's properties through their editors; set some as text.</summary>
        public static int PropertyEditors(string[] args)
        {
            try
            {
                var Button = new Elrevia.Vcl.StdCtrls.TButton(null);
                var Item = new Elrevia.Vcl.Menus.TMenuItem(null);
                var Props = Properties(Button);
                foreach (var Pair in Properties(Item))
                    if (Pair.Key == "ShortCut") Props["ShortCut"] = Pair.Value;
                foreach (string Arg in args)
                {
                    // "Name...": the Object Inspector's ellipsis button, the editor's own dialog.
                    if (Arg.EndsWith("...") && Props.ContainsKey(Arg.Substring(0, Arg.Length - 3)))
                    {
                        Console.WriteLine("{0}: opening its dialog", Arg);
                        Props[Arg.Substring(0, Arg.Length - 3)].Edit();
                        continue;
                    }
                    int Eq = Arg.IndexOf('=');
                    IProperty Prop;
                    if (Eq < 0 || !Props.TryGetValue(Arg.Substring(0, Eq), out Prop)) { Console.Error.WriteLine("no property {0}", Arg); return 2; }
                    Prop.SetValue(Arg.Substring(Eq + 1));
                }
                foreach (string Name in new[] { "Caption", "Color", "Cursor", "Font", "ModalResult", "ShortCut", "TabOrder" })
                {
                    IProperty Prop;
                    if (!Props.TryGetValue(Name, out Prop)) { Console.WriteLine("{0}: no editor (hidden)", Name); continue; }
                    var Values = new System.Collections.Generic.List<string>();
                    if ((Prop.GetAttributes() & TPropertyAttributes.paValueList) != 0)
                        Prop.GetValues(Value => Values.Add(Value));
                    Console.WriteLine("{0} = {1}  [{2}]{3}", Name, Prop.GetValue(), Prop.GetType().Name,
                        Values.Count == 0 ? "" : string.Format("  values ({0}): {1}{2}", Values.Count, string.Join(", ", Values.GetRange(0, Math.Min(6, Values.Count))), Values.Count > 6 ? ", ..." : ""));
                }
                return 0;
            }
            catch (Exception E)
            {
                return Stops(E);
            }
        }

        internal static int Stops(Exception E)
        {
            while (E is TypeInitializationException && E.InnerException != null) E = E.InnerException;
            if (E is System.Reflection.TargetInvocationException && E.InnerException != null) E = E.InnerException;
            Console.WriteLine("stops: {0}: {1}", E.GetType().Name, E.Message);
            Console.WriteLine(E.StackTrace);
            return 1;
        }
    }
}
