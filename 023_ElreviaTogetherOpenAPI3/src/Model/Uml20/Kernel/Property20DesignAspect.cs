/*
 * Names Kernel.KernelProperty20 as the sole generalization of Property20DesignAspect, which
 * carries no metaclass identifier or property metadata.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  public class Property20DesignAspect 
  {
    /// <summary>
    /// Empty; the five property definitions, such as IS_DERIVED and SUBSETS, sit on
    /// KernelProperty20.
    /// </summary>
    public class properties 
    {
    }

    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Property20DesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$KernelProperty20
      /// </summary>
      public static readonly System.Type KernelProperty20  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.KernelProperty20 );
    }
  }
}
