// Written from its callers (a unit class's and a local element's implements and extends lists):
// no file held it.
using System.Collections;

using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Delphi
{
	/// <summary>
	/// The inheritance list of an element that inherits nothing: empty, and no text can be set.
	/// </summary>
	internal class StubEmptyInheritanceList : SciInheritanceList
	{
		internal static readonly StubEmptyInheritanceList Instance = new StubEmptyInheritanceList();

		IEnumerable SciInheritanceList.Inheritences { get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; } }

		string SciInheritanceList.Text { get { return string.Empty; } set { } }

		bool SciInheritanceList.CanSetText(string text) { return false; }

		IEnumerable SciContainer.Objects { get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; } }

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) { return null; }

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) { return false; }
	}
}
