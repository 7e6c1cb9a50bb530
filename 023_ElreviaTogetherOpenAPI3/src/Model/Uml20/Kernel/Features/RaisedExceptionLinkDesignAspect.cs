/*
 * Links RaisedExceptionLinkDesignAspect to Features.RaisedExceptionLink as its only
 * generalization; the aspect carries no metaclass identifier and no property metadata.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features
{
  public class RaisedExceptionLinkDesignAspect 
  {
    /// <summary>
    /// Kept empty; the generalized RaisedExceptionLink declares no properties nested class either.
    /// </summary>
    public class properties 
    {
    }

    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$RaisedExceptionLinkDesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$RaisedExceptionLink
      /// </summary>
      public static readonly System.Type RaisedExceptionLink  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.RaisedExceptionLink );
    }
  }
}
