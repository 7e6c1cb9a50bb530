/*
 * Hands the shared Globals.KibitzOptions string to the build host, substituting an empty string
 * for null, then clears it.
 */
using Microsoft.Build.Utilities;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Cpp
{
    public class SendKibitzOptions : Task
    {
        public static string TaskName = "SendKibitzOptions";

        public override bool Execute()
        {
            var hostObject = this.HostObject as IBDSHostObject;
            if (hostObject != null)
            {
                if (Globals.KibitzOptions == null)
                {
                    hostObject.KibitzAllResult("");
                }
                else
                {
                    hostObject.KibitzAllResult(Globals.KibitzOptions);
                }
                Globals.KibitzOptions = null;
                return true;
            }
            // Cleared on both paths, so each value is sent at most once; without a host object it
            // is dropped and the task fails.
            Globals.KibitzOptions = null;
            return false;
        }   
    }

}
