/*
 * Registers which properties the inspector shows for each activity-diagram element kind. The
 * constructor first creates factories for two activity-specific properties, then attaches
 * property-id lists to metaclass names: action nodes, the two signal kinds, object-flow links, the
 * diagram itself, and decisions and swimlanes. Each list is an ordered set of property ids, and a
 * metaclass name can receive exactly one list here.
 */
using System;
using System.Resources;

using Elrevia.Together.UMLDiagrams1x.Common.Properties;

using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Inspector.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.Properties
{
   public class ActivityPropertyProvider: PropertyExtensionProvider
   {
      public ActivityPropertyProvider(string group)
         :base(group)
      {
         // Factories are added before any list is registered, so the two custom ids exist before
         // lists that name them are attached.
         this.addPropertyFactories();
         this.registerPropertyInfo();
         this.registerEventPropertyInfo();
         this.registerLinkPropertyInfo();
         this.registerDiagramPropertyInfo();
         this.registerPartitionPropertyInfo();
      }

      private void addPropertyFactories()
      {
         // One resource provider is fetched and passed to both factories, which take resource
         // keys, not literal text, for their display name and description.
         IResProvider manager = ResourcesAccess.ResManager.CallerResourceProvider();
         // Arguments are the new property id, the "$name" value, the general category, then the
         // display-name and description resource keys.
         this.AddPropertyFactory(new PropertyFactory("$property.activity.action_expression",
            "$name",
            "$property.category.general",
            "Property.Activity.ActionExpression.DisplayName",
            "Property.Activity.ActionExpression.Description",
            manager)
         );
         
         this.AddPropertyFactory(new PropertyFactory("$property.activity.signal_signature",
                                                     "$name",
                                                     "$property.category.general", 
                                                     "Property.Activity.SignalSignature.DisplayName", 
                                                     "Property.Activity.SignalSignature.Description", 
                                                     manager) );
         
      }
      
      private void registerPropertyInfo()
      {         
         // Action nodes show the action expression where other node kinds show the common name, so
         // an activity's caption is edited through this property.
         string[] fNodeProps = {
                                  "$property.activity.action_expression",
                                  "$property.common.foregroundcolor",
                                  "$property.common.backgroundcolor",
                                  "$property.common.stereotype",
                                  "$property.common.custom_property",
                                  "$property.common.description",};
                  
         this.AddPropertyInfo(fNodeProps, "Activity" );
      }
      
      private void registerEventPropertyInfo()
      {
         // Both signal metaclasses get the same array, leading with the signal signature instead
         // of the common name.
         string[] fNodeProps = {
                                  "$property.activity.signal_signature",
                                  "$property.common.foregroundcolor",
                                  "$property.common.backgroundcolor",                                  
                                  "$property.common.stereotype",
                                  "$property.common.custom_property",
                                  "$property.common.description"};
     
         this.AddPropertyInfo(fNodeProps, "Signal Sending");
         this.AddPropertyInfo(fNodeProps, "Signal Receipt");
      }
      
      private void registerPartitionPropertyInfo()
      {
         // Used for "Decision" as well as "Swimlane"; unlike the action and signal lists, it
         // starts with the plain common name.
         string[] fNodeProps = {
                                  "$property.common.name",
                                  "$property.common.foregroundcolor",
                                  "$property.common.backgroundcolor",                                  
                                  "$property.common.stereotype",                                  
                                  "$property.common.custom_property",
                                  "$property.common.description"};
                
         this.AddPropertyInfo(fNodeProps, "Decision");
         this.AddPropertyInfo(fNodeProps, "Swimlane");
      }               

      private void registerLinkPropertyInfo()
      {
         // Link properties add client, supplier and label, use the link stereotype in place of the
         // node stereotype, and omit the colour properties.
         string[] fLinkProps = {"$property.common.name",
                                "$property.common.client",
                                "$property.common.supplier",
                                "$property.common.link_stereotype",
                                "$property.common.label",
                                "$property.common.custom_property",
                                "$property.common.description"  };
              
         this.AddPropertyInfo( fLinkProps, "Object Flow");
      }

      private void registerDiagramPropertyInfo()
      {
         // The diagram list adds an alias and the statechart target-class property alongside the
         // common name, stereotype and colours.
         string[] fDiagramProps = {
                                    "$property.common.alias",
                                    "$property.common.name",
                                    "$property.common.diagram_stereotype",
                                    "$property.common.custom_property",
                                    "$property.statechart.target_class",
                                    "$property.common.description",
                                    "$property.common.foregroundcolor",
                                    "$property.common.backgroundcolor"};
         // "Activity Diagram" matches the type name DiagramActivityData passes to its base, which
         // ties this list to the diagram.
         this.AddPropertyInfo(fDiagramProps, "Activity Diagram");

      }
   }
}
