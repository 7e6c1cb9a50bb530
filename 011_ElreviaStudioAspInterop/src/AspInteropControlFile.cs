/*
 * Adapts an AspControlFile, gaining HTML and markup behaviour from AspInteropHtmlFile, and exposes
 * the file's directive.
 */
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropControlFile implements the IAspInteropControlFile interface.
	/// </summary>
	internal class AspInteropControlFile : AspInteropHtmlFile, IAspInteropControlFile
	{
		private AspControlFile controlFile;

		public AspInteropControlFile(AspControlFile controlFile) : base(controlFile)
		{
			this.controlFile = controlFile;
		}

		/// <summary>
		/// Each read wraps the file's DocumentDirective in a new AspInteropControlDirective, so no
		/// wrapper is cached.
		/// </summary>
		IAspInteropControlDirective IAspInteropControlFile.ControlDirective
		{
			get
			{
				return new AspInteropControlDirective(controlFile.DocumentDirective);
			}
		}
	}
}
