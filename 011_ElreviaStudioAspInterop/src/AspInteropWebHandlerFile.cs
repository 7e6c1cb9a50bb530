/*
 * Adapts an AspWebHandlerFile to the handler-file interface on top of the general markup-file
 * wrapper, adding access to its directive.
 */
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropWebHandlerFile implements the IAspInteropWebHandlerFile interface.
	/// </summary>
	internal class AspInteropWebHandlerFile : AspInteropMarkupFile, IAspInteropWebHandlerFile
	{
		private AspWebHandlerFile handlerFile;

		public AspInteropWebHandlerFile(AspWebHandlerFile handlerFile) : base(handlerFile)
		{
			this.handlerFile = handlerFile;
		}

		/// <summary>
		/// A new wrapper over the file's DocumentDirective is created on each read.
		/// </summary>
		IAspInteropWebHandlerDirective IAspInteropWebHandlerFile.WebHandlerDirective
		{
			get
			{
				return new AspInteropWebHandlerDirective(handlerFile.DocumentDirective);
			}
		}
	}
}
