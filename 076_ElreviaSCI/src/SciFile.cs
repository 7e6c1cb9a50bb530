using System.Collections;

namespace Elrevia.SCI
{
	/// <summary>
	/// Sets how deep ObjectAtPosition searches: down to classes only, or down to members.
	/// </summary>
	public enum SciObjectAtPositionLevel : int
	{
		Class = 0,
		Member = 1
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
