/*
 * Records that InstanceSpecification20DesignAspect generalizes Instances.InstanceSpecification and
 * adds nothing else: no METACLASS constant, properties, aggregations or associations.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances
{
  public class InstanceSpecification20DesignAspect 
  {
    /// <summary>
    /// Empty; the CLASSIFIER and SPECIFICATION property definitions live on InstanceSpecification,
    /// not here.
    /// </summary>
    public class properties 
    {
    }

    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$InstanceSpecification20DesignAspect : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$InstanceSpecification
      /// </summary>
      public static readonly System.Type InstanceSpecification  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances.InstanceSpecification );
    }
  }
}
