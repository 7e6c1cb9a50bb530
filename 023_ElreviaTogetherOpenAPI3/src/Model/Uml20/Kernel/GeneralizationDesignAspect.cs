/*
 * Declares, as static metadata, that GeneralizationDesignAspect generalizes Kernel.Generalization;
 * no properties, associations or METACLASS constant are added here.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  public class GeneralizationDesignAspect 
  {
    public class properties 
    {
    }

    /// <summary>
    /// The single Type entry points at the class that defines the GENERAL and SPECIFIC Classifier
    /// associations.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$GeneralizationDesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Generalization
      /// </summary>
      public static readonly System.Type Generalization  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Generalization );
    }
  }
}
