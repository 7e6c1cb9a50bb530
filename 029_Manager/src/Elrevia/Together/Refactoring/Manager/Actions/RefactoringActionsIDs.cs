/*
 * Holds the string identifiers shared by the refactoring actions. There are menu group and action
 * ids, and subject type names used to register which model elements an action applies to.
 * SC_METHOD and SC_OPERATION hold the same string, so registering either adds the same subject.
 */
using System;
using Elrevia.Together.OpenAPI3.Actions;

namespace Elrevia.Together.Refactoring.Manager.Actions {

	internal class RefactoringActionsIDs {
		internal const string GROUP = "$refactoring";
		internal const string TOOLS_GROUP = "$refactoring.tools";
		internal const string HIERARCHY_GROUP = "$hierarchy";
		internal const string HIERARCHY_VIEW = "$hierarchy.view";

		internal const string SC_CLASS = "rc:Class";
		internal const string SC_ASSOC_CLASS = "rc:AssociationClass";
		internal const string SC_DELEGATE = "rc:Delegate";
		internal const string SC_ENUM = "rc:Enum";
		internal const string SC_ENUM_VALUE = "rc:EnumValue";
		internal const string SC_STRUCT = "rc:Struct";
		internal const string SC_EVENT = "rc:Event";
		internal const string SC_INDEXER = "rc:Indexer";
		internal const string SC_PROPERTY = "rc:Property";
		internal const string SC_INTERFACE = "rc:Interface";
		internal const string SC_OPERATION = "rc:Operation";
		internal const string SC_METHOD = "rc:Operation";
		internal const string SC_FIELD = "rc:Attribute";
		internal const string SC_NAMESPACE = "rc:Namespace";
		internal const string TOGETHER_PACKAGE_DIAGRAM = "Package Diagram";
	}
}
