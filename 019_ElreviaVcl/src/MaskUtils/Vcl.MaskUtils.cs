/*
 * Declares two type markers, TMaskedText and TEditMask, whose GetImplType each report string.
 */
using System;

namespace Elrevia.Vcl.MaskUtils {

	public class TMaskedText : Elrevia.Delphi.TUniqueTypeModifier {

		public static Type GetImplType() { return typeof(string); }
		public TMaskedText() { }
	}

	public class TEditMask : Elrevia.Delphi.TUniqueTypeModifier {

		public static Type GetImplType() { return typeof(string); }
		public TEditMask() { }
	}
}
