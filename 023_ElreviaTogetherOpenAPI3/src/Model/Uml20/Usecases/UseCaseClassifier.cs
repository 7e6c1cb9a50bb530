namespace Elrevia.Together.OpenAPI3.Model.Uml20.Usecases {
  
  /// <summary>
  /// Provides a basic interface for all use-case aware classifiers.
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass UseCaseClassifier20.  Unlike Model3-era proxy classes,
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
  public class UseCaseClassifier {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "UseCaseClassifier20";
    
    /// <summary>
    /// The constructor holds no state; the aggregation descriptor is static.
    /// </summary>
    public UseCaseClassifier () {
    }
    
        /// <summary>
        /// "UseCase20" must match UseCase.METACLASS so that the 'ownedUseCase' aggregation finds
        /// the use cases it contains.
        /// </summary>
        private class OWNEDUSECASEAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData {
            internal OWNEDUSECASEAggregationData()
            : base("UseCase20", "ownedUseCase"){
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
      /// Aggregation named 'ownedUseCase' with local name composite aggregating use cases.
      /// </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData OWNED_USE_CASE = new Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.UseCaseClassifier.OWNEDUSECASEAggregationData();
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
      /// Constant representing the Uml typed metatype Uml.Together


      /// </summary>
      public static readonly global::System.Type TogetherNode = typeof( Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode );
      /// <summary>
      /// Constant representing the Uml20 metatype Classifier


      /// </summary>
      public static readonly global::System.Type Classifier = typeof( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Classifier );
    }
  }
}
