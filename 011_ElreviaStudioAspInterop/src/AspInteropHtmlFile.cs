/*
 * Adds read and write access to an AspHtmlFile's HTML text on top of the general markup-file
 * wrapper.
 */
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropHtmlFile implements the IAspInteropHtmlFile interface.
	/// </summary>
	internal class AspInteropHtmlFile : AspInteropMarkupFile, IAspInteropHtmlFile
	{
		private AspHtmlFile htmlFile;

		public AspInteropHtmlFile(AspHtmlFile htmlFile) : base(htmlFile)
		{
			this.htmlFile = htmlFile;
		}

		string IAspInteropHtmlFile.Html
		{
			get
			{
				return htmlFile.Html;
			}
			set
			{
				// A null value is stored as an empty string, so the wrapped file never receives
				// null through this setter.
				if (value == null)
				{
					htmlFile.Html = string.Empty;
					return;
				}

				htmlFile.Html = value;
			}
		}
	}
}
