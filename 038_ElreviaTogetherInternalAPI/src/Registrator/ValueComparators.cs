// This file contains several different implementations for comparators
// 
using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;


namespace Elrevia.Together.InternalAPI.Registrator
{
  public struct ValueComparatorType
  {
    /// <summary>
    /// Compared by reference in some places, so these shared field values should not be reassigned.
    /// </summary>
    public static String STRING = "String";
    public static String META_CATEGORY = "Meta_Category";
    public static String METACLASS = "Metaclass";
    public static String META_FIELDS = "Meta_Fields";
    public static String ELEMENT_PROPERTY = "Element_Property";
  }//e ValueComparatorType

  public struct ValueComparatorInputValue
  {
    /// <summary>
    /// Input marker for "any value": the comparators score it at their lowest positive level
    /// instead of rejecting.
    /// </summary>
    public static String SUITABLE = "*";
  }//e ValueComparatorInputValue

  /// <summary>
  /// This implementation of the IValueComparator interface deals with a simple
  /// <code>PropertyNameValues</code> register structure and an <code>Element</code>
  /// as input value.
  /// It allows a quantitative classification of elements based on user properties:
  /// e.g. certain properties can be associated with more importance than others,
  /// these can be put in a more reliable domain of application classification than others.
  /// The value of the register can be a <code>PropertyNameValues</code> instance having a name
  /// associated with a property and with its possible values. If the element has the specified
  /// property and the right value (a value different from the specified one means low reliability:
  /// people may forgot sometimes to add this property) a quantitative value is computed (the
  /// highest the value the higher the probability that the element comes from the domain of the
  /// considered property/value). The rule for user properties is: the more properties and reliable
  /// properties we are sure to find it, the higher the probability of domain belonging.
  /// </summary>
  public class ElementPropertyComparator : IValueComparator
  {

    /// <summary>
    /// This field is meant to create a kind of mapping between the element and
    /// the values of each of its properties. So far in use only for quicker access for
    /// elements having multiple application domain entries (many to many&  from
    /// Business object model). If this practice is used too often the Hashtable should
    /// be stored in an ApplicationData/Extension.
    /// </summary>
    private Hashtable cache = new Hashtable();

    //#[ignore]
    private static int max = 3;
    //#[ignore]
    private static int stopMax = 2;
    //#[ignore]
    private static int min = 1;
    //#[ignore]
    private static int stopMin = 0;

    //#[ignore]
    public int compare(Object regValue, Object inputValue)
    {
      // The result ladder is 0 rejects the pair, 1 for no registry value or the wildcard input, 2
      // when an OR-list value is found, and 3 otherwise.
      int result = stopMin;
      PropertyNameValues propValues = regValue as PropertyNameValues;
      if (regValue == null)
      {
        result = min;
      }
      else if (propValues == null || propValues.Name == null)
      {
        result = stopMin;
      }
      else if (inputValue == null)
      {
        result = stopMin;
      }
      else if (inputValue is String &&
        ValueComparatorInputValue.SUITABLE == (String)inputValue)
      {
        result = min;
      }
      else
      {
        // A non-Element input becomes null here, and the cast below throws; the catch turns that
        // into a rejection.
        Element el = inputValue as Element;
        try
        {
          ICollection propertyValues = null;

          // Property lookups are cached per element and property name until reset is called with
          // that element.
          Hashtable tableInfo = cache[el] as Hashtable;
          if (tableInfo != null)
          {
            propertyValues = tableInfo[propValues.Name] as ICollection;
          }
          else
          {
            tableInfo = new Hashtable();
            cache[el] = tableInfo;
          }
          if (propertyValues == null)
          {

            propertyValues = el.properties(propValues.Name).Collection; // this is not returning only one element... so it should return a collection
            tableInfo[propValues.Name] = propertyValues;
          }

          if (propertyValues == null || propertyValues.Count == 0)
          {
            return stopMin;
          }

          // Reached with no value hit in OR mode, or with every value found in AND mode; both
          // leave the maximum of 3.
          result = max;

          foreach (String val in propValues.Values)
          {
            bool found = false;
            foreach (Property property in propertyValues)
            {
              // Each registry value is checked against every property instance. In AND mode a
              // value that no property instance holds rejects the pair.
              found = found || val.Equals(property.getValue());
              if (!propValues.IsANDUnion)
              {//this the union operator
                if (found)
                {
                  return stopMax;
                }
              }
            }
            if (propValues.IsANDUnion && !found)
            {
              return stopMin;
            }

          }

        }
        catch
        {
          result = stopMin;
        }
      }
      return result;
    }//e int compare(Object, Object)

