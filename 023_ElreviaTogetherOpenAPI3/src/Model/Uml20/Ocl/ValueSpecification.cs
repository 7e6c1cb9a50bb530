/*
 * Describes the "ValueSpecification" metaclass with two string properties, LANGUAGE and BODY, and
 * with TogetherNode and UML20Element as generalizations. Each property is built once through a
 * private PropertyData subclass and shared through the properties class. Its METACLASS text is
 * what Constraint's specification aggregation names.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Ocl
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class ValueSpecification
  {
    public const System.String METACLASS = "ValueSpecification";

    /// <summary>
    /// These keys use a "$" prefix instead of the "@" used by SemanticLink and Transition; the
    /// prefix is part of the key text.
    /// </summary>
    public const System.String LANGUAGE = "$language";

    public const System.String BODY = "$body";

    public ValueSpecification()
    {
    }

    private class @LANGUAGEPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.STRING_TYPE;

      /// <summary>
      /// Same argument pattern as the other string properties: STRING_TYPE, two false flags, the
      /// text "null" and a final false.
      /// </summary>
      internal @LANGUAGEPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Ocl.ValueSpecification.LANGUAGE, @TYPE, false, false, "null", false)
      {
      }
    }

    private class @BODYPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.STRING_TYPE;

      internal @BODYPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Ocl.ValueSpecification.BODY, @TYPE, false, false, "null", false)
      {
      }
    }

    public class @properties
    {
      public static readonly PropertyData @LANGUAGE = new @ValueSpecification.LANGUAGEPropertyData();
      public static readonly PropertyData @BODY = new @ValueSpecification.BODYPropertyData();

      public @properties()
      {
      }
    }

    public class @generalizations
    {
      public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
      public static readonly System.Type UML20Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);

      public @generalizations()
      {
      }
    }
  }
}
