/*
 * Lets the C# source model serve the com.elrevia.tg.sci interfaces (aliased J, with JE
 * enumerations and JV visitors) through explicit interface implementations in partial classes.
 * Each J member views this as the matching Elrevia.SCI interface, casts J arguments to Elrevia.SCI
 * types, calls the model member and casts the result back. The casts rely on each object
 * implementing both sides: null stays null, while a one-sided object throws InvalidCastException.
 * Collections pass through JSci.Of into JSciEnum adapters. Reference visits get a fresh
 * ReferenceVisitorProxy on every call.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using J = com.elrevia.tg.sci;
using JE = com.elrevia.tg.sci.enums;
using JV = com.elrevia.tg.sci.visitor;
using A = Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.CSharp.SCI
{
	// The C# source model through the parallel com.elrevia.tg.sci interfaces, which the refactorings
	// (034) work on: as 079's source elements and 071's library elements do, each class implements
	// both, and the com.elrevia.tg.sci members forward to the Elrevia.SCI ones.

	internal static class JSci
	{
		/// <summary>
		/// Adapters always get a sequence: a null collection from the model becomes an empty array,
		/// so an adapter is never handed null.
		/// </summary>
		internal static IEnumerable Of(IEnumerable e)
		{
			return e != null ? e : new object[0];
		}

		/// <summary>
		/// Builds a new JTextPositions around the model's positions on every call, so callers get a
		/// fresh wrapper each time rather than a cached one.
		/// </summary>
		internal static J.SciTextPositions Positions(SciTextPositions positions)
		{
			return new JTextPositions(positions);
		}
	}

	partial class SourceObject : J.SciObject
	{
		/// <summary>
		/// Returning this as SciObject compiles only because the class also implements SciObject.
		/// Calling through this view binds each call to the Elrevia.SCI member, not to the J member
		/// of the same purpose.
		/// </summary>
		private SciObject AsSciObject { get { return this; } }

		string J.SciObject.getLanguage() { return AsSciObject.Language; }
		/// <summary>
		/// A null ContainingFile casts to null. A file that does not also implement J.SciFile
		/// throws InvalidCastException.
		/// </summary>
		J.SciFile J.SciObject.getContainingFile() { return (J.SciFile)AsSciObject.ContainingFile; }
		// A namespace holds its classes here and is no scope of the refactorings' model (050, where
		// a namespace declaration of a file is): the file that the namespace's text stands in is.
		J.SciScope J.SciObject.getContainingScope() { return AsSciObject.ContainingScope as J.SciScope ?? (AsSciObject.ContainingScope != null ? (J.SciScope)AsSciObject.ContainingFile : null); }
		/// <summary>
		/// Goes through JSci.Positions, so each call returns a new positions object.
		/// </summary>
		J.SciTextPositions J.SciObject.getPositions() { return JSci.Positions(AsSciObject.Positions); }
		string J.SciObject.getText() { return AsSciObject.GetText(); }
		bool J.SciObject.isReadOnly() { return AsSciObject.ReadOnly; }
		/// <summary>
		/// copy and cut return the model's new object cast to J.SciObject; delete and the can-
		/// tests forward unchanged.
		/// </summary>
		J.SciObject J.SciObject.copy() { return (J.SciObject)AsSciObject.Copy(); }
		J.SciObject J.SciObject.cut() { return (J.SciObject)AsSciObject.Cut(); }
		bool J.SciObject.canCut() { return AsSciObject.CanCut(); }
		void J.SciObject.delete() { AsSciObject.Delete(); }
		bool J.SciObject.canDelete() { return AsSciObject.CanDelete(); }
		/// <summary>
		/// The replacement is cast to SciObject before the model sees it, so it must implement both
		/// sides. The result is cast back the same way.
		/// </summary>
		J.SciObject J.SciObject.replace(J.SciObject newObject) { return (J.SciObject)AsSciObject.Replace((SciObject)newObject); }
		bool J.SciObject.canReplace(J.SciObject newObject) { return AsSciObject.CanReplace((SciObject)newObject); }
		/// <summary>
		/// User properties live in the single UserData store of the Elrevia.SCI side, so a value
		/// set through either interface is read back by the other.
		/// </summary>
		void J.SciObject.setUserProperty(object key, object value) { AsSciObject.UserData[key] = value; }
		object J.SciObject.getUserProperty(object key) { return AsSciObject.UserData[key]; }
		/// <summary>
		/// The project is cast to J.SciProject, so the model's project must implement both sides,
		/// as SourceProject does.
		/// </summary>
		J.SciProject J.SciObject.getProject() { return (J.SciProject)AsSciObject.Project; }
	}

	partial class SourceElement : J.SciElement
	{
		/// <summary>
		/// The Elrevia.SCI view of this element, used by every J member below.
		/// </summary>
		private SciElement AsSciElement { get { return this; } }

		string J.SciElement.getQualifiedName() { return AsSciElement.QualifiedName; }
		string J.SciElement.getName() { return AsSciElement.Name; }
		void J.SciElement.setName(string name) { AsSciElement.Name = name; }
		bool J.SciElement.canSetName(string name) { return AsSciElement.CanSetName(name); }
		/// <summary>
		/// Answers from ReadOnly alone, without a candidate name. The name-specific test is
		/// canSetName.
		/// </summary>
		bool J.SciElement.canChangeName() { return !AsSciElement.ReadOnly; }
		J.SciTagList J.SciElement.getTagList() { return (J.SciTagList)AsSciElement.TagList; }
		/// <summary>
		/// The int is taken as the SciProperty with the same numeric value. An element without
		/// SciProperties has no property.
		/// </summary>
		bool J.SciElement.hasProperty(int property) { return AsSciElement.SciProperties != null && AsSciElement.SciProperties[(SciProperty)property]; }
		void J.SciElement.setProperty(int property, bool value) { AsSciElement.SciProperties[(SciProperty)property] = value; }
		/// <summary>
		/// Like hasProperty, these three answer false when SciProperties is null.
		/// </summary>
		bool J.SciElement.canSetProperty(int property, bool value) { return AsSciElement.SciProperties != null && AsSciElement.SciProperties.CanSet((SciProperty)property, value); }
		bool J.SciElement.isPropertyReadable(int property) { return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Readable((SciProperty)property); }
		bool J.SciElement.isPropertyWritable(int property) { return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Writable((SciProperty)property); }
		string J.SciElement.getDeclarationText() { return AsSciElement.DeclarationText; }
		/// <summary>
		/// The visitor is never called, and null is returned for every element.
		/// </summary>
		object J.SciElement.accept(JV.SciElementVisitor visitor) { return null; }

		/// <summary>
		/// Each visit wraps the J visitor in a new ReferenceVisitorProxy and hands the model that
		/// proxy's ReferenceVisitor.
		/// </summary>
		void J.SciElement.visitReferences(JV.SciReferenceVisitor visitor)
		{
			AsSciElement.VisitReferences(new ReferenceVisitorProxy(visitor).ReferenceVisitor);
		}

		/// <summary>
		/// referencedElement is cast to SciElement before reaching the model's overload. A J
		/// element that is not also a SciElement throws.
		/// </summary>
		void J.SciElement.visitReferences(JV.SciReferenceVisitor visitor, J.SciElement referencedElement)
		{
			AsSciElement.VisitReferences(new ReferenceVisitorProxy(visitor).ReferenceVisitor, (SciElement)referencedElement);
		}

		/// <summary>
		/// inDeclarationsOnly reaches the model unchanged.
		/// </summary>
		void J.SciElement.visitReferences(JV.SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			AsSciElement.VisitReferences(new ReferenceVisitorProxy(visitor).ReferenceVisitor, inDeclarationsOnly);
		}

		bool J.SciElement.isDeleted() { return AsSciElement.Deleted; }
		/// <summary>
		/// The time stamp is forwarded exactly as the model keeps it.
		/// </summary>
		long J.SciElement.getTimeStamp() { return AsSciElement.TimeStamp; }
		/// <summary>
		/// No modifiers are given here: null comes back whether or not declaredOnly is set.
		/// </summary>
		int[] J.SciElement.getModifiers(bool declaredOnly) { return null; }
		/// <summary>
		/// The J caller receives the numeric value of the model's kind, so both sides must number
		/// kinds alike.
		/// </summary>
		int J.SciElement.getKind() { return (int)AsSciElement.Kind; }
		bool J.SciElement.isPersistent() { return AsSciElement.IsPersistent; }
	}

	partial class SourceElementContainer : J.SciContainer
	{
		/// <summary>
		/// The container view used by objects, paste and canPaste.
		/// </summary>
		private SciContainer AsSciContainer { get { return this; } }

		/// <summary>
		/// Lists the container's objects through an object enumeration adapter. A null Objects
		/// reaches the adapter as an empty array.
		/// </summary>
		JE.SciObjectEnumeration J.SciContainer.objects() { return new A.SciObjectEnumerationAdapter(JSci.Of(AsSciContainer.Objects)); }
		/// <summary>
		/// Both the pasted object and the anchor are cast to SciObject. A null anchor stays null,
		/// and before is passed through.
		/// </summary>
		J.SciObject J.SciContainer.paste(J.SciObject @object, J.SciObject anchor, bool before) { return (J.SciObject)AsSciContainer.Paste((SciObject)@object, (SciObject)anchor, before); }
		bool J.SciContainer.canPaste(J.SciObject @object, J.SciObject anchor, bool before) { return AsSciContainer.CanPaste((SciObject)@object, (SciObject)anchor, before); }
	}

	partial class SourceClass : J.SciClass
	{
		/// <summary>
		/// A class is both a class and a scope. The two views select the Elrevia.SCI members for
		/// the J.SciClass part and the J.SciScope part.
		/// </summary>
		private SciClass AsSciClass { get { return this; } }
		private SciScope AsSciScope { get { return this; } }

		J.SciClass J.SciClass.getContainingClass() { return (J.SciClass)AsSciClass.ContainingClass; }
		JE.SciMemberEnumeration J.SciClass.members() { return new A.SciMemberEnumerationAdapter(JSci.Of(AsSciClass.Members)); }
		/// <summary>
		/// J attributes are the model's Fields and J operations are its Methods. Each list reaches
		/// the adapter as an empty array when null.
		/// </summary>
		JE.SciAttributeEnumeration J.SciClass.attributes() { return new A.SciAttributeEnumerationAdapter(JSci.Of(AsSciClass.Fields)); }
		JE.SciOperationEnumeration J.SciClass.operations() { return new A.SciOperationEnumerationAdapter(JSci.Of(AsSciClass.Methods)); }
		JE.SciClassEnumeration J.SciClass.innerClasses() { return new A.SciClassEnumerationAdapter(JSci.Of(AsSciClass.Classes)); }
		/// <summary>
		/// inheritances lists the model's Inheritances. The extends and implements lists are the
		/// model's ExtendsList and ImplementsList, cast as they are.
		/// </summary>
		JE.SciInheritanceEnumeration J.SciClass.inheritances() { return new A.SciInheritanceEnumerationAdapter(JSci.Of(AsSciClass.Inheritances)); }
		J.SciInheritanceList J.SciClass.getExtendsList() { return (J.SciInheritanceList)AsSciClass.ExtendsList; }
		J.SciInheritanceList J.SciClass.getImplementsList() { return (J.SciInheritanceList)AsSciClass.ImplementsList; }
		J.SciNamespace J.SciClass.getContainingNamespace() { return (J.SciNamespace)AsSciClass.ContainingNamespace; }
		/// <summary>
		/// IsSingleParted and Parts are read exactly as the model reports them. Parts is wrapped in
		/// a class-part enumeration.
		/// </summary>
		bool J.SciClass.isSingleParted() { return AsSciClass.IsSingleParted; }
		JE.SciClassPartEnumeration J.SciClass.getParts() { return new A.SciClassPartEnumeration(AsSciClass.Parts); }

		/// <summary>
		/// Declared elements of the class scope, an empty array when the model returns null.
		/// </summary>
		JE.SciElementEnumeration J.SciScope.declaredElements() { return new A.SciElementEnumerationAdapter(JSci.Of(AsSciScope.DeclaredElements)); }
		void J.SciScope.visitReferences(JV.SciReferenceVisitor visitor) { AsSciScope.VisitReferences(new ReferenceVisitorProxy(visitor).ReferenceVisitor); }
		void J.SciScope.visitReferences(JV.SciReferenceVisitor visitor, J.SciElement referencedElement) { AsSciScope.VisitReferences(new ReferenceVisitorProxy(visitor).ReferenceVisitor, (SciElement)referencedElement); }
		/// <summary>
		/// Expression and statement visits return at once, whatever the kind filter, so the visitor
		/// is never called.
		/// </summary>
		void J.SciScope.visitExpressions(JV.SciExpressionVisitor visitor) { }
		void J.SciScope.visitExpressions(JV.SciExpressionVisitor visitor, int expressionKind) { }
		void J.SciScope.visitStatements(JV.SciStatementVisitor visitor) { }
		void J.SciScope.visitStatements(JV.SciStatementVisitor visitor, int statementKind) { }
		/// <summary>
		/// Answers from the scope view's IsDeleted, not from the Deleted flag that
		/// J.SciElement.isDeleted reads.
		/// </summary>
		bool J.SciScope.isDeleted() { return AsSciScope.IsDeleted; }
	}

	partial class SourceDelegate : J.SciDelegate
	{
		/// <summary>
		/// A delegate answers J.SciDelegate and also, in this class itself, the J.SciClass,
		/// J.SciScope and J.SciContainer members. The forwarding matches SourceClass and
		/// SourceElementContainer, but goes through AsSciDelegate or inline casts of this.
		/// </summary>
		private SciDelegate AsSciDelegate { get { return this; } }

		/// <summary>
		/// Parameters and return type come from the delegate's own ParameterList and ReturnType.
		/// </summary>
		J.SciParameterList J.SciDelegate.getParameterList() { return (J.SciParameterList)AsSciDelegate.ParameterList; }
		J.SciType J.SciDelegate.getReturnType() { return (J.SciType)AsSciDelegate.ReturnType; }

		J.SciClass J.SciClass.getContainingClass() { return (J.SciClass)AsSciDelegate.ContainingClass; }
		/// <summary>
		/// As for classes, J attributes map to the delegate's Fields and J operations to its
		/// Methods.
		/// </summary>
		JE.SciMemberEnumeration J.SciClass.members() { return new A.SciMemberEnumerationAdapter(JSci.Of(AsSciDelegate.Members)); }
		JE.SciAttributeEnumeration J.SciClass.attributes() { return new A.SciAttributeEnumerationAdapter(JSci.Of(AsSciDelegate.Fields)); }
		JE.SciOperationEnumeration J.SciClass.operations() { return new A.SciOperationEnumerationAdapter(JSci.Of(AsSciDelegate.Methods)); }
		JE.SciClassEnumeration J.SciClass.innerClasses() { return new A.SciClassEnumerationAdapter(JSci.Of(AsSciDelegate.Classes)); }
		JE.SciInheritanceEnumeration J.SciClass.inheritances() { return new A.SciInheritanceEnumerationAdapter(JSci.Of(AsSciDelegate.Inheritances)); }
		J.SciInheritanceList J.SciClass.getExtendsList() { return (J.SciInheritanceList)AsSciDelegate.ExtendsList; }
		J.SciInheritanceList J.SciClass.getImplementsList() { return (J.SciInheritanceList)AsSciDelegate.ImplementsList; }
		J.SciNamespace J.SciClass.getContainingNamespace() { return (J.SciNamespace)AsSciDelegate.ContainingNamespace; }
		bool J.SciClass.isSingleParted() { return AsSciDelegate.IsSingleParted; }
		JE.SciClassPartEnumeration J.SciClass.getParts() { return new A.SciClassPartEnumeration(AsSciDelegate.Parts); }

		/// <summary>
		/// The scope and container members cast this inline. The result is the same as going
		/// through an As... property.
		/// </summary>
		JE.SciElementEnumeration J.SciScope.declaredElements() { return new A.SciElementEnumerationAdapter(JSci.Of(((SciScope)this).DeclaredElements)); }
		void J.SciScope.visitReferences(JV.SciReferenceVisitor visitor) { ((SciScope)this).VisitReferences(new ReferenceVisitorProxy(visitor).ReferenceVisitor); }
		void J.SciScope.visitReferences(JV.SciReferenceVisitor visitor, J.SciElement referencedElement) { ((SciScope)this).VisitReferences(new ReferenceVisitorProxy(visitor).ReferenceVisitor, (SciElement)referencedElement); }
		/// <summary>
		/// As for classes, expression and statement visits never call the visitor.
		/// </summary>
		void J.SciScope.visitExpressions(JV.SciExpressionVisitor visitor) { }
		void J.SciScope.visitExpressions(JV.SciExpressionVisitor visitor, int expressionKind) { }
		void J.SciScope.visitStatements(JV.SciStatementVisitor visitor) { }
		void J.SciScope.visitStatements(JV.SciStatementVisitor visitor, int statementKind) { }
		bool J.SciScope.isDeleted() { return ((SciScope)this).IsDeleted; }

		/// <summary>
		/// A null Objects reaches the adapter as an empty array.
		/// </summary>
		JE.SciObjectEnumeration J.SciContainer.objects() { return new A.SciObjectEnumerationAdapter(JSci.Of(((SciContainer)this).Objects)); }
		J.SciObject J.SciContainer.paste(J.SciObject @object, J.SciObject anchor, bool before) { return (J.SciObject)((SciContainer)this).Paste((SciObject)@object, (SciObject)anchor, before); }
		bool J.SciContainer.canPaste(J.SciObject @object, J.SciObject anchor, bool before) { return ((SciContainer)this).CanPaste((SciObject)@object, (SciObject)anchor, before); }
	}

	partial class SourceNamespace : J.SciNamespace
	{
		/// <summary>
		/// The namespace view for the J.SciNamespace members.
		/// </summary>
		private SciNamespace AsSciNamespace { get { return this; } }

		string J.SciNamespace.getName() { return AsSciNamespace.Name; }
		/// <summary>
		/// The parent comes from ParentNamespace(); a null parent casts to null.
		/// </summary>
		J.SciNamespace J.SciNamespace.getContainingNamespace() { return (J.SciNamespace)AsSciNamespace.ParentNamespace(); }
		/// <summary>
		/// Classes and nested namespaces come from the model's Classes and Namespaces, each an
		/// empty array when null.
		/// </summary>
		JE.SciClassEnumeration J.SciNamespace.classes() { return new A.SciClassEnumerationAdapter(JSci.Of(AsSciNamespace.Classes)); }
		/// <summary>
		/// Always an empty enumeration, whatever the namespace holds.
		/// </summary>
		JE.SciNamespaceDeclarationEnumeration J.SciNamespace.declarations() { return new A.SciNamespaceDeclarationEnumeration(new object[0]); }
		JE.SciNamespaceEnumeration J.SciNamespace.namespaces() { return new A.SciNamespaceEnumerationAdapter(JSci.Of(AsSciNamespace.Namespaces)); }
	}

	partial class SourceMember : J.SciMember
	{
		/// <summary>
		/// The member view for containing class, signature and definition.
		/// </summary>
		private SciMember AsSciMember { get { return this; } }

		J.SciClass J.SciMember.getContainingClass() { return (J.SciClass)AsSciMember.ContainingClass; }
		string J.SciMember.getSignature() { return AsSciMember.Signature; }
		/// <summary>
		/// The definition is cast to J.SciMemberDefinition; a null one stays null.
		/// </summary>
		J.SciMemberDefinition J.SciMember.getDefinition() { return (J.SciMemberDefinition)AsSciMember.Definition; }
	}

	partial class SourceMethod : J.SciOperation
	{
		/// <summary>
		/// A method is offered to the J side as an operation, so its routine, function and template
		/// members are all answered here.
		/// </summary>
		private SciMethod AsSciMethod { get { return this; } }
		/// <summary>
		/// Set between startMultiChange and finishMultiChange. Only isMultiChangeStarted reads it;
		/// the forwarding members do not consult it.
		/// </summary>
		private bool multiChange;

		J.SciCodeBlock J.SciRoutine.getBody() { return (J.SciCodeBlock)AsSciMethod.Body; }
		/// <summary>
		/// The body must also be a SciCodeBlock. canSetBody asks the model using the same cast.
		/// </summary>
		void J.SciRoutine.setBody(J.SciCodeBlock body) { AsSciMethod.Body = (SciCodeBlock)body; }
		bool J.SciRoutine.canSetBody(J.SciCodeBlock block) { return AsSciMethod.CanSetBody((SciCodeBlock)block); }

		/// <summary>
		/// The return type and parameter list forward to ReturnType and ParameterList, with J types
		/// cast to SciType on the way in.
		/// </summary>
		J.SciType J.SciFunction.getReturnType() { return (J.SciType)AsSciMethod.ReturnType; }
		void J.SciFunction.setReturnType(J.SciType type) { AsSciMethod.ReturnType = (SciType)type; }
		bool J.SciFunction.canSetReturnType(J.SciType type) { return AsSciMethod.CanSetReturnType((SciType)type); }
		J.SciParameterList J.SciFunction.getParameterList() { return (J.SciParameterList)AsSciMethod.ParameterList; }
		/// <summary>
		/// C# methods declare no thrown exceptions, so there is no throw list and null is returned.
		/// </summary>
		J.SciThrowList J.SciFunction.getThrowList() { return null; }
		/// <summary>
		/// A plain flag: nested starts are not counted, so one finish ends any number of starts.
		/// </summary>
		void J.SciFunction.startMultiChange() { multiChange = true; }
		void J.SciFunction.finishMultiChange() { multiChange = false; }
		bool J.SciFunction.isMultiChangeStarted() { return multiChange; }
		/// <summary>
		/// Forwards the model's StateCorrect unchanged.
		/// </summary>
		bool J.SciFunction.isStateCorrect() { return AsSciMethod.StateCorrect; }

		// The C# model holds no generic parameters.
		int J.SciTemplate.getTemplateKind() { return J.SciTemplate.FUNCTION_KIND; }
		J.SciTemplateParameterList J.SciTemplate.getTemplateParameterList() { return null; }
		J.SciTemplateConstraintsList J.SciTemplate.getConstraintsList() { return null; }
	}

	partial class SourceField : J.SciAttribute
	{
		/// <summary>
		/// A field is the J side's attribute and answers the J.SciVariable members.
		/// </summary>
		private SciField AsSciField { get { return this; } }

		/// <summary>
		/// Type and initial value forward to the field's Type and InitialValue. Setters cast the J
		/// value to SciType or SciExpression, and the can- checks use the same casts.
		/// </summary>
		J.SciType J.SciVariable.getType() { return (J.SciType)AsSciField.Type; }
		void J.SciVariable.setType(J.SciType type) { AsSciField.Type = (SciType)type; }
		bool J.SciVariable.canSetType(J.SciType type) { return AsSciField.CanSetType((SciType)type); }
		J.SciExpression J.SciVariable.getInitialValue() { return (J.SciExpression)AsSciField.InitialValue; }
		void J.SciVariable.setInitialValue(J.SciExpression expr) { AsSciField.InitialValue = (SciExpression)expr; }
		bool J.SciVariable.canSetInitialValue(J.SciExpression expr) { return AsSciField.CanSetInitialValue((SciExpression)expr); }
	}

	partial class SourceCompoundMember : J.SciCompoundMember
	{
		/// <summary>
		/// The compound member view for accessors, type and container members.
		/// </summary>
		private SciCompoundMember AsSciCompoundMember { get { return this; } }

		/// <summary>
		/// Accessors come from the model's Accessors, an empty array when null.
		/// </summary>
		JE.SciAccessorEnumeration J.SciCompoundMember.accessors() { return new A.SciAccessorEnumerationAdapter(JSci.Of(AsSciCompoundMember.Accessors)); }
		J.SciType J.SciCompoundMember.getType() { return (J.SciType)AsSciCompoundMember.Type; }
		/// <summary>
		/// The setter and its check both cast the J type to SciType before the model sees it.
		/// </summary>
		void J.SciCompoundMember.setType(J.SciType type) { AsSciCompoundMember.Type = (SciType)type; }
		bool J.SciCompoundMember.canSetType(J.SciType type) { return AsSciCompoundMember.CanSetType((SciType)type); }

		/// <summary>
		/// The container members cast this inline, as SourceDelegate does.
		/// </summary>
		JE.SciObjectEnumeration J.SciContainer.objects() { return new A.SciObjectEnumerationAdapter(JSci.Of(((SciContainer)this).Objects)); }
		J.SciObject J.SciContainer.paste(J.SciObject @object, J.SciObject anchor, bool before) { return (J.SciObject)((SciContainer)this).Paste((SciObject)@object, (SciObject)anchor, before); }
		bool J.SciContainer.canPaste(J.SciObject @object, J.SciObject anchor, bool before) { return ((SciContainer)this).CanPaste((SciObject)@object, (SciObject)anchor, before); }
	}

	partial class SourceAccessor : J.SciAccessor
	{
		/// <summary>
		/// The accessor view. An accessor is also a J.SciRoutine with a body of its own.
		/// </summary>
		private SciAccessor AsSciAccessor { get { return this; } }

		/// <summary>
		/// The containing member is cast to J.SciCompoundMember, so it must be a compound member on
		/// both sides.
		/// </summary>
		J.SciCompoundMember J.SciAccessor.getContainingMember() { return (J.SciCompoundMember)AsSciAccessor.ContainingMember; }
		/// <summary>
		/// The accessor's Parameter is cast to J.SciParameter; null stays null.
		/// </summary>
		J.SciParameter J.SciAccessor.getParameter() { return (J.SciParameter)AsSciAccessor.Parameter; }
		J.SciCodeBlock J.SciRoutine.getBody() { return (J.SciCodeBlock)AsSciAccessor.Body; }
		/// <summary>
		/// The body must also be a SciCodeBlock, as for methods.
		/// </summary>
		void J.SciRoutine.setBody(J.SciCodeBlock body) { AsSciAccessor.Body = (SciCodeBlock)body; }
		bool J.SciRoutine.canSetBody(J.SciCodeBlock block) { return AsSciAccessor.CanSetBody((SciCodeBlock)block); }
	}

	partial class SourceVariable : J.SciVariable
	{
		/// <summary>
		/// The same forwarding as SourceField, for variables.
		/// </summary>
		private SciVariable AsSciVariable { get { return this; } }

		J.SciType J.SciVariable.getType() { return (J.SciType)AsSciVariable.Type; }
		void J.SciVariable.setType(J.SciType type) { AsSciVariable.Type = (SciType)type; }
		bool J.SciVariable.canSetType(J.SciType type) { return AsSciVariable.CanSetType((SciType)type); }
		J.SciExpression J.SciVariable.getInitialValue() { return (J.SciExpression)AsSciVariable.InitialValue; }
		void J.SciVariable.setInitialValue(J.SciExpression expr) { AsSciVariable.InitialValue = (SciExpression)expr; }
		bool J.SciVariable.canSetInitialValue(J.SciExpression expr) { return AsSciVariable.CanSetInitialValue((SciExpression)expr); }
	}

	partial class SourceParameter : J.SciParameter
	{
		/// <summary>
		/// The owner is cast to J.SciObject; a null owner stays null.
		/// </summary>
		J.SciObject J.SciParameter.getOwner() { return (J.SciObject)((SciParameter)this).Owner; }
	}

	partial class SourceParameterList : J.SciParameterList
	{
		/// <summary>
		/// The parameter list view; the list is also a container.
		/// </summary>
		private SciParameterList AsSciParameterList { get { return this; } }

		/// <summary>
		/// Parameters come from the model's Parameters, an empty array when null. The text members
		/// read and replace the list's Text as a whole.
		/// </summary>
		JE.SciParameterEnumeration J.SciParameterList.parameters() { return new A.SciParameterEnumerationAdapter(JSci.Of(AsSciParameterList.Parameters)); }
		string J.SciParameterList.getText() { return AsSciParameterList.Text; }
		void J.SciParameterList.setText(string text) { AsSciParameterList.Text = text; }
		/// <summary>
		/// canSetText asks the model about the same text that setText would assign.
		/// </summary>
		bool J.SciParameterList.canSetText(string text) { return AsSciParameterList.CanSetText(text); }

		/// <summary>
		/// The container members cast this inline, as SourceTagList and SourceInheritanceList do.
		/// </summary>
		JE.SciObjectEnumeration J.SciContainer.objects() { return new A.SciObjectEnumerationAdapter(JSci.Of(((SciContainer)this).Objects)); }
		J.SciObject J.SciContainer.paste(J.SciObject @object, J.SciObject anchor, bool before) { return (J.SciObject)((SciContainer)this).Paste((SciObject)@object, (SciObject)anchor, before); }
		bool J.SciContainer.canPaste(J.SciObject @object, J.SciObject anchor, bool before) { return ((SciContainer)this).CanPaste((SciObject)@object, (SciObject)anchor, before); }
	}

	partial class SourceReference : J.SciReference
	{
		/// <summary>
		/// The reference view used by all J.SciReference members.
		/// </summary>
		private SciReference AsSciReference { get { return this; } }

		J.SciElement J.SciReference.getReferencedElement() { return (J.SciElement)AsSciReference.ReferencedElement; }
		/// <summary>
		/// Rebinding takes a J element that must also be a SciElement, both for the setter and for
		/// its check.
		/// </summary>
		void J.SciReference.setReferencedElement(J.SciElement element) { AsSciReference.ReferencedElement = (SciElement)element; }
		bool J.SciReference.canSetReferencedElement(J.SciElement element) { return AsSciReference.CanSetReferencedElement((SciElement)element); }
		/// <summary>
		/// The reference text is read and written through ReferenceText, separately from the
		/// referenced element.
		/// </summary>
		string J.SciReference.getReferenceText() { return AsSciReference.ReferenceText; }
		void J.SciReference.setReferenceText(string text) { AsSciReference.ReferenceText = text; }
		bool J.SciReference.canSetReferenceText(string text) { return AsSciReference.CanSetReferenceText(text); }
		J.SciObject J.SciReference.getOwner() { return (J.SciObject)AsSciReference.Owner; }
	}

	partial class SourceType : J.SciType
	{
		/// <summary>
		/// The type view used by all J.SciType members.
		/// </summary>
		private SciType AsSciType { get { return this; } }

		/// <summary>
		/// Canonical text and the text setters forward to GetCanonicalText, SetText and CanSetText.
		/// </summary>
		string J.SciType.getCanonicalText() { return AsSciType.GetCanonicalText(); }
		void J.SciType.setText(string text) { AsSciType.SetText(text); }
		bool J.SciType.canSetText(string text) { return AsSciType.CanSetText(text); }
		/// <summary>
		/// The void, array and null tests forward to the model's isVoid, isArray and isNull.
		/// </summary>
		bool J.SciType.isVoid() { return AsSciType.isVoid(); }
		bool J.SciType.isArray() { return AsSciType.isArray(); }
		bool J.SciType.isNull() { return AsSciType.isNull(); }
		/// <summary>
		/// The base type is cast to J.SciType; null stays null.
		/// </summary>
		J.SciType J.SciType.getBaseType() { return (J.SciType)AsSciType.BaseType; }
		/// <summary>
		/// The J side receives the numeric value of the model's Kind. ArrayRank is passed on as
		/// given.
		/// </summary>
		int J.SciType.getTypeKind() { return (int)AsSciType.Kind; }
		int J.SciType.getArrayRank() { return AsSciType.ArrayRank; }
		/// <summary>
		/// Both const and volatile answer false for every type.
		/// </summary>
		bool J.SciType.isConst() { return false; }
		bool J.SciType.isVolatile() { return false; }
	}

	partial class SourceInheritance : J.SciInheritance
	{
		/// <summary>
		/// An inheritance is also a reference, so it answers the J.SciReference members itself
		/// through the same view.
		/// </summary>
		private SciInheritance AsSciInheritance { get { return this; } }

		J.SciClass J.SciInheritance.getInheritor() { return (J.SciClass)AsSciInheritance.Inheritor; }
		bool J.SciInheritance.isImplementation() { return AsSciInheritance.Implementation; }

		/// <summary>
		/// The same forwarding as SourceReference: the element, text and owner of this inheritance
		/// entry.
		/// </summary>
		J.SciElement J.SciReference.getReferencedElement() { return (J.SciElement)AsSciInheritance.ReferencedElement; }
		void J.SciReference.setReferencedElement(J.SciElement element) { AsSciInheritance.ReferencedElement = (SciElement)element; }
		bool J.SciReference.canSetReferencedElement(J.SciElement element) { return AsSciInheritance.CanSetReferencedElement((SciElement)element); }
		string J.SciReference.getReferenceText() { return AsSciInheritance.ReferenceText; }
		void J.SciReference.setReferenceText(string text) { AsSciInheritance.ReferenceText = text; }
		bool J.SciReference.canSetReferenceText(string text) { return AsSciInheritance.CanSetReferenceText(text); }
		J.SciObject J.SciReference.getOwner() { return (J.SciObject)AsSciInheritance.Owner; }
	}

	partial class SourceInheritanceList : J.SciInheritanceList
	{
		/// <summary>
		/// The inheritance list view; the list is also a container.
		/// </summary>
		private SciInheritanceList AsSciInheritanceList { get { return this; } }

		/// <summary>
		/// Entries come from the model's Inheritences, an empty array when null. The text members
		/// read and replace the whole list's text.
		/// </summary>
		JE.SciInheritanceEnumeration J.SciInheritanceList.inheritances() { return new A.SciInheritanceEnumerationAdapter(JSci.Of(AsSciInheritanceList.Inheritences)); }
		string J.SciInheritanceList.getText() { return AsSciInheritanceList.Text; }
		void J.SciInheritanceList.setText(string text) { AsSciInheritanceList.Text = text; }
		bool J.SciInheritanceList.canSetText(string text) { return AsSciInheritanceList.CanSetText(text); }

		JE.SciObjectEnumeration J.SciContainer.objects() { return new A.SciObjectEnumerationAdapter(JSci.Of(((SciContainer)this).Objects)); }
		J.SciObject J.SciContainer.paste(J.SciObject @object, J.SciObject anchor, bool before) { return (J.SciObject)((SciContainer)this).Paste((SciObject)@object, (SciObject)anchor, before); }
		bool J.SciContainer.canPaste(J.SciObject @object, J.SciObject anchor, bool before) { return ((SciContainer)this).CanPaste((SciObject)@object, (SciObject)anchor, before); }
	}

	partial class SourceTagList : J.SciTagList
	{

		/// <summary>
		/// tags() forwards Tags() and tags(name) forwards Tags(name). Either result reaches the
		/// adapter as an empty array when null.
		/// </summary>
		JE.SciTagEnumeration J.SciTagList.tags() { return new A.SciTagEnumerationAdapter(JSci.Of(AsSciTagList.Tags())); }
		JE.SciTagEnumeration J.SciTagList.tags(string name) { return new A.SciTagEnumerationAdapter(JSci.Of(AsSciTagList.Tags(name))); }
		/// <summary>
		/// Single tags and their values are looked up by name. canSetTagValue takes the same name
		/// and value as setTagValue.
		/// </summary>
		J.SciTag J.SciTagList.getTag(string name) { return (J.SciTag)AsSciTagList.GetTag(name); }
		string J.SciTagList.getTagValue(string name) { return AsSciTagList.GetTagValue(name); }
		void J.SciTagList.setTagValue(string name, string value) { AsSciTagList.SetTagValue(name, value); }
		bool J.SciTagList.canSetTagValue(string name, string value) { return AsSciTagList.CanSetTagValue(name, value); }
		/// <summary>
		/// Only reading the list's text is offered here.
		/// </summary>
		string J.SciTagList.getText() { return AsSciTagList.Text; }

		/// <summary>
		/// The container members cast this inline.
		/// </summary>
		JE.SciObjectEnumeration J.SciContainer.objects() { return new A.SciObjectEnumerationAdapter(JSci.Of(((SciContainer)this).Objects)); }
		J.SciObject J.SciContainer.paste(J.SciObject @object, J.SciObject anchor, bool before) { return (J.SciObject)((SciContainer)this).Paste((SciObject)@object, (SciObject)anchor, before); }
		bool J.SciContainer.canPaste(J.SciObject @object, J.SciObject anchor, bool before) { return ((SciContainer)this).CanPaste((SciObject)@object, (SciObject)anchor, before); }
	}

	partial class SourceFile : J.SciFile
	{
		/// <summary>
		/// A file answers the J.SciObject members itself rather than through SourceObject, together
		/// with its scope and container members.
		/// </summary>
		private SciFile AsSciFile { get { return this; } }

		string J.SciFile.getName() { return AsSciFile.Name; }
		void J.SciFile.setName(string name) { AsSciFile.Name = name; }
		bool J.SciFile.canSetName(string name) { return AsSciFile.CanSetName(name); }
		/// <summary>
		/// The qualified name and the name setters forward to QualifiedName, Name and CanSetName.
		/// </summary>
		string J.SciFile.getQualifiedName() { return AsSciFile.QualifiedName; }
		JE.SciClassEnumeration J.SciFile.classes() { return new A.SciClassEnumerationAdapter(JSci.Of(AsSciFile.Classes)); }
		/// <summary>
		/// The one-argument form passes only the offset. The two-argument form takes level as the
		/// SciObjectAtPositionLevel with the same numeric value.
		/// </summary>
		J.SciObject J.SciFile.getObjectAtPosition(int offset) { return (J.SciObject)AsSciFile.ObjectAtPosition(offset); }
		J.SciObject J.SciFile.getObjectAtPosition(int level, int offset) { return (J.SciObject)AsSciFile.ObjectAtPosition((SciObjectAtPositionLevel)level, offset); }
		long J.SciFile.getTimeStamp() { return AsSciFile.TimeStamp; }
		bool J.SciFile.containsString(string sample) { return AsSciFile.ContainsString(sample); }

		/// <summary>
		/// The scope members work as for classes: declared elements, reference visits through a new
		/// proxy each time, and expression and statement visits that never call the visitor.
		/// </summary>
		JE.SciElementEnumeration J.SciScope.declaredElements() { return new A.SciElementEnumerationAdapter(JSci.Of(AsSciFile.DeclaredElements)); }
		void J.SciScope.visitReferences(JV.SciReferenceVisitor visitor) { AsSciFile.VisitReferences(new ReferenceVisitorProxy(visitor).ReferenceVisitor); }
		void J.SciScope.visitReferences(JV.SciReferenceVisitor visitor, J.SciElement referencedElement) { AsSciFile.VisitReferences(new ReferenceVisitorProxy(visitor).ReferenceVisitor, (SciElement)referencedElement); }
		void J.SciScope.visitExpressions(JV.SciExpressionVisitor visitor) { }
		void J.SciScope.visitExpressions(JV.SciExpressionVisitor visitor, int expressionKind) { }
		void J.SciScope.visitStatements(JV.SciStatementVisitor visitor) { }
		void J.SciScope.visitStatements(JV.SciStatementVisitor visitor, int statementKind) { }
		/// <summary>
		/// Answers from the file's IsDeleted.
		/// </summary>
		bool J.SciScope.isDeleted() { return AsSciFile.IsDeleted; }

		/// <summary>
		/// The container members forward through AsSciFile, casting object and anchor to SciObject.
		/// </summary>
		JE.SciObjectEnumeration J.SciContainer.objects() { return new A.SciObjectEnumerationAdapter(JSci.Of(AsSciFile.Objects)); }
		J.SciObject J.SciContainer.paste(J.SciObject @object, J.SciObject anchor, bool before) { return (J.SciObject)AsSciFile.Paste((SciObject)@object, (SciObject)anchor, before); }
		bool J.SciContainer.canPaste(J.SciObject @object, J.SciObject anchor, bool before) { return AsSciFile.CanPaste((SciObject)@object, (SciObject)anchor, before); }

		string J.SciObject.getLanguage() { return AsSciFile.Language; }
		/// <summary>
		/// A file is its own containing file, so this is returned without asking the model.
		/// </summary>
		J.SciFile J.SciObject.getContainingFile() { return this; }
		/// <summary>
		/// Unlike SourceObject's fallback to the file, the model's ContainingScope is cast
		/// directly, so a scope that is not a J.SciScope throws.
		/// </summary>
		J.SciScope J.SciObject.getContainingScope() { return (J.SciScope)AsSciFile.ContainingScope; }
		/// <summary>
		/// A new positions wrapper on every call, as for other objects.
		/// </summary>
		J.SciTextPositions J.SciObject.getPositions() { return JSci.Positions(AsSciFile.Positions); }
		string J.SciObject.getText() { return AsSciFile.GetText(); }
		bool J.SciObject.isReadOnly() { return AsSciFile.ReadOnly; }
		J.SciObject J.SciObject.copy() { return (J.SciObject)AsSciFile.Copy(); }
		J.SciObject J.SciObject.cut() { return (J.SciObject)AsSciFile.Cut(); }
		bool J.SciObject.canCut() { return AsSciFile.CanCut(); }
		void J.SciObject.delete() { AsSciFile.Delete(); }
		bool J.SciObject.canDelete() { return AsSciFile.CanDelete(); }
		J.SciObject J.SciObject.replace(J.SciObject newObject) { return (J.SciObject)AsSciFile.Replace((SciObject)newObject); }
		bool J.SciObject.canReplace(J.SciObject newObject) { return AsSciFile.CanReplace((SciObject)newObject); }
		/// <summary>
		/// User properties share the file's UserData with the Elrevia.SCI side.
		/// </summary>
		void J.SciObject.setUserProperty(object key, object value) { AsSciFile.UserData[key] = value; }
		object J.SciObject.getUserProperty(object key) { return AsSciFile.UserData[key]; }
		J.SciProject J.SciObject.getProject() { return (J.SciProject)AsSciFile.Project; }
	}

	partial class SourceProject : J.SciProject
	{
		/// <summary>
		/// The project view used by all J.SciProject members.
		/// </summary>
		private SciProject AsSciProject { get { return this; } }

		string J.SciProject.getLanguage() { return AsSciProject.Language; }
		/// <summary>
		/// The project's Name serves as its id, so two projects with equal names give equal ids.
		/// </summary>
		object J.SciProject.getProjectId() { return AsSciProject.Name; }
		/// <summary>
		/// Every project reports the PROJECT type, and none reports dependencies.
		/// </summary>
		J.SciProjectType J.SciProject.getType() { return J.SciProjectType.PROJECT; }
		J.SciNamespace J.SciProject.getRootNamespace() { return (J.SciNamespace)AsSciProject.RootNamespace; }
		JE.SciProjectEnumeration J.SciProject.dependencies() { return new A.SciProjectEnumerationAdapter(new object[0]); }
		/// <summary>
		/// Factory, generic factory and language helper are cast to their J types, so each must
		/// implement both sides.
		/// </summary>
		J.SciFactory J.SciProject.getFactory() { return (J.SciFactory)AsSciProject.GetFactory(); }
		J.SciGenericFactory J.SciProject.getGenericFactory() { return (J.SciGenericFactory)AsSciProject.GetGenericFactory(); }
		J.SciLanguageHelper J.SciProject.getLanguageHelper() { return (J.SciLanguageHelper)AsSciProject.GetLanguageHelper(); }
		/// <summary>
		/// Global variables and functions are never found: both lookups return null for any name.
		/// </summary>
		J.SciVariable J.SciProject.findGlobalVariable(string qualifiedName) { return null; }
		J.SciFunction J.SciProject.findGlobalFunction(string qualifiedName) { return null; }
		/// <summary>
		/// Namespace, class, known-class, member and file lookups forward the qualified name and
		/// cast the result. A miss that returns null stays null.
		/// </summary>
		J.SciNamespace J.SciProject.findNamespace(string qualifiedName) { return (J.SciNamespace)AsSciProject.FindNamespace(qualifiedName); }
		J.SciClass J.SciProject.findClass(string qualifiedName) { return (J.SciClass)AsSciProject.FindClass(qualifiedName); }
		J.SciClass J.SciProject.findKnownClass(string qualifiedName) { return (J.SciClass)AsSciProject.FindKnownClass(qualifiedName); }
		J.SciMember J.SciProject.findMember(string qualifiedName) { return (J.SciMember)AsSciProject.FindMember(qualifiedName); }
		J.SciFile J.SciProject.findFile(string qualifiedName) { return (J.SciFile)AsSciProject.FindFile(qualifiedName); }
	}

	partial class CSharpLanguageHelper : J.SciLanguageHelper
	{
		/// <summary>
		/// The helper's Elrevia.SCI view. Each J member forwards to the C# answers, casting
		/// elements in and out.
		/// </summary>
		private SciLanguageHelper AsSciLanguageHelper { get { return this; } }

		bool J.SciLanguageHelper.isValidIdentifier(string name) { return AsSciLanguageHelper.IsValidIdentifier(name); }
		string J.SciLanguageHelper.getShortClassName(string qualifiedName) { return AsSciLanguageHelper.GetShortClassName(qualifiedName); }
		string J.SciLanguageHelper.convertMemberQualifiedNameToPresentableForm(string qName) { return AsSciLanguageHelper.ConvertMemberQualifiedNameToPresentableForm(qName); }
		string J.SciLanguageHelper.convertMemberSignatureToPresentableForm(string signature, J.SciClass containingClass) { return AsSciLanguageHelper.ConvertMemberSignatureToPresentableForm(signature, (SciClass)containingClass); }
		string J.SciLanguageHelper.getProperty(J.SciElement element, string key) { return AsSciLanguageHelper.GetProperty((SciElement)element, key); }
		string J.SciLanguageHelper.setProperty(J.SciElement element, string key, string value) { return AsSciLanguageHelper.SetProperty((SciElement)element, key, value); }
		/// <summary>
		/// Forwards to GetPresentableLangaugeName, which answers "C#".
		/// </summary>
		string J.SciLanguageHelper.getPresentableLanguageName() { return AsSciLanguageHelper.GetPresentableLangaugeName(); }
		bool J.SciLanguageHelper.isPrimitiveType(J.SciType type) { return AsSciLanguageHelper.IsPrimitiveType((SciType)type); }
		bool J.SciLanguageHelper.isPrimitiveType(string type) { return AsSciLanguageHelper.IsPrimitiveType(type); }
		/// <summary>
		/// Default constants follow the primitive rules: "int" gives "0", "bool" gives "false", and
		/// a class name gives "null".
		/// </summary>
		string J.SciLanguageHelper.getDefaultConstantOfType(string type) { return AsSciLanguageHelper.GetDefaultConstantOfType(type); }
		string J.SciLanguageHelper.inquirePasteName(J.SciClass sciClass, J.SciMember sciMember) { return AsSciLanguageHelper.InqurePasteName((SciClass)sciClass, (SciMember)sciMember); }
		/// <summary>
		/// Pointer and reference types are never made: the model returns null, and the cast keeps
		/// it null.
		/// </summary>
		J.SciType J.SciLanguageHelper.makePointerType(J.SciType type) { return (J.SciType)AsSciLanguageHelper.MakePointerType((SciType)type); }
		J.SciType J.SciLanguageHelper.makeReferenceType(J.SciType type) { return (J.SciType)AsSciLanguageHelper.MakeReferenceType((SciType)type); }
		/// <summary>
		/// allFiles yields a single file, the ContainingFile of the class or the member.
		/// </summary>
		JE.SciFileEnumeration J.SciLanguageHelper.allFiles(J.SciClass sciClass) { return new A.SciFileEnumerationAdapter(JSci.Of(AsSciLanguageHelper.AllFiles((SciClass)sciClass))); }
		JE.SciFileEnumeration J.SciLanguageHelper.allFiles(J.SciMember sciMember) { return new A.SciFileEnumerationAdapter(JSci.Of(AsSciLanguageHelper.AllFiles((SciMember)sciMember))); }
		string J.SciLanguageHelper.getDefaultObjectText(string key) { return AsSciLanguageHelper.GetDefaultObjectText(key); }
		/// <summary>
		/// Comments come back null, and getAllComment wraps an empty array.
		/// </summary>
		J.SciComment J.SciLanguageHelper.getComment(J.SciObject @object, bool before) { return (J.SciComment)AsSciLanguageHelper.GetComment((SciObject)@object, before); }
		J.SciComment J.SciLanguageHelper.getLineComment(J.SciObject obj) { return (J.SciComment)AsSciLanguageHelper.GetLineComment((SciObject)obj); }
		JE.SciCommentEnumeration J.SciLanguageHelper.getAllComment(J.SciFile file) { return new A.SciCommentEnumeration(JSci.Of(AsSciLanguageHelper.GetAllComent((SciFile)file))); }
		bool J.SciLanguageHelper.isVoidType(string type) { return AsSciLanguageHelper.IsVoidType(type); }
		/// <summary>
		/// Constructor initializer lists and implicit constructors come back null.
		/// </summary>
		J.SciExpressionList J.SciLanguageHelper.getConstructorInitializerList(J.SciOperation constructor) { return (J.SciExpressionList)AsSciLanguageHelper.GetConstructorInitializerList((SciMethod)constructor); }
		J.SciOperation J.SciLanguageHelper.getImplicitConstructor(J.SciClass clazz) { return (J.SciOperation)AsSciLanguageHelper.GetImplicitConstructor((SciClass)clazz); }
		string J.SciLanguageHelper.getNamespaceDeclPostfix(J.SciNamespaceDeclaration nsd) { return AsSciLanguageHelper.GetNamespaceDeclPostfix((SciNamespaceDeclaration)nsd); }
		/// <summary>
		/// A reference's type parameters are always empty, and its name part is the reference
		/// itself.
		/// </summary>
		JE.SciTypeEnumeration J.SciLanguageHelper.getParametrizedReferenceParamets(J.SciReference type) { return new A.SciTypeEnumeration(JSci.Of(AsSciLanguageHelper.GetParametrizedReferenceParamets((SciReference)type))); }
		J.SciReference J.SciLanguageHelper.getParametrizedReferenceName(J.SciReference reference) { return (J.SciReference)AsSciLanguageHelper.GetParametrizedReferenceName((SciReference)reference); }
		J.SciReference J.SciLanguageHelper.getReferenceLeftPartOfMemeberAccess(J.SciReference reference) { return (J.SciReference)AsSciLanguageHelper.GetReferenceLeftPartOfMemeberAccess((SciReference)reference); }
		/// <summary>
		/// Namespace alias qualifiers are null for every reference.
		/// </summary>
		string J.SciLanguageHelper.getReferenceNamespaceAliaseQualifier(J.SciReference reference) { return AsSciLanguageHelper.GetReferenceNamespaceAliaseQualifier((SciReference)reference); }

		/// <summary>A class goes into a file of its own name: Name.cs.</summary>
		string J.SciLanguageHelper.getNewFileQualifiedName(J.SciClass name, J.SciNamespace @namespace) { return name.getName() + ".cs"; }

		/// <summary>The model resolves a type when it reads it: the element it references.</summary>
		J.SciElement J.SciLanguageHelper.resolveType(J.SciType t, J.SciScope s) { return t == null ? null : t.getReferencedElement(); }

		/// <summary>
		/// Each element enumerates only itself, and class-part constraints are always empty.
		/// </summary>
		JE.SciElementEnumeration J.SciLanguageHelper.enumerateRealObjects(J.SciElement virtualElement) { return new A.SciElementEnumerationAdapter(JSci.Of(AsSciLanguageHelper.EnumerateRealObjects((SciElement)virtualElement))); }
		JE.SciTemplateConstraintEnumeration J.SciLanguageHelper.getClassPartConstraints(J.SciClassPart classPart) { return new A.SciTemplateConstraintEnumeration(JSci.Of(AsSciLanguageHelper.GetClassPartConstraints((SciClassPart)classPart))); }
		/// <summary>
		/// Always false, in line with allFiles giving a single file per class.
		/// </summary>
		bool J.SciLanguageHelper.hasClassParts() { return AsSciLanguageHelper.hasClassParts; }
	}

	public partial class SourceGenericFactory : J.SciGenericFactory
	{
		/// <summary>
		/// The generic factory view. Each newX member forwards its text to the model's NewX and
		/// casts the result to the J type.
		/// </summary>
		private SciGenericFactory AsSciGenericFactory { get { return this; } }

		J.SciFile J.SciGenericFactory.newFile(string text) { return (J.SciFile)AsSciGenericFactory.NewFile(text); }
		J.SciClass J.SciGenericFactory.newClass(string text) { return (J.SciClass)AsSciGenericFactory.NewClass(text); }
		/// <summary>
		/// The plural forms wrap the model's results in adapters, which receive an empty array when
		/// the result is null.
		/// </summary>
		JE.SciClassEnumeration J.SciGenericFactory.newClasses(string text) { return new A.SciClassEnumerationAdapter(JSci.Of(AsSciGenericFactory.NewClasses(text))); }
		/// <summary>
		/// newMember and newMembers take a context class that must also be a SciClass.
		/// </summary>
		J.SciMember J.SciGenericFactory.newMember(string text, J.SciClass context) { return (J.SciMember)AsSciGenericFactory.NewMember(text, (SciClass)context); }
		J.SciParameter J.SciGenericFactory.newParameter(string text) { return (J.SciParameter)AsSciGenericFactory.NewParameter(text); }
		J.SciCodeBlock J.SciGenericFactory.newCodeBlock(string text) { return (J.SciCodeBlock)AsSciGenericFactory.NewCodeBlock(text); }
		J.SciStatement J.SciGenericFactory.newStatement(string text) { return (J.SciStatement)AsSciGenericFactory.NewStatement(text); }
		J.SciExpression J.SciGenericFactory.newExpression(string text) { return (J.SciExpression)AsSciGenericFactory.NewExpression(text); }
		J.SciMemberDefinition J.SciGenericFactory.newMemberDefinition(string text) { return (J.SciMemberDefinition)AsSciGenericFactory.NewMemberDefinition(text); }
		JE.SciMemberEnumeration J.SciGenericFactory.newMembers(string text, J.SciClass context) { return new A.SciMemberEnumerationAdapter(JSci.Of(AsSciGenericFactory.NewMembers(text, (SciClass)context))); }
		J.SciComment J.SciGenericFactory.newComment(string text) { return (J.SciComment)AsSciGenericFactory.NewComment(text); }
		J.SciInitializer J.SciGenericFactory.newInitializer(string text) { return (J.SciInitializer)AsSciGenericFactory.NewInitializer(text); }
		J.SciType J.SciGenericFactory.newType(string text) { return (J.SciType)AsSciGenericFactory.NewType(text); }
	}
}