    //#[ignore]
    public int getMaxValue(Object regValue)
    {
      // No registry value means the comparator can add at most 1.
      if (regValue == null)
      {
        return min;
      }
      return max;
    }
    //#[ignore]
    public String Type
    {
      get
      {
        return ValueComparatorType.ELEMENT_PROPERTY;
      }
    }
    //#[ignore]
    public int MaxValue
    {
      get
      {
        return max;
      }
    }
    public void reset(Object inputValue)
    {
      if (inputValue != null)
      {
        // Drops the cached properties for this element so the next lookup reads them again.
        cache.Remove(inputValue);
      }
    }
  }//e ElementPropertyComparator

  /// <summary>
  /// This nested metaclass is constructed from a String reg value (representing a metaclass &
  /// the input value being a String representing a metafield
  /// </summary>
  public class MetaFieldsComparator : IValueComparator
  {

    //#[ignore]
    private static int max = 4;
    /// <summary>
    /// If reg. value is metaclass and one of the input value is a metafield belonging to
    /// that metaclass, return stopMax.
    /// </summary>
    private static int stopMax = 3;
    /// <summary>
    /// If reg. value is metafamily, input value is metafield & they are
    /// part of the same category
    /// </summary>
    private static int stopMed = 2;
    /// <summary>
    /// If reg. value is metaclass or metafield & input value contain part of these
    /// strings mean that this item is less important.
    /// </summary>
    private static int stopMin = 1;
    private static int stopZero = 0;
    private Model model;

    //#[ignore]
    public int compare(Object regValue, Object inputValue)
    {
      // Ladder: 4 exact match, 3 type of the input field, 2 its family, 1 wildcard or no registry
      // value, 0 rejects the pair.
      int result = stopZero;
      if (regValue == null)
      {
        result = stopMin;
      }
      else if (inputValue == null)
      {
        result = stopZero;
      }
      else if (ValueComparatorInputValue.SUITABLE.Equals(inputValue))
      {
        result = stopMin;
      }
      else if (regValue.Equals(inputValue))
      {
        result = max;
      }
      else
      {
        // A non-string input throws an InvalidCastException here; nothing in this method catches
        // it.
        MetaInfo info = Model.getMetaInfo((String)inputValue);
        if (info != null)
        {
          if (regValue.Equals(info.TheMetaType))
          {
            result = stopMax;
          }
          else if (regValue.Equals(info.TheMetaFamily))
          {
            result = stopMed;
          }
        }
      }

      return result;
    }

    //#[ignore]
    public int getMaxValue(Object regValue)
    {
      if (regValue == null)
      {
        return stopMin;
      }
      return max;
    }
    //#[ignore]
    public String Type
    {
      get
      {
        return ValueComparatorType.META_FIELDS;
      }
    }
    //#[ignore]
    public int MaxValue
    {
      get
      {
        return max;
      }
    }

    //#[ignore]
    private Model Model
    {
      get
      {
        if (model == null)
        {
          model = ModelAccess.getInstance();
        }
        return model;
      }
    }

    public void reset(Object inputValue)
    {
      // Drops the cached model, so the next compare fetches the current one.
      model = null;
    }

  }//e class MetaFieldsComparator

  public class MetaFieldsComparator2 : IValueComparator
  {

    //#[ignore]
    private static int max = 4;
    //#[ignore]
    private static int stopMax = 3;
    //#[ignore]
    private static int stopMed = 2;
    //#[ignore]
    private static int stopMin = 1;
    //#[ignore]
    private static int stopZero = 0;

