/*
 * Granularity of SciFile.ObjectAtPosition lookups: class level or member level.
 */
namespace Elrevia.SCI
{
	public enum  SciObjectAtPositionLevel {
	  Class,
	  Member
	}
}
