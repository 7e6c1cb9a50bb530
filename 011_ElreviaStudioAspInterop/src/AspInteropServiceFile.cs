/*
 * Adapts an AspServiceFile to the service-file interface on top of the general markup-file
 * wrapper, adding access to its directive.
 */
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropServiceFile implements the IAspInteropServiceFile interface.
	/// </summary>
	internal class AspInteropServiceFile : AspInteropMarkupFile, IAspInteropServiceFile
	{
		private AspServiceFile serviceFile;

		public AspInteropServiceFile(AspServiceFile serviceFile) : base(serviceFile)
		{
			this.serviceFile = serviceFile;
		}

		/// <summary>
		/// A new wrapper over the file's DocumentDirective is created on each read.
		/// </summary>
		IAspInteropServiceDirective IAspInteropServiceFile.ServiceDirective
		{
			get
			{
				return new AspInteropServiceDirective(serviceFile.DocumentDirective);
			}
		}

	}
}
