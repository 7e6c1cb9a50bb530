namespace Elrevia.Together.OpenAPI3.Model.Uml20.Together {
  
  /// <summary>
  /// Root for all Uml2.0-specific Together model elements (metatypes with const(METACLASS) method).
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass UML20Element.  Unlike Model3-era proxy classes,
  /// this proxy class does not define any methods; in order to access the properties defined by this class, the underlying
  /// properties must be accessed as dynamic attributes.
  /// 
  /// For example, if you need to access 'name' attribute in your plug-in code, do this:
  /// 
  ///   Attribute nameAtt = AttributeEncapsulation.unwrap( Utilities.getProperty("new value for 'name'") );
  ///   if ( nameAtt != Utilities.getPropertyAsString("new value for 'name'") )
  ///     Utilities.setProperty(element, "name", nameAtt);
  /// 
  /// @metatype
  /// 
  /// </summary>
  public class UML20Element {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "UML20Element";
    
    /// <summary>
    /// The constructor holds no state; the only base type listed is the kernel Element, reached
    /// through the nested generalizations class.
    /// </summary>
    public UML20Element () {
    }
    
  
    /// <summary>
    /// Use this class to access generalized metatypes (base types) of this metatype.
    /// E.g. "generalizations.LeafElement" is the reference to the LeafElement metatype.
    /// </summary>
    public class generalizations {  
      /// <summary>
      /// Constant representing the Uml typed metatype Uml.Kernel


      /// </summary>
      public static readonly global::System.Type Element = typeof( Elrevia.Together.OpenAPI3.Model.Uml.Kernel.Element );
    }
  }
}
