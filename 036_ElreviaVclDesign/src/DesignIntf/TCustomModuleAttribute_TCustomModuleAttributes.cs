/*
 * Pairs an ordinal enum with its flag-set twin; cmaVirtualSize has ordinal 0, so its set bit is
 * 0x01.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public enum TCustomModuleAttribute : byte
	{
		cmaVirtualSize
	}

	[Serializable]
	[Flags]
	[TSetElementType(typeof(TCustomModuleAttribute))]
	public enum TCustomModuleAttributes : byte
	{
		cmaVirtualSize = 0x01,
	}
}
