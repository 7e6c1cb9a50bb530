/*
 * Registers use case diagram properties with the inspector. Property factories and two stereotype
 * combo-box editors are added first, then each element kind receives a list of property ids. The
 * constructor runs these steps in a fixed order, so every id this class defines is registered
 * before an element list refers to it. A factory ties a property id to a stored key, an editor id,
 * a category and display resources. The ids are what link factories, editors and element lists
 * together. Ids beginning with "$property.common." are named in the lists but not defined by this
 * class.
 */
using System;

using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using ResourcesAccess = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.InternalAPI.Inspector;
using Elrevia.Together.OpenAPI3.Inspector;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Properties
{
	/// <summary>
	/// Combo-box editor registered under "$editor.usecase.stereotype", which is the id the use case
	/// stereotype factory names as its editor.
	/// </summary>
	internal class UseCaseStereotypeEditor : ComboBoxEditor {

		public UseCaseStereotypeEditor()
			: base("$editor.usecase.stereotype", false) {
		}
		/// <summary>
		/// Each row pairs the value to store with a Stereotype.* resource key; a new array is built
		/// on every call, so a caller that changes it cannot alter later results.
		/// </summary>
		protected override string[,] GetData() {
			string[,] items = {
				{"abstract_factory" , "Stereotype.IDL"},
				{"actor" ,"Stereotype.actor"},
				{"description" ,"Stereotype.description"},
				{"factory" ,"Stereotype.factory"},
				{"implementation_class" ,"Stereotype.implementationClass"},
				{"metaclass" ,"Stereotype.metaclass"},
				{"mi_detail" ,"Stereotype.mi-detail"},
				{"moment_interval" ,"Stereotype.moment-interval"},
				{"party" ,"Stereotype.party"},
				{"place" ,"Stereotype.place"},
				{"plug_in_point" ,"Stereotype.plug-in-point"},
				{"role" ,"Stereotype.role"},
				{"thing" ,"Stereotype.thing"},
				{"thread" ,"Stereotype.thread"},
				{"type" ,"Stereotype.type"},
				{"utility" ,"Stereotype.utility"},
				{"visitor" ,"Stereotype.visitor"}
			};
			return items;
		}

		/// <summary>
		/// Uses the core resource provider rather than the caller's provider that the property
		/// factories below use.
		/// </summary>
		protected override IResProvider GetResourceProvider() {
			return ResourcesAccess.ResManager.CoreResourceProvider();
		}
	}

	/// <summary>
	/// Same pattern as the use case editor, with four rows, under the id named by the actor
	/// stereotype factory and by ActorShape.
	/// </summary>
	internal class ActorStereotypeEditor : ComboBoxEditor {

		public ActorStereotypeEditor()
			: base("$editor.actor.stereotype", false) {
		}
		protected override string[,] GetData() {
			string[,] items = {
				{"work" , "Stereotype.worker"},
				{"case_worker" ,"Stereotype.caseworker"},
				{"internal_worker" ,"Stereotype.internalworker"},
				{"manager" ,"Stereotype.manager"},
			};
			return items;
		}

		protected override IResProvider GetResourceProvider() {
			return ResourcesAccess.ResManager.CoreResourceProvider();
		}
	}
	
	public class UseCaseDiagramPropertyProvider : PropertyExtensionProvider {

		/// <summary>
		/// Each step only adds registrations; factories and editors are added before the element
		/// lists that name their ids.
		/// </summary>
		public UseCaseDiagramPropertyProvider(String group)
			: base(group) {
			RegisterPropertyFactories();
			RegisterPropertyEditors();
			AssignPropertiesToElements();
			AssignPropertiesToElementActor();
			AssignPropertiesToSystemBoundary();
			AssignPropertiesToExtendsLink();
			AssignPropertiesToIncludesLink();
			AssignPropertiesToExtensionPoint();
			AssignPropertiesToDiagram();
		}


		private void RegisterPropertyFactories() {
			// One caller resource provider serves every factory for its display name and
			// description keys.
			IResProvider propertyResProvider = ResManager.CallerResourceProvider();

			AddPropertyFactory(new PropertyFactory("$property.usecase.alternateflow", "$alternate_flow", "$editor.textarea", "$property.category.general", "Property.Usecase.AlternateFlow.DisplayName", "Property.Usecase.AlternateFlow.Description", propertyResProvider));
			AddPropertyFactory(new PropertyFactory("$property.usecase.normalflow", "$normal_flow", "$editor.textarea", "$property.category.general", "Property.Usecase.NormalFlow.DisplayName", "Property.Usecase.NormalFlow.Description", propertyResProvider));
			AddPropertyFactory(new PropertyFactory("$property.usecase.precondition", "@preconditions", "$editor.textarea", "$property.category.general", "Property.Usecase.Precondition.DisplayName", "Property.Usecase.Precondition.Description", propertyResProvider));
			AddPropertyFactory(new PropertyFactory("$property.usecase.postcondition", "@postconditions", "$editor.textarea", "$property.category.general", "Property.Usecase.Postcondition.DisplayName", "Property.Usecase.Postcondition.Description", propertyResProvider));
			// Rank passes no editor id, one argument fewer than the text area and boolean entries
			// around it.
			AddPropertyFactory(new PropertyFactory("$property.usecase.rank", "$rank", "$property.category.general", "Property.Usecase.Rank.DisplayName", "Property.Usecase.Rank.Description", propertyResProvider));
			AddPropertyFactory(new PropertyFactory("$property.usecase.abstract", "$abstract", "$editor.boolean", "$property.category.general", "Property.Usecase.Abstract.DisplayName", "Property.Usecase.Abstract.Description", propertyResProvider));

			// The three stereotype factories share the stored key "@stereotype" but differ in
			// property id, so each element kind can use its own editor for the same key.
			AddPropertyFactory(new MultiValuePropertyFactory("$property.usecase.stereotype", "@stereotype", "$editor.usecase.stereotype", "$property.category.general", "Property.Usecase.Stereotype.DisplayName", "Property.Usecase.Stereotype.Description", propertyResProvider));
			AddPropertyFactory(new MultiValuePropertyFactory("$property.actor.stereotype", "@stereotype", "$editor.actor.stereotype", "$property.category.general", "Property.Actor.Stereotype.DisplayName", "Property.Actor.Stereotype.Description", propertyResProvider));
			// Passes no editor id, unlike the use case and actor stereotype factories above.
			AddPropertyFactory(new MultiValuePropertyFactory("$property.systemboundary.stereotype", "@stereotype", "$property.category.general", "Property.SystemBoundary.Stereotype.DisplayName", "Property.SystemBoundary.Stereotype.Description", propertyResProvider));

			// Condition is stored under "$condition", the key ExtendsLinkShape reads to build its
			// bracketed satellite text.
			AddPropertyFactory(new PropertyFactory("$property.extendlink.condition", "$condition", "$property.category.general", "Property.ExtendLink.Condition.DisplayName", "Property.ExtendLink.Condition.Description", propertyResProvider));
		}

		/// <summary>
		/// Adds the two editors whose ids the use case and actor stereotype factories name.
		/// </summary>
		private void RegisterPropertyEditors() {
			AddPropertyEditor(new UseCaseStereotypeEditor());
			AddPropertyEditor(new ActorStereotypeEditor());
		}

		/// <summary>
		/// Use case elements get all six use case properties, the use case stereotype and the
		/// common ones.
		/// </summary>
		private void AssignPropertiesToElements() {
			String[] useCaseProperties = new String[] {
				"$property.usecase.precondition", 
				"$property.usecase.postcondition",
				"$property.usecase.rank",
				"$property.usecase.normalflow",
				"$property.usecase.alternateflow",
				"$property.usecase.abstract",
				"$property.usecase.stereotype",
				"$property.common.name",
				"$property.common.backgroundcolor",
				"$property.common.foregroundcolor",
				"$property.common.explanation",
				"$property.common.custom_property",
				"$property.common.description",
				"$property.common.visibility"
			};

			// The second argument names the element kind these ids apply to.
			AddPropertyInfo(useCaseProperties, "Use Case");
		}

		private void AssignPropertiesToElementActor() {
			String[] actorProperties = new String[] {
				"$property.actor.stereotype",
				"$property.common.explanation",
				"$property.common.name",
				"$property.common.backgroundcolor",
				"$property.common.foregroundcolor",
				"$property.common.custom_property",
				"$property.common.description",
				"$property.common.visibility"
			};
			// Actors get their own stereotype id plus common ones, including explanation, which
			// ActorShape shows.
			AddPropertyInfo(actorProperties, "Actor");
		}

		private void AssignPropertiesToSystemBoundary() {
			String[] systemBoundaryProperties = new String[] {
				"$property.systemboundary.stereotype",
				"$property.common.name",
				"$property.common.backgroundcolor",
				"$property.common.foregroundcolor",
				"$property.common.custom_property",
				"$property.common.description",
				"$property.common.visibility"
				
			};

			AddPropertyInfo(systemBoundaryProperties, "System Boundary");
		}

		private void AssignPropertiesToExtendsLink() {
			String[] extendsLinkProperties = new String[] {
				"$property.extendlink.condition",
				"$property.common.name",
				"$property.common.client",
				"$property.common.supplier",
				"$property.common.label",
				"$property.common.custom_property",
				"$property.common.description"
			};

			// "Extends Link" matches the name string passed by ExtendsLinkData.
			AddPropertyInfo(extendsLinkProperties, "Extends Link");
		}

		/// <summary>
		/// Same list as the extends link minus the condition property.
		/// </summary>
		private void AssignPropertiesToIncludesLink() {
			String[] includesLinkProperties = new String[] {
				"$property.common.name",
				"$property.common.client",
				"$property.common.supplier",
				"$property.common.label",
				"$property.common.custom_property",
				"$property.common.description",
				
			};
			// "Includes Link" matches the name string passed by IncludesLinkData.
			AddPropertyInfo(includesLinkProperties, "Includes Link");
		}

		/// <summary>
		/// Extension points use the common stereotype id, not one registered by this class.
		/// </summary>
		private void AssignPropertiesToExtensionPoint() {
			String[] extensionPointProperties = new String[] {
				"$property.common.name",
				"$property.common.custom_property",
				"$property.common.description",
				"$property.common.stereotype",
				"$property.common.visibility"
				
			};
			AddPropertyInfo(extensionPointProperties, "Extension Point");
		}

		/// <summary>
		/// The diagram itself takes the common alias and diagram stereotype ids.
		/// </summary>
		private void AssignPropertiesToDiagram() {
			String[] diagramProperties = new String[] {
				"$property.common.alias",
				"$property.common.name",
				"$property.common.custom_property",
				"$property.common.diagram_stereotype",
				"$property.common.description",
				"$property.common.foregroundcolor",
				"$property.common.backgroundcolor"
				
			};
			AddPropertyInfo(diagramProperties, "Use Case Diagram");
		}
	}
}
