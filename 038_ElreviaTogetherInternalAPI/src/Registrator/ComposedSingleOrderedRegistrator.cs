/*
 * Gives every key path of the base registrator the same comparator set. getComparators ignores the
 * keys it is given, and MaxComparatorValue returns the maximum cached from that set.
 */
using System;

namespace Elrevia.Together.InternalAPI.Registrator
{
  /// <summary>
  /// a simple version of the ComposedOrderedRegistrator,
  /// which uses only one set of value comparators
  /// </summary>
  public class ComposedSingleOrderedRegistrator : ComposedOrderedRegistrator
  {
    private IValueComparator[] myComparators;
    private int myMaxOverallCompValue;

    /// <summary>
    /// Leaves the comparators null and the cached maximum 0 until setComparators is called.
    /// </summary>
    public ComposedSingleOrderedRegistrator()
    {
    }
    public ComposedSingleOrderedRegistrator(IValueComparator[] comparators) : this()
    {
      setComparators(comparators);
    }

    /// <summary>
    /// Stores the array and recomputes its maximum together, so the two stay consistent.
    /// getOverallMaxValue reads comparators.Length, so a null array throws here.
    /// </summary>
    public virtual void setComparators(IValueComparator[] comparators)
    {
      myComparators = comparators;
      myMaxOverallCompValue = RegistratorUtil2.getOverallMaxValue(myComparators);
    }

    protected override IValueComparator[] getComparators(Object[] exactRegistryKeys)
    {
      return myComparators;
    }
    protected override int MaxComparatorValue
    {
      get
      {
        return myMaxOverallCompValue;
      }
    }

  }

}
