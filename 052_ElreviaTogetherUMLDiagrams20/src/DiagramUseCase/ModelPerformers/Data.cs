/*
 * Declares the structure of the UML 2.0 use case diagram. Each metadata class's constructor lists
 * which children a container accepts and which link kinds an element may start toward which
 * targets. MDModelProvider puts one instance of each class into the provider for its group. Node
 * kinds build on NodeMetaData, links on LinkMetaData, the diagram on DiagramMetaData and the
 * project root on MetaData. A new kind needs both a class here and an addMetaData call, since a
 * class that is not registered is never instantiated.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.ModelPerformers {
    #region Package

    /// <summary>
    /// Lets the project root hold subject classifiers, actors, use cases and notes; these children
    /// are literal strings rather than RegistrationClasses constants, so a changed constant would
    /// not update them.
    /// </summary>
    internal class ProjectData : MetaData {
        public ProjectData() : base("Category_Project", "mf:Project", "mt:Project", "Project", "Project") {
            this.addChild("UseCaseClassifier20");
            this.addChild("Actor20");
            this.addChild("UseCase20");
            this.addChild("Note");
        }
    }

    /// <summary>
    /// Gives design namespaces the same four children as the project, keyed by the
    /// rc:design:Namespace20 registration class.
    /// </summary>
    internal class DesignPackageData : NodeMetaData {
        public DesignPackageData() : base("mf:design:Namespace", "mt:design:Namespace", "Package", "rc:design:Namespace20") {
            this.addChild("UseCaseClassifier20");
            this.addChild("Actor20");
            this.addChild("UseCase20");
            this.addChild("Note");
        }
    }

    #endregion Package

    /// <summary>
    /// Actors may link to notes, generalize to GENERALIZATION20, implement INTERFACE_20 and
    /// associate to ASSOCIATION20; association is also passed to addSelfLink.
    /// </summary>
    internal class Actor20Data : NodeMetaData {
        public Actor20Data() : base(RegistrationClasses.ACTOR_20, RegistrationClasses.ACTOR_20) {
            this.addOutgoing(DesignConstants.MCLinkMap, RegistrationClasses.NOTE);
            this.addOutgoing(DesignConstants.MCGeneralization, Types20.GENERALIZATION20);
            this.addOutgoing(DesignConstants.MCImplementation, RegistrationClasses.INTERFACE_20);
            this.addOutgoing(DesignConstants.MCAssociation, Types20.ASSOCIATION20);
            this.addSelfLink(DesignConstants.MCAssociation);
        }
    }

    internal class UseCase20Data : NodeMetaData {
        public UseCase20Data() : base(RegistrationClasses.USECASE_20, RegistrationClasses.USECASE_20) {
            this.addChild(RegistrationClasses.EXT_POINT_20);
            this.addChild(RegistrationClasses.BEHAVIOR_20);
            this.addChild(RegistrationClasses.ACTIVITY_20);
            this.addChild(RegistrationClasses.INTERACTION_20);
            this.addChild(RegistrationClasses.CONSTRAINT);
            this.addOutgoing(DesignConstants.MCLinkMap, RegistrationClasses.NOTE);
            this.addOutgoing(DesignConstants.MCGeneralization, Types20.GENERALIZATION20);
            this.addOutgoing(DesignConstants.MCImplementation, RegistrationClasses.INTERFACE_20);
            this.addOutgoing(DesignConstants.MCAssociation, Types20.ASSOCIATION20);
            // Extend and include links are declared only here, each from a use case to another use
            // case.
            this.addOutgoing(RegistrationClasses.EXTENDS_20, RegistrationClasses.USECASE_20);
            this.addOutgoing(RegistrationClasses.INCLUDES_20, RegistrationClasses.USECASE_20);
            // A classifier-behaviour link may target any of three kinds: a behaviour, an
            // interaction or an activity.
            this.addOutgoing(RegistrationClasses.BEHAVIORCLASSIFIER_20, RegistrationClasses.BEHAVIOR_20, RegistrationClasses.INTERACTION_20, RegistrationClasses.ACTIVITY_20);
            this.addSelfLink(DesignConstants.MCAssociation);
        }
    }

    internal class ExtensionPoint20Data : NodeMetaData {
        public ExtensionPoint20Data() : base(RegistrationClasses.EXT_POINT_20, RegistrationClasses.EXT_POINT_20) {
            this.addOutgoing(DesignConstants.MCLinkMap, RegistrationClasses.NOTE);
        }
    }

    /// <summary>
    /// Subject classifiers contain use cases and notes; unlike actors and use cases, their
    /// generalization targets only other subject classifiers and they declare no note link.
    /// </summary>
    internal class SubjectClassifier20Data : NodeMetaData {
        public SubjectClassifier20Data() : base(RegistrationClasses.SUBJECT_CLASSIFIER_20, RegistrationClasses.SUBJECT_CLASSIFIER_20) {
            this.addChild(RegistrationClasses.USECASE_20);
            this.addChild(RegistrationClasses.NOTE);
            this.addOutgoing(DesignConstants.MCGeneralization, RegistrationClasses.SUBJECT_CLASSIFIER_20);
            this.addOutgoing(DesignConstants.MCImplementation, RegistrationClasses.INTERFACE_20);
            this.addOutgoing(DesignConstants.MCAssociation, Types20.ASSOCIATION20);
            this.addSelfLink(DesignConstants.MCAssociation);
        }
    }


    internal class Behavior20Data : NodeMetaData {
        /// <summary>
        /// Passes null for the first two arguments, Behavior for the next two and a true flag; its
        /// only declared child is Constraint.
        /// </summary>
        public Behavior20Data() : base(null, null, "Behavior", "Behavior", true) {
            this.addChild("Constraint");
        }
    }


    internal class ExtendsLink20Data : LinkMetaData {
        public ExtendsLink20Data() : base("Extend20", "Extend20") {
        }
    }

    internal class IncludesLink20Data : LinkMetaData {
        public IncludesLink20Data() : base("Include20", "Include20") {
        }
    }

    /// <summary>
    /// Unlike the extend and include links, this one passes an extra true argument and uses the
    /// lower-case name classifierBehavior, the same key PropertyProvider uses for its property
    /// list.
    /// </summary>
    internal class BehaviorClassifierLink20Data : LinkMetaData {
        public BehaviorClassifierLink20Data() : base("classifierBehavior", true, "classifierBehavior") {
        }
    }

    #region Diagrams

    internal class DiagramUseCase20Data : DiagramMetaData {
        public DiagramUseCase20Data() : base("UseCaseDiagram20", "UseCaseDiagram20") {
        }
    }

    #endregion


    /// <summary>
    /// Registers one instance of every metadata class in this file, grouped as nodes, links, the
    /// diagram, then the project and package containers.
    /// </summary>
    internal class MDModelProvider : ModelExtensionProvider {
        public MDModelProvider(string group)
            : base(group) {
            // nodes
            this.addMetaData(new Actor20Data());
            this.addMetaData(new UseCase20Data());
            this.addMetaData(new ExtensionPoint20Data());
            this.addMetaData(new SubjectClassifier20Data());
            this.addMetaData(new Behavior20Data());
            // links
            this.addMetaData(new BehaviorClassifierLink20Data());
            this.addMetaData(new ExtendsLink20Data());
            this.addMetaData(new IncludesLink20Data());
            // diagram
            this.addMetaData(new DiagramUseCase20Data());
            this.addMetaData(new ProjectData());
            this.addMetaData(new DesignPackageData());
        }
    }
}
