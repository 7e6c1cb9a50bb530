/*
 * Holds constraint name constants and a lookup that finds a Constraint child of an entity by its
 * $name. The constraint property factories use it to read and write those constraints.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories {
  public abstract class ConditionConstraintUtils {

    private ConditionConstraintUtils() {
    }

    public const string PRECONDITION = "precondition";
    public const string POSTCONDITION = "postcondition";
    public const string LOCAL_PRECONDITION = "localPrecondition";
    public const string LOCAL_POSTCONDITION = "localPostcondition";
    public const string OWNEDRULE = "ownedRuleAggregation";
    public const string GUARD = "guard";
    public const string STATE_INVARIANT = "State Invariant";

    /// <summary>
    /// Scans the direct children of parent in order and returns the first with metaclass
    /// "Constraint" whose $name equals name. A null name matches any constraint, and no match
    /// returns null. parent must not be null, since childEntities is called on it.
    /// </summary>
    public static Entity FindConstraint(Entity parent, string name) {
      Entity constraint = null;
      EntityEnumeration childEntities = parent.childEntities();
      while(childEntities.hasMoreElements()) {
        Entity child = childEntities.next();
        if(child.getUniqueName().getMetaclass() == "Constraint") {
          // C# == on strings compares values, so names match by content, with case counting.
          if(name == null || (((PropertyMap)child).getPropertyValue("$name") == name)) {
            constraint = child;
            break;
          }
        }
      }
      return constraint;
    }
  }
}
