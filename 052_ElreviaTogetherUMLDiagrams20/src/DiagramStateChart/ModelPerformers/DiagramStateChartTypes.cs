/*
 * Registers the state-chart diagram's metaclasses and link kinds with the model extension
 * framework, then binds behaviour performers to them. MDModelProvider supplies metadata objects.
 * ModelProvider registers performers keyed by an operation name such as "CProperty", "Create" or
 * "ReferenceProperty", usually a property name, and a metaclass or registration-class string, and
 * it seeds default property data. Pseudostates and connection point references are keyed by
 * "rc:..." registration classes rather than one metaclass: PseudoStateRegPropertyPerformer maps a
 * pseudostate's "@$kind" to the matching string, so the performers registered under that string
 * apply to it. ShallowHistoryCreatePerformer and StateInvariantPropertyPerformer add two rules: at
 * most one shallow history per parent, and a state invariant kept as the body of a child
 * Constraint.
 */
using System.Drawing;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.ModelPerformers
{
	class StateMachineSpecificationLinkData : LinkMetaData
	{
		public StateMachineSpecificationLinkData()
		: base( "SD20_Interaction_LinkToSpecification", true )
		{
		}
	}



	/// <summary>
	/// Metadata for the "entry" link, which the "$Entry" CombinedPropertyPerformer on entry point
	/// references reads.
	/// </summary>
	class EntryLinkData : LinkMetaData
	{
		public EntryLinkData()
			: base( "entry", true )
		{
		}
	}

	/// <summary>
	/// Metadata for the "exit" link, which the "$Exit" CombinedPropertyPerformer on exit point
	/// references reads.
	/// </summary>
	class ExitLinkData : LinkMetaData
	{
		public ExitLinkData()
			: base( "exit", true )
		{
		}
	}


	/// <summary>
	/// Registers metadata for the diagram, its element classes, its link kinds and the project and
	/// package containers, under the group passed to the base provider.
	/// </summary>
	class MDModelProvider : ModelExtensionProvider
	{
		public MDModelProvider( string group )
			: base( group )
		{

			//metametaclasses	
			addMetaData( new DiagramStateChart20Data() );

			//classes
			addMetaData( new State20Data() );
			addMetaData( new StateMachine20Data() );
			addMetaData( new PseudoStateInitial20Data() );
			addMetaData( new PseudoStateDeepHistory20Data() );
			addMetaData( new PseudoStateShallowHistory20Data() );
			addMetaData( new PseudoStateJoin20Data() );
			addMetaData( new PseudoStateFork20Data() );
			addMetaData( new PseudoStateJunction20Data() );
			addMetaData( new PseudoStateChoice20Data() );
			addMetaData( new PseudoStateEntryPoint20Data() );
			addMetaData( new EntryPointReference20Data() );
			addMetaData( new ExitPointReference20Data() );
			addMetaData( new PseudoStateExitPoint20Data() );
			addMetaData( new PseudoStateTerminate20Data() );
			addMetaData( new Region20Data() );
			addMetaData( new Final20Data() );

			addMetaData( new InternalTransition20Data() );

			//	connections	
			addMetaData( new TransitionLink20Data() );
			addMetaData( new EffectLink20Data() );
			addMetaData( new DoActivityLink20Data() );
			addMetaData( new ExitActivityLink20Data() );
			addMetaData( new EntryActivityLink20Data() );
			addMetaData( new SubmachineLinkData() );
			addMetaData( new StatemachineContextLinkData() );
			// These three registrations give metadata to the link names used by the
			// "@specification", "$Entry" and "$Exit" performers in ModelProvider.
			addMetaData( new StateMachineSpecificationLinkData() );
			addMetaData( new EntryLinkData() );
			addMetaData( new ExitLinkData() );

			//	others	
			addMetaData( new ProjectData() );
			addMetaData( new DesignPackageData() );
		}
	}

	/// <summary>
	/// Registers every behaviour performer and default property value for the state-chart model
	/// under the given group.
	/// </summary>
	class ModelProvider : ModelExtensionProvider
	{
		public ModelProvider( string group )
			: base( group )
		{
			addPerformers();
			addResources();
		}

		void addPerformers()
		{
			//NAME
			NotEmptyElementNamePropertyPerformer namePerformer = new NotEmptyElementNamePropertyPerformer();
			// One name performer instance is shared by all these keys; pseudostate and connection
			// point keys are registration classes, so they only match once the registration-class
			// performers resolve an element to these strings.
			addPerformer( "CProperty", "$name", "State20", namePerformer );
			addPerformer( "CProperty", "$name", "StateMachine", namePerformer );
			addPerformer( "CProperty", "$name", "Region20", namePerformer );
			addPerformer( "CProperty", "$name", "FinalState20", namePerformer );
			addPerformer( "CProperty", "$name", "TransitionLink20", namePerformer );
			addPerformer( "CProperty", "$name", "rc:pseudostate:initial", namePerformer );
			addPerformer( "CProperty", "$name", "rc:pseudostate:deephistory", namePerformer );
			addPerformer( "CProperty", "$name", "rc:pseudostate:shallowhistory", namePerformer );
			addPerformer( "CProperty", "$name", "rc:pseudostate:join", namePerformer );
			addPerformer( "CProperty", "$name", "rc:pseudostate:fork", namePerformer );
			addPerformer( "CProperty", "$name", "rc:pseudostate:junction", namePerformer );
			addPerformer( "CProperty", "$name", "rc:pseudostate:choice", namePerformer );
			addPerformer( "CProperty", "$name", "rc:pseudostate:entryPoint", namePerformer );
			addPerformer( "CProperty", "$name", "rc:pseudostate:exitPoint", namePerformer );
			addPerformer( "CProperty", "$name", "rc:pseudostate:terminate", namePerformer );
			addPerformer( "CProperty", "$name", "rc:cpreference:entryPoint", namePerformer );
			addPerformer( "CProperty", "$name", "rc:cpreference:exitPoint", namePerformer );

			// Transitions and internal transitions each get their own guard performer instance.
			addPerformer( "CProperty", "@guard", "TransitionLink20", new TransitionGuardPropertyPerformer() );
			addPerformer( "CProperty", "@guard", "InternalTransition20", new TransitionGuardPropertyPerformer() );
			addPerformer( "CProperty", "@stateInvariant", "State20", new StateInvariantPropertyPerformer() );

			// A single performer instance serves all four state-kind flags, and addResources gives
			// each flag a default of false.
			StatePropertiesPerformer stateProp = new StatePropertiesPerformer();
			addPerformer( "CProperty", "$isCompositeState", "State20", stateProp );
			addPerformer( "CProperty", "$isSimpleState", "State20", stateProp );
			addPerformer( "CProperty", "$isOrthogonalState", "State20", stateProp );
			addPerformer( "CProperty", "$isSubmachineState", "State20", stateProp );

			addPerformer( "CProperty", "@isReentrant", "StateMachine", new BooleanPropertyPerformer( "@isReentrant" ) );

			// The link name and property name are followed by a DSProperties constant here, while
			// the submachine, context and specification performers pass null plus a trailing true
			// instead.
			addPerformer( "CProperty", "$doActivity", "State20",
						 new LinkedPropertyPerformer( "DoActivityLink", "$doActivity", DSProperties.DO_ACTIVITY ) );
			addPerformer( "CProperty", "$entryActivity", "State20",
						 new LinkedPropertyPerformer( "EntryActivityLink", "$entryActivity", DSProperties.ENTRY_ACTIVITY ) );
			addPerformer( "CProperty", "$exitActivity", "State20",
						 new LinkedPropertyPerformer( "ExitActivityLink", "$exitActivity", DSProperties.EXIT_ACTIVITY ) );
			addPerformer( "CProperty", "$Submachine", "State20",
						 new LinkedPropertyPerformer( "submachine", "$Submachine", null, true ) );
			addPerformer( "CProperty", "@statemachineContext", "StateMachine",
						 new LinkedPropertyPerformer( "SD20_Interaction_LinkToContext", "@statemachineContext", null, true ) );
			addPerformer( "CProperty", "@specification", "StateMachine",
						 new LinkedPropertyPerformer( "SD20_Interaction_LinkToSpecification", "@specification", null, true ) );



			// Entry and exit point references use CombinedPropertyPerformer over the "entry" and
			// "exit" links rather than LinkedPropertyPerformer.
			addPerformer( "CProperty", "$Entry", "rc:cpreference:entryPoint",
					new CombinedPropertyPerformer( "entry", "$Entry", null, false ) );
			addPerformer( "CProperty", "$Exit", "rc:cpreference:exitPoint",
					new CombinedPropertyPerformer( "exit", "$Exit", null, false ) );
			addPerformer( "CProperty", "@__effect", "TransitionLink20",
					new LinkedPropertyPerformer( "effect", "@__effect", null ) );
			addPerformer( "CProperty", "@__effect", "InternalTransition20",
					new LinkedPropertyPerformer( "effect", "@__effect", null ) );

			//TransitionLink20
			addPerformer( "Link", "TransitionLink20", new TransitionLinkPerformer() );
			addPerformer( "Create", "TransitionLink20", new CreateTransitionLinkPerformer() );
			addPerformer( "Create", "Constraint", "TransitionLink20", new ConstraintCreatePerformer() );
			addPerformer( "PasteElement", "TransitionLink20", new TransitionLinkPastePerformer() );
			//Pseudostates
			addPerformer( "Create", "rc:pseudostate:initial", new CreatePseudoStatePerformer( "initial" ) );
			addPerformer( "Create", "rc:pseudostate:initial", "Region20", new InitialStateCreatePerformer() );
			// History pseudostates get dedicated create performers; the shallow one refuses a
			// second shallow history under the same parent.
			addPerformer( "Create", "rc:pseudostate:deephistory", new DeepHistoryCreatePerformer() );
			addPerformer( "Create", "rc:pseudostate:shallowhistory", new ShallowHistoryCreatePerformer() );
			addPerformer( "Create", "rc:pseudostate:join", new CreatePseudoStatePerformer( "join" ) );
			addPerformer( "Create", "rc:pseudostate:fork", new CreatePseudoStatePerformer( "fork" ) );
			addPerformer( "Create", "rc:pseudostate:junction", new CreatePseudoStatePerformer( "junction" ) );
			addPerformer( "Create", "rc:pseudostate:choice", new CreatePseudoStatePerformer( "choice" ) );
			addPerformer( "Create", "rc:pseudostate:entryPoint", new CreatePseudoStatePerformer( "entryPoint" ) );
			addPerformer( "Create", "rc:pseudostate:exitPoint", new CreatePseudoStatePerformer( "exitPoint" ) );
			addPerformer( "Create", "rc:pseudostate:terminate", new CreatePseudoStatePerformer( "terminate" ) );
			
			//EntryPointReference and ExitPointReference
			addPerformer( "Create", "rc:cpreference:entryPoint", new EntryPointReferenceCreatePerformer() );
			addPerformer( "Create", "rc:cpreference:exitPoint", new ExitPointReferenceCreatePerformer() );


			addPerformer( "ChildEntities", "TransitionLink20", new DMChildEntitiesPerformer() );


			// registration class
			addPerformer( "GetRegistrationClass", "PseudoState20", new PseudoStateRegPropertyPerformer() );
			addPerformer( "GetRegistrationClass", "ConnectionPointReference", new ConnectionPointReferenceRegPropertyPerformer() );

			// PropertyReference
			ColorPropertyPerformer pseudoPerf = new ColorPropertyPerformer( "background_color", Color.Black );
			addPerformer( "ReferenceProperty", "background_color", "rc:pseudostate:initial", pseudoPerf );
			addPerformer( "ReferenceProperty", "background_color", "rc:pseudostate:fork", pseudoPerf );
			addPerformer( "ReferenceProperty", "background_color", "rc:pseudostate:join", pseudoPerf );
			addPerformer( "ReferenceProperty", "background_color", "rc:pseudostate:junction", pseudoPerf );

			addPerformer( "ReferenceProperty", "@__trigger", "TransitionLink20", new TransitionLinkInplacePropertyPerformer() );
			// Lists "@__trigger" as the transition's child reference, matching the in-place
			// trigger performer registered on the line above.
			addPerformer( "ChildReferences", "TransitionLink20", new ChildPropertyReferencesPerformer( new string[] { "@__trigger" } ) );

			#region Pseudo states - choice, entry, exit, terminate
			// For choice, entry and exit points and both connection point references, the name
			// reference property delegates to the entity, and each ChildReferences registration
			// lists "$name" as its only child reference.
			addPerformer( "ReferenceProperty", "$name", "rc:pseudostate:choice", DelegatingToEntityPropertyPerformer.Instance );
			addPerformer( "ChildReferences", "rc:pseudostate:choice", new ChildPropertyReferencesPerformer( new string[] { "$name" } ) );

			addPerformer( "ReferenceProperty", "$name", "rc:pseudostate:entryPoint", DelegatingToEntityPropertyPerformer.Instance );
			addPerformer( "ChildReferences", "rc:pseudostate:entryPoint", new ChildPropertyReferencesPerformer( new string[] { "$name" } ) );

			addPerformer( "ReferenceProperty", "$name", "rc:pseudostate:exitPoint", DelegatingToEntityPropertyPerformer.Instance );
			addPerformer( "ChildReferences", "rc:pseudostate:exitPoint", new ChildPropertyReferencesPerformer( new string[] { "$name" } ) );

			addPerformer( "ReferenceProperty", "$name", "rc:cpreference:exitPoint", DelegatingToEntityPropertyPerformer.Instance );
			addPerformer( "ChildReferences", "rc:cpreference:exitPoint", new ChildPropertyReferencesPerformer( new string[] { "$name" } ) );

			addPerformer( "ReferenceProperty", "$name", "rc:cpreference:entryPoint", DelegatingToEntityPropertyPerformer.Instance );
			addPerformer( "ChildReferences", "rc:cpreference:entryPoint", new ChildPropertyReferencesPerformer( new string[] { "$name" } ) );

			#endregion
		}

		void addResources()
		{

			// Default value of false for each state-kind flag served by the shared
			// StatePropertiesPerformer.
			addPropertyData( "$isCompositeState", false );
			addPropertyData( "$isSimpleState", false );
			addPropertyData( "$isOrthogonalState", false );
			addPropertyData( "$isSubmachineState", false );
		}

		/// <summary>
		/// Property names passed to the do, entry and exit activity LinkedPropertyPerformers.
		/// </summary>
		struct DSProperties
		{
			public const string DO_ACTIVITY = "@mod__doActivity";
			public const string EXIT_ACTIVITY = "@mod__exitActivity";
			public const string ENTRY_ACTIVITY = "@mod__entryActivity";
		}
	}

	/// <summary>
	/// CanCreate returns false for every parent, template, source and destination, so this
	/// performer never allows a link to be created.
	/// </summary>
	class NoteLinkToRegionCreatePerformer : DMCreateLinkPerformer
	{
		public NoteLinkToRegionCreatePerformer()
			: base()
		{
		}

		protected override bool CanCreate( Entity parent, string childMetaclass, Entity template, Entity source, Entity destination )
		{
			return false;
		}
	}

	class PseudoStateRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		public PseudoStateRegPropertyPerformer()
			: base()
		{
		}

		/// <summary>
		/// Resolves the model element's DS element and maps its "@$kind" to a registration class;
		/// for example "deepHistory" gives "rc:pseudostate:deephistory", while "entryPoint" keeps
		/// its case as "rc:pseudostate:entryPoint".
		/// </summary>
		protected override string GetRegistrationClassForElement( Element element )
		{
			string registrationClass = null;
			IDSElement dsElement = DMPerformerUtil.FindDSElement( element );
			// With no DS element, or with a kind outside the ten cases, the method returns null.
			if( dsElement != null )
			{
				string kind = dsElement.getProperty( "@$kind" );
				switch( kind )
				{
					case "initial":
						registrationClass = "rc:pseudostate:initial";
						break;
					case "deepHistory":
						registrationClass = "rc:pseudostate:deephistory";
						break;
					case "shallowHistory":
						registrationClass = "rc:pseudostate:shallowhistory";
						break;
					case "join":
						registrationClass = "rc:pseudostate:join";
						break;
					case "fork":
						registrationClass = "rc:pseudostate:fork";
						break;
					case "junction":
						registrationClass = "rc:pseudostate:junction";
						break;
					case "choice":
						registrationClass = "rc:pseudostate:choice";
						break;
					case "entryPoint":
						registrationClass = "rc:pseudostate:entryPoint";
						break;
					case "exitPoint":
						registrationClass = "rc:pseudostate:exitPoint";
						break;
					case "terminate":
						registrationClass = "rc:pseudostate:terminate";
						break;
				}
			}
			return registrationClass;
		}

		/// <summary>
		/// Gives the same mapping as GetRegistrationClassForElement but reads the kind from the
		/// creation template, so both switches must stay in step.
		/// </summary>
		protected override string GetRegistrationClassForMetaclass( string metaClass, Element template, Entity parent )
		{
			string registrationClass = null;
			string kind = GetTemplateProperty( template, "@$kind" );
			switch( kind )
			{
				case "initial":
					registrationClass = "rc:pseudostate:initial";
					break;
				case "deepHistory":
					registrationClass = "rc:pseudostate:deephistory";
					break;
				case "shallowHistory":
					registrationClass = "rc:pseudostate:shallowhistory";
					break;
				case "join":
					registrationClass = "rc:pseudostate:join";
					break;
				case "fork":
					registrationClass = "rc:pseudostate:fork";
					break;
				case "junction":
					registrationClass = "rc:pseudostate:junction";
					break;
				case "choice":
					registrationClass = "rc:pseudostate:choice";
					break;
				case "entryPoint":
					registrationClass = "rc:pseudostate:entryPoint";
					break;
				case "exitPoint":
					registrationClass = "rc:pseudostate:exitPoint";
					break;
				case "terminate":
					registrationClass = "rc:pseudostate:terminate";
					break;
			}
			return registrationClass;
		}
	}

	/// <summary>
	/// Creates shallow history pseudostates and allows at most one directly under each parent.
	/// </summary>
	class ShallowHistoryCreatePerformer : CreatePseudoStatePerformer
	{
		public ShallowHistoryCreatePerformer()
			: base( "shallowHistory" )
		{
		}

		protected override bool CanCreate( Entity parent, string childMetaclass, Entity template )
		{
			bool exist = false;
			EntityEnumeration childNodesEnum = parent.childEntities();
			// Scans only the direct children of the parent and stops at the first shallow history
			// found.
			while( childNodesEnum.hasMoreElements() )
			{
				if( "rc:pseudostate:shallowhistory" == childNodesEnum.next().getPropertyValue( "$registrationClass" ) )
				{
					exist = true;
					break;
				}
			}
			// For example, a parent that already holds a shallow history yields false without
			// consulting the base check; otherwise the base create rules decide.
			return !exist && base.CanCreate( parent, childMetaclass, template );
		}
	}

	/// <summary>
	/// Stores a state's invariant as the "$body" of its first child Constraint rather than as a
	/// property on the state.
	/// </summary>
	class StateInvariantPropertyPerformer : PropertyPerformer
	{
		public StateInvariantPropertyPerformer()
			: base( "@stateInvariant" )
		{
		}

		/// <summary>
		/// Returns null when the state has no Constraint child.
		/// </summary>
		protected override string GetValue( Element element, string propName )
		{
			string text = null;
			Entity entity = ModelSearchHelper.GetEntity( element );
			Entity childConstraint = ModelSearchHelper.FindFirstChildEntityByMetaclass( entity, "Constraint" );
			if( childConstraint != null )
			{
				text = childConstraint.getPropertyValue( "$body" );
			}
			return text;
		}

		/// <summary>
		/// Reads and writes the same first Constraint child that GetValue reads, so a value that is
		/// set is the value returned.
		/// </summary>
		protected override Property SetValue( Element element, string propName, string propValue, Element template )
		{
			Entity entity = ModelSearchHelper.GetEntity( element );
			Entity childConstraint = ModelSearchHelper.FindFirstChildEntityByMetaclass( entity, "Constraint" );
			// On the first set, a Constraint named "State Invariant" is created, and later sets
			// reuse it.
			if( childConstraint == null )
			{
				childConstraint = entity.createChildEntity( "Constraint", null );
				childConstraint.setPropertyValue( "$name", "State Invariant" );
			}
			return childConstraint.setPropertyValue( "$body", propValue );
		}
	}
}
