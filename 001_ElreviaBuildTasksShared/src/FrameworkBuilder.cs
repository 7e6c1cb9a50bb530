/*
 * Builds a semicolon-separated list of framework names from the Name metadata of the input items
 * and returns it through FrameworkList, leaving out the items the filter in Execute rejects.
 */
using System;
using System.IO;

using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared
{
	public class FrameworkBuilder : Task
    {
		private ITaskItem[] inputfiles;
		private string platformName;
		private string frameworkList;

		[Required]
        public ITaskItem[] InputFiles
        {
            get { return inputfiles; }
            set { inputfiles = value; }
        }

		public string PlatformName
        {
            get { return platformName; }
            set { platformName = value; }
        }
		
		[Output]
        public string FrameworkList
        {
            get { return frameworkList; }
            set { frameworkList = value; }
        }

        public override bool Execute()
        {
			// An empty input list returns before the reset below, so FrameworkList keeps any value
			// it already had.
			if (InputFiles.Length == 0)
                return true;

			// Cleared so that the first accepted item starts the list with no leading separator;
			// for example, accepted names Foundation and AppKit give "Foundation;AppKit".
			frameworkList = "";

			foreach (ITaskItem taskItem in inputfiles) {
				// Private frameworks and items flagged ImplicitLink are always left out, and for
				// OSX32 so are items flagged x86_64. A null PlatformName is treated as not OSX32.
				if (!(Path.GetFullPath(taskItem.ItemSpec).Contains("PrivateFrameworks")) && !(taskItem.GetMetadata("Flags").Contains("ImplicitLink")))
					if (!"OSX32".Equals(platformName) || !(taskItem.GetMetadata("Flags").Contains("x86_64")))
						if (frameworkList == "") 
							frameworkList = taskItem.GetMetadata("Name");
						else
							frameworkList = frameworkList + ";" + taskItem.GetMetadata("Name");
			}
			return true;
		}
	}
}
