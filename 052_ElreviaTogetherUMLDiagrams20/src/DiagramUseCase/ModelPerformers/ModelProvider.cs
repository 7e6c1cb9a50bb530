/*
 * Wires model performers for this diagram group: the constructor calls InitModelPerformers, which
 * registers each performer under an operation kind such as CProperty, Create, ReferenceProperty or
 * ChildReferences, a property or element name, and a registration class. Name rules, behaviour and
 * constraint handling, association creation through CreateAssociationLinkPerformer and the subject
 * classifier's default grey background come first. The rest sets up how include and extend links
 * show their label, keyword text and condition, with each ChildReferences entry listing the
 * reference properties registered just before it for the same link.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;
using System.Drawing;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.ModelPerformers
{
    internal class ModelProvider : ModelExtensionProvider
    {
	    public ModelProvider(string group) : base(group)
	    {
    		InitModelPerformers();
	    }

    	private void InitModelPerformers()
	    {
		    //set not empty name property performers
		    NotEmptyElementNamePropertyPerformer NENamePerformer = new NotEmptyElementNamePropertyPerformer();
            // One instance is shared by the name property of all seven registration classes, so
            // any state it held would be shared across them too.
            base.addPerformer("CProperty", MetaConstants.PName, RegistrationClasses.USECASE_20, NENamePerformer);
            base.addPerformer("CProperty", MetaConstants.PName, RegistrationClasses.ACTOR_20, NENamePerformer);
            base.addPerformer("CProperty", MetaConstants.PName, RegistrationClasses.SUBJECT_CLASSIFIER_20, NENamePerformer);
            base.addPerformer("CProperty", MetaConstants.PName, RegistrationClasses.BEHAVIOR_20, NENamePerformer);
            base.addPerformer("CProperty", MetaConstants.PName, RegistrationClasses.EXT_POINT_20, NENamePerformer);
            base.addPerformer("CProperty", MetaConstants.PName, RegistrationClasses.EXTENDS_20, NENamePerformer);
            base.addPerformer("CProperty", MetaConstants.PName, RegistrationClasses.INCLUDES_20, NENamePerformer);          

            base.addPerformer("CProperty", RegistrationClasses.PBehavior, RegistrationClasses.USECASE_20, new BehaviorPropertyPerformer());

            //creation performers
            base.addPerformer("Create", RegistrationClasses.ASSOCIATION20, RegistrationClasses.USECASE_20, new CreateAssociationLinkPerformer());
            // Constraints created under a use case use CreateInternalConstraintPerformer, paired
            // with the InternalConstraintParentReferenceUpdater registered for the same class
            // below.
            base.addPerformer("Create", RegistrationClasses.CONSTRAINT, RegistrationClasses.USECASE_20, new CreateInternalConstraintPerformer());

            //color of subject classifier
            base.addPerformer("ReferenceProperty", DesignConstants.MFBackgroundColor, RegistrationClasses.SUBJECT_CLASSIFIER_20, new ColorPropertyPerformer(DesignConstants.MFBackgroundColor,Color.FromArgb(200,200,200)));

            base.addNodeReferenceUpdater(RegistrationClasses.USECASE_20, new InternalConstraintParentReferenceUpdater());

		    //include in diagram
            base.addPerformer("ReferenceProperty", DesignConstants.MFLabel, RegistrationClasses.INCLUDES_20, DelegatingToEntityPropertyPerformer.Instance);
            // Fetched once and shared by both angle-bracket performers, so the IncludesLinkViewmap
            // and ExtendsLinkViewmap keys go through the same resource provider.
            IResProvider resProvider = ResourcesAccess.ResManager.CallerResourceProvider();
            base.addPerformer("ReferenceProperty", "includes", RegistrationClasses.INCLUDES_20, new AngleBracketConstantStringPropertyPerformer("IncludesLinkViewmap", resProvider));
            // Lists the label and includes references, matching the two ReferenceProperty
            // registrations for INCLUDES_20 above.
            base.addPerformer("ChildReferences", RegistrationClasses.INCLUDES_20, new ChildPropertyReferencesPerformer(DesignConstants.MFLabel, "includes"));

		    //extend in diagram
            base.addPerformer("ReferenceProperty", DesignConstants.MFLabel, RegistrationClasses.EXTENDS_20, DelegatingToEntityPropertyPerformer.Instance);
            base.addPerformer("ReferenceProperty", RegistrationClasses.PCondition, RegistrationClasses.EXTENDS_20, DelegatingToEntityPropertyPerformer.Instance);
            base.addPerformer("ReferenceProperty", "extend", RegistrationClasses.EXTENDS_20, new AngleBracketConstantStringPropertyPerformer("ExtendsLinkViewmap", resProvider));
            // Example: the extend link gets three child references, label, condition and extend,
            // one for each ReferenceProperty registered for EXTENDS_20 just above.
            base.addPerformer("ChildReferences", RegistrationClasses.EXTENDS_20, new ChildPropertyReferencesPerformer(DesignConstants.MFLabel, RegistrationClasses.PCondition, "extend"));
    	}
    }

}
