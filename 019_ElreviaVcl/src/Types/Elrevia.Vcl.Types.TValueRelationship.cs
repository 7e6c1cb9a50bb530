/*
 * Bounds a signed byte to -1 through 1, naming only the ends.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl.Types
{
	[TSignedSubrange(-1, 1, typeof(sbyte)), TSubrange]
	public enum TValueRelationship : sbyte
	{
		MinValue = -1,
		MaxValue = 1,
	}
}
