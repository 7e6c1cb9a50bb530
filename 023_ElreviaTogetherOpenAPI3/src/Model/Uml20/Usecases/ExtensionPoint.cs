namespace Elrevia.Together.OpenAPI3.Model.Uml20.Usecases {
  
  /// <summary>
  /// Provides a behavioral feature which is commonly implemented by the children metatypes.
  /// 
  /// Describes an extension point Uml20-specific element of Together's use case diagram.
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass ExtensionPoint20.  Unlike Model3-era proxy classes,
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
  public class ExtensionPoint {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "ExtensionPoint20";
    
    public ExtensionPoint () {
    }
    
  
    /// <summary>
    /// Use this class to access generalized metatypes (base types) of this metatype.
    /// E.g. "generalizations.LeafElement" is the reference to the LeafElement metatype.
    /// </summary>
    public class generalizations {  
      /// <summary>
      /// Constant representing the Uml typed metatype Uml.Together


      /// </summary>
      public static readonly global::System.Type TogetherNode = typeof( Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode );
      /// <summary>
      /// Constant representing the Uml typed metatype Uml.Kernel


      /// </summary>
      public static readonly global::System.Type NamedElement = typeof( Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement );
    }
  }
}
