namespace Elrevia.Together.OpenAPI3.Model.Uml20.Usecases {
  
  /// <summary>
  /// Describes a use case Uml20-specific element of Together's 'usecase' diagram.
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass UseCase20.  Unlike Model3-era proxy classes,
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
  public class UseCase {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "UseCase20";
    
    /// <summary>
    /// The constructor holds no state; the three aggregation descriptors are static.
    /// </summary>
    public UseCase () {
    }
    
        /// <summary>
        /// The first argument is a metaclass name and must match the METACLASS constant of the
        /// aggregated type, here ExtensionPoint.METACLASS, which is "ExtensionPoint20".
        /// </summary>
        private class EXTENSIONPOINTAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData {
            internal EXTENSIONPOINTAggregationData()
            : base("ExtensionPoint20", "extensionPoint"){
            }
        }
        /// <summary>
        /// "Include20" must match Include.METACLASS; if it is renamed in one place only, the
        /// aggregation will no longer find its contained items.
        /// </summary>
        private class INCLUDEAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData {
            internal INCLUDEAggregationData()
            : base("Include20", "include"){
            }
        }
        /// <summary>
        /// "Extend20" must match Extend.METACLASS for the same reason.
        /// </summary>
        private class EXTENDAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData {
            internal EXTENDAggregationData()
            : base("Extend20", "extend"){
            }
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
    public class aggregations {
      /// <summary>
      /// Aggregation named 'extensionPoint' with local name composite composing extensionPoints of a use case.
      /// </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData EXTENSION_POINT = new Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.UseCase.EXTENSIONPOINTAggregationData();
      /// <summary>
      /// Aggregation named 'include' with local name composite aggregating includes containers,
      /// which relate the 'addition' use cases to this use case through the 'include' composite.
      /// Thus, the full path is 'includingCase->include' mediated by the include container.
      /// </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData INCLUDE = new Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.UseCase.INCLUDEAggregationData();
      /// <summary>
      /// Aggregation named 'extend' with local name composite aggregating extends containers,
      /// which relate the 'extension' use cases to this use case through the 'extendedCase' composite.
      /// Thus, the full path is 'extension(use case)->extend' mediated by the extend container.
      /// </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData EXTEND = new Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.UseCase.EXTENDAggregationData();
    }
  
    /// <summary>
    /// Use this class to access associations of this metatype.
    /// </summary>
    public class associations {
    }
  
    /// <summary>
    /// Use this class to access generalized metatypes (base types) of this metatype.
    /// E.g. "generalizations.LeafElement" is the reference to the LeafElement metatype.
    /// </summary>
    public class generalizations {  
      /// <summary>
      /// Constant representing the Uml20.Commonbehaviors.Basicbehaviors metatype BehavioredClassifier


      /// </summary>
      public static readonly global::System.Type BehavioredClassifier = typeof( Elrevia.Together.OpenAPI3.Model.Uml20.Commonbehaviors.Basicbehaviors.BehavioredClassifier );
    }
  }
}
