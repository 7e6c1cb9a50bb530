/*
 * A container of inheritances whose whole text can be set, with a CanSetText check.
 */
using System.Collections;
namespace Elrevia.SCI
{
	public interface SciInheritanceList:SciContainer
	{
		IEnumerable Inheritences { get; }
		string Text{get; set;}
		bool CanSetText(string text);
	}
}
