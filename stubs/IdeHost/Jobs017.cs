// Stands in for the native IDE core: the jobs of the sample components (017) on the extra
// controls (020). The core loads the samples package and calls its Register, which puts the seven
// sample classes on their palette page through the Classes unit's RegisterComponents; the job
// hands the Classes unit a registration procedure that lists what arrives, and gives the one it
// had (036's component registry, once started: job design-package) back after. The directory
// outline is made as a form designer drops one on a form and pointed at a folder (a drive path,
// c:\ ...); its nodes are measured on its canvas, which needs its window, so the job prints where
// that stops, with the error the outline handed to the application when that is where it ended.
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Outline;

namespace IdeHost
{
    public static class Jobs017
    {
        /// <summary>Register the samples package: its palette page and classes.</summary>
        public static int Samples(string[] args)
        {
            var Registry = Elrevia.Vcl.Classes.Unit.RegisterComponentsProc;
            Elrevia.Vcl.Classes.Unit.RegisterComponentsProc = (Page, Classes) =>
            {
                Console.WriteLine("page {0}:", Page);
                foreach (var Class in Classes)
                    Console.WriteLine("  {0} ({1})", Class.InstanceType().Name, Class.InstanceType().BaseType.Name);
            };
            try
            {
                Elrevia.Vcl.Units.RegSamples.Register();
                return 0;
            }
            catch (Exception E)
            {
                return Stops(E);
            }
            finally
            {
                Elrevia.Vcl.Classes.Unit.RegisterComponentsProc = Registry;
            }
        }

        /// <summary>folder: a directory outline on the folder; its nodes, one level open each.</summary>
        public static int DirOutline(string[] args)
        {
            if (args.Length != 1) { Console.Error.WriteLine("usage: diroutline folder"); return 2; }
            try
            {
                TDirectoryOutline Outline = new TDirectoryOutline(null);
                Outline.Parent = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
                Outline.Directory = args[0];
                Console.WriteLine("drive {0}, directory {1}", Outline.Drive, Outline.Directory);
                for (int I = 1; I <= Outline.ItemCount; I++)
                    Console.WriteLine("{0}{1}", new string(' ', 2 * (int)Outline[I].Level), Outline[I].Text);
                return 0;
            }
            catch (Exception E)
            {
                return Stops(E);
            }
        }

        static int Stops(Exception E, string Label = "stops")
        {
            var Starts = new System.Collections.Generic.List<string>();
            while (E is TypeInitializationException && E.InnerException != null)
            {
                Starts.Add(((TypeInitializationException)E).TypeName);
                E = E.InnerException;
            }
            if (Starts.Count > 0)
                Console.WriteLine("in the starts of {0}", string.Join(" > ", Starts));
            var Where = new System.Collections.Generic.List<string>();
            foreach (var Frame in new System.Diagnostics.StackTrace(E).GetFrames() ?? new System.Diagnostics.StackFrame[0])
            {
                var Method = Frame.GetMethod();
                if (Method != null && Where.Count < 6)
                    Where.Add(Method.DeclaringType.FullName + "." + Method.Name);
            }
            Console.WriteLine("{0}: {1}: {2} <- {3}", Label, E.GetType().Name, E.Message, string.Join(" <- ", Where));
            var Handled = Elrevia.Delphi.Units.System.SharedException as Exception;
            if (Handled != null && Handled != E)
                Stops(Handled, "  handling");
            return 1;
        }
    }
}
