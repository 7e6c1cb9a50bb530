/*
 * Scores how a registered metaclass value matches an input value on a 0 to 2 scale, where MaxValue
 * equals the full-match score and reset keeps no state.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.InternalAPI.Registrator {
  /// <summary>
  ///  @nowarn
  /// </summary>
  public class MetaclassComparator : IValueComparator {
    public MetaclassComparator()
    {
    }

    /// <summary>
    /// The null check on the registered value comes first, so null against null scores 1, not 2;
    /// "Class" against "Class" scores 2, and a null input against a non-null value scores 0.
    /// </summary>
    public int compare(object regValue, object inputValue) {
      int ret = NOT_MATCH;

      if (regValue == null) {
        ret = BOTH_NULL;
      } else if (inputValue == null) {
        ret = NOT_MATCH;
      } else if (regValue.Equals(inputValue)) {
        ret = MATCH;
      }
  
      return ret;
    }
  
    public  int getMaxValue(object regValue) {
      if (regValue == null) {
        return BOTH_NULL;
      }
      
      return MATCH;
    }

    public string Type {
      get {return ValueComparatorType.METACLASS;}
    }

    public int MaxValue {
      get {return 2;}
    }

    public void reset(object inputValue) {
    }

    private static int MATCH = 2;
    private static int BOTH_NULL = 1;
    private static int NOT_MATCH = 0;
  }
}
