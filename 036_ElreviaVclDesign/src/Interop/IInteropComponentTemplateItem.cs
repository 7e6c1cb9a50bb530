/*
 * A COM-visible template entry that returns its content as a COM stream.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.Interop
{
	[Guid("61BC8B20-1D15-40B8-B5DC-FA2A7B507D10")]
	[ComVisible(true)]
	public interface IInteropComponentTemplateItem
	{
		UCOMIStream GetTemplateStream();
	}
}
