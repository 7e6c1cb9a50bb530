namespace Elrevia.Together.OpenAPI3.Model.Uml20.Together {
  
  /// <summary>
  /// Plays the role of Model3-like proxy class for underlying metaclass LanguageDependentElement.  Unlike Model3-era proxy classes,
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
  public class LanguageDependentElement {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "LanguageDependentElement";
    /// <summary>
    /// Protocol-safe name of the property 'language' in metaclass 'LanguageDependentElement'
    /// </summary>
    public const string LANGUAGE = "$language";
    
    /// <summary>
    /// The constructor holds no state; the metatype is described by METACLASS, LANGUAGE and the
    /// nested properties class, all of them static.
    /// </summary>
    public LanguageDependentElement () {
    }
    
        /// <summary>
        /// Descriptor for the '$language' attribute; the name passed to the base constructor
        /// repeats the LANGUAGE constant, so a change to one must be made to the other as well.
        /// </summary>
        private class LANGUAGEPropertyData : Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData {
            internal LANGUAGEPropertyData()
            : base("$language", TYPEPRIVATE9, true, false, "null", false){
            }
        }
    
    
    
        /// <summary>
        /// This field is declared below the nested class that reads it, but as a static of the
        /// outer class it is initialised before properties.LANGUAGE builds its descriptor, so the
        /// descriptor sees the string type rather than null.
        /// </summary>
        private static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyType TYPEPRIVATE9 = Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyType.STRING_TYPE;
    
  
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
      /// <summary>
      /// Attribute with name '$language'. 
      /// </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData LANGUAGE = new Elrevia.Together.OpenAPI3.Model.Uml20.Together.LanguageDependentElement.LANGUAGEPropertyData();
    }
  }
}
