/*
 * Maps ImplementationDesignAspect onto Uml20.Classes.Implementation, a class in another namespace,
 * as its sole generalization, adding no metaclass identifier or properties of its own.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  public class ImplementationDesignAspect 
  {
    /// <summary>
    /// Empty, so this aspect contributes no PropertyData entries.
    /// </summary>
    public class properties 
    {
    }

    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$ImplementationDesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Classes$Implementation
      /// </summary>
      public static readonly System.Type Implementation  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Classes.Implementation );
    }
  }
}
