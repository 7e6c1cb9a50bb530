using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Registrator
{

  /// <summary>
  /// <p>
  /// This registrator does not work with keys, but with registry values and a set of
  /// corresponding value comparators which are able to evaluate the priority
  /// of single registry values. The registered item having the highest priority
  /// can be retrieved by supplying a corresponding set of input values.
  /// <p>
  /// The number of registry values per registered item has to be equal
  /// to the number of linked value comparators.
  /// </p>
  /// <p>
  /// See the package documentation for an example of registry values and their
  /// priorities.
  /// </p>
  /// </summary>
  public class OrderedPriorityRegistrator
  {
    /// <summary>
    /// A flat list of pairs with no key levels; every lookup scores the whole list.
    /// </summary>
    private ArrayList myOrderedRegistry = new ArrayList();
    private IValueComparator[] myComparators;
    private int myMaxOverallCompValue;
    /// <summary>
    /// Without comparators, lookups fail on the null array; call setComparators first.
    /// </summary>
    public OrderedPriorityRegistrator()
    {
    }
    public OrderedPriorityRegistrator(IValueComparator[] comparators)
    {
      setComparators(comparators);
    }

    public void setComparators(IValueComparator[] comparators)
    {
      // Null comparators throw inside getOverallMaxValue.
      myComparators = comparators;
      myMaxOverallCompValue = RegistratorUtil2.getOverallMaxValue(myComparators);
    }

    public virtual bool registerItem(Object[] registryValues, Object regItem)
    {
      // Registry values may be null and are stored as an empty array; the item must be given.
      if (regItem == null)
      {
        return false;
      }
      RegistratorUtil2.registerPair(
                                               myOrderedRegistry,
                                               registryValues,
                                               regItem,
                                               myComparators,
                                               myMaxOverallCompValue);
      return true;
    }

    /// <summary>
    /// Gets a collection of registered items using rules and priorities
    /// defined by the given input values.
    /// </summary>
    /// <param name="inputValues"></param>
    /// <param name="greatestPriority"></param>
    /// <returns></returns>
    public ICollection getRegistryItems(Object[] inputValues, bool greatestPriority)
    {
      return getRegistryObjects(inputValues, greatestPriority, true);
    }
    /// <summary>
    /// Gets a collection of registered pairs using rules and priorities
    /// defined by the given input values.
    /// </summary>
    /// <param name="inputValues"></param>
    /// <param name="greatestPriority"></param>
    /// <returns></returns>
    public ICollection getRegistryPairs(Object[] inputValues, bool greatestPriority)
    {
      return getRegistryObjects(inputValues, greatestPriority, false);
    }

    /// <summary>
    /// Gets a collection of registered items or pairs using rules and priorities
    /// defined by the given input values.
    /// </summary>
    /// <param name="inputValues"></param>
    /// <param name="greatestPriority"></param>
    /// <param name="onlyItems"></param>
    /// <returns></returns>
    protected virtual ICollection getRegistryObjects(Object[] inputValues,
                                                    bool greatestPriority,
                                                    bool onlyItems)
    {
      // Null or empty input returns null rather than an empty collection.
      ICollection result = RegistratorUtil2.getSingleObjects(
                                                      myOrderedRegistry,
                                                      inputValues,
                                                      myComparators,
                                                      myMaxOverallCompValue,
                                                      greatestPriority,
                                                      onlyItems);
      return result;
    }

    /// <summary>
    /// Gets a single registered item which has the highest priority
    /// using the specified input values.
    /// </summary>
    /// <param name="inputValues"></param>
    /// <param name="greatestPriority"></param>
    /// <returns></returns>
    public Object getRegistryItem(Object[] inputValues, bool greatestPriority)
    {
      return getRegistryObject(inputValues, greatestPriority, true);
    }

    /// <summary>
    /// Gets a single registered pair which has the highest priority
    /// using the specified input values.
    /// </summary>
    /// <param name="inputValues"></param>
    /// <param name="greatestPriority"></param>
    /// <returns></returns>
    public Object getRegistryPair(Object[] inputValues, bool greatestPriority)
    {
      return getRegistryObject(inputValues, greatestPriority, false);
    }

    /// <summary>
    /// Gets a single registered item or pair which has the highest priority
    /// using the specified input values.
    /// </summary>
    /// <param name="inputValues"></param>
    /// <param name="greatestPriority"></param>
    /// <returns></returns>
    protected virtual Object getRegistryObject(Object[] inputValues,
                                              bool greatestPriority,
                                              bool onlyItem)
    {
      Object result = RegistratorUtil2.getSingleObject(
                                                  myOrderedRegistry,
                                                  inputValues,
                                                  myComparators,
                                                  myMaxOverallCompValue,
                                                  onlyItem);
      return result;
    }
  }

}
