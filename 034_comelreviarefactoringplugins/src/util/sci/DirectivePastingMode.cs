/*
 * Named int codes for directive pasting: zero means do not paste, while one and two select
 * interface or implementation pasting.
 */
using com.elrevia.tg.sci;
using com.elrevia.refactoring.plugins.searcher;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.plugins.searcher.references;
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.plugins.util.sci
{
	[JavaInterface]
	public interface DirectivePastingMode
	{
		const int DONOTPASTE = 0;
		const int PASTE_INTERFACE = 1;
		const int PASTE_IMPLEMENTATION = 2;
	}
}
