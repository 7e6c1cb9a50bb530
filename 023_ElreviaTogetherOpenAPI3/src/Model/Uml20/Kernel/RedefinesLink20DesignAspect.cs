/*
 * Declares Kernel.RedefinesLink as the only generalization of RedefinesLink20DesignAspect, which
 * adds no metaclass identifier or properties.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  public class RedefinesLink20DesignAspect 
  {
    public class properties 
    {
    }

    /// <summary>
    /// Points at the class that defines the GENERAL and SPECIFIC associations to
    /// RedefinableElement.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$RedefinesLink20DesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$RedefinesLink
      /// </summary>
      public static readonly System.Type RedefinesLink  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.RedefinesLink );
    }
  }
}
