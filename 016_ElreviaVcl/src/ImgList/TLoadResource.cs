/*
 * Declares six resource loading ordinals and a flag set in which each flag is 1 shifted left by
 * its ordinal; lrFromFile, written as 4, equals 1 shifted by 2.
 */
using System;
using RTL = Elrevia.Delphi;

namespace Elrevia.Vcl.ImgList {
	public enum TLoadResource : byte {
		lrDefaultColor, lrDefaultSize, lrFromFile, lrMap3DColors, lrTransparent, lrMonoChrome
	}

	[Flags]
	[Serializable]
	[RTL.TSetElementType(typeof(TLoadResource))]
	public enum TLoadResources : byte {
		lrDefaultColor = 1, lrDefaultSize = 0x2, lrFromFile = 4, lrMap3DColors = 0x8, lrTransparent = 0x10, lrMonoChrome = 0x20
	}
}
