/*
 * Tests a named node's directives for a modifier; a node without directives has none.
 */
using System;

using Elrevia.Delphi;


namespace Elrevia.SCI.Impl.Delphi
{
	internal static class NamedNode_Helper
	{		
		public static bool ContainsDirective(NamedNode thiss, Modifiers m)
		{
			return (thiss.directives != null && (thiss.directives.Contains(m)));
		}
	}
}
