// Stands in for the native IDE core: the jobs of the component library's Windows Forms hosting
// (083). A control is made from an assembly and type name as TNetControl's activator makes it
// (TNetControlActivator over TNetObjectActivator, OnActivate passed on with the control activator
// as sender); then each is made again by a TNetControl on a form, as a form designer drops one,
// and the container takes the control in: its size, its text, its enabled and visible state. The
// container's window and the reparenting are Win32 (user32), so hosting stops at the first window
// call, which is printed.
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.NetControl;
using Forms = Elrevia.Vcl.Forms;

namespace IdeHost
{
    public static class Jobs083
    {
        /// <summary>assembly type ...: activate each control type, print what the activator holds, then host it.</summary>
        public static int NetControl(string[] args)
        {
            if (args.Length < 2 || args.Length % 2 != 0) { Console.Error.WriteLine("usage: netcontrol assembly type ..."); return 2; }
            var Activator = new TNetControlActivator("owner");
            Activator.set_OnActivate(Sender => Console.WriteLine("  OnActivate from {0}", Sender.GetType().Name));
            for (int i = 0; i < args.Length; i += 2)
            {
                bool Active = Activator.Activate(args[i], args[i + 1]);
                Console.WriteLine("{0}, {1}: activated {2}, active {3}, control {4}", args[i], args[i + 1], Active,
                    Activator.Active, Activator.Control == null ? "none" : Activator.Control.GetType().FullName);
            }
            Activator.Dispose();

            // The Forms unit's start (through the Controls unit's) makes the screen and the application.
            Forms.TForm Form = new Forms.TForm(Forms.Unit.Application) { Caption = "Form1" };
            Form.SetBounds(0, 0, 640, 480);
            for (int i = 0; i < args.Length; i += 2)
            {
                TNetControl Net = new TNetControl(Form);
                TComponentHelper.set_Name(Net, "NetControl" + (i / 2 + 1));
                Net.SetBounds(8, 8 + 40 * (i / 2), 10, 10);
                Console.WriteLine("{0} on {1}: hosting {2}", TComponentHelper.get_Name(Net), Form.Caption, args[i + 1]);
                try
                {
                    Console.WriteLine(Net.Activator.Activate(args[i], args[i + 1]) ? "  hosted" : "  not activated: no such assembly or type");
                }
                catch (Exception E)
                {
                    var Where = new System.Collections.Generic.List<string>();
                    foreach (var Frame in new System.Diagnostics.StackTrace(E).GetFrames() ?? new System.Diagnostics.StackFrame[0])
                    {
                        var Method = Frame.GetMethod();
                        if (Method == null) continue;
                        Where.Add(Method.DeclaringType.Name + "." + Method.Name);
                        if (Method.DeclaringType == typeof(Elrevia.Vcl.NetControlContainer.TNetControlContainer)) break;
                    }
                    Console.WriteLine("  stops at its window: {0} <- {1} ({2})", E.Message.Split(' ')[0], string.Join(" <- ", Where), E.GetType().Name);
                }
                if (Net.Control == null)
                    continue;
                Console.WriteLine("  container left {0}, top {1}, width {2}, height {3}; control at {4},{5}",
                    Net.Left, Net.Top, Net.Width, Net.Height, Net.Control.Left, Net.Control.Top);
                Net.ControlText = "Hosted " + (i / 2 + 1);
                Net.Enabled = false;
                Net.Visible = false;
                Console.WriteLine("  ControlText \"{0}\" (control: \"{1}\"); container disabled, hidden: control enabled {2}, visible {3}",
                    Net.ControlText, Net.Control.Text, Net.Control.Enabled, Net.Control.Visible);
                Net.Dispose();
                Console.WriteLine("  freed: control {0}", Net.Control == null ? "released" : "still held");
            }
            return 0;
        }
    }
}
