/*
 * Records, as static metadata, that KernelProperty20DesignAspect generalizes KernelProperty20 from
 * the parent Kernel namespace, and defines no METACLASS constant or properties of its own.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features
{
  public class KernelProperty20DesignAspect 
  {
    public class properties 
    {
    }

    /// <summary>
    /// typeof binds the target at compile time, so moving or renaming KernelProperty20 must be
    /// mirrored here.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$KernelProperty20DesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$KernelProperty20
      /// </summary>
      public static readonly System.Type KernelProperty20  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.KernelProperty20 );
    }
  }
}
