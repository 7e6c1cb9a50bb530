// Stands in for the native IDE core: the string-list file system's job (036's StFilSys), run as
// the string-list editor's code editor button runs it, over the host's module services.
using System;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.StFilSys;
using StFilSys = Elrevia.Vcl.Design.StFilSys.Unit;

namespace IdeHost
{
    public static class Jobs036Strings
    {
        /// <summary>
        /// strings-file [new name]: a form's memo lines kept as a file of the string-list file
        /// system (its module the form's, found by the form's name); the memo renamed, then freed,
        /// which closes the lines' module; the file dropped and the file system removed.
        /// </summary>
        public static int StringsFile(string[] args)
        {
            string NewName = args.Length > 0 ? args[0] : "Memo2";
            try
            {
                // The form's module: a unit named after the form, its form file beside it.
                string Folder = Path.Combine(Path.GetTempPath(), "strings-file-" + System.Diagnostics.Process.GetCurrentProcess().Id);
                Directory.CreateDirectory(Folder);
                Directory.SetCurrentDirectory(Folder);
                File.WriteAllText("Form1.dfm", "object Form1: TForm1\r\n  object Memo1: TMemo\r\n  end\r\nend\r\n");
                var Modules = (FileModuleServices)ElreviaIDE.ModuleServices;
                Modules.OpenModule("Form1");
                var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
                TComponentHelper.set_Name(Form, "Form1");
                var Memo = new Elrevia.Vcl.StdCtrls.TMemo(Form);
                TComponentHelper.set_Name(Memo, "Memo1");

                // The string-list editor's code editor button: the file system added, the lines'
                // module opened, the property kept under the module's name.
                StFilSys.RegisterN();
                TStringsFileSystem FileSystem = StFilSys.StringsFileSystem;
                Console.WriteLine("file system {0} added at {1}", FileSystem.GetIDString(), StFilSys.StringsFileSystemIndex);
                IOTAModule Lines = Modules.OpenModule("Form1.Memo1.Lines");
                Lines.Closed += (Sender, E) => Console.WriteLine("module {0} closed", Path.GetFileName(((IOTAModule)Sender).FileName));
                TActiveTStringsProperty Property = FileSystem.GetTStringsProperty("Form1.Memo1.Lines", Memo, "Lines");
                Console.WriteLine("Form1.Memo1.Lines: exists {0}, its module {1}, age {2}, same when asked again {3}", FileSystem.FileExists("Form1.Memo1.Lines"),
                    Property.Module == Lines, FileSystem.FileAge("Form1.Memo1.Lines"), FileSystem.GetTStringsProperty("Form1.Memo1.Lines", Memo, "Lines") == Property);

                // The designer's rename of the memo, told to the property before it is made.
                Property.RenameComponent("Memo1", NewName);
                TComponentHelper.set_Name(Memo, NewName);
                string Renamed = "Form1." + NewName + ".Lines";
                Console.WriteLine("renamed: {0} exists {1}, Form1.Memo1.Lines exists {2}, module file {3}", Renamed, FileSystem.FileExists(Renamed),
                    FileSystem.FileExists("Form1.Memo1.Lines"), Path.GetFileName(Lines.FileName));

                // The memo deleted from the form: the property is told and closes its module.
                Memo.Free();
                Property.Dispose();
                Console.WriteLine("property freed: {0} exists {1}", Renamed, FileSystem.FileExists(Renamed));
                int Index = StFilSys.StringsFileSystemIndex;
                StFilSys.Unregister();
                Console.WriteLine("file system removed: {0}", Modules.FileSystems[Index] == null);
                return 0;
            }
            catch (Exception E)
            {
                return Jobs036.Stops(E);
            }
        }
    }
}
