/*
 * Points Slot20DesignAspect at Instances.Slot as its only generalization, without a METACLASS
 * constant or property definitions of its own.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances
{
  public class Slot20DesignAspect 
  {
    /// <summary>
    /// Empty; VALUE and DEFINING_FEATURE are declared on Slot and are not repeated here.
    /// </summary>
    public class properties 
    {
    }

    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$Slot20DesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$Slot
      /// </summary>
      public static readonly System.Type Slot  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances.Slot );
    }
  }
}
