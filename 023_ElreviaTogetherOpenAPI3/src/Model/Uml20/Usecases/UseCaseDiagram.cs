namespace Elrevia.Together.OpenAPI3.Model.Uml20.Usecases {
  
  /// <summary>
  /// Describes a UML 2.0 diagram, which includes UseCase-, Actor-, and Extends-, Includes-, and ExtensionPoint-design aspects.
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass UseCaseDiagram20.  Unlike Model3-era proxy classes,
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
  public class UseCaseDiagram {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "UseCaseDiagram20";
    
    /// <summary>
    /// The constructor holds no state; the base types listed are DesignDiagram and UML20Element.
    /// </summary>
    public UseCaseDiagram () {
    }
    
  
    /// <summary>
    /// Use this class to access generalized metatypes (base types) of this metatype.
    /// E.g. "generalizations.LeafElement" is the reference to the LeafElement metatype.
    /// </summary>
    public class generalizations {  
      /// <summary>
      /// Constant representing the Uml typed metatype Uml.Together


      /// </summary>
      public static readonly global::System.Type DesignDiagram = typeof( Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram );
      /// <summary>
      /// Constant representing the Uml20.Together metatype UML20Element


      /// </summary>
      public static readonly global::System.Type UML20Element = typeof( Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element );
    }
  }
}
