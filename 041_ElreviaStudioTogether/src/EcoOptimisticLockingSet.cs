/*
 * Optimistic locking choices; Default is listed first, so it is the zero value.
 */
namespace Elrevia.Studio.Together
{
	public enum EcoOptimisticLockingSet
	{
		Default,
		Off,
		ModifiedMembers,
		AllMembers,
		TimeStamp
	}
}
