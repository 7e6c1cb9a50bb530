namespace Elrevia.Together.OpenAPI3.Model.Uml20.Together {
  
  /// <summary>
  /// Generic value for any kind of data a behavioral feature many need to execute or return.
  /// It extends the standard Parameter concept by adding backward compatibility support,
  /// so that projects created with versions of Together prior to 2006 can be loaded, and operation
  /// shapes created with Together 2005.x and Together 2006 for Developers will be rendered exactly as before.
  /// 
  /// The principle is that extending Parameter offers,
  /// through shared instances of this class, access to underlying data in Together 2005.x projects,
  /// despite the fact that Together uses completely different representations of Parameter in the respective versions.
  /// It is important for such extensions to reuse data encapsulated by Together itself that may be necessary
  /// for 3rd-party plugin to operate successfully.
  /// 
  /// 
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass mod_shapeParameter.  Unlike Model3-era proxy classes,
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
  public class BackwardCompatibleOperationParameter {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "mod_shapeParameter";
    
    /// <summary>
    /// METACLASS is "mod_shapeParameter" rather than a name derived from the class name, so lookups
    /// by metaclass name must use that string and not "BackwardCompatibleOperationParameter".
    /// </summary>
    public BackwardCompatibleOperationParameter () {
    }
    
  
    /// <summary>
    /// Use this class to access generalized metatypes (base types) of this metatype.
    /// E.g. "generalizations.LeafElement" is the reference to the LeafElement metatype.
    /// </summary>
    public class generalizations {  
      /// <summary>
      /// Constant representing the Uml20 metatype Parameter


      /// </summary>
      public static readonly global::System.Type Parameter = typeof( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Parameter );
    }
  }
}