    //#[ignore]
    public int compare(Object regValue, Object inputValue)
    {
      int result = stopZero;
      if (regValue == null)
      {
        result = stopMin;
      }
      else if (inputValue == null)
      {
        result = stopZero;
      }
      else if (ValueComparatorInputValue.SUITABLE.Equals(inputValue))
      {
        result = stopMin;
      }
      else
      {
        // Unlike MetaFieldsComparator, the input must already be a MetaInfo; a string that is not
        // "*" throws on the cast.
        MetaInfo info = (MetaInfo)inputValue;
        if (regValue.Equals(info.TheRegistrationClass))
        {
          result = max;
        }
        else
          if (regValue.Equals(info.TheMetaType))
        {
          result = stopMax;
        }
        else if (regValue.Equals(info.TheMetaFamily))
        {
          result = stopMed;
        }
      }
      return result;
    }

    //#[ignore]
    public int getMaxValue(Object regValue)
    {
      if (regValue == null)
      {
        return stopMin;
      }
      return max;
    }
    //#[ignore]
    public String Type
    {
      get
      {
        return ValueComparatorType.META_FIELDS;
      }
    }
    //#[ignore]
    public int MaxValue
    {
      get
      {
        return max;
      }
    }

    public void reset(Object inputValue)
    {
    }

  }//e MetaFieldsComparator2

  /// <summary>
  /// This filter method compares elements using a meta info and tries to compare whether one of the meta info elements (representing an element) points to the same meta field.
  /// If a meta info was found in the comparator element then maximum falue is returned.
  /// </summary>
  public class MetaAndCategoryComparator : IValueComparator
  {
    private static int max = 5;
    private static int stopMax = 4;

    private static int stopMed1 = 3;
    private static int stopMed2 = 2;
    private static int stopMin = 1;
    private static int stopZero = 0;

    private Model model;

    //#[ignore]
    public int compare(Object regValue, Object inputValue)
    {
      // Ladder: 5 exact, 4 type, 3 family, 2 category, 1 wildcard or no registry value, 0 reject.
      int result = stopZero;
      if (regValue == null)
      {
        result = stopMin;
      }
      else if (inputValue == null)
      {
        result = stopZero;
      }
      else if (ValueComparatorInputValue.SUITABLE.Equals(inputValue))
      {
        result = stopMin;
      }
      else if (regValue.Equals(inputValue))
      {
        result = max;
      }
      else
      {
        MetaInfo info = Model.getMetaInfo((String)inputValue);
        if (info != null)
        {
          if (regValue.Equals(info.TheMetaType))
          {
            result = stopMax;
          }
          else if (regValue.Equals(info.TheMetaFamily))
          {
            result = stopMed1;
          }
          else if (regValue.Equals(info.TheMetaCategory))
          {
            result = stopMed2;
          }
        }
      }
      return result;
    }

    //#[ignore]
    public int getMaxValue(Object regValue)
    {
      if (regValue == null)
      {
        return stopMin;
      }
      // A category value can reach only 2, so its maximum is reported as 2 rather than 5.
      if (MetaCategory.IsMetaCategory((String)regValue))
      {
        return stopMed2;
      }
      return max;
    }
    //#[ignore]
    public String Type
    {
      get
      {
        return ValueComparatorType.META_CATEGORY;
      }
    }
    //#[ignore]
    public int MaxValue
    {
      get
      {
        return max;
      }
    }

    public void reset(Object inputValue)
    {
      model = null;
    }

    /// <summary>
    /// gets an instance of Model
    /// </summary>
    /// <returns></returns>
    //#[ignore]
    private Model Model
    {
      get
      {
        if (model == null)
        {
          model = ModelAccess.getInstance();
        }
        return model;
      }
    }


  }//e MetaAndCategoryComparator

  /// <summary>
  /// Same ladder as MetaAndCategoryComparator, but the input is a MetaInfo and an exact match is
  /// tested against its registration class.
  /// </summary>
  public class MetaAndCategoryComparator2 : IValueComparator
  {
    private static int max = 5;
    private static int stopMax = 4;
    private static int stopMed1 = 3;
    private static int stopMed2 = 2;
    private static int stopMin = 1;
    private static int stopZero = 0;

