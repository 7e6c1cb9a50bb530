/*
 * Identifiers and priorities for the three link type actions. Both structs use the same three
 * names, and the priorities run 1 to 3 in declaration order: aggregation, composition,
 * association.
 */
using System.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Actions

{
	public struct LinkTypeAction
	{
		public const string AGGREGATION = "$link_type.aggregation";
		public const string COMPOSITION = "$link_type.composition";
		public const string ASSOCIATION = "$link_type.association";
	}

	internal struct LinkTypeActionPriorities
	{
		public const int AGGREGATION = 1;
		public const int COMPOSITION = 2;
		public const int ASSOCIATION = 3;
	}
}
