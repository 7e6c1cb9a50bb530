/*
 * Declares that ParameterDesignAspect generalizes Kernel.Parameter; the aspect holds no METACLASS
 * constant and no property definitions.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  public class ParameterDesignAspect 
  {
    /// <summary>
    /// Empty; the DEFAULT_VALUE property metadata belongs to Parameter, not to this aspect.
    /// </summary>
    public class properties 
    {
    }

    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$ParameterDesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Parameter
      /// </summary>
      public static readonly System.Type Parameter  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Parameter );
    }
  }
}
