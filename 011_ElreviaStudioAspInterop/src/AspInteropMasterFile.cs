/*
 * Adapts an AspMasterFile, with the HTML and markup behaviour of its bases, and adds access to its
 * master directive.
 */
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropMasterFile implements the IAspInteropMasterFile interface.
	/// </summary>
	internal class AspInteropMasterFile : AspInteropHtmlFile, IAspInteropMasterFile
	{
		private AspMasterFile masterFile;

		public AspInteropMasterFile(AspMasterFile masterFile) : base(masterFile)
		{
			this.masterFile = masterFile;
		}

		IAspInteropMasterDirective IAspInteropMasterFile.MasterDirective
		{
			get
			{
				// Null when the file has no MasterDirective; otherwise a new wrapper is built on
				// every read.
				if( masterFile.MasterDirective != null )
				{
					return new AspInteropMasterDirective(masterFile.MasterDirective);
				}
				return null;
			}
		}
	}
}
