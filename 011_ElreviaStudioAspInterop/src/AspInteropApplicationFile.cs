/*
 * Adapts an AspApplicationFile to the application-file interface, taking the general markup-file
 * behaviour from its base and adding access to the file's directive.
 */
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropApplicationFile implements the IAspInteropApplicationFile interface.
	/// </summary>
	internal class AspInteropApplicationFile : AspInteropMarkupFile, IAspInteropApplicationFile
	{
		private AspApplicationFile applicationFile;

		public AspInteropApplicationFile(AspApplicationFile applicationFile) : base(applicationFile)
		{
			this.applicationFile = applicationFile;
		}

		/// <summary>
		/// Each read builds a new wrapper over the file's DocumentDirective, so repeated reads
		/// return distinct objects.
		/// </summary>
		IAspInteropApplicationDirective IAspInteropApplicationFile.ApplicationDirective
		{
			get
			{
				return new AspInteropApplicationDirective(applicationFile.DocumentDirective);
			}
		}
	}
}
