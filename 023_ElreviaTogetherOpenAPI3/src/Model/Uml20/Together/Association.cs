namespace Elrevia.Together.OpenAPI3.Model.Uml20.Together {
  
  /// <summary>
  /// Describes a Together-specific link of Uml 2.0, whose ends are Use Cases, Classes, and Interfaces.
  /// The link can be used only in use case diagrams; it cannot be created in class diagrams.
  /// Association in use case diagrams corresponds to Together "regular link".
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass Association20.  Unlike Model3-era proxy classes,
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
  public class Association {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "Association20";
    
    /// <summary>
    /// The constructor holds no state; the metatype is described only through the static METACLASS
    /// constant and the nested generalizations class, so an instance carries nothing a caller can
    /// read.
    /// </summary>
    public Association () {
    }
    
  
    /// <summary>
    /// Use this class to access generalized metatypes (base types) of this metatype.
    /// E.g. "generalizations.LeafElement" is the reference to the LeafElement metatype.
    /// </summary>
    public class generalizations {  
      /// <summary>
      /// Constant representing the Uml typed metatype Uml.Together


      /// </summary>
      public static readonly global::System.Type BinaryLink = typeof( Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink );
      /// <summary>
      /// Constant representing the Uml typed metatype Uml20.Together


      /// </summary>
      public static readonly global::System.Type UML20Element = typeof( Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element );
    }
  }
}
