/*
 * Options for how changes are committed: atomically, individually, or forced individually.
 */
namespace ZaldeTix.Provider
{
    public enum CommitBehaviorType
    {
        Atomic,
        Individual,
        ForceIndividual
    }
}
