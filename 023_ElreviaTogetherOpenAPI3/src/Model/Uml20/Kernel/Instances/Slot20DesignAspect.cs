using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyValues;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Operations;
using Elrevia.Together.OpenAPI3.Model.Metainfo.GenericNodesManagement;
using In  =  Elrevia.Together.OpenAPI3.Model.Metainfo.Conditions.CheckIn;
using Out  =  Elrevia.Together.OpenAPI3.Model.Metainfo.Conditions.CheckOut;
using Elrevia.Together.OpenAPI3.Utility;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances
{
  /// <summary>
  /// Design aspect that only specializes Slot.
  /// </summary>
  public class Slot20DesignAspect 
  {
    /// <summary>
    /// Left empty on purpose.
    /// </summary>
    public class properties 
    {
    }

    /// <summary>
    /// The single target is Slot.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$Slot20DesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$Slot
      /// </summary>
      public static readonly System.Type Slot  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances.Slot );
    }
  }
}
