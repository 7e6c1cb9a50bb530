// Stands in for the native IDE core: the component library's action and form jobs (016). The actions are
// made in an action list as a form's designer makes them (the list's class runs the ActnList unit's
// start, which runs the Graphics unit's on the Win32 device stand-in); the application object is
// the one the Controls unit's start makes.
using System;
using System.Collections.Generic;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Forms = Elrevia.Vcl.Forms;

namespace IdeHost
{
    public static class Jobs016
    {
        /// <summary>Where a call into Win32 stopped: the exception, the library or entry, the import called.</summary>
        public static string Win32Stop(Exception E)
        {
            string Frame = E.StackTrace.Split('\n')[0];   // "at (wrapper managed-to-native) Namespace.Unit.Import(...)"
            Frame = Frame.Substring(0, Frame.LastIndexOf('('));
            return string.Format("{0}: {1}, {2}", E.GetType().Name, E.Message.Split(' ')[0], Frame.Substring(Frame.LastIndexOf('.') + 1));
        }

        /// <summary>
        /// name:taker ...: one action per argument in one list; the taker (list, app, events, self,
        /// off) says who handles its execution (events: an application events component; off: the
        /// action is disabled). Each action is executed
        /// and then updated, and the result printed.
        /// </summary>
        public static int Actions(string[] args)
        {
            if (args.Length == 0) { Console.Error.WriteLine("usage: actions name:list|app|events|self|off ..."); return 2; }
            TActionList List = new TActionList(null);   // its class runs the ActnList unit's start first
            var Takers = new Dictionary<TBasicAction, string>();
            string Taken = "none";
            var Actions = new List<TAction>();
            foreach (string Arg in args)
            {
                string[] Parts = Arg.Split(':');
                TAction Action = new TAction(null) { ActionList = List, Caption = Parts[0] };
                string Taker = Parts.Length > 1 ? Parts[1] : "self";
                Takers[Action] = Taker;
                Action.Enabled = Taker != "off";
                Action.OnExecute += Sender => { Console.WriteLine("  {0}: its own OnExecute ran", ((TAction)Sender).Caption); Taken = "self"; };
                Actions.Add(Action);
            }
            List.OnExecute += (TBasicAction A, ref bool Handled) => { if (Handled = Takers[A] == "list") Taken = "list"; };
            // An application events component (below) takes this slot over: then no action reaches it.
            Forms.Unit.Application.OnActionExecute = (TBasicAction A, ref bool Handled) => { if (Handled = Takers[A] == "app") Taken = "app"; };
            if (Takers.ContainsValue("events"))
            {
                // The first application events component runs the AppEvnts unit's start, whose
                // multicaster takes over the application's event slots and hands each to it.
                var Events = new Elrevia.Vcl.AppEvnts.TApplicationEvents(Forms.Unit.Application);
                Events.OnActionExecute += (TBasicAction A, ref bool Handled) => { if (Handled = Takers[A] == "events") Taken = "events"; };
            }
            List.OnUpdate += (TBasicAction A, ref bool Handled) => Handled = Takers[A] == "list";
            foreach (TAction Action in Actions)
            {
                Taken = "none";
                bool Executed = Action.Execute();
                bool Updated = Action.Update();
                Console.WriteLine("{0} (index {1}): executed {2}, taken by {3}; update handled {4}", Action.Caption, Action.Index,
                    Executed, Taken, Updated);
            }
            return 0;
        }

        /// <summary>
        /// A tree view on the form (name:align:size:tree) with a root node and two children, as a
        /// form's designer makes one; where it stops here is printed.
        /// </summary>
        static void TreeView(Forms.TForm Form, string[] Parts)
        {
            try
            {
                var Tree = new Elrevia.Vcl.ComCtrls.TTreeView(Form);
                TComponentHelper.set_Name(Tree, Parts[0]);
                Tree.Caption = Parts[0];
                int Size = int.Parse(Parts[2]);
                Tree.SetBounds(0, 0, Size, Size);
                Tree.Align = (TAlign)Enum.Parse(typeof(TAlign), "al" + Parts[1], true);
                Tree.Parent = Form;
                var Root = Tree.Items.Add(null, Parts[0]);
                Tree.Items.AddChild(Root, "one");
                Tree.Items.AddChild(Root, "two");
                Console.WriteLine("{0}: tree view with {1} node(s), the root's children {2}", Parts[0], Tree.Items.Count, Root.Count);
            }
            catch (Exception E)
            {
                while (E.InnerException != null) E = E.InnerException;
                Console.WriteLine("{0}: the tree view stops ({1}: {2})", Parts[0], E.GetType().Name, E.Message);
            }
        }

        /// <summary>
        /// name:align:size ...: a form owned by the application with one panel per argument
        /// (align top, bottom, left, right, client or none; size its height or width), laid out in
        /// the form's client area; then the application makes its main form, which needs a Win32
        /// window.
        /// </summary>
        public static int Form(string[] args)
        {
            // The Forms unit's start (through the Controls unit's) makes the screen and the application.
            Forms.Unit.Application.Initialize();
            Forms.TForm Form = new Forms.TForm(Forms.Unit.Application) { Caption = "Form1" };
            Form.SetBounds(0, 0, 640, 480);
            foreach (string Arg in args)
            {
                string[] Parts = Arg.Split(':');
                if (Parts.Length > 3 && Parts[3] == "tree")
                {
                    TreeView(Form, Parts);
                    continue;
                }
                TWinControl Panel = new TWinControl(Form) { Caption = Parts[0] };
                TComponentHelper.set_Name(Panel, Parts[0]);
                int Size = Parts.Length > 2 ? int.Parse(Parts[2]) : 50;
                Panel.SetBounds(0, 0, Size, Size);
                Panel.Align = (TAlign)Enum.Parse(typeof(TAlign), "al" + (Parts.Length > 1 ? Parts[1] : "none"), true);
                Panel.Parent = Form;
            }
            Console.WriteLine("{0} {1}x{2}, owned by the application ({3} component(s)); screen forms: {4}",
                Form.Caption, Form.Width, Form.Height, TComponentHelper.get_ComponentCount(Forms.Unit.Application), Forms.Unit.Screen.FormCount);
            for (int I = 0; I < Form.ControlCount; I++)
            {
                TControl Control = Form.get_Controls(I);
                Console.WriteLine("  {0} ({1}): left {2}, top {3}, width {4}, height {5}", Control.Caption, Control.Align,
                    Control.Left, Control.Top, Control.Width, Control.Height);
            }
            try
            {
                object MainForm = null;
                Forms.Unit.Application.CreateForm(Forms.TForm.gn.cln, ref MainForm);
                Forms.Unit.Application.Run();
            }
            catch (Exception E)
            {
                Console.WriteLine("main form: stops at its window ({0}: {1})", E.GetType().Name, E.Message);
            }
            return 0;
        }
    }
}
