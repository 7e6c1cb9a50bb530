using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  /// <summary>
  /// Symbolic indentifier of this meta-class. This symbolic identifier can be used to 
  /// identify the meta-class at runtime.Using the symbolic identifier, it is possible to determine if
  /// an element is of this meta-class, to find all currently modelled/identified instances of
  /// this meta-class, to find the meta-class of an element, to generalize an element to this
  /// meta-class, etc.
  /// 
  /// Example of usage: 
  /// ClassA a = ...;
  /// boolean isClassA = a.isInstanceOf ( ClassA.METACLASS );
  /// </summary>
  public class Parameter 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Parameter</summary>
    public const string METACLASS  =  "Parameter";

    /// <summary>
    /// Identifier representing property containing a ValueSpecification that is evaluated whenevera value for the parameter needs to be created and no other value is supplied.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: StringType</para>
    /// <para>Default value: null</para>
    /// </remarks>
    public const  string DEFAULT_VALUE = "defaultValue";

    /// <summary>
    /// Definitions of types, used in meta model of this node (non-metaclass)
    /// </summary>
    private class DEFAULT_VALUEPropertyData:PropertyData
    {
      /// <summary>
      /// The parameter default value is stored as a string.
      /// </summary>
      private static readonly PropertyType default__valuetype=PropertyType.STRING_TYPE;

      /// <summary>
      /// The unprefixed "defaultValue" is the same identifier that KernelProperty20 uses.
      /// </summary>
      internal DEFAULT_VALUEPropertyData():base ( "defaultValue", default__valuetype, false, false,"null", false )
      {
      }
    }

    /// <summary>
    /// This holds the single shared metadata instance.
    /// </summary>
    public class properties 
    {
      ///<summary>Default metadata for Parameter.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData DEFAULT_VALUE  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Parameter.DEFAULT_VALUEPropertyData();
    }

    /// <summary>
    /// Parameter specializes ConnectableElement and MultiplicityElement, which gives it the
    /// multiplicity properties.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Parameter : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$ConnectableElement
      /// </summary>
      public static readonly System.Type ConnectableElement  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.ConnectableElement );

      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Parameter : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$MultiplicityElement
      /// </summary>
      public static readonly System.Type MultiplicityElement  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.MultiplicityElement );
    }
  }
}
