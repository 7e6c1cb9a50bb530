using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyValues;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Operations;
using Elrevia.Together.OpenAPI3.Model.Metainfo.GenericNodesManagement;
using In  =  Elrevia.Together.OpenAPI3.Model.Metainfo.Conditions.CheckIn;
using Out  =  Elrevia.Together.OpenAPI3.Model.Metainfo.Conditions.CheckOut;
using Elrevia.Together.OpenAPI3.Utility;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  /// <summary>
  /// Design aspect that only specializes Parameter.
  /// </summary>
  public class ParameterDesignAspect 
  {
    /// <summary>
    /// Left empty on purpose.
    /// </summary>
    public class properties 
    {
    }

    /// <summary>
    /// The single target is Parameter.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$ParameterDesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Parameter
      /// </summary>
      public static readonly System.Type Parameter  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Parameter );
    }
  }
}
