namespace Elrevia.Together.OpenAPI3.Model.Uml20.Usecases {
  
  /// <summary>
  /// Represents an include dependent relationship whose semantics is defined
  /// by the fact that the base use case incorporates, by reference, the behavior
  /// of another use case. Specification of Include is used when you want to factor
  /// the common subsequences of one or more use cases to reduce redundancy.
  /// The base (extended use case) is explicitly dependent upon the addition of
  /// sequence or sections from the inclusion for it to be meaningful, but the inclusion is independent
  /// of the extended use case and is meaningful on its own.
  /// Include can only be used in the UseCase diagram.
  /// 
  /// Describes an include relationship Uml20-specific element of Together's 'UseCase' diagram.
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass Include20.  Unlike Model3-era proxy classes,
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
  public class Include {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "Include20";
    
    /// <summary>
    /// The constructor holds no state; the association descriptors are static, and the nested
    /// aggregations class is empty.
    /// </summary>
    public Include () {
    }
    
        /// <summary>
        /// The 'addition' end points at UseCase and is bound to the SUPPLIER end of BinaryLink, the
        /// same binding that Extend uses for 'extendedCase'.
        /// </summary>
        private class ADDITIONAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData {
            internal ADDITIONAssociationData()
            : base(PEER, ROLEPRIVATE3, ROLEPRIVATE3, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.SUPPLIER){
            }
        }
        /// <summary>
        /// The 'includingCase' end is bound to the CLIENT end of BinaryLink. As in Extend, the role
        /// string fills both the local-name and the peer-name arguments.
        /// </summary>
        private class INCLUDINGCASEAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData {
            internal INCLUDINGCASEAssociationData()
            : base(PEERPRIVATE2, ROLEPRIVATE4, ROLEPRIVATE4, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.CLIENT){
            }
        }
    
    
    
        /// <summary>
        /// These statics are read by the descriptor constructors when associations.ADDITION and
        /// associations.INCLUDING_CASE are initialised, which happens when that nested class is
        /// first used, after this class's statics are set.
        /// </summary>
        private static readonly System.Type PEER = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.UseCase);
        private static readonly string ROLEPRIVATE3 = "addition";
        private static readonly System.Type PEERPRIVATE2 = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.UseCase);
        private static readonly string ROLEPRIVATE4 = "includingCase";
    
  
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
    }
  
    /// <summary>
    /// Use this class to access associations of this metatype.
    /// </summary>
    public class associations {
      /// <summary>
      /// Association between this and the peer class, with local name 'addition' with peer end named 'includingCase'.
      /// </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData ADDITION = new Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.Include.ADDITIONAssociationData();
      /// <summary>
      /// Association between this and the peer class, with local name 'includingCase' with peer end named 'addition'.
      /// </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData INCLUDING_CASE = new Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.Include.INCLUDINGCASEAssociationData();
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
      /// Constant representing the Uml20.Together metatype UML20Element


      /// </summary>
      public static readonly global::System.Type UML20Element = typeof( Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element );
    }
  }
}
