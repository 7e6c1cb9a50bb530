namespace Elrevia.Together.OpenAPI3.Model.Uml20.Together {
  
  /// <summary>
  /// Just like a Comment, but can be displayed, and be removed from diagrams, independently from its owner element
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass Note.  Unlike Model3-era proxy classes,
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
  public class Note {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "Note";
    
    /// <summary>
    /// The constructor holds no state; the only base type listed is the kernel Comment, reached
    /// through the nested generalizations class.
    /// </summary>
    public Note () {
    }
    
  
    /// <summary>
    /// Use this class to access generalized metatypes (base types) of this metatype.
    /// E.g. "generalizations.LeafElement" is the reference to the LeafElement metatype.
    /// </summary>
    public class generalizations {  
      /// <summary>
      /// Constant representing the Uml typed metatype Uml.Kernel


      /// </summary>
      public static readonly global::System.Type Comment = typeof( Elrevia.Together.OpenAPI3.Model.Uml.Kernel.Comment );
    }
  }
}
