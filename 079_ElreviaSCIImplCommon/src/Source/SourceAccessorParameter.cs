/*
 * Represents the implicit parameter of an accessor as a lightweight, read-only variable owned by
 * that accessor. Its type comes from GetAccessorType once at construction, and its name comes from
 * GetName on each read. Every setter here is a no-op and every CanSet query answers false. Element
 * features with no meaning here are stubbed: no tag list, no properties, no reference visits,
 * never deleted, time stamp 0. The com.elrevia.tg.sci members forward through typed views of this
 * object to the Elrevia.SCI members, wrapping Java-side visitors where needed.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.Ext;
using com.elrevia.tg.sci.enums;

namespace Elrevia.SCI.Impl.Common.Source
{
	public abstract class SourceAccessorParameter : SourceLightObject, SciParameter, com.elrevia.tg.sci.SciElement, com.elrevia.tg.sci.SciParameter, com.elrevia.tg.sci.SciVariable
	{
		/// <summary>
		/// Fixed at construction; SciVariable.Type returns it and ignores assignments.
		/// </summary>
		protected readonly SourceAbstractType type;
		
		protected abstract SourceAbstractType GetAccessorType();
		protected abstract string GetName();

		public abstract void AdjustNode(INode node);
		
		/// <summary>
		/// The owning accessor supplies the file and becomes Owner. GetAccessorType runs before any
		/// derived constructor body, so overrides may use only base-initialized state.
		/// </summary>
		protected SourceAccessorParameter(SourceAccessor accessor) : base(accessor.file, accessor) {
			type = GetAccessorType();
		}

		/// <summary>
		/// Casts Owner back to the accessor that was given to the constructor.
		/// </summary>
		protected SourceAccessor Accessor {
			get { return (SourceAccessor)Owner; }
		}

		// SciParameter implementation		
		SciObject SciParameter.Owner{get{return Accessor;}}

		/// <summary>
		/// The setter discards the value, which matches CanSetType answering false.
		/// </summary>
		SciType SciVariable.Type {
			get{ return type; }
			set{ }
		}

		bool SciVariable.CanSetType(SciType type){return false;}

		/// <summary>
		/// There is no initializer: the getter returns null and the setter discards the value.
		/// </summary>
		SciExpression SciVariable.InitialValue{
			get { return null; }
			set { }
		}

		bool SciVariable.CanSetInitialValue(SciExpression expression){return false;}

		/// <summary>
		/// No qualification is added, so QualifiedName equals Name; a parameter named value has the
		/// qualified name value.
		/// </summary>
		string SciElement.QualifiedName{get{return ((SciElement)this).Name;}}
		SciElementKind SciElement.Kind{get {return SciElementKind.ACCESSOR_PARAMETER;}}
		/// <summary>
		/// Read from GetName on each access; assignment is ignored and CanSetName answers false.
		/// </summary>
		string SciElement.Name{
			get{ return GetName(); }
			set { }
		}
		/// <summary>
		/// Both are null, so hasProperty, isPropertyReadable, isPropertyWritable and canSetProperty
		/// below return false through their null checks.
		/// </summary>
		SciTagList SciElement.TagList{get {return null;}}
		SciProperties SciElement.SciProperties{ get { return null; } }
		/// <summary>
		/// The declaration text is the object's own text from SciObject.GetText.
		/// </summary>
		string SciElement.DeclarationText{get {return ((SciObject)this).GetText();}}

		bool SciElement.Deleted{ get { return false; } }
		long SciElement.TimeStamp { get { return 0; } }

		/// <summary>
		/// All three overloads do nothing, so visitors never see references from this parameter.
		/// </summary>
		void SciElement.VisitReferences(SciReferenceVisitor visitor){}
		void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement){}
		void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly){}
		
		bool SciElement.CanSetName(string name){ return false; }

		bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before){return false;}
		SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before){return null;}

		/// <summary>
		/// Reported as persistent; isPersistent below forwards this value.
		/// </summary>
		bool SciElement.IsPersistent{get{return true;}}

		/// <summary>
		/// Typed views of this object, used by the com.elrevia.tg.sci methods to call the explicit
		/// implementations above.
		/// </summary>
		private SciElement AsSciElement { get { return this; } }
		private SciVariable AsSciVariable { get { return this; } }
		private SciParameter AsSciParameter { get { return this; } }
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciParameter.getOwner() { return (com.elrevia.tg.sci.SciObject) AsSciParameter.Owner; }
		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType() { return (com.elrevia.tg.sci.SciType) AsSciVariable.Type; }
		void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type) { AsSciVariable.Type = (SciType) type; }
		bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type) { return AsSciVariable.CanSetType((SciType) type); }
		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue() { return (com.elrevia.tg.sci.SciExpression) AsSciVariable.InitialValue; }
		void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr) { AsSciVariable.InitialValue = (SciExpression) expr; }
		bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr) { return AsSciVariable.CanSetInitialValue((SciExpression) expr); }
		bool com.elrevia.tg.sci.SciElement.isDeleted() { return AsSciElement.Deleted; }
		void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value) { AsSciElement.SciProperties[(SciProperty) property] = value; }
		string com.elrevia.tg.sci.SciElement.getName() { return AsSciElement.Name; }
		long com.elrevia.tg.sci.SciElement.getTimeStamp() { return AsSciElement.TimeStamp; }
		bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property) { return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Writable((SciProperty) property); }
		bool com.elrevia.tg.sci.SciElement.hasProperty(int property) { return AsSciElement.SciProperties != null && AsSciElement.SciProperties[(SciProperty) property]; }
		void com.elrevia.tg.sci.SciElement.setName(string name) { AsSciElement.Name = name; }
		bool com.elrevia.tg.sci.SciElement.canSetName(string name) { return AsSciElement.CanSetName(name); }
		bool com.elrevia.tg.sci.SciElement.isPropertyReadable(int property) { return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Readable((SciProperty) property); }
		int com.elrevia.tg.sci.SciElement.getKind() { return (int) AsSciElement.Kind; }
		com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList() { return (com.elrevia.tg.sci.SciTagList) AsSciElement.TagList; }
		string com.elrevia.tg.sci.SciElement.getQualifiedName() { return AsSciElement.QualifiedName; }
		string com.elrevia.tg.sci.SciElement.getDeclarationText() { return AsSciElement.DeclarationText; }
		bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value) { return AsSciElement.SciProperties != null && AsSciElement.SciProperties.CanSet((SciProperty) property, value); }
		/// <summary>
		/// Each visitReferences overload wraps the Java-side visitor in a ReferenceVisitorProxy and
		/// passes its ReferenceVisitor to the matching overload above, which ignores it.
		/// </summary>
		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly) { Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor); AsSciElement.VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly); }
		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement) { Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor); AsSciElement.VisitReferences(proxy.ReferenceVisitor, (SciElement) referencedElement); }
		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor) { Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor); AsSciElement.VisitReferences(proxy.ReferenceVisitor); }
		/// <summary>
		/// Modifiers, renaming and element visitors are not supported here, returning null, false
		/// and null.
		/// </summary>
		int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly) { return null; }
		bool com.elrevia.tg.sci.SciElement.canChangeName() { return false; }
		object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor) { return null; }
		bool com.elrevia.tg.sci.SciElement.isPersistent() { return AsSciElement.IsPersistent; }
	} // class SourceAccessorParameter	
}
