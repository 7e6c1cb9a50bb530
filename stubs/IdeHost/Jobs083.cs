// Stands in for the native IDE core: the activator job of the component library's Windows Forms
// hosting (083). A control is made from an assembly and type name as TNetControl's activator makes
// it (TNetControlActivator over TNetObjectActivator, OnActivate passed on with the control
// activator as sender). Hosting the control in a component-library window (TNetControlContainer)
// is not built yet: it waits for 016's control event types, and its window calls are user32.
using System;
using Elrevia.Vcl;

namespace IdeHost
{
    public static class Jobs083
    {
        /// <summary>assembly type ...: activate each control type and print what the activator holds.</summary>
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
            return 0;
        }
    }
}
