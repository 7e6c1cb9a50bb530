using Microsoft.Build.Framework;
using System.Collections.Generic;

namespace Elrevia.Studio.Interop
{
    /// <summary>
    /// Managed interface for task host registration.
    /// 
    /// Registration/unregistration should be done by task authors on the process-global TaskHostManager.
    /// </summary>

    public static class TaskHostManager
    {
        /// <summary>
        /// Keyed by task name with the default ordinal comparer, so names differing only in case
        /// register as separate hosts.
        /// </summary>
        public static Dictionary<string, ITaskHost> TaskHostList = new Dictionary<string,ITaskHost>();

        public static void Register(string taskName, ITaskHost taskHost)
        {
            // Dictionary.Add throws if the task name is already registered, so a task must
            // unregister before registering again.
            TaskHostList.Add(taskName, taskHost);
        }

        public static void Unregister(string taskName)
        {
            // Removing a name that was never registered returns false and leaves the table
            // unchanged.
            TaskHostList.Remove(taskName);
        }
    }
}
