/*
 * Supplies icons and display names for the use case diagram's element kinds. Per registration
 * class, the constructor registers a small green icon with a tb_ prefix, a small transparent icon
 * with a tran_ prefix, and a METACLASS_NAME string keyed by a RegistrationClasses constant. The
 * diagram also gets a large transparent icon, named with 32 instead of 16, and its green icon name
 * lacks the tb_ prefix.
 */
using System.Reflection;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.Core.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.Resources
{
    internal class ResourceProvider : ResourceExtensionProvider
    {
	    public ResourceProvider(string group) : base(group, Assembly.GetExecutingAssembly())
	    {
            // diagram resources
            base.addImageResource(ResourceManager.IMAGE_TRANSPARENT_LARGE, RegistrationClasses.DIAGRAM_USECASE_20, "usecase_diagram20_32");
            base.addImageResource(ResourceManager.IMAGE_GREEN_SMALL, RegistrationClasses.DIAGRAM_USECASE_20, "usecase_diagram20_16");
            base.addImageResource(ResourceManager.IMAGE_TRANSPARENT_SMALL, RegistrationClasses.DIAGRAM_USECASE_20, "tran_usecase_diagram20_16");
            // The display-name key is a separate RES_ constant, not the registration class itself;
            // every kind below follows the same pattern.
            base.addStringResource(ResourceManager.METACLASS_NAME, RegistrationClasses.DIAGRAM_USECASE_20, RegistrationClasses.RES_REGISTRATIONCLASS_DIAGRAM_USECASE_20);                     
   
            // UML20 elements
            base.addImageResource(ResourceManager.IMAGE_GREEN_SMALL, RegistrationClasses.ACTOR_20, "tb_actor_20");
            // Actor icons follow the tb_ and tran_ naming; the two entries differ only in the
            // image set constant.
            base.addImageResource(ResourceManager.IMAGE_TRANSPARENT_SMALL, RegistrationClasses.ACTOR_20, "tran_actor_20");  
            base.addStringResource(ResourceManager.METACLASS_NAME, RegistrationClasses.ACTOR_20, RegistrationClasses.RES_REGISTRATIONCLASS_ACTOR_20);

            // Use case entries; the same three-call block repeats for extension points, subject
            // classifiers and behaviours.
            base.addImageResource(ResourceManager.IMAGE_GREEN_SMALL, RegistrationClasses.USECASE_20, "tb_usecase_20");
            base.addImageResource(ResourceManager.IMAGE_TRANSPARENT_SMALL, RegistrationClasses.USECASE_20, "tran_usecase_20");
            base.addStringResource(ResourceManager.METACLASS_NAME, RegistrationClasses.USECASE_20, RegistrationClasses.RES_REGISTRATIONCLASS_USECASE_20);
        
            base.addImageResource(ResourceManager.IMAGE_GREEN_SMALL, RegistrationClasses.EXT_POINT_20, "tb_extension_point_20");
            base.addImageResource(ResourceManager.IMAGE_TRANSPARENT_SMALL, RegistrationClasses.EXT_POINT_20, "tran_extension_point_20");
            base.addStringResource(ResourceManager.METACLASS_NAME, RegistrationClasses.EXT_POINT_20, RegistrationClasses.RES_REGISTRATIONCLASS_EXT_POINT_20);

            // Registered under SUBJECT_CLASSIFIER_20, the constant the model metadata also uses
            // for subject classifiers.
            base.addImageResource(ResourceManager.IMAGE_GREEN_SMALL, RegistrationClasses.SUBJECT_CLASSIFIER_20, "tb_subjectclassifier_20");
            base.addImageResource(ResourceManager.IMAGE_TRANSPARENT_SMALL, RegistrationClasses.SUBJECT_CLASSIFIER_20, "tran_subjectclassifier_20");
            base.addStringResource(ResourceManager.METACLASS_NAME, RegistrationClasses.SUBJECT_CLASSIFIER_20, RegistrationClasses.RES_REGISTRATIONCLASS_SUBJECT_CLASSIFIER_20);

            // BEHAVIOR_20 is also the constant the model side uses for the behaviour name rule and
            // for use case children.
            base.addImageResource(ResourceManager.IMAGE_GREEN_SMALL, RegistrationClasses.BEHAVIOR_20, "tb_behavior_20");
            base.addImageResource(ResourceManager.IMAGE_TRANSPARENT_SMALL, RegistrationClasses.BEHAVIOR_20, "tran_behavior_20");
            base.addStringResource(ResourceManager.METACLASS_NAME, RegistrationClasses.BEHAVIOR_20, RegistrationClasses.RES_REGISTRATIONCLASS_BEHAVIOR_20);
            
            
            // UML20 relations
            base.addImageResource(ResourceManager.IMAGE_GREEN_SMALL, RegistrationClasses.EXTENDS_20, "tb_link_extends_20");
            // Link display names use RES_REGISTRATIONCLASS_LINK_ keys, unlike the element kinds
            // above.
            base.addImageResource(ResourceManager.IMAGE_TRANSPARENT_SMALL, RegistrationClasses.EXTENDS_20, "tran_link_extends_20");
            base.addStringResource(ResourceManager.METACLASS_NAME, RegistrationClasses.EXTENDS_20, RegistrationClasses.RES_REGISTRATIONCLASS_LINK_EXTENDS_20);

            // Keyed by BEHAVIORCLASSIFIER_20, the link kind UseCase20Data allows from use cases to
            // behaviours, interactions and activities.
            base.addImageResource(ResourceManager.IMAGE_GREEN_SMALL, RegistrationClasses.BEHAVIORCLASSIFIER_20, "tb_link_behaviorclassifier_20");
            base.addImageResource(ResourceManager.IMAGE_TRANSPARENT_SMALL, RegistrationClasses.BEHAVIORCLASSIFIER_20, "tran_link_behaviorclassifier_20");
            base.addStringResource(ResourceManager.METACLASS_NAME, RegistrationClasses.BEHAVIORCLASSIFIER_20, RegistrationClasses.RES_REGISTRATIONCLASS_LINK_BEHAVIORCLASSIFIER_20);

            // Include links complete the set; association and note links get no resources in this
            // provider.
            base.addImageResource(ResourceManager.IMAGE_GREEN_SMALL, RegistrationClasses.INCLUDES_20, "tb_link_includes_20");
            base.addImageResource(ResourceManager.IMAGE_TRANSPARENT_SMALL, RegistrationClasses.INCLUDES_20, "tran_link_includes_20");
            base.addStringResource(ResourceManager.METACLASS_NAME, RegistrationClasses.INCLUDES_20, RegistrationClasses.RES_REGISTRATIONCLASS_LINK_INCLUDES_20);
	    }
    }

}
