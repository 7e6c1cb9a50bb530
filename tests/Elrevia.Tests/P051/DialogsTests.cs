/*
 * Runs the hosted IDE's dialog jobs with Console.Out redirected to a StringWriter, then checks the
 * printed lines: each dialog's type, title and state, its named controls, and the problem and
 * exception texts. The factory tests register the refactoring module and ask for the change
 * signature dialog for a method in a temporary C# folder. They also run the rename dialog with a
 * valid and an invalid name and check that the source stays unchanged.
 */
using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P051
{
    // The refactoring dialogs (and 029's find-usages dialog) open under Xvfb with the layout and
    // texts of their resx; the problem dialog lists a fatal problem with its image, and Cancel
    // does not go on; 029's exception dialog shows an exception with its inner one.
    public class DialogsTests
    {
        [Fact]
        public void TheRefactoringDialogsOpen()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // The original writer is restored in finally, even if the job throws, so later output
            // is not captured by mistake.
            Console.SetOut(output);
            try
            {
                // The job takes no arguments and returns 0 when every dialog ran.
                Assert.Equal(0, IdeHost.Jobs051.Dialogs(new string[0]));
            }
            finally
            {
                Console.SetOut(console);
            }
            string text = output.ToString();
            Assert.Contains("ChangeSignatureDialog \"Change Parameters\"", text);
            Assert.Contains("DataGrid dgParameters", text);
            Assert.Contains("SafeDeleteDialog \"Safe Delete\"", text);
            Assert.Contains("Button btnOk \"OK\"", text);
            Assert.Contains("SfuDialog \"Search for Usages\"", text);
            Assert.Contains("ProblemDialog \"Problems\": open", text);
            Assert.Contains("problem \"The name is taken\" image 2 of 3", text);
            Assert.Contains("ignored: False", text);
            Assert.Contains("ExceptionDialog \"Exception\": open", text);
            Assert.Contains("No such member", text);
            // No dialog is reported as closed, which means each one was still open when it was
            // listed.
            Assert.DoesNotContain(": closed", text);
        }
    }

    // The refactoring module's start registers 051's dialogs for the parameters they edit: the
    // dialog factory makes the change signature dialog for a C# method's parameters.
    [Collection("TogetherCore")]
    public class DialogFactoryTests
    {
        public DialogFactoryTests(Elrevia.Tests.P081.StartedCore core) { }

        [Fact]
        public void TheFactoryMakesTheChangeSignatureDialogForAMethod()
        {
            // Each test starts the core itself, because any test may run first.
            IdeHost.IdeCore.Start();
            // A random folder keeps runs apart, and the last segment is the project name.
            string folder = Path.Combine(Path.GetTempPath(), "P051-" + Guid.NewGuid().ToString("N"), "P051Signature");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo { public class Circle { public double Area(int scale) { return 0; } } }");
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                IdeHost.Jobs034.Register();
                // The method is named by its qualified name and parameter types, followed by the
                // folder to load.
                IdeHost.Jobs051.ChangeSignatureDialog(new[] { "Demo.Circle.Area(int)", folder });
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("Elrevia.Together.Refactoring.Plugins.UI.ChangeSignatureDialog for ChangeSignatureParameters", output.ToString());
        }

        /// <summary>
        /// Runs the rename dialog for Demo.Circle with a typed name in a new project folder. It
        /// checks that Code.cs still declares Circle, because the dialog does not apply the rename,
        /// and returns the captured output.
        /// </summary>
        static string RenameDialog(string newName, string project)
        {
            IdeHost.IdeCore.Start();
            string folder = Path.Combine(Path.GetTempPath(), "P051-" + Guid.NewGuid().ToString("N"), project);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo { public class Circle { } }");
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, IdeHost.Jobs051.RenameDialog(new[] { "Demo.Circle", newName, folder }));
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("class Circle", File.ReadAllText(Path.Combine(folder, "Code.cs")));
            return output.ToString();
        }

        [Fact]
        public void TheRenameDialogsOKFollowsTheWorkersCheckOfTheTypedName()
        {
            string text = RenameDialog("Ring", "P051RenameRing");
            Assert.Contains("Elrevia.Together.Refactoring.Plugins.UI.RenameDialog for RenameParameters", text);
            Assert.Contains("typed Ring: OK enabled", text);
            // A name that starts with a digit fails the worker's check, so OK is disabled.
            Assert.Contains("typed 2Ring: OK disabled", RenameDialog("2Ring", "P051Rename2Ring"));
        }
    }
}
