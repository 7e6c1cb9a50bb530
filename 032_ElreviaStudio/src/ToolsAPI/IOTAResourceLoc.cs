/*
 * COM-visible contract for one resource entry, with a settable file name and a Delete operation.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.ToolsAPI
{
	/// <summary>
	/// COM clients identify this interface by the fixed Guid, so changing the Guid breaks clients
	/// built against it.
	/// </summary>
	[ComVisible(true)]
	[Guid("F0266F6A-ABFE-41F9-821B-D0DB1F13AAEA")]
	public interface IOTAResourceLoc
	{
		string Filename { get; set; }

		void Delete();
	}
}
