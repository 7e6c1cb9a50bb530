/*
 * Writes a Pascal program file whose uses clause lists every unit in PasFiles with its path.
 * Execute checks PasFiles, deletes and rewrites DprFile, then reports success. DprFile is an
 * output that is created as pasall.tmp the first time it is read.
 */
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using System.Text;
using System.IO;

namespace Elrevia.Build.Tasks.Cpp
{
    public class CreateTempDpr : Task
    {
        public override bool Execute()
        {
            // An empty array fails the task just like a null one, so a program with an empty uses
            // clause is never written.
            if (PasFiles == null || PasFiles.Length == 0)
            {
                Log.LogError("PasFiles parameter is required");
                return false;
            }

            // Delete output file if exists to avoid appending modifications
            File.Delete(DprFile.ItemSpec);
            // (Over)write the dpr file
            using (StreamWriter writer = new StreamWriter(DprFile.ItemSpec, false, Encoding.UTF8))
            {
                // The program name is the file name without its extension, so pasall.tmp gives the
                // line program pasall;
                writer.WriteLine(string.Format("program {0};", Path.GetFileNameWithoutExtension(DprFile.ItemSpec)));
                writer.WriteLine("uses");
                for (int i = 0; i < PasFiles.Length; ++i)
                {
                    // Each entry has the form name in 'path', followed by a comma, except the
                    // last, which ends with a semicolon. For example, a.pas and src\b.pas give "a
                    // in 'a.pas'," and then "b in 'src\b.pas';".
                    writer.WriteLine(string.Format("  {0} in '{1}'{2}",
                                                        Path.GetFileNameWithoutExtension(PasFiles[i].ItemSpec),
                                                        PasFiles[i].ItemSpec,
                                                        (i == (PasFiles.Length - 1) ? ";" : ",")));
                }
                writer.WriteLine("begin");
                writer.WriteLine("end.");
            }
            
            return true;
        }

        private ITaskItem[] pasFiles;
        [Required]
        public ITaskItem[] PasFiles
        {
            set
            {
                pasFiles = value;
            }
            get
            {
                return pasFiles;
            }
        }
        
        private ITaskItem dprFile;
        [Output]
        public ITaskItem DprFile
        {
            get
            {
                // There is no setter, so the path is always pasall.tmp, resolved against the
                // current directory.
                if (dprFile == null)
                {
                    dprFile = new TaskItem("pasall.tmp");
                }
                return dprFile;
            }
        }
    }
}
