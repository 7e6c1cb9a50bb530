/*
 * Maps a toolbox command and the diagram's registration class to a resource id, and returns the
 * matching string from the core resource provider. Only the "$create" command depends on the
 * registration class; "$create_com" always uses one id, and a context without a diagram gives null
 * before any lookup.
 */
using System.Runtime.CompilerServices;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Menu;
using Elrevia.Together.OpenAPI3.Actions.ToolBox;
using Elrevia.Together.OpenAPI3.Actions.Toolbar;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.Actions.Toolbox
{
    /// <summary>
    /// Toolbox utility class - contains static methods that do not necesarily belong together.
    /// </summary>
    internal sealed class ToolboxUtil
    {
        /// <summary>
        /// Ctor
        /// </summary>
        private ToolboxUtil() {}

        /// <summary>
        /// Returns caption related to representation and command
        /// </summary>
        internal static string GetCaption(IActionContext context, string command)
        {
            // Without a diagram there is no registration class to switch on, so no lookup is made.
            if(context.Diagram == null)
            {
                return null;
            }

            string strRegistrationClass = context.Diagram.getPropertyValue( "$registrationClass" );
            // Stays as initialised when the command or the registration class is not listed, and
            // is passed to the lookup anyway.
            string strCaptionId = "";

            // Both switches compare strings exactly and case-sensitively, so the registration
            // class must match a label character for character.
            switch(command) 
            {
                case "$create":
                    // A null registration class matches no case here.
                    switch ( strRegistrationClass )
                    {
                        case "Activity Diagram":
                            strCaptionId = "dgr_caption_activity";
                            break;
                        case "Class Diagram":
                        // Package diagrams share the class diagram caption: for "Package Diagram"
                        // the id becomes dgr_caption_class.
                        case "Package Diagram":
                            strCaptionId = "dgr_caption_class";
                            break;
                        case "Component Diagram":
                            strCaptionId = "dgr_caption_component";
                            break;
                        case "Deployment Diagram":
                            strCaptionId = "dgr_caption_deployment";
                            break;
                        // Some registration classes carry an rc: prefix and others do not; each
                        // label must be written exactly as the diagram reports it.
                        case "rc:Sequence Diagram":
                            strCaptionId = "dgr_caption_sequence";
                            break;
                        case "rc:Collaboration Diagram":
                            strCaptionId = "dgr_caption_collaboration";
                            break;
                        case "State Diagram":
                            strCaptionId = "dgr_caption_statechart";
                            break;
                        case "Use Case Diagram":
                            strCaptionId = "dgr_caption_usecase";
                            break;
                        // Names ending in 20 get their own ids with a _20 suffix, such as
                        // UseCaseDiagram20 giving dgr_caption_usecase_20, kept apart from the
                        // older labels.
                        case "UseCaseDiagram20":
                            strCaptionId = "dgr_caption_usecase_20";
                            break;
                        case "StateDiagram20":
                            strCaptionId = "dgr_caption_statechart_20";
                            break;
                        case "ActivityDiagram20":
                            strCaptionId = "dgr_caption_activity_20";
                            break;
                        case "ComponentDiagram20":
                            strCaptionId = "dgr_caption_component_20";
                            break;
                        case "DeploymentDiagram20":
                            strCaptionId = "dgr_caption_deployment_20";
                            break;
                        case "CompositeStructureDiagram20":
                            strCaptionId = "dgr_caption_composite_structure_20";
                            break;
                        // Both the design package and design class names of this form resolve to
                        // the same id.
                        case "rc:Design Package Diagram 20":
                        case "rc:Design Class Diagram 20":
                            strCaptionId = "dgr_caption_design_class_20";
                            break;
                        case "rc:Design Package Diagram":
                        case "rc:Design Class Diagram":
                            strCaptionId = "dgr_caption_design_class";
                            break;
                        case "SequenceDiagram20":
                            strCaptionId = "dgr_caption_sequence_20";
                            break;
                        case "CommunicationDiagram20":
                            strCaptionId = "dgr_caption_communication_20";
                            break;
                        // Eco diagrams get their own class and statechart ids.
                        case "Eco Class Diagram":
                            strCaptionId = "dgr_caption_class_eco";
                            break;
                        case "Eco State Diagram":
                            strCaptionId = "dgr_caption_statechart_eco";
                            break;
                    }
                break;

                case "$create_com":
                    // This id does not depend on the diagram's registration class.
                    strCaptionId = "caption_com_elements";
                break;

            }
            
            // The id is looked up on every call; nothing is cached here.
            return ResourcesAccess.ResManager.CoreResourceProvider().GetString(strCaptionId);
        }
    }
}
