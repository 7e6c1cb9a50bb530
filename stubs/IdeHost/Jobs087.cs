// Stands in for the native IDE core: the string-list editor's code-editor module (087). The
// editor's "Code Editor..." button saves the dialog's lines to a string stream and hands the IDE's
// module services a TStringsModuleCreator over it; the job makes that creator from a string list
// and asks it what the module services would: its kind, file system, file name and source.
using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Classes;

namespace IdeHost
{
    public static class Jobs087
    {
        /// <summary>string-module [name]: the creator's kind, file system, file name and source (the lines) printed.</summary>
        public static int StringsModule(string[] args)
        {
            string Name = args.Length > 0 ? args[0] : "Form1.Memo1.Lines";
            var Lines = new TStringList();
            Lines.Add("first line");
            Lines.Add("second line");
            var Stream = new TStringStream("");
            Lines.SaveToStream(Stream);
            Stream.Position = 0L;
            Type CreatorType = typeof(Elrevia.Vcl.Design.StrEdit.TStrEditDlg).Assembly.GetType("Elrevia.Vcl.Design.StrEdit.TStringsModuleCreator", true);
            var Creator = (IOTAModuleCreator)Activator.CreateInstance(CreatorType, Name, Stream, Elrevia.Vcl.Units.SysUtils.Now());
            Console.WriteLine("creator  {0}", Creator.CreatorType);
            Console.WriteLine("file system  {0}", Creator.FileSystem);
            Console.WriteLine("existing  {0}  unnamed  {1}", Creator.Existing, Creator.Unnamed);
            Console.WriteLine("file  {0}", Creator.ImplFileName);
            IOTAFile Source = Creator.NewImplSource("", "", "");
            Console.Write("source\n{0}", Source.Source);
            ((IDisposable)Creator).Dispose();
            return 0;
        }
    }
}
