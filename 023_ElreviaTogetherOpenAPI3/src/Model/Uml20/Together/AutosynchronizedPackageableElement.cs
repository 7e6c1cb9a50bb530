namespace Elrevia.Together.OpenAPI3.Model.Uml20.Together {
  
  /// <summary>
  /// Provider of automatic synchronization of a Uml2.0 element with the Together tree.
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass AutosynchronizedPackageableElement.  Unlike Model3-era proxy classes,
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
  public class AutosynchronizedPackageableElement {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "AutosynchronizedPackageableElement";
    
    /// <summary>
    /// The constructor holds no state; METACLASS and the nested properties and generalizations
    /// classes are all static and answer questions about the metatype, not about an instance.
    /// </summary>
    public AutosynchronizedPackageableElement () {
    }
    
  
    /// <summary>
    /// Use this class to access properties (attributes, references, aggregations, and associations) of this metatype.
    /// E.g. "properties.body" is the metatype info slot for a property named "body".
    /// (Everything is static here because we need only dynamic metatype info, which does not depend on metatype instances.
    /// For example, referring to EOperation.properties.parameters.getQualifier() instead of methodInstance.getParameters().getQualifier()
    /// is a clear design decision, even to obtain pure metatype info. It reflects the dynamic nature of the qualifier: its value is
    /// determined at runtime by modeling, and it is not an inherent and unspecialized property of all operation parameters.
    /// In applications based on an object model (e.g. the model views of a modeling tool), we say, e.g., MEthod.body
    /// instead of Method.properties.body).
    /// </summary>
    public class properties {
    }
  
    /// <summary>
    /// Use this class to access generalized metatypes (base types) of this metatype.
    /// E.g. "generalizations.LeafElement" is the reference to the LeafElement metatype.
    /// </summary>
    public class generalizations {  
      /// <summary>
      /// Constant representing the Uml typed metatype Uml.Kernel


      /// </summary>
      public static readonly global::System.Type PackageableElement = typeof( Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement );
    }
  }
}
