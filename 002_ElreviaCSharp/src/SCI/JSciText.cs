/*
 * Exposes the C# source model's text objects and its factory through the com.elrevia.tg.sci
 * interfaces, so code written against those interfaces can work on them. Each partial class
 * implements the J interfaces explicitly and forwards every call to the matching member of the C#
 * model interface. Results going out are cast to the J types, and arguments coming in are cast
 * back to the C# types, so both sides must be handed objects that implement both interfaces. Most
 * collections pass through JSci.Of and are wrapped in a new JSciEnum adapter on every call.
 * Members with no C# counterpart return false, null or an empty enumeration, or do nothing.
 */
using System;
using Elrevia.SCI;
using J = com.elrevia.tg.sci;
using JE = com.elrevia.tg.sci.enums;
using JV = com.elrevia.tg.sci.visitor;
using A = Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.CSharp.SCI
{
	// The text forms that Copy hands out and the factory makes (TextClasses, TextMember,
	// TextElements) through the com.elrevia.tg.sci interfaces too, as the source elements are in
	// JSci.cs: the refactorings (034) copy a member, paste it into another class and make new
	// elements through the project's factory in those terms.

	partial class TextObject : J.SciObject
	{
		/// <summary>
		/// Views this as the C# interface, so calls reach its implementation even when that
		/// implementation is explicit; calling the same-named member on this directly could resolve
		/// to the J member instead.
		/// </summary>
		private SciObject AsSciObject { get { return this; } }

		string J.SciObject.getLanguage() { return AsSciObject.Language; }
		/// <summary>
		/// A null containing file passes through the cast as null, but a non-null file that does
		/// not also implement J.SciFile throws InvalidCastException; the same rule holds for every
		/// cast getter below.
		/// </summary>
		J.SciFile J.SciObject.getContainingFile() { return (J.SciFile)AsSciObject.ContainingFile; }
		J.SciScope J.SciObject.getContainingScope() { return (J.SciScope)AsSciObject.ContainingScope; }
		/// <summary>
		/// Positions are converted by JSci.Positions instead of being cast, so the returned object
		/// is not the model's own positions object.
		/// </summary>
		J.SciTextPositions J.SciObject.getPositions() { return JSci.Positions(AsSciObject.Positions); }
		string J.SciObject.getText() { return AsSciObject.GetText(); }
		bool J.SciObject.isReadOnly() { return AsSciObject.ReadOnly; }
		/// <summary>
		/// Copy is what hands out the text forms, and the cast requires the copy to implement
		/// J.SciObject too.
		/// </summary>
		J.SciObject J.SciObject.copy() { return (J.SciObject)AsSciObject.Copy(); }
		J.SciObject J.SciObject.cut() { return (J.SciObject)AsSciObject.Cut(); }
		bool J.SciObject.canCut() { return AsSciObject.CanCut(); }
		void J.SciObject.delete() { AsSciObject.Delete(); }
		bool J.SciObject.canDelete() { return AsSciObject.CanDelete(); }
		/// <summary>
		/// Any newObject that is not also a C# SciObject makes the cast throw InvalidCastException
		/// before Replace runs.
		/// </summary>
		J.SciObject J.SciObject.replace(J.SciObject newObject) { return (J.SciObject)AsSciObject.Replace((SciObject)newObject); }
		bool J.SciObject.canReplace(J.SciObject newObject) { return AsSciObject.CanReplace((SciObject)newObject); }
		/// <summary>
		/// Stores and reads through UserData's indexer, so the J property calls and C# code using
		/// UserData reach the same entries.
		/// </summary>
		void J.SciObject.setUserProperty(object key, object value) { AsSciObject.UserData[key] = value; }
		object J.SciObject.getUserProperty(object key) { return AsSciObject.UserData[key]; }
		J.SciProject J.SciObject.getProject() { return (J.SciProject)AsSciObject.Project; }
	}

	partial class TextElement : J.SciElement
	{
		private SciElement AsSciElement { get { return this; } }

		string J.SciElement.getQualifiedName() { return AsSciElement.QualifiedName; }
		string J.SciElement.getName() { return AsSciElement.Name; }
		void J.SciElement.setName(string name) { AsSciElement.Name = name; }
		bool J.SciElement.canSetName(string name) { return AsSciElement.CanSetName(name); }
		/// <summary>
		/// Asks whether the element would accept its own current name, which gives a rename check
		/// that needs no new name.
		/// </summary>
		bool J.SciElement.canChangeName() { return AsSciElement.CanSetName(AsSciElement.Name); }
		J.SciTagList J.SciElement.getTagList() { return (J.SciTagList)AsSciElement.TagList; }
		// A text element has no properties (SciProperties is null): none is held or settable.
		bool J.SciElement.hasProperty(int property) { return false; }
		void J.SciElement.setProperty(int property, bool value) { }
		bool J.SciElement.canSetProperty(int property, bool value) { return false; }
		bool J.SciElement.isPropertyReadable(int property) { return false; }
		bool J.SciElement.isPropertyWritable(int property) { return false; }
		string J.SciElement.getDeclarationText() { return AsSciElement.DeclarationText; }
		/// <summary>
		/// The visitor is never called, so code that relies on accept to dispatch on the element
		/// kind gets null for text elements.
		/// </summary>
		object J.SciElement.accept(JV.SciElementVisitor visitor) { return null; }
		void J.SciElement.visitReferences(JV.SciReferenceVisitor visitor) { }
		void J.SciElement.visitReferences(JV.SciReferenceVisitor visitor, J.SciElement referencedElement) { }
		void J.SciElement.visitReferences(JV.SciReferenceVisitor visitor, bool inDeclarationsOnly) { }
		bool J.SciElement.isDeleted() { return AsSciElement.Deleted; }
		long J.SciElement.getTimeStamp() { return AsSciElement.TimeStamp; }
		/// <summary>
		/// Returns null for both values of declaredOnly rather than an empty array, so callers must
		/// check for null before indexing.
		/// </summary>
		int[] J.SciElement.getModifiers(bool declaredOnly) { return null; }
		/// <summary>
		/// Passes the enum's numeric value unchanged, so the J side reads the same number the C#
		/// SciElementKind holds.
		/// </summary>
		int J.SciElement.getKind() { return (int)AsSciElement.Kind; }
		bool J.SciElement.isPersistent() { return AsSciElement.IsPersistent; }
	}

	partial class TextMember : J.SciMember
	{
		/// <summary>
		/// The cast to SciMember does here what the private As… properties do in the other classes.
		/// </summary>
		J.SciClass J.SciMember.getContainingClass() { return (J.SciClass)((SciMember)this).ContainingClass; }
		string J.SciMember.getSignature() { return ((SciMember)this).Signature; }
		J.SciMemberDefinition J.SciMember.getDefinition() { return (J.SciMemberDefinition)((SciMember)this).Definition; }
	}

	partial class TextMethod : J.SciOperation
	{
		private SciMethod AsSciMethod { get { return this; } }

		J.SciCodeBlock J.SciRoutine.getBody() { return (J.SciCodeBlock)AsSciMethod.Body; }
		void J.SciRoutine.setBody(J.SciCodeBlock body) { AsSciMethod.Body = (SciCodeBlock)body; }
		bool J.SciRoutine.canSetBody(J.SciCodeBlock block) { return AsSciMethod.CanSetBody((SciCodeBlock)block); }
		J.SciType J.SciFunction.getReturnType() { return (J.SciType)AsSciMethod.ReturnType; }
		void J.SciFunction.setReturnType(J.SciType type) { AsSciMethod.ReturnType = (SciType)type; }
		bool J.SciFunction.canSetReturnType(J.SciType type) { return AsSciMethod.CanSetReturnType((SciType)type); }
		J.SciParameterList J.SciFunction.getParameterList() { return (J.SciParameterList)AsSciMethod.ParameterList; }
		/// <summary>
		/// Text methods have no throw list; callers get null rather than an empty list.
		/// </summary>
		J.SciThrowList J.SciFunction.getThrowList() { return null; }
		/// <summary>
		/// Starting and finishing a multi-change do nothing, and isMultiChangeStarted always
		/// reports false, so the three stay consistent whatever order they are called in.
		/// </summary>
		void J.SciFunction.startMultiChange() { }
		void J.SciFunction.finishMultiChange() { }
		bool J.SciFunction.isMultiChangeStarted() { return false; }
		bool J.SciFunction.isStateCorrect() { return AsSciMethod.StateCorrect; }
		/// <summary>
		/// Reports a function template kind while exposing no template parameters and no
		/// constraints, both of which are null.
		/// </summary>
		int J.SciTemplate.getTemplateKind() { return J.SciTemplate.FUNCTION_KIND; }
		J.SciTemplateParameterList J.SciTemplate.getTemplateParameterList() { return null; }
		J.SciTemplateConstraintsList J.SciTemplate.getConstraintsList() { return null; }
	}

	partial class TextField : J.SciAttribute
	{
		private SciField AsSciField { get { return this; } }

		/// <summary>
		/// A field is presented as a J attribute, and its type and initial value go through the J
		/// variable members.
		/// </summary>
		J.SciType J.SciVariable.getType() { return (J.SciType)AsSciField.Type; }
		void J.SciVariable.setType(J.SciType type) { AsSciField.Type = (SciType)type; }
		bool J.SciVariable.canSetType(J.SciType type) { return AsSciField.CanSetType((SciType)type); }
		J.SciExpression J.SciVariable.getInitialValue() { return (J.SciExpression)AsSciField.InitialValue; }
		void J.SciVariable.setInitialValue(J.SciExpression expr) { AsSciField.InitialValue = (SciExpression)expr; }
		bool J.SciVariable.canSetInitialValue(J.SciExpression expr) { return AsSciField.CanSetInitialValue((SciExpression)expr); }
	}

	partial class TextCompoundMember : J.SciCompoundMember
	{
		private SciCompoundMember AsSciCompoundMember { get { return this; } }

		/// <summary>
		/// Accessors are turned into an accessor enumeration the same way class members are:
		/// JSci.Of, then a new adapter.
		/// </summary>
		JE.SciAccessorEnumeration J.SciCompoundMember.accessors() { return new A.SciAccessorEnumerationAdapter(JSci.Of(AsSciCompoundMember.Accessors)); }
		J.SciType J.SciCompoundMember.getType() { return (J.SciType)AsSciCompoundMember.Type; }
		void J.SciCompoundMember.setType(J.SciType type) { AsSciCompoundMember.Type = (SciType)type; }
		bool J.SciCompoundMember.canSetType(J.SciType type) { return AsSciCompoundMember.CanSetType((SciType)type); }
		JE.SciObjectEnumeration J.SciContainer.objects() { return new A.SciObjectEnumerationAdapter(JSci.Of(AsSciCompoundMember.Objects)); }
		/// <summary>
		/// A null object or anchor passes the casts as null; what that means for the position is
		/// decided by Paste, which receives before unchanged to choose the side of the anchor.
		/// </summary>
		J.SciObject J.SciContainer.paste(J.SciObject @object, J.SciObject anchor, bool before) { return (J.SciObject)AsSciCompoundMember.Paste((SciObject)@object, (SciObject)anchor, before); }
		bool J.SciContainer.canPaste(J.SciObject @object, J.SciObject anchor, bool before) { return AsSciCompoundMember.CanPaste((SciObject)@object, (SciObject)anchor, before); }
	}

	partial class TextClass : J.SciClass
	{
		private SciClass AsSciClass { get { return this; } }

		J.SciClass J.SciClass.getContainingClass() { return (J.SciClass)AsSciClass.ContainingClass; }
		/// <summary>
		/// Each call builds a new adapter, so every call to members, attributes, operations or
		/// innerClasses starts its own enumeration.
		/// </summary>
		JE.SciMemberEnumeration J.SciClass.members() { return new A.SciMemberEnumerationAdapter(JSci.Of(AsSciClass.Members)); }
		JE.SciAttributeEnumeration J.SciClass.attributes() { return new A.SciAttributeEnumerationAdapter(JSci.Of(AsSciClass.Fields)); }
		JE.SciOperationEnumeration J.SciClass.operations() { return new A.SciOperationEnumerationAdapter(JSci.Of(AsSciClass.Methods)); }
		JE.SciClassEnumeration J.SciClass.innerClasses() { return new A.SciClassEnumerationAdapter(JSci.Of(AsSciClass.Classes)); }
		JE.SciInheritanceEnumeration J.SciClass.inheritances() { return new A.SciInheritanceEnumerationAdapter(JSci.Of(AsSciClass.Inheritances)); }
		J.SciInheritanceList J.SciClass.getExtendsList() { return (J.SciInheritanceList)AsSciClass.ExtendsList; }
		J.SciInheritanceList J.SciClass.getImplementsList() { return (J.SciInheritanceList)AsSciClass.ImplementsList; }
		J.SciNamespace J.SciClass.getContainingNamespace() { return (J.SciNamespace)AsSciClass.ContainingNamespace; }
		bool J.SciClass.isSingleParted() { return AsSciClass.IsSingleParted; }
		/// <summary>
		/// Parts go straight to SciClassPartEnumeration without JSci.Of, unlike the other
		/// collections of this class.
		/// </summary>
		JE.SciClassPartEnumeration J.SciClass.getParts() { return new A.SciClassPartEnumeration(AsSciClass.Parts); }
		JE.SciElementEnumeration J.SciScope.declaredElements() { return new A.SciElementEnumerationAdapter(JSci.Of(AsSciClass.DeclaredElements)); }
		/// <summary>
		/// All reference, expression and statement visits on a text class do nothing; no visitor
		/// method is called.
		/// </summary>
		void J.SciScope.visitReferences(JV.SciReferenceVisitor visitor) { }
		void J.SciScope.visitReferences(JV.SciReferenceVisitor visitor, J.SciElement referencedElement) { }
		void J.SciScope.visitExpressions(JV.SciExpressionVisitor visitor) { }
		void J.SciScope.visitExpressions(JV.SciExpressionVisitor visitor, int expressionKind) { }
		void J.SciScope.visitStatements(JV.SciStatementVisitor visitor) { }
		void J.SciScope.visitStatements(JV.SciStatementVisitor visitor, int statementKind) { }
		/// <summary>
		/// The scope's deleted state reads IsDeleted, while the element side of text objects reads
		/// Deleted.
		/// </summary>
		bool J.SciScope.isDeleted() { return AsSciClass.IsDeleted; }
		JE.SciObjectEnumeration J.SciContainer.objects() { return new A.SciObjectEnumerationAdapter(JSci.Of(AsSciClass.Objects)); }
		J.SciObject J.SciContainer.paste(J.SciObject @object, J.SciObject anchor, bool before) { return (J.SciObject)AsSciClass.Paste((SciObject)@object, (SciObject)anchor, before); }
		bool J.SciContainer.canPaste(J.SciObject @object, J.SciObject anchor, bool before) { return AsSciClass.CanPaste((SciObject)@object, (SciObject)anchor, before); }
	}

	partial class TextDelegate : J.SciDelegate
	{
		J.SciParameterList J.SciDelegate.getParameterList() { return (J.SciParameterList)((SciDelegate)this).ParameterList; }
		J.SciType J.SciDelegate.getReturnType() { return (J.SciType)((SciDelegate)this).ReturnType; }
	}

	partial class TextInheritance : J.SciInheritance
	{
		private SciInheritance AsSciInheritance { get { return this; } }

		J.SciClass J.SciInheritance.getInheritor() { return (J.SciClass)AsSciInheritance.Inheritor; }
		/// <summary>
		/// True when this inheritance is an implementation rather than an extension, matching the
		/// split between getExtendsList and getImplementsList.
		/// </summary>
		bool J.SciInheritance.isImplementation() { return AsSciInheritance.Implementation; }
		J.SciElement J.SciReference.getReferencedElement() { return (J.SciElement)AsSciInheritance.ReferencedElement; }
		/// <summary>
		/// The element must also be a C# SciElement, or the cast throws before the model sees it.
		/// </summary>
		void J.SciReference.setReferencedElement(J.SciElement element) { AsSciInheritance.ReferencedElement = (SciElement)element; }
		bool J.SciReference.canSetReferencedElement(J.SciElement element) { return AsSciInheritance.CanSetReferencedElement((SciElement)element); }
		string J.SciReference.getReferenceText() { return AsSciInheritance.ReferenceText; }
		void J.SciReference.setReferenceText(string text) { AsSciInheritance.ReferenceText = text; }
		bool J.SciReference.canSetReferenceText(string text) { return AsSciInheritance.CanSetReferenceText(text); }
		J.SciObject J.SciReference.getOwner() { return (J.SciObject)AsSciInheritance.Owner; }
	}

	partial class TextNamespace : J.SciNamespace
	{
		private SciNamespace AsSciNamespace { get { return this; } }

		/// <summary>
		/// The namespace's own name, read through SciNamespace rather than through the element
		/// name.
		/// </summary>
		string J.SciNamespace.getName() { return AsSciNamespace.Name; }
		/// <summary>
		/// The containing namespace comes from the ParentNamespace method rather than a property.
		/// </summary>
		J.SciNamespace J.SciNamespace.getContainingNamespace() { return (J.SciNamespace)AsSciNamespace.ParentNamespace(); }
		JE.SciClassEnumeration J.SciNamespace.classes() { return new A.SciClassEnumerationAdapter(JSci.Of(AsSciNamespace.Classes)); }
		JE.SciNamespaceEnumeration J.SciNamespace.namespaces() { return new A.SciNamespaceEnumerationAdapter(JSci.Of(AsSciNamespace.Namespaces)); }
		/// <summary>
		/// Always an empty enumeration: text namespaces expose no namespace declarations.
		/// </summary>
		JE.SciNamespaceDeclarationEnumeration J.SciNamespace.declarations() { return new A.SciNamespaceDeclarationEnumeration(new object[0]); }
		JE.SciObjectEnumeration J.SciContainer.objects() { return new A.SciObjectEnumerationAdapter(JSci.Of(AsSciNamespace.Objects)); }
		J.SciObject J.SciContainer.paste(J.SciObject @object, J.SciObject anchor, bool before) { return (J.SciObject)AsSciNamespace.Paste((SciObject)@object, (SciObject)anchor, before); }
		bool J.SciContainer.canPaste(J.SciObject @object, J.SciObject anchor, bool before) { return AsSciNamespace.CanPaste((SciObject)@object, (SciObject)anchor, before); }
	}

	partial class SourceFactory : J.SciFactory
	{
		private SciFactory AsSciFactory { get { return this; } }

		J.SciFile J.SciFactory.newFile() { return (J.SciFile)AsSciFactory.NewFile(); }
		/// <summary>
		/// The int kind is cast to SciElementKind with no range check; a number with no named
		/// member still converts and reaches NewClass as is.
		/// </summary>
		J.SciClass J.SciFactory.newClass(int sciElementKind) { return (J.SciClass)AsSciFactory.NewClass((SciElementKind)sciElementKind); }
		/// <summary>
		/// The J model's attributes and operations are the C# model's fields and methods, so
		/// newAttribute makes a field and newOperation a method.
		/// </summary>
		J.SciAttribute J.SciFactory.newAttribute() { return (J.SciAttribute)AsSciFactory.NewField(); }
		J.SciOperation J.SciFactory.newOperation() { return (J.SciOperation)AsSciFactory.NewMethod(); }
		J.SciParameter J.SciFactory.newParameter() { return (J.SciParameter)AsSciFactory.NewParameter(); }
		J.SciInheritance J.SciFactory.newInheritance() { return (J.SciInheritance)AsSciFactory.NewInheritance(); }
		// C# declares no thrown exceptions, has no Java imports, and the model's tags are no
		// elements of the refactorings' model.
		J.SciThrowSpecifier J.SciFactory.newThrowSpecifier() { return null; }
		J.SciTag J.SciFactory.newTag() { return null; }
		/// <summary>
		/// The member must also be a C# SciMember for the cast to succeed.
		/// </summary>
		J.SciMemberDefinition J.SciFactory.newMemberDefinition(J.SciMember member) { return (J.SciMemberDefinition)AsSciFactory.NewMemberDefinition((SciMember)member); }
		J.SciJavaImport J.SciFactory.newJavaImport() { return null; }
		J.SciCodeBlock J.SciFactory.newCodeBlock() { return (J.SciCodeBlock)AsSciFactory.NewCodeBlock(); }
		/// <summary>
		/// Every call hands out whatever NewNamesapce returns, cast to the J namespace type.
		/// </summary>
		J.SciNamespace J.SciFactory.newNamespace() { return (J.SciNamespace)AsSciFactory.NewNamesapce(); }
		/// <summary>
		/// As with newClass, the int directive kind is cast to SciDirectiveKind unchecked.
		/// </summary>
		J.SciDirective J.SciFactory.newDirective(int kind) { return (J.SciDirective)AsSciFactory.NewDirective((SciDirectiveKind)kind); }
		/// <summary>
		/// Returns the model's transferable cast to the J type, the form a copied member takes when
		/// it is pasted into another class.
		/// </summary>
		J.SciTransferable J.SciFactory.newTransferable() { return (J.SciTransferable)AsSciFactory.NewTransferable(); }
	}
}
