using System.Collections;

namespace Elrevia.SCI
{
	/// <summary>
	/// Sets how deep ObjectAtPosition searches: down to classes only, or down to members.
	/// </summary>
	public enum SciObjectAtPositionLevel : int
	{
		Class = 0,
		Member = 1,
		/// <summary>
		/// Levels of another version of the API that 079's source elements name.
		/// </summary>
		TYPE = 2, ALL_CHILDREN = 3, LEADING = 4, TARGET = 5, CALCULATE_REFERENCE = 6,
		RESOLVE_REFERENCES_TO_MEMBERS = 7, SCI_OBJECT_AT_POS_LEVEL_STATEMENT = 8
	}

	public interface SciFile : SciScope, SciContainer, SciObject
	{
		string Name { get; set; }
		string QualifiedName { get; }
		IEnumerable Classes { get; }
		long TimeStamp { get; }
		bool CanSetName( string value );
		/// <summary>
		/// The offset is a character offset into the file text, the same unit as SciTextPositions.
		/// </summary>
		SciObject ObjectAtPosition( int offset );
		SciObject ObjectAtPosition( SciObjectAtPositionLevel level, int offset );
		/// <summary>
		/// Tells whether the file text contains the sample string.
		/// </summary>
		bool ContainsString( string sample );
	}
}
