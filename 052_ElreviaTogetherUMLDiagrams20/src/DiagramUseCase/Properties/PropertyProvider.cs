/*
 * Tells the property inspector which properties each element kind of the use case diagram shows.
 * The constructor first registers factories for the use-case-specific properties. Then, for each
 * kind, it calls AddPropertyInfo with an ordered list of property ids and the registration class
 * name the list applies to. The $property.usecase20 ids are produced only by the factories in
 * RegisterCommonPropertyFactories, so the use case list depends on that registration.
 */
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Properties;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.Properties
{
    internal class PropertyProvider : PropertyExtensionProvider
    {
	
	    /// <summary>
	    /// All registration happens in this constructor, one method per element kind after the
	    /// shared factories.
	    /// </summary>
	    public PropertyProvider(string group) : base(group)
	    {
		    // The method body is empty, so this call has no effect.
		    RegisterElementNamePropertyFactory();
		    RegisterCommonPropertyFactories();
		    RegisterUseCaseClassifierPropertyFactory();
		    RegisterActorPropertyFactory();
		    RegisterUseCasePropertyFactory();
		    RegisterBehaviorPropertyFactory();	
		    RegisterExtensionPointPropertyFactory();
		    RegisterClassifierBehaviorLinkPropertyFactory();
		    RegisterExtendsLinkPropertyFactory();
		    RegisterIncludesLinkPropertyFactory();
		    RegisterDiagramPropertyFactory();	    	
	    }

	    private void RegisterCommonPropertyFactories()
	    {
            // Behaviour property: stored as $behavior and edited through BehaviorEditor, whose
            // chooser limits the value to activities and interactions.
            AddPropertyFactory(new CustomEditorPropertyFactory("$property.usecase20.behavior", "$behavior", "Property.Behavior.DisplayName", "Property.Behavior.Description", ResourcesAccess.ResManager.CallerResourceProvider(), typeof(BehaviorEditor)));			    
		    // Pre- and postcondition factories differ only in ids, resource keys and constraint
		    // name; their text resources come from the assembly of CommonProperties, not from the
		    // caller as the behaviour entry does.
		    AddPropertyFactory(new UseCaseConstraintPropertyFactory("$property.usecase20.precondition", "Property.Common.Precondition.DisplayName", "Property.Common.Precondition.Description", ResourcesAccess.ResManager.AssemblyResourceProvider(typeof(CommonProperties).Assembly), "precondition"));
            AddPropertyFactory(new UseCaseConstraintPropertyFactory("$property.usecase20.postcondition", "Property.Common.Postcondition.DisplayName", "Property.Common.Postcondition.Description", ResourcesAccess.ResManager.AssemblyResourceProvider(typeof(CommonProperties).Assembly), "postcondition"));
            // The language factories edit the @language property of the same named constraints,
            // using the editor id $iproperty.common.editor.ocl.language and the constraints
            // category.
            AddPropertyFactory(new UseCaseConstraintLanguagePropertyFactory("$property.usecase20.precondition.language", "@language", "$iproperty.common.editor.ocl.language", "$property.category.constraints", "Property.Common.PreconditionLanguage.DisplayName", "Property.Common.PreconditionLanguage.Description", ResourcesAccess.ResManager.AssemblyResourceProvider(typeof(CommonProperties).Assembly), "precondition"));
            AddPropertyFactory(new UseCaseConstraintLanguagePropertyFactory("$property.usecase20.postcondition.language", "@language", "$iproperty.common.editor.ocl.language", "$property.category.constraints", "Property.Common.PostconditionLanguage.DisplayName", "Property.Common.PostconditionLanguage.Description", ResourcesAccess.ResManager.AssemblyResourceProvider(typeof(CommonProperties).Assembly), "postcondition"));
        }

        private void RegisterElementNamePropertyFactory() {
        }

        /// <summary>
        /// Actors get eight common properties: name, both colours, stereotype, description, custom
        /// properties, qname and visibility.
        /// </summary>
        private void RegisterActorPropertyFactory()
        {
            string[] stdAttributes = new string[] { 
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.custom_property",
                "$property.common.qname",
                "$property.common.visibility"
            };
            AddPropertyInfo(stdAttributes, "Actor20");
        }

        /// <summary>
        /// Use cases add the four condition properties after the colours and put the behaviour
        /// property last; the list order is passed unchanged to AddPropertyInfo.
        /// </summary>
        private void RegisterUseCasePropertyFactory()
        {
            string[] stdAttributes = new string[] { 
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.usecase20.precondition",
                "$property.usecase20.postcondition",
                "$property.usecase20.precondition.language",
                "$property.usecase20.postcondition.language",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.custom_property",
                "$property.common.qname",
                "$property.common.visibility",
                "$property.usecase20.behavior"
            };
            AddPropertyInfo(stdAttributes, "UseCase20");
        }

        /// <summary>
        /// Keyed by the literal UseCaseClassifier20, the same string CreateAssociationLinkPerformer
        /// checks on the parent of association ends.
        /// </summary>
        private void RegisterUseCaseClassifierPropertyFactory()
        {
            string[] stdAttributes = new string[] { 
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.custom_property",
                "$property.common.qname",
                "$property.common.visibility",
                "$property.common.stereotype"
            };
            AddPropertyInfo(stdAttributes, "UseCaseClassifier20");
        }

        /// <summary>
        /// Behaviour elements get the same eight common properties as actors.
        /// </summary>
        private void RegisterBehaviorPropertyFactory() {
            string[] stdAttributes = new string[] { 
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.custom_property",
                "$property.common.qname",
                "$property.common.visibility"
            };
            AddPropertyInfo(stdAttributes, "Behavior");
        }
	
	    /// <summary>
	    /// Extension points get the actor's property set in a different order, with qname moved
	    /// before description.
	    /// </summary>
	    private void RegisterExtensionPointPropertyFactory()
	    {
            string[] stdAttributes = new string[] { 
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.description",
                "$property.common.custom_property",
                "$property.common.visibility",
                "$property.common.stereotype"
            };
            AddPropertyInfo(stdAttributes, "ExtensionPoint20");
	    }
	
	    /// <summary>
	    /// Extend links show client and supplier instead of colours and visibility; the key
	    /// Extend20 matches the name ExtendsLink20Data registers.
	    /// </summary>
	    private void RegisterExtendsLinkPropertyFactory()
	    {
		    string[] stdAttributes = new string[]
                {
        			    "$property.common.name", 
				        "$property.common.client",
				        "$property.common.description",
				        "$property.common.custom_property",
				        "$property.common.supplier",
                        "$property.common.stereotype"
			    };
		    AddPropertyInfo(stdAttributes, "Extend20");
	    }

        /// <summary>
        /// The classifier behaviour link gets the same list as extend links minus stereotype.
        /// </summary>
        private void RegisterClassifierBehaviorLinkPropertyFactory() {
            string[] stdAttributes = new string[]
                {
        			    "$property.common.name", 
				        "$property.common.client",
				        "$property.common.description",
				        "$property.common.custom_property",
				        "$property.common.supplier"
			    };
            AddPropertyInfo(stdAttributes, "classifierBehavior");
        }
	
	    /// <summary>
	    /// Include links carry the same six properties as extend links, with supplier moved up
	    /// right after client.
	    /// </summary>
	    private void RegisterIncludesLinkPropertyFactory()
	    {
		    string[] stdAttributes = new string[]
                {
        			    "$property.common.name", 
				        "$property.common.client",
				        "$property.common.supplier",
				        "$property.common.description",
				        "$property.common.custom_property",
                        "$property.common.stereotype"
			    };
		    AddPropertyInfo(stdAttributes, "Include20");
	
	    }
	
	    /// <summary>
	    /// The diagram lists alias first and adds package and diagram stereotype, which no element
	    /// kind in this file uses.
	    /// </summary>
	    private void RegisterDiagramPropertyFactory()
	    {
		    	string[] stdAttributes = new string[] {
				    "$property.common.alias",
				    "$property.common.name",
				    "$property.common.package", 
				    "$property.common.description",
				    "$property.common.custom_property",
				    "$property.common.diagram_stereotype",
				    "$property.common.foregroundcolor",
				    "$property.common.backgroundcolor"
			    };
		    AddPropertyInfo(stdAttributes, "UseCaseDiagram20");
	    }

    }
}
