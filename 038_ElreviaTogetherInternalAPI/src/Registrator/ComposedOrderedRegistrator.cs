using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Registrator
{

  /// <summary>
  /// A single registrator, which works with different kinds of registries
  /// (with keys on multiple levels)
  /// </summary>
  public abstract class ComposedOrderedRegistrator
  {

    /// <summary>
    /// One table holds every key hierarchy; the last key of each registration selects a list of
    /// RegistryPair entries.
    /// </summary>
    private KeyItemTable2 myRegistry;

    protected ComposedOrderedRegistrator()
    {
      myRegistry = new KeyItemTable2();
    }


    public virtual bool registerItem(Object[] exactRegistryKeys, Object[] priorityRegistryValues, Object regItem)
    {
      // A registration needs at least one exact key and a non-null item; null priority values are
      // allowed and are stored as an empty array.
      if (exactRegistryKeys == null || exactRegistryKeys.Length == 0 || regItem == null)
      {
        return false;
      }

      // Passing true creates any missing intermediate tables and the final list, so later lookups
      // with the same keys find this entry.
      ArrayList itemList = myRegistry.getItemList(true, exactRegistryKeys);
      bool success = RegistratorUtil2.registerPair(
        itemList,
        priorityRegistryValues,
        regItem,
        getComparators(exactRegistryKeys),
        MaxComparatorValue);

      // The result reflects only whether the pair could be added to the list; comparators are not
      // consulted at registration time.
      return success;
    }

    /// <summary>
    /// Gets a single registered item, which matches the source
    /// object as good as possible.
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <returns></returns>
    public Object getRegistryItem(Object[] exactRegistryKeys, Object[] priorityRegistryValues)
    {
      return getRegistryObject(exactRegistryKeys, priorityRegistryValues, true);
    }

    /// <summary>
    /// Gets a single registered pair, whose registered item matches the source
    /// object as good as possible.
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <returns></returns>
    public Object getRegistryPair(Object[] exactRegistryKeys, Object[] priorityRegistryValues)
    {
      return getRegistryObject(exactRegistryKeys, priorityRegistryValues, false);
    }

    /// <summary>
    /// Gets a single registered item or pair, which matches the source
    /// object as good as possible.
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <returns></returns>
    protected virtual Object getRegistryObject(Object[] exactRegistryKeys, Object[] priorityRegistryValues, bool onlyItem)
    {
      // Without at least one exact key there is no sub-registry to search, so null is returned
      // rather than searching everything.
      if (exactRegistryKeys == null || exactRegistryKeys.Length == 0)
      {
        return null;
      }
      Object result = null;
      // Passing false means a lookup never creates tables; an unknown key path gives null here and
      // null to the caller.
      ArrayList itemList = myRegistry.getItemList(false, exactRegistryKeys);
      if (itemList != null)
      {
        // The comparator set is chosen per key set, while the weight base comes from
        // MaxComparatorValue, the largest maximum across all comparators this registrator owns.
        result = RegistratorUtil2.getSingleObject(
                                                 itemList,
                                                 priorityRegistryValues,
                                                 getComparators(exactRegistryKeys),
                                                 MaxComparatorValue,
                                                 onlyItem
                                                 );
      }
      return result;
    }

    /// <summary>
    /// Gets a collection of the highest/lowest priority matching registered items,
    /// i.e. objects that match the source object.
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <param name="highestPriority"></param>
    /// <returns></returns>
    public ICollection getRegistryItems(Object[] exactRegistryKeys, Object[] priorityRegistryValues, bool highestPriority)
    {
      return getRegistryObjects(exactRegistryKeys, priorityRegistryValues, highestPriority, true);
    }

    /// <summary>
    /// Gets a collection of the highest/lowest priority matching registered pairs.
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <returns></returns>
    public ICollection getRegistryPairs(Object[] exactRegistryKeys, Object[] priorityRegistryValues, bool highestPriority)
    {
      return getRegistryObjects(exactRegistryKeys, priorityRegistryValues, highestPriority, false);
    }

    /// <summary>
    /// Gets a collection of RegistryPairs or RegistryPairExts, which include
    /// registered items,
    /// i.e. objects that match the source object.
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <param name="highestPriority"></param>
    /// <param name="onlyItems"></param>
    /// <returns></returns>
    protected virtual ICollection getRegistryObjects(Object[] exactRegistryKeys, Object[] priorityRegistryValues, bool highestPriority, bool onlyItems)
    {
      // An empty key array returns null, the same as an unknown key path, so callers cannot tell
      // the two apart.
      if (exactRegistryKeys == null || exactRegistryKeys.Length == 0)
      {
        return null;
      }
      ICollection result = null;
      // Only the list under exactly this key path is scored; sibling paths are never merged into
      // the result.
      ArrayList itemList = myRegistry.getItemList(false, exactRegistryKeys);
      if (itemList != null)
      {
        // With highestPriority true only the ties at the top weight are returned; otherwise every
        // positive match comes back sorted by descending weight.
        result = RegistratorUtil2.getSingleObjects(
                                                    itemList,
                                                    priorityRegistryValues,
                                                    getComparators(exactRegistryKeys),
                                                    MaxComparatorValue,
                                                    highestPriority,
                                                    onlyItems
                                                  );
      }

      return result;
    }

    /// <summary>
    /// gets the appropriate value comparators
    /// for the given set of exact registry keys;
    /// different sets of registry keys can have different sets
    /// of value comparators
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <returns></returns>
    protected abstract IValueComparator[] getComparators(Object[] exactRegistryKeys);

    /// <summary>
    /// gets the overall max value of all Comparators owned
    /// </summary>
    /// <returns></returns>
    protected abstract int MaxComparatorValue { get; }

  }


}
