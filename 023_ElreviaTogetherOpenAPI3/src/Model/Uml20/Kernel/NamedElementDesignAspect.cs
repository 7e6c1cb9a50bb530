/*
 * Records that NamedElementDesignAspect generalizes NamedElement from the Uml.Kernel namespace and
 * adds no metaclass identifier or property metadata.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  public class NamedElementDesignAspect 
  {
    public class properties 
    {
    }

    /// <summary>
    /// typeof resolves the target at compile time, so moving Uml.Kernel.NamedElement must be
    /// mirrored here.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$NamedElementDesignAspect : Elrevia$Together$OpenAPI3$Model$Uml$Kernel$NamedElement
      /// </summary>
      public static readonly System.Type NamedElement  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement );
    }
  }
}
