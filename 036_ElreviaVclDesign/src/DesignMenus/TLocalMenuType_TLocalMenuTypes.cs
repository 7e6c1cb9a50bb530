/*
 * Local-menu kinds appear as ordinals and as flags with bit 1 << ordinal; all four together give
 * 0x0F.
 */
using System;
using System.Runtime;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.DesignMenus
{
	public enum TLocalMenuType : byte
	{
		lmBase,
		lmModule,
		lmSelection,
		lmComponent
	}

	[Serializable]
	[Flags]
	[TSetElementType(typeof(TLocalMenuType))]
	public enum TLocalMenuTypes : byte
	{
		lmBase = 0x01,
		lmModule = 0x02,
		lmSelection = 0x04,
		lmComponent = 0x08,
	}
}