    //#[ignore]
    public int compare(Object regValue, Object inputValue)
    {
      int result = stopZero;
      if (regValue == null)
      {
        result = stopMin;
      }
      else if (inputValue == null)
      {
        result = stopZero;
      }
      else if (ValueComparatorInputValue.SUITABLE.Equals(inputValue))
      {
        result = stopMin;
      }
      else
      {
        MetaInfo info = (MetaInfo)inputValue;
        if (regValue.Equals(info.TheRegistrationClass))
        {
          result = max;
        }
        else
          if (regValue.Equals(info.TheMetaType))
        {
          result = stopMax;
        }
        else if (regValue.Equals(info.TheMetaFamily))
        {
          result = stopMed1;
        }
        else if (regValue.Equals(info.TheMetaCategory))
        {
          result = stopMed2;
        }
      }
      return result;
    }

    //#[ignore]
    public int getMaxValue(Object regValue)
    {
      if (regValue == null)
      {
        return stopMin;
      }
      if (MetaCategory.IsMetaCategory((String)regValue))
      {
        return stopMed2;
      }
      return max;
    }
    //#[ignore]
    public String Type
    {
      get
      {
        return ValueComparatorType.META_CATEGORY;
      }
    }
    //#[ignore]
    public int MaxValue
    {
      get
      {
        return max;
      }
    }

    public void reset(Object inputValue)
    {
    }
  }//e MetaAndCategoryComparator2

  /// <summary>
  /// Accessor class for predefined value comparators
  /// </summary>
  public class ValueComparatorAccess
  {
    /// <summary>
    /// Each accessor returns one shared instance per process, so a cache held by a comparator is
    /// shared by every registrator using it. The lazy initialisation is not locked.
    /// </summary>
    private static IValueComparator stringCompare;
    private static IValueComparator metaAndCateg;
    private static IValueComparator metaFieldsCompare;
    private static IValueComparator metaAndCateg2;
    private static IValueComparator metaFieldsCompare2;
    private static IValueComparator elementPropertyCompare;

    /// <summary>
    /// short hand method to access a default string comparator
    /// </summary>
    /// <returns></returns>
    //#[ignore]
    public static IValueComparator getStringComparator()
    {
      if (stringCompare == null)
      {
        stringCompare = new StringComparator();
      }
      return stringCompare;
    }

    //#[ignore]
    public static IValueComparator getMetaAndCategoryComparator()
    {
      if (metaAndCateg == null)
      {
        metaAndCateg = new MetaAndCategoryComparator();
      }
      return metaAndCateg;
    }
    //#[ignore]
    public static IValueComparator getMetaAndCategoryComparator2()
    {
      if (metaAndCateg2 == null)
      {
        metaAndCateg2 = new MetaAndCategoryComparator2();
      }
      return metaAndCateg2;
    }
    /// <summary>
    /// short hand method to access a meta field comparator
    /// </summary>
    /// <returns></returns>
    //#[ignore]
    public static IValueComparator getMetaFieldComparator()
    {
      if (metaFieldsCompare == null)
      {
        metaFieldsCompare = new MetaFieldsComparator();
      }
      return metaFieldsCompare;
    }
    /// <summary>
    /// short hand method to access a meta field comparator
    /// </summary>
    /// <returns></returns>
    //#[ignore]
    public static IValueComparator getMetaFieldComparator2()
    {
      if (metaFieldsCompare2 == null)
      {
        metaFieldsCompare2 = new MetaFieldsComparator2();
      }
      return metaFieldsCompare2;
    }

    /// <summary>
    /// short hand method: filter based on element properties
    /// </summary>
    /// <returns> ElementPropertyComparator </returns>
    //#[ignore]
    public static IValueComparator getElementPropertyComparator()
    {
      if (elementPropertyCompare == null)
      {
        elementPropertyCompare = new ElementPropertyComparator();
      }
      return elementPropertyCompare;
    }
  }//e class ValueComparatorAccess
}
