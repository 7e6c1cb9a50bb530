/*
 * Supplies the task named "tlib". The factory reports that name, reads the task's metadata from an
 * XML resource embedded in this assembly, and creates a new TLIB instance on each request.
 */
using System;
using System.IO;

namespace Elrevia.Build.Tasks.Cpp
{
    public class TLIBFactory : Elrevia.Build.Tasks.Common.Metadata.TaskFactory
    {
        public override String Name
        {
            get { return "tlib"; }
        }

        protected override System.IO.Stream MetadataStream()
        {
            // Get the Stream object for this task's resource stream
            System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Returns null if no embedded resource has exactly this manifest name.
            return thisAssembly.GetManifestResourceStream("Elrevia.Build.Tasks.Cpp.tlibtask.xml");
        }

        public override Elrevia.Build.Tasks.Common.BaseTask CreateTask()
        {
            return new TLIB();
        }
    }
}
