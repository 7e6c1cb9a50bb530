/*
 * Single call returning the ToolsAPI IProperty.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
	[Guid("DFDE2B29-28E9-44A7-B5A6-CA61AAE89178")]
	public interface IGetProperty
	{
		IProperty GetProperty();
	}
}
