namespace Elrevia.Together.OpenAPI3.Model.Uml20.Together {
  
  /// <summary>
  /// Together-specific representation of a link between a class and an association class in a class diagram.
  /// This link is a helper to mediate the link between the class and the association class.
  /// Its end points are a ClassDesignAspect or an InterfaceDesignAspect, and an AssociationClassDesignAspect.
  /// Whenever the association class is removed from a diagram, the link will be removed too.
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass AssociationDesignAspect.  Unlike Model3-era proxy classes,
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
  public class AssociationDesignAspect {
    
    /// <summary>
    /// This class declares no METACLASS constant of its own; its only shown base type is
    /// Association, reached through the nested generalizations class, and the nested properties
    /// class is empty.
    /// </summary>
    public AssociationDesignAspect () {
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
      /// Constant representing the Uml20.Together metatype Association20


      /// </summary>
      public static readonly global::System.Type Association = typeof( Elrevia.Together.OpenAPI3.Model.Uml20.Together.Association );
    }
  }
}
