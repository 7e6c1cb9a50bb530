/*
 * Checks a Win32 MSG, passed by ref, for being a hint message.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("05D59C3E-4A94-4088-913E-090CE63FA24E")]
	public interface IHintMessage
	{
		bool IsHintMsg(ref tagMSG Msg);
	}
}
