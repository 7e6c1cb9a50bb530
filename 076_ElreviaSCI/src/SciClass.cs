using System;
using System.Collections;
using System.Collections.Generic;

namespace Elrevia.SCI
{
	/// <summary>
	/// A whole class, which may span several parts; IsSingleParted and Parts describe how it is
	/// split.
	/// </summary>
	public interface SciClass : SciScope, SciContainer, SciElement, SciObject
	{
		SciNamespace ContainingNamespace { get; }
		SciClass ContainingClass { get; }
		IEnumerable Members { get; }
		IEnumerable Fields { get; }
		IEnumerable Methods { get; }
		IEnumerable Classes { get; }
		IEnumerable Inheritances { get; }
		SciInheritanceList ImplementsList { get; }
		SciInheritanceList ExtendsList { get; }
		String Namespace { get; }
    /// <summary>
    /// Checks if class has single part
    /// </summary>
		Boolean IsSingleParted { get; }
    /// <summary>
    /// returns all class parts including parents class itself.
    ///
    /// Ensures C# partial classes, Delphi forwards and Delphi Partials
    /// all conform to one interface
    /// </summary>
		List<SciClassPart> Parts { get; }
	}
}
