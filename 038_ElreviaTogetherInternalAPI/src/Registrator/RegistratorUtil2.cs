using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Registrator
{

  public abstract class RegistratorUtil2
  {

    private static readonly IValueComparator[] EMPTY_COMPARATORS = new IValueComparator[0];

    /// <summary>
    /// The result is at least 0; an empty array gives 0, which makes the weight base 1.
    /// </summary>
    internal static int getOverallMaxValue(IValueComparator[] comparators)
    {
      int result = 0;
      for (int i = 0; i < comparators.Length; i++)
      {
        IValueComparator comparator = comparators[i];
        int compMax = comparator.MaxValue;
        if (compMax > result)
        {
          result = compMax;
        }
      }//e for

      return result;
    }//e getOverallMaxValue

    /// <summary>
    /// Computes a sum of the weights of the nonzero similarity values.
    /// </summary>
    /// <param name="comparators"> </param>
    /// <param name="regValues"> </param>
    /// <param name="ownerValuesNum"> </param>
    /// <returns> sum as double</returns>
    internal static double getOverallWeight(IValueComparator[] comparators, Object[] regValues, int ownerValuesNum)
    {
      double overallWeight = 0;


      // Not called by the shown registrators. With no comparators every pair gets weight 1.
      if (comparators == null)
      {
        overallWeight = 1;
      }
      else
      {
        bool regValuesStarted = false;
        int maxVal = 0;
        for (int i = 0; i < comparators.Length; i++)
        {
          if (regValuesStarted)
          {
            maxVal = comparators[i].MaxValue;
          }
          else
          {
            // Per-value maxima are used up to and including the first non-null registry value;
            // after that the comparator's overall MaxValue is used.
            Object regValue = (regValues.Length > i) ? regValues[i] : null;
            maxVal = comparators[i].getMaxValue(regValue);
            regValuesStarted = (regValue != null);
          }
          // Treated as digits in base ownerValuesNum+1, earlier comparators weigh more; with a
          // base of 6 and two comparators, the weights are 36 and 6.
          overallWeight += maxVal * Math.Pow(ownerValuesNum + 1, comparators.Length - i);
        }//e for
      }
      return overallWeight;
    }//e getOverallWeight

    /// <summary>
    /// registers a new (values, item) pair in the given item list <br/>
    /// </summary>
    /// <param name="itemList">Collection of (value, item) pairs, which are registered for some key</param>
    /// <param name="regValues">array of objects; comparison "static - static" only</param>
    /// <param name="regItem"></param>
    /// <param name="comparators">set of rules to compare regValues,
    /// can contain <code>null</code>,
    /// only <code>regValues[i]-comparators[i]</code>-combinations are examined </param>
    /// <param name="ownerValuesNum">Maximum value</param>
    /// <returns>
    /// <code>True</code>, if registration was successful,
    /// <code>false</code> otherwise.
    /// </returns>
    internal static bool registerPair(ArrayList itemList, Object[] regValues, Object regItem, IValueComparator[] comparators, int ownerValuesNum)
    {
      bool result = true;
      try
      {
        // Null values are stored as an empty array, so later scoring can read Length without a
        // null check.
        Object[] arrayItems = (regValues == null) ? new Object[] { } : regValues;
        itemList.Add(new RegistryPair(arrayItems, regItem));
      }
      catch (Exception e)
      {
        // Calling ToString on regItem assumes callers pass non-null; all shown callers check that
        // first.
        Elrevia.Together.InternalAPI.Diagnostics.DebugMonitor.Trace("RegistratorUtil", "EXCEPTION!", "Item wasn't registered : " + regItem.ToString());
        Elrevia.Together.InternalAPI.Diagnostics.DebugMonitor.TraceException("RegistratorUtil", e);
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Compares the (value, item) pairs of the <code>itemList</code> to the given
    /// <code>inputValues</code>.
    /// Collects all items
    /// which have equal or lower priorities than the given
    /// <code>inputValues</code> using the given set of
    /// <code>comparators</code>.
    /// </summary>
    /// <param name="itemList">collection of (value,item) pairs </param>
    /// <param name="inputValues">may be <code>null</code>
    /// (returns <code>null</code> as result)</param>
    /// <param name="comparators">set of rules to compare values arrives at
    /// any step</param>
    /// <param name="ownerValuesNum"></param>
    /// <param name="greatestPriority"></param>
    /// <param name="onlyItems"></param>
    /// <returns></returns>
    internal static ICollection getSingleObjects(ArrayList itemList,
      Object[] inputValues, IValueComparator[] comparators, int ownerValuesNum,
      bool greatestPriority, bool onlyItems)
    {
      // Empty or null input matches nothing, even a lone pair registered without values.
      if (inputValues == null || inputValues.Length == 0)
      {
        return null;
      }
      if (comparators == null)
      {
        // With no comparators every pair scores 0 and is dropped, unless it is the single
        // value-less entry.
        comparators = EMPTY_COMPARATORS;
      }
      Elrevia.Together.InternalAPI.Util.LinkedHashtable signs = new Elrevia.Together.InternalAPI.Util.LinkedHashtable();
      double overallWeight = 0;
      int size = itemList.Count;
      foreach (RegistryPair pair in itemList)
      {
        Object[] regValues = pair.RegistryValues;
        double weight = 0;
        // A list of exactly one pair with no registry values always matches with weight 1,
        // whatever the input.
        if (size == 1 && regValues.Length == 0)
        {
          weight = 1;
        }
        else
        {
          for (int i = 0; i < comparators.Length; i++)
          {
            Object regValue = (regValues.Length > i) ? regValues[i] : null;
            Object inputValue = (inputValues.Length > i) ? inputValues[i] : null;
            // Missing positions on either side are compared as null, so shorter arrays still use
            // all comparators.
            int compareResult = comparators[i].compare(regValue, inputValue);
            // A zero from any comparator rejects the whole pair, no matter how well the other
            // positions matched.
            if (compareResult == 0)
            {
              weight = 0;
              break; // go to next pair
            }
            // Example with max 5 (base 6) and two comparators: results 4 and 1 give 4*36+1*6 =
            // 150. A lower earlier result can never be outweighed by later ones.
            weight += compareResult * Math.Pow(ownerValuesNum + 1, comparators.Length - i);
          }//e  for
        }

        if (weight > 0)
        {
          Object sign = null;
          if (onlyItems)
          {
            sign = pair.RegistryItem;
          }
          else
          {
            // Each pair gets a new wrapper, so with onlyItems false the keys of signs are never
            // duplicates of one another.
            sign = new RegistryPairExt(pair);
            ((RegistryPairExt)sign).setWeight(weight);
          }

          if (!greatestPriority)
          {
            if (!signs.ContainsKey(sign))
            {
              signs.Add(sign, weight);
            }
            else
            {
              // Casting the stored weight to int truncates it before comparing; weights here are
              // whole numbers, so the comparison stays exact.
              int max = (int)((double)signs[sign]);
              if (weight > max)
              {
                signs[sign] = weight;
              }
            }
          }
          else if (weight > overallWeight) // only if there are new matching items ... signs was cleared
          {
            overallWeight = weight;
            signs.Clear();
            signs.Add(sign, null);
          }
          else if (weight == overallWeight && !signs.ContainsKey(sign))
          {
            signs.Add(sign, null);
          }
        }
      }//e foreach
      ICollection result = null;
      if (greatestPriority)
      {
        // Equal-weight ties come back in the order they were first seen in the list.
        result = signs.Keys;
      }
      else
      {
        result = getSortedItems(signs);
      }

      // Comparators may cache per input value; each input value is passed to reset after scoring
      // so those caches do not persist past this lookup.
      resetValueComparators(comparators, inputValues);

      return result;
    }//e method getSingleObjects

    /// <summary>
    /// Compares the (value, item) pairs of the <code>itemList</code> to the given
    /// <code>inputValues</code>.
    /// Gets all items
    /// which have equal priorities.
    /// </summary>
    /// <param name="itemList">collection of (value,item) pairs to be searched </param>
    /// <param name="inputValues">may be <code>null</code>
    /// (returns <code>null</code> as result)</param>
    /// <param name="comparators">set of rules to compare values arrives at
    /// any step</param>
    /// <param name="ownerValuesNum"></param>
    /// <param name="onlyItems"></param>
    /// <returns></returns>
    internal static Object getSingleObject(ArrayList itemList, Object[] inputValues,
                                        IValueComparator[] comparators,
                                        int ownerValuesNum, bool onlyItems)
    {
      if (inputValues == null || inputValues.Length == 0)
      {
        return null;
      }
      Object result = null;
      double maxWeight = 0;
      double weight = 0;

      int size = itemList.Count;

      // For each item in the list compute the weight i.e. the registration degree
      // respectively to the input values.
      foreach (RegistryPair pair in itemList)
      {
        Object[] regValues = pair.RegistryValues;
        weight = 0;
        // Only one element in the list and the list has no registry values ... fits very well
        // Registration key is one -> resolve
        if (size == 1 && regValues.Length == 0)
        {
          weight = 1;
        }
        else
        {
          for (int i = 0; i < comparators.Length; i++)
          {
            Object regValue = (regValues.Length > i) ? regValues[i] : null;
            Object inputValue = (inputValues.Length > i) ? inputValues[i] : null;
            int compareResult = comparators[i].compare(regValue, inputValue);
            if (compareResult == 0)
            {
              weight = 0;
              break;
            }
            weight += compareResult * Math.Pow(ownerValuesNum + 1, comparators.Length - i);
          }//e for
        }

        // Strictly greater, so among equal weights the first registered pair wins.
        if (weight > 0 && weight > maxWeight)
        {
          if (onlyItems)
          {
            result = pair.RegistryItem;
          }
          else
          {
            result = new RegistryPairExt(pair);
            ((RegistryPairExt)result).setWeight(weight);
          }

          maxWeight = weight;
        }
      }//e for
      // Same cache reset as the collection search, run after scoring.
      resetValueComparators(comparators, inputValues);
      return result;
    }//e method getSingleObject

    /// <summary>
    /// Sorts an input collection using the included weight.
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    private static ICollection getSortedItems(Elrevia.Together.InternalAPI.Util.LinkedHashtable input)
    {
      ArrayList result = new ArrayList(input.Keys);
      // The sort is stable and the table is ordered by insertion, so equal weights keep their
      // registration order.
      Elrevia.Together.InternalAPI.Util.SortUtility.StableSort(result, new WeightComparer(input));
      return result;
    }//e getSortedItems

    private static void resetValueComparators(IValueComparator[] comparators, Object[] registryKeys)
    {
      for (int i = 0; i < comparators.Length; i++)
      {
        try
        {
          Object regKey = (registryKeys.Length > i) ? registryKeys[i] : null;
          if (regKey != null)
          {
            comparators[i].reset(regKey);
          }
        }
        catch (Exception e)
        {
          Elrevia.Together.InternalAPI.Diagnostics.DebugMonitor.TraceException("RegistratorUtil.resetComparators() FAILED", e);
        }
      }
    }

    /// <summary>
    /// Sorts the objects (weighted key set of the passed table)
    /// of the passed table (keeps the original table intact) and returns a collection of the
    /// sorted items.
    /// </summary>
    private class WeightComparer : IComparer
    {

      private Elrevia.Together.InternalAPI.Util.LinkedHashtable m_table;
      public WeightComparer(Elrevia.Together.InternalAPI.Util.LinkedHashtable table)
      {
        m_table = table;
      }

      public int Compare(Object x, Object y)
      {
        // Every value must be a boxed double; the greatest-priority path stores null and must not
        // be sorted.
        double weight1 = (double)m_table[x]; // weight is stored as the value, to the key (which is in fact the item)
        double weight2 = (double)m_table[y];
        // Negated so that higher weights come first.
        return -weight1.CompareTo(weight2);
      }

    }
  }
}
