/*
 * Themed progress values: DontCare 0, Root 1, then bar and chunk parts.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedProgress : byte {
		tpProgressDontCare = 0x0,
		tpProgressRoot = 0x1,
		tpBar = 0x2,
		tpBarVert = 0x3,
		tpChunk = 0x4,
		tpChunkVert = 0x5,
	}
}
