/*
 * Declares InstantiatesLink as the one generalization of InstantiatesLinkDesignAspect; the aspect
 * has no METACLASS constant and defines no property metadata.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances
{
  public class InstantiatesLinkDesignAspect 
  {
    public class properties 
    {
    }

    /// <summary>
    /// InstantiatesLink in turn lists Uml20.Together.Association as its generalization; this entry
    /// names only the direct class.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$InstantiatesLinkDesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$InstantiatesLink
      /// </summary>
      public static readonly System.Type InstantiatesLink  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances.InstantiatesLink );
    }
  }
}
