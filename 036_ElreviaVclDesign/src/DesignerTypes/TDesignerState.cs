/*
 * Designer window state as a flag set; visible and zoomed together give 0x01 | 0x04 = 0x05.
 */
using System;
using System.Runtime;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.DesignerTypes
{
	[Serializable]
	[Flags]
	[TSetElementType(typeof(kl))]
	public enum TDesignerState : byte
	{
		dsVisible = 0x01,
		dsIconic = 0x02,
		dsZoomed = 0x04
	}

}
