/*
 * Ties OperationDesignAspect to Features.Operation through one generalization entry, with no
 * METACLASS constant or property metadata of its own.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features
{
  public class OperationDesignAspect 
  {
    /// <summary>
    /// Empty; ABSTRACT, IS_QUERY and the other operation properties are declared on Operation, not
    /// repeated here.
    /// </summary>
    public class properties 
    {
    }

    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$OperationDesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$Operation
      /// </summary>
      public static readonly System.Type Operation  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Operation );
    }
  }
}
