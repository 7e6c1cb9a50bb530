/*
 * Records that RedefinableElement20DesignAspect generalizes Kernel.RedefinableElement and nothing
 * more; no METACLASS constant or property metadata is defined here.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  public class RedefinableElement20DesignAspect 
  {
    /// <summary>
    /// Empty; REDEFINES, IS_LEAF and the REDEFINED_LINK aggregation are declared on
    /// RedefinableElement instead.
    /// </summary>
    public class properties 
    {
    }

    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$RedefinableElement20DesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$RedefinableElement
      /// </summary>
      public static readonly System.Type RedefinableElement  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.RedefinableElement );
    }
  }
}
