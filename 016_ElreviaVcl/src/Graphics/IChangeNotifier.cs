/*
 * Single-method interface; an implementer supplies a parameterless Changed method that returns
 * nothing.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Graphics {
	public interface IChangeNotifier {
	    void Changed();
	}
}
