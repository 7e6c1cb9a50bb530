/*
 * Adapts an AspPageFile, with HTML and markup behaviour from its bases, and adds access to its
 * page directive.
 */
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropPageFile implements the IAspInteropPageFile interface.
	/// </summary>
	internal class AspInteropPageFile : AspInteropHtmlFile, IAspInteropPageFile
	{
		private AspPageFile pageFile;

		public AspInteropPageFile(AspPageFile pageFile) : base(pageFile)
		{
			this.pageFile = pageFile;
		}

		IAspInteropPageDirective IAspInteropPageFile.PageDirective
		{
			get
			{
				// Returns null when the page has no PageDirective; otherwise a fresh wrapper on
				// every read.
				if (pageFile.PageDirective != null)
				{
					return new AspInteropPageDirective(pageFile.PageDirective);
				}
				return null;
			}
		}
	}
}
