using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Registrator
{

  /// <summary>
  /// A simplified version of the ComposedOrderedRegistrator,
  /// which maintains only one map from any registry key to
  /// a <code>List</code> of (<code>RegistryValues</code>, <code>RegistrationItem</code>)
  /// tuples.
  /// Thus this kind of registry can only handle one registry key per registry.
  /// </summary>
  public class ComposedOneKeyRegistrator
  {
    private IValueComparator[] myComparators;
    private int myMaxOverallCompValue;
    /// <summary>
    /// One-level table: every exact key maps straight to its own list of pairs.
    /// </summary>
    private KeyItemTable2 myExactRegistryTable;

    public ComposedOneKeyRegistrator(IValueComparator[] comparators)
    {
      myExactRegistryTable = new KeyItemTable2();
      // Comparators must be non-null here, because the maximum is computed over the array at once.
      setComparators(comparators);
    }
    public virtual bool registerItem(
      Object exactKey, Object[] priorityRegistryValues, Object regItem)
    {
      if (exactKey == null || regItem == null)
      {
        return false;
      }
      ArrayList list = myExactRegistryTable.getItemList(true, exactKey);

      // The result of registerPair is discarded, so this method reports true even if adding the
      // pair failed.
      RegistratorUtil2.registerPair(
        list,
        priorityRegistryValues,
        regItem,
        myComparators,
        MaxComparatorValue);

      return true;
    }
    /// <summary>
    /// Gets a single registered item, which matches the source
    /// object as good as possible.
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <returns></returns>
    public Object getRegistryItem(Object exactKey, Object[] priorityRegistryValues)
    {
      return getRegistryObject(exactKey, priorityRegistryValues, true);
    }
    /// <summary>
    /// Gets a single registered pair, whose registered item matches the source
    /// object as good as possible.
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <returns></returns>
    public Object getRegistryPair(Object exactKey, Object[] priorityRegistryValues)
    {
      return getRegistryObject(exactKey, priorityRegistryValues, false);
    }

    /// <summary>
    /// Gets a single registered item or pair, which matches the source
    /// object as good as possible.
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <returns></returns>
    protected virtual Object getRegistryObject(
      Object exactKey, Object[] priorityRegistryValues, bool onlyItem)
    {
      // Unlike the composed registrator, this overload also returns null for null priority values,
      // before the list is touched.
      if (exactKey == null || priorityRegistryValues == null)
      {
        return null;
      }
      Object result = null;
      ArrayList itemList = myExactRegistryTable.getItemList(false, exactKey);
      if (itemList != null)
      {
        result = RegistratorUtil2.getSingleObject(
                                                 itemList,
                                                 priorityRegistryValues,
                                                 myComparators,
                                                 MaxComparatorValue,
                                                 onlyItem
                                                 );
      }
      return result;
    }

    /// <summary>
    /// Gets a collection of the highest/lowest priority matching registered items,
    /// i.e. objects that match the source object. If the exactKey is <code>null</code>
    /// (not specified), then all of the registry is searched for matching objects; otherwise
    /// the search is restricted to the corresponding subregistry.
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <param name="highestPriority"></param>
    /// <returns></returns>
    public ICollection getRegistryItems(Object exactKey, Object[] priorityRegistryValues, bool highestPriority)
    {
      return getRegistryObjects(exactKey, priorityRegistryValues, highestPriority, true);
    }

    /// <summary>
    /// Gets a collection of the highest/lowest priority matching registered pairs.
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <returns></returns>
    public ICollection getRegistryPairs(Object exactKey, Object[] priorityRegistryValues, bool highestPriority)
    {
      return getRegistryObjects(exactKey, priorityRegistryValues, highestPriority, false);
    }

    /// <summary>
    /// Gets a collection of RegistryPairs or RegistryPairExts, which include
    /// registered items,
    /// i.e. objects that match the source object. If the exactKey is <code>null</code>,
    /// then all of the registry is searched for matching objects; otherwise
    /// the search is restricted to the corresponding subregistry.
    /// </summary>
    /// <param name="exactRegistryKeys"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <param name="highestPriority"></param>
    /// <param name="onlyItems"></param>
    /// <returns></returns>
    protected virtual ICollection getRegistryObjects(
      Object exactKey, Object[] priorityRegistryValues, bool highestPriority, bool itemOnly)
    {
      // Null input values give null; an empty array reaches the scorer, which also returns null.
      if (priorityRegistryValues == null)
      {
        return null;
      }

      ICollection result = null;
      // A null key searches every top-level key and concatenates each sub-registry's results in
      // table enumeration order.
      if (exactKey == null)
      {
        ArrayList list = new ArrayList();
        IEnumerator it = myExactRegistryTable.Keys.GetEnumerator();
        while (it.MoveNext())
        {
          Object registryKey = it.Current;
          // With highestPriority, each key contributes its own top ties, so the merged list can
          // mix different weights and is not re-sorted or deduplicated across keys.
          ICollection itemCollection = performCollectionSearch(registryKey, priorityRegistryValues, highestPriority, itemOnly);
          if (itemCollection != null)
          {
            list.AddRange(itemCollection);
          }
        }//e while

        result = list;
      }
      else
      {
        result = performCollectionSearch(exactKey, priorityRegistryValues, highestPriority, itemOnly);
      }

      return result;
    }//e getRegistryObjects

    private ICollection performCollectionSearch(Object registryKey,
                                                Object[] priorityRegistryValues,
                                                bool highestPriority, bool itemOnly)
    {
      ICollection result = null;
      // The key is passed as a one-element params array, so it names the list directly under the
      // root table.
      ArrayList itemList = myExactRegistryTable.getItemList(false, registryKey);
      if (itemList != null)
      {
        result = RegistratorUtil2.getSingleObjects(
                                                     itemList,
                                                     priorityRegistryValues,
                                                     myComparators,
                                                     MaxComparatorValue,
                                                     highestPriority,
                                                     itemOnly
                                                   );
      }

      return result;
    }


    /// <summary>
    /// the same as <code>getRegistryItems(Object exactKey, Object[] priorityRegistryValues, true)</code>.
    /// </summary>
    /// <param name="exactKey"></param>
    /// <param name="priorityRegistryValues"></param>
    /// <returns></returns>
    public virtual ICollection getRegistryItems(Object exactKey, Object[] priorityRegistryValues)
    {
      // Defaults to the highest-priority ties only.
      return getRegistryItems(exactKey, priorityRegistryValues, true);
    }
    protected void setComparators(IValueComparator[] comparators)
    {
      myComparators = comparators;
      // Recomputes the weight base every time the comparators change; lists that are already
      // registered keep their entries.
      myMaxOverallCompValue = RegistratorUtil2.getOverallMaxValue(myComparators);
    }
    protected int MaxComparatorValue
    {
      get
      {
        return myMaxOverallCompValue;
      }
    }
  }
}
