using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.ModelPerformers
{
	/// <summary>
	/// Creates a pseudostate of one kind (in no file before; written from ModelProvider, which
	/// registers one per "rc:pseudostate:" class, and PseudoStateRegPropertyPerformer, which reads
	/// the kind back): a PseudoState20 design node whose "@$kind" names the kind, set before the
	/// entity is bound, so its registration class is the kind's from the start.
	/// </summary>
	internal class CreatePseudoStatePerformer : DMCreateNodePerformer
	{
		private string kind;

		public CreatePseudoStatePerformer(string kind)
		{
			this.kind = kind;
		}

		protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template)
		{
			return CreateNode(parent, PseudoState.METACLASS, "@$kind", kind, template);
		}

		/// <summary>DMCreateNodePerformer's design node of the metaclass, the property set to the value.</summary>
		internal UniqueNameDescriptor CreateNode(Entity parent, string metaclass, string property, string value, Entity template)
		{
			UniqueNameDescriptor descriptor = base.Create(parent, metaclass, template);
			if (descriptor != null)
				DesignModelAccess.Model.FindByUid(DSUtils.UinHelper.getUid(descriptor.getUin())).setProperty(property, value);
			return descriptor;
		}

		/// <summary>Whether the parent holds a child of the registration class already.</summary>
		protected static bool HasChild(Entity parent, string registrationClass)
		{
			EntityEnumeration children = parent.childEntities();
			while (children.hasMoreElements())
				if (registrationClass == children.next().getPropertyValue("$registrationClass"))
					return true;
			return false;
		}
	}

	/// <summary>A region has one initial pseudostate at most.</summary>
	internal class InitialStateCreatePerformer : CreatePseudoStatePerformer
	{
		public InitialStateCreatePerformer()
			: base(PseudoStateKind.INITIAL)
		{
		}

		protected override bool CanCreate(Entity parent, string childMetaclass, Entity template)
		{
			return !HasChild(parent, "rc:pseudostate:initial") && base.CanCreate(parent, childMetaclass, template);
		}
	}

	/// <summary>A parent has one deep history at most, as ShallowHistoryCreatePerformer.</summary>
	internal class DeepHistoryCreatePerformer : CreatePseudoStatePerformer
	{
		public DeepHistoryCreatePerformer()
			: base(PseudoStateKind.DEEP_HISTORY)
		{
		}

		protected override bool CanCreate(Entity parent, string childMetaclass, Entity template)
		{
			return !HasChild(parent, "rc:pseudostate:deephistory") && base.CanCreate(parent, childMetaclass, template);
		}
	}

	/// <summary>
	/// Creates a connection point reference to an entry point: a ConnectionPointReference design
	/// node whose "@referenced_pseudostate_kind" (read by StateShape20 and
	/// ConnectionPointReferenceRegPropertyPerformer) names the kind it refers to.
	/// </summary>
	internal class EntryPointReferenceCreatePerformer : CreatePseudoStatePerformer
	{
		private string referencedKind;

		public EntryPointReferenceCreatePerformer()
			: this(PseudoStateKind.ENTRY_POINT)
		{
		}

		protected EntryPointReferenceCreatePerformer(string referencedKind)
			: base(null)
		{
			this.referencedKind = referencedKind;
		}

		protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template)
		{
			return CreateNode(parent, ConnectionPointReference.METACLASS, "@referenced_pseudostate_kind", referencedKind, template);
		}
	}

	internal class ExitPointReferenceCreatePerformer : EntryPointReferenceCreatePerformer
	{
		public ExitPointReferenceCreatePerformer()
			: base(PseudoStateKind.EXIT_POINT)
		{
		}
	}

	/// <summary>
	/// Maps a connection point reference to "rc:cpreference:" and the kind it refers to, from
	/// its design node or, before it exists, from the template.
	/// </summary>
	internal class ConnectionPointReferenceRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		protected override string GetRegistrationClassForElement(Element element)
		{
			IDSElement dsElement = DMPerformerUtil.FindDSElement(element);
			return dsElement == null ? null : RegistrationClass(dsElement.getProperty("@referenced_pseudostate_kind"));
		}

		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Entity parent)
		{
			return RegistrationClass(GetTemplateProperty(template, "@referenced_pseudostate_kind"));
		}

		private static string RegistrationClass(string kind)
		{
			return kind == PseudoStateKind.ENTRY_POINT || kind == PseudoStateKind.EXIT_POINT ? "rc:cpreference:" + kind : null;
		}
	}

	/// <summary>
	/// Creates a transition; a join is left by one transition only and a fork entered by one
	/// only (TransitionUtils, as TransitionLinkPerformer checks a transition's new ends).
	/// </summary>
	internal class CreateTransitionLinkPerformer : DMCreateLinkPerformer
	{
		protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
		{
			return base.CanCreate(parent, childMetaclass, template, source, destination)
				&& TransitionUtils.ValidateTransition(source, destination, childMetaclass);
		}
	}

	/// <summary>A transition's guard: a Constraint design node under the transition.</summary>
	internal class ConstraintCreatePerformer : DMCreateNodePerformer
	{
	}
}
