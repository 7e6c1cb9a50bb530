namespace Elrevia.Together.OpenAPI3.Model.Uml20.Usecases {
  
  /// <summary>
  /// Represents a user of a system under design. People, other software, and hardware a system interacts
  /// with can play the actor role. Although it is possible to specify a semantic for the synchronous use of an actor,
  /// in most cases this is not what is actually intended.
  /// The actor interacts with the system by exchanging messages with it.
  /// The content of these messages is defined in terms of the use cases the actor participates in.
  /// 
  /// Describes an actor Uml20-specific element of Together's 'usecase' diagram.
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass Actor20.  Unlike Model3-era proxy classes,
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
  public class Actor {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "Actor20";
    
    /// <summary>
    /// The constructor holds no state; METACLASS is "Actor20", and both NamedElement and
    /// UseCaseClassifier are listed as base types.
    /// </summary>
    public Actor () {
    }
    
  
    /// <summary>
    /// Use this class to access generalized metatypes (base types) of this metatype.
    /// E.g. "generalizations.LeafElement" is the reference to the LeafElement metatype.
    /// </summary>
    public class generalizations {  
      /// <summary>
      /// Constant representing the Uml typed metatype Uml.Kernel


      /// </summary>
      public static readonly global::System.Type NamedElement = typeof( Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement );
      /// <summary>
      /// Constant representing the Uml20.Usecases metatype UseCaseClassifier20


      /// </summary>
      public static readonly global::System.Type UseCaseClassifier = typeof( Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.UseCaseClassifier );
    }
  }
}
