/*
 * Registers display-name resources for diagram element properties in a resource extension provider
 * built on ResourceExtensionProvider. The whole job happens in the constructor. The base
 * constructor runs first with the group and an assembly. After that, a fixed sequence of
 * addStringResource calls each pairs a property key with a resource key. Some calls carry an extra
 * "mt:" qualifier, or a qualifier plus "vbnet", ahead of the resource key. The class has no fields
 * or other members, so its registrations are all in place once construction returns.
 */
using System;
using Elrevia.Together.Diagram.Basics;

using Elrevia.Together.Core;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.Common.Resources
{
	/// <summary>
	/// Has no access modifier, so it is internal to its assembly; it adds no state of its own
	/// beyond what the base keeps.
	/// </summary>
	class InplacePropertyResourcesExtensionProvider: ResourceExtensionProvider
	{
		/// <summary>
		/// The group comes from the caller. The assembly is the one that defines AssemblyDetector,
		/// and both reach the base before any addStringResource call runs.
		/// </summary>
		public InplacePropertyResourcesExtensionProvider( string group ):
			base(group, typeof(AssemblyDetector).Assembly )
		{

			// type independent
			addStringResource("PropertyName","$name","Property.Name");
			// Every call here uses the three-argument form: category "PropertyName", then the
			// property key, then the resource key. No qualifier is given, so these are not tied to
			// one element kind or language.
			addStringResource("PropertyName","foreground_color","Property.Foreground");
			addStringResource("PropertyName","background_color","Property.Background");
			addStringResource("PropertyName","@stereotype","Property.Stereotype");
			// Two different keys, "@stereotype" and "@Stereotype2", point to the same resource key
			// "Property.Stereotype", so both show one shared label.
			addStringResource("PropertyName","@Stereotype2","Property.Stereotype");
			addStringResource("PropertyName","Alias","Property.Alias");
			addStringResource("PropertyName","$abstract","Property.Abstract");
			addStringResource("PropertyName","$Sealed","Property.Sealed.Class");
			addStringResource("PropertyName","$ExtendsText","Property.Extends");
			addStringResource("PropertyName","$ImplementsText","Property.Implements");
			addStringResource("PropertyName","@visibility","Property.Visibility");
			addStringResource("PropertyName","@persistent","Property.Persistent");
			addStringResource("PropertyName","@author","Property.Author");
			addStringResource("PropertyName","@Version","Property.Version");
			addStringResource("PropertyName","@Since","Property.Since");
			addStringResource("PropertyName","$shortType","Property.Type");
			addStringResource("PropertyName","@Associates","Property.Associates");
			addStringResource("PropertyName","@New","Property.New");
			addStringResource("PropertyName","@Static","Property.Static");
			addStringResource("PropertyName","$InitialValue","Property.Initial");
			addStringResource("PropertyName","$Const","Property.Const");
			addStringResource("PropertyName","$ReadOnlyModifier","Property.Readonly");
			addStringResource("PropertyName","$Params","Property.Params");
			// The four-argument form inserts a qualifier before the resource key. Here both
			// "$shortType" and "$ReturnTypeName" take "mt:Operation" and map to
			// "Property.Returns".
			addStringResource("PropertyName","$shortType","mt:Operation", "Property.Returns");
			addStringResource("PropertyName","$ReturnTypeName","mt:Operation", "Property.Returns");
			addStringResource("PropertyName","$Virtual","Property.Virtual");
			addStringResource("PropertyName","$Override","Property.Override");
			addStringResource("PropertyName","$Extern","Property.Extern");
			addStringResource("PropertyName","@input","Property.Input");
			addStringResource("PropertyName","@output","Property.Output");
			addStringResource("PropertyName","@time","Property.Time");
			addStringResource("PropertyName","@preconditions","Property.Precondition");
			addStringResource("PropertyName","@postconditions","Property.Postcondition");
			addStringResource("PropertyName","@semantics","Property.Semantics");
			addStringResource("PropertyName","$attributesectionText","Property.Attributes");

			// language specific. Overwrite outer property definition.
			// VB
			addStringResource("PropertyName","$abstract","mt:Class","vbnet","Property.Abstract.VB.Class");
			// The five-argument form adds "vbnet" after the "mt:" qualifier. The same property key
			// can then carry a separate resource key per qualifier and language, for example
			// "$Sealed" maps to "Property.Sealed.VB.Class" for Class and Delegate but
			// "Property.Sealed.VB.Field" for Attribute, Operation, Constructor and Property.
			addStringResource("PropertyName","$Sealed","mt:Class", "vbnet", "Property.Sealed.VB.Class");
			addStringResource("PropertyName","$Sealed","mt:Delegate", "vbnet", "Property.Sealed.VB.Class");
			addStringResource("PropertyName","@New","mt:Delegate", "vbnet", "Property.New.VB");
			// "$abstract" maps to "Property.Abstract.VB.Filed" for three qualifiers. The resource
			// key is spelled that way and must match the resource entry exactly as written.
			addStringResource("PropertyName","$abstract","mt:Attribute", "vbnet", "Property.Abstract.VB.Filed");
			addStringResource("PropertyName","$abstract","mt:Operation", "vbnet", "Property.Abstract.VB.Filed");
			addStringResource("PropertyName","$abstract","mt:Property", "vbnet", "Property.Abstract.VB.Filed");
			// From here, Attribute, Operation, Constructor and Property each receive the same five
			// "vbnet" keys with matching resource keys: $Override, $Sealed, $overloads, $Virtual
			// and @New/@Static.
			addStringResource("PropertyName","$Override","mt:Attribute", "vbnet", "Property.Overrides.VB");
			addStringResource("PropertyName","$Sealed","mt:Attribute", "vbnet", "Property.Sealed.VB.Field");
			addStringResource("PropertyName","$overloads","mt:Attribute", "vbnet", "Property.Overloads.VB");
			addStringResource("PropertyName","$Virtual","mt:Attribute", "vbnet", "Property.Virtual.VB");
			addStringResource("PropertyName","@New","mt:Attribute", "vbnet", "Property.New.VB");
			addStringResource("PropertyName","@Static","mt:Attribute", "vbnet", "Property.Static.VB");
			addStringResource("PropertyName","$Override","mt:Operation", "vbnet", "Property.Overrides.VB");
			addStringResource("PropertyName","$Sealed","mt:Operation", "vbnet", "Property.Sealed.VB.Field");
			addStringResource("PropertyName","$overloads","mt:Operation", "vbnet", "Property.Overloads.VB");
			addStringResource("PropertyName","$Virtual","mt:Operation", "vbnet", "Property.Virtual.VB");
			addStringResource("PropertyName","@New","mt:Operation", "vbnet", "Property.New.VB");
			addStringResource("PropertyName","@Static","mt:Operation", "vbnet", "Property.Static.VB");
			addStringResource("PropertyName","$Override","mt:Constructor", "vbnet", "Property.Overrides.VB");
			addStringResource("PropertyName","$Sealed","mt:Constructor", "vbnet", "Property.Sealed.VB.Field");
			addStringResource("PropertyName","$overloads","mt:Constructor", "vbnet", "Property.Overloads.VB");
			addStringResource("PropertyName","$Virtual","mt:Constructor", "vbnet", "Property.Virtual.VB");
			addStringResource("PropertyName","@New","mt:Constructor", "vbnet", "Property.New.VB");
			addStringResource("PropertyName","@Static","mt:Constructor", "vbnet", "Property.Static.VB");
			addStringResource("PropertyName","$Override","mt:Property", "vbnet", "Property.Overrides.VB");
			addStringResource("PropertyName","$Sealed","mt:Property", "vbnet", "Property.Sealed.VB.Field");
			addStringResource("PropertyName","$overloads","mt:Property", "vbnet", "Property.Overloads.VB");
			addStringResource("PropertyName","$Virtual","mt:Property", "vbnet", "Property.Virtual.VB");
			addStringResource("PropertyName","@New","mt:Property", "vbnet", "Property.New.VB");
			addStringResource("PropertyName","@Static","mt:Property", "vbnet", "Property.Static.VB");
			// The "mt:Event" entries register only "@New" and "@Static", not the override, sealed,
			// overloads or virtual keys registered for the other member qualifiers above.
			addStringResource("PropertyName","@New","mt:Event", "vbnet", "Property.New.VB");
			addStringResource("PropertyName","@Static","mt:Event", "vbnet", "Property.Static.VB");

			// state diagram
			addStringResource("PropertyName","$Path","Property.Path");
			// These calls return to the three-argument form, so they carry no qualifier even
			// though they follow the language-specific block.
			addStringResource("PropertyName","$note_text","Property.Text");
			addStringResource("PropertyName","text_only","Property.TextOnly");
			addStringResource("PropertyName","$active","Property.Active");
			addStringResource("PropertyName","$concurrent","Property.Concurrent");
			addStringResource("PropertyName","$Instantiates","Property.Instantiates");
			addStringResource("PropertyName","$multiple_instance","Property.Multiple");
			addStringResource("PropertyName","$state","Property.State");
			addStringResource("PropertyName","$Getter","Property.PropertyGetter");
			addStringResource("PropertyName","$Setter","Property.PropertySetter");
			addStringResource("PropertyName","$explanation","Property.Explanation");
			addStringResource("PropertyName","$rank","Property.Rank");
			addStringResource("PropertyName","@preconditions","Property.PreConditions");
			addStringResource("PropertyName","@postconditions","Property.PostConditions");
			addStringResource("PropertyName","$normal_flow","Property.NFlow");
			addStringResource("PropertyName","$alternate_flow","Property.AFlow");

			// These keys use lowercase names joined by underscores. They must match the property
			// keys used elsewhere character for character.
			addStringResource("PropertyName","$event_arguments","Property.EventArg");
			addStringResource("PropertyName","$guard_condition","Property.Guard");
			addStringResource("PropertyName","$action_expression","Property.ActionExpression");
			addStringResource("PropertyName","$send_clause","Property.SendClause");
			addStringResource("PropertyName","$condition","Property.Condition");
			// "@syncCondition" maps to "Property.Sync.Fork", a more specific resource key than the
			// plain "Property.Condition" registered for "$condition" just above.
			addStringResource("PropertyName","@syncCondition","Property.Sync.Fork");

			// "$deep" is the only key in this group whose resource key names its context,
			// "Property.Deep.History".
			addStringResource("PropertyName","$deep","Property.Deep.History");

			// "$type" shares the resource key "Property.Type" with "$shortType" and "@link", so
			// all three show one label.
			addStringResource("PropertyName","$type","Property.Type");
			addStringResource("PropertyName","@StatementType","Property.StatBlockStatement");
			addStringResource("PropertyName","@StatementExpression","Property.StatBlockExpression");

			// collaboration
			addStringResource("PropertyName","$Client","Property.Client");
			// "$Client" and "$Supplier" use the "$" prefix, while the other keys in this group use
			// "@". Each prefix is part of the key string passed to addStringResource.
			addStringResource("PropertyName","$Supplier","Property.Supplier");
			addStringResource("PropertyName","@label","Property.Label");
			addStringResource("PropertyName","@SequenceNumber","Property.Sequence");
			addStringResource("PropertyName","@Creation","Property.Creation");
			addStringResource("PropertyName","@Destruction","Property.Destruction");

			// sequence
			addStringResource("PropertyName","@Arguments","Property.Arguments");
			// "@Return" and "@ReturnArrow" are distinct keys with distinct resource keys. Renaming
			// either one alone leaves the other's label unchanged.
			addStringResource("PropertyName","@Return","Property.Return");
			addStringResource("PropertyName","@ReturnArrow","Property.ReturnArrow");
			addStringResource("PropertyName","@Iteration","Property.Iteration");
			addStringResource("PropertyName","$constraint","Property.Constraint");
			addStringResource("PropertyName","@Synchronization","Property.Synchronization");
			addStringResource("PropertyName","$send_time","Property.SendTime");
			addStringResource("PropertyName","$receive_time","Property.ReceiveTime");
			addStringResource("PropertyName","@NonatomicDelivery","Property.Delivery");
			addStringResource("PropertyName","@ExecutionTime","Property.ExecutionTime");

			// use case
			addStringResource("PropertyName","@associationAsClass","Property.Associated");
			// The client-side and supplier-side keys come in parallel sets of role, cardinality
			// and qualifier, each mapped to a "C"- or "S"-prefixed resource key.
			addStringResource("PropertyName","@clientRole","Property.CRole");
			addStringResource("PropertyName","@clientCardinality","Property.CCardinality");
			// The key "@$clientQualifier" holds both "@" and "$" in its name. Its supplier
			// counterpart maps to "Property.Link.SQualifier", not the "Property.CQualifier" shape
			// used here.
			addStringResource("PropertyName","@$clientQualifier","Property.CQualifier");
			addStringResource("PropertyName","@supplierRole","Property.SRole");
			addStringResource("PropertyName","@supplierCardinality","Property.SCardinality");
			addStringResource("PropertyName","@$supplierQualifier","Property.Link.SQualifier");
			// "@link" maps to the shared "Property.Type" resource rather than a use-case-specific
			// key.
			addStringResource("PropertyName","@link","Property.Type");
		}
	}
}
