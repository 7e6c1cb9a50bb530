/*
 * Converts qualified names to and from verbatim form and predefined aliases, and declares the
 * SpecialAjust node callback.
 */
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common 
{
	public interface LanguageType
	{
		string ToVerbatimForm(string qn);
		string QNToPredefinedAlias(string qn);

		string FromVerbatimForm(string s);
		string ConvertToLanguage(SciElement value, SciObject ownerObject);
	}

	public delegate void SpecialAjust(INode node);
}
