using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Registrator
{
  /// <summary>
  /// This class uses a dictionary, which maps from a single registry key
  /// to a set of different comparators. Thus it allows different registry keys
  /// to use different sets of comparators.
  /// </summary>
  public class ComposedMultiOrderedRegistrator : ComposedOrderedRegistrator
  {
    /// <summary>
    /// Maps the first exact key of a registration to the comparator array used for that key.
    /// </summary>
    private IDictionary myComparatorMap;
    //#[ignore]
    private int myMaxOverallCompValue;
    public ComposedMultiOrderedRegistrator(IDictionary comparators)
    {
      myComparatorMap = comparators;

      // The weight base is fixed at construction from all comparator sets together, so entries
      // added to the dictionary later do not change it.
      IEnumerator comparatorSets = comparators.Values.GetEnumerator();
      while (comparatorSets.MoveNext())
      {
        IValueComparator[] comparatorSet = (IValueComparator[])comparatorSets.Current;
        // Every value in the dictionary must be an IValueComparator array; any other value type
        // throws on the cast above.
        int maxCompValue = RegistratorUtil2.getOverallMaxValue(comparatorSet);
        if (maxCompValue > myMaxOverallCompValue)
        {
          myMaxOverallCompValue = maxCompValue;
        }
      }


    }
    protected override IValueComparator[] getComparators(Object[] exactRegistryKeys)
    {
      // Only the first exact key selects the comparators; an unmapped key yields null, and lookups
      // then fail when the comparator loop reads its Length.
      return (IValueComparator[])myComparatorMap[exactRegistryKeys[0]];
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
