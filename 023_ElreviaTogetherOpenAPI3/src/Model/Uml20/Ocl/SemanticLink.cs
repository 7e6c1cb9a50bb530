/*
 * Describes the "SemanticLink" metaclass with five string properties and two generalizations,
 * BinaryLink and UML20Element. Each key constant is handed to its own private PropertyData
 * subclass, and the properties class builds one instance of each when first used, so every caller
 * shares the same five descriptors. Each subclass holds a static STRING_TYPE field that is
 * initialized before its constructor runs, so the PropertyType argument is already set when the
 * base constructor receives it.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Ocl
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class SemanticLink
  {
    public const System.String METACLASS = "SemanticLink";
    public const System.String INDEX = "@index";

    public const System.String LINK_TYPE = "@linkType";

    public const System.String PARAM_NUMBER = "@paramNumber";

    public const System.String PARAM_TYPE = "@paramType";

    public const System.String ORIGINAL_NAME = "@originalName";

    public SemanticLink()
    {
    }

    private class @INDEXPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.STRING_TYPE;

      /// <summary>
      /// INDEX, like PARAM_NUMBER below, is declared with STRING_TYPE rather than a numeric type;
      /// the fifth argument is the text "null", not a null reference.
      /// </summary>
      internal @INDEXPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Ocl.SemanticLink.@INDEX, @TYPE, false, false, "null", false)
      {
      }
    }

    private class @LINK_TYPEPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.STRING_TYPE;

      internal @LINK_TYPEPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Ocl.SemanticLink.LINK_TYPE, @TYPE, false, false, "null", false)
      {
      }
    }

    private class @PARAM_NUMBERPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.STRING_TYPE;

      internal @PARAM_NUMBERPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Ocl.SemanticLink.PARAM_NUMBER, @TYPE, false, false, "null", false)
      {
      }
    }

    private class @PARAM_TYPEPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.STRING_TYPE;

      internal @PARAM_TYPEPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Ocl.SemanticLink.PARAM_TYPE, @TYPE, false, false, "null", false)
      {
      }
    }

    private class @ORIGINAL_NAMEPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.STRING_TYPE;

      internal @ORIGINAL_NAMEPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Ocl.SemanticLink.ORIGINAL_NAME, @TYPE, false, false, "null", false)
      {
      }
    }

    public class @properties
    {
      public static readonly PropertyData @INDEX = new @SemanticLink.INDEXPropertyData();
      public static readonly PropertyData @LINK_TYPE = new @SemanticLink.LINK_TYPEPropertyData();
      public static readonly PropertyData @PARAM_NUMBER = new @SemanticLink.PARAM_NUMBERPropertyData();
      public static readonly PropertyData @PARAM_TYPE = new @SemanticLink.PARAM_TYPEPropertyData();
      public static readonly PropertyData @ORIGINAL_NAME = new @SemanticLink.ORIGINAL_NAMEPropertyData();

      public @properties()
      {
      }
    }

    public class generalizations
    {
      public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
      public static readonly System.Type UML20Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);

      public generalizations()
      {
      }
    }
  }
}
