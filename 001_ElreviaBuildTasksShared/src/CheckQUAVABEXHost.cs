using System;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Shared
{
    public class CheckQUAVABEXHost : Microsoft.Build.Utilities.Task
    {
        private string result;
        
        // Returns true if the build is running within QUAVABEX, false if not
        [Output]
        public string Result
        {
            get
            {
                return result;
            }
            
            set
            {
                result = value;
            }
        }
        
        /// <summary>
        /// Never fails the build; callers read Result as the text "true" or "false" rather than a
        /// boolean.
        /// </summary>
        public override Boolean Execute()
        {
            // see if this build is running under QUAVABEX
            if (HostObject is IBDSHostObject)
                result = "true";
            else
                result = "false";

            return true;
        }
    }
}
