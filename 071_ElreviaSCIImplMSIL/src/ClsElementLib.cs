/*
 * Provides the element behaviour shared by every compiled element: fixed answers for tags,
 * properties, declaration text, deletion and time stamp; refusal of renaming and moving; and
 * reference visiting reported as not implemented. Subclasses supply only the name, the kind and
 * the qualified name, and may override any of the virtual members. The com.elrevia.tg.sci members
 * forward through AsSciElement to the SciElement members, so an override in a subclass is seen
 * from both interfaces. The remaining Java-side members answer fixed values directly.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.VS.LIB;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// Base of every named element read from a compiled assembly (class, method, field, property,
	/// event, parameter). The element has a name, a kind and a qualified name, which the subclasses
	/// give; it cannot be renamed, moved or deleted, and it has no tags and no source references.
	/// </summary>
	[Serializable]
	internal abstract class ClsElementLib : ClsObjectLib, SciElement, com.elrevia.tg.sci.SciElement
	{
		protected ClsElementLib(ClsObjectLibSite site) : base(site)
		{
		}

		public abstract string Name { get; set; }

		public abstract SciElementKind Kind { get; }

		public abstract string GetQualifiedName();

		/// <summary>
		/// Views this object through the SciElement interface; the Java-side members below use it
		/// to reach the virtual members.
		/// </summary>
		SciElement AsSciElement
		{
			get { return this; }
		}

		#region SciElement
		public virtual string QualifiedName
		{
			// Computed from GetQualifiedName on every read and never cached.
			get { return GetQualifiedName(); }
		}

		public virtual SciTagList TagList
		{
			get { return null; }
		}

		public virtual SciProperties SciProperties
		{
			// Null means no properties; hasProperty and isPropertyReadable then answer false.
			get { return null; }
		}

		public virtual string DeclarationText
		{
			get { return ""; }
		}

		public virtual bool Deleted
		{
			get { return false; }
		}

		/// <summary>
		/// A compiled element does not change while the library is loaded.
		/// </summary>
		public virtual long TimeStamp
		{
			get { return 0; }
		}

		public virtual void VisitReferences(SciReferenceVisitor visitor)
		{
			// Only reported as not implemented; the visitor is never called. The same holds for
			// both overloads below.
			ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing);
		}

		public virtual void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing);
		}

		public virtual void VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
			ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing);
		}

		public virtual bool CanSetName(string name)
		{
			return false;
		}

		public virtual bool CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			return false;
		}

		public virtual SciElement MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			// Reported as not supported, then null is returned; CanMoveTo answers false to match.
			ClsLibImplState.IndicateState(ImplState.NotSupported, ImplAction.ReturnNull);
			return null;
		}

		public virtual bool IsPersistent
		{
			// True even though the element cannot be changed, deleted or moved.
			get { return true; }
		}
		#endregion

		#region com.elrevia.tg.sci.SciElement
		string com.elrevia.tg.sci.SciElement.getQualifiedName()
		{
			return AsSciElement.QualifiedName;
		}

		string com.elrevia.tg.sci.SciElement.getName()
		{
			return AsSciElement.Name;
		}

		void com.elrevia.tg.sci.SciElement.setName(string name)
		{
			// Handled by each subclass's Name setter: the property ignores the value, while the
			// namespace and the parameter report not supported.
			AsSciElement.Name = name;
		}

		bool com.elrevia.tg.sci.SciElement.canSetName(string name)
		{
			return AsSciElement.CanSetName(name);
		}

		bool com.elrevia.tg.sci.SciElement.canChangeName()
		{
			// Answers false directly, without asking CanSetName.
			return false;
		}

		com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList()
		{
			return (com.elrevia.tg.sci.SciTagList)AsSciElement.TagList;
		}

		bool com.elrevia.tg.sci.SciElement.hasProperty(int property)
		{
			SciProperties props = AsSciElement.SciProperties;
			// The int is cast to SciProperty without a range check and passed to the indexer as
			// is; with no properties the answer is false.
			return props != null && props[(SciProperty)property];
		}

		void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value)
		{
			ClsLibImplState.IndicateState(ImplState.NotSupported, ImplAction.DoNothing);
		}

		bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value)
		{
			return false;
		}

		bool com.elrevia.tg.sci.SciElement.isPropertyReadable(int property)
		{
			SciProperties props = AsSciElement.SciProperties;
			return props != null && props.Readable((SciProperty)property);
		}

		bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property)
		{
			return false;
		}

		string com.elrevia.tg.sci.SciElement.getDeclarationText()
		{
			return AsSciElement.DeclarationText;
		}

		object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor)
		{
			// No visitor method is called; the answer is null for any visitor.
			return null;
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing);
		}

		bool com.elrevia.tg.sci.SciElement.isDeleted()
		{
			return AsSciElement.Deleted;
		}

		long com.elrevia.tg.sci.SciElement.getTimeStamp()
		{
			return AsSciElement.TimeStamp;
		}

		int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly)
		{
			// Null for either value of declaredOnly.
			return null;
		}

		int com.elrevia.tg.sci.SciElement.getKind()
		{
			// The kind goes out as the numeric value of SciElementKind.
			return (int)AsSciElement.Kind;
		}

		bool com.elrevia.tg.sci.SciElement.isPersistent()
		{
			return AsSciElement.IsPersistent;
		}
		#endregion
	}
}
