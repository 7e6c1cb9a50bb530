/*
 * Holds a namespace for a later paste, together with a flag for whether the namespace was cut or
 * copied. PasteTo rebuilds the namespace under a target: it creates a new namespace through the
 * target project's factory, copies its SourceClass classes, and recurses into child namespaces.
 * For a cut, the first paste deletes the original namespace and points the held reference at the
 * new copy. Most explicit Elrevia.SCI members return fixed values such as null, false or fresh
 * stubs. The only stored state they use is the lazily built user data and the Language taken from
 * the held namespace. The com.elrevia.tg.sci members forward to those members through the As*
 * self-casts.
 */
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using System;
using System.Collections;

namespace Elrevia.SCI.Impl.Common.Source
{

	public class SourceNamespaceCopy : SciNamespace, SciElement, SciObject, SciContainer, com.elrevia.tg.sci.SciNamespace, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciElement, com.elrevia.tg.sci.SciObject
	{
		/// <summary>
		/// isCut decides whether the first paste also removes referencedNamespace.
		/// </summary>
		internal SourceNamespaceCopy(SciNamespace referencedNamespace, bool isCut)
		{
			this.referencedNamespace = referencedNamespace;
			this.isCut = isCut;
		}

		/// <summary>
		/// Copies before deleting so the source tree still exists while it is read. Clearing isCut
		/// makes a second paste copy without deleting again, and re-pointing referencedNamespace
		/// makes later pastes copy from the namespace just created instead of the deleted one.
		/// Returns the namespace created under ns.
		/// </summary>
		internal SciNamespace PasteTo(SciNamespace ns)
		{
			SciNamespace newNs = Copy(referencedNamespace, ns);
			if (isCut)
			{
				isCut = false;
				((SciObject)referencedNamespace).Delete();
				referencedNamespace = newNs;
			}
			return newNs;
		}

		/// <summary>
		/// Depth-first rebuild: for a namespace N holding class C and child M, pasted into T, it
		/// creates N under T, pastes a copy of C into the new N, then calls itself to create M
		/// under that new N.
		/// </summary>
		private static SciNamespace Copy(SciNamespace ns, SciNamespace to)
		{
			SciNamespace newns = ((SciObject)to).Project.GetFactory().NewNamesapce();
			((SciElement)newns).Name = ((SciElement)ns).Name;
			// The object returned by Paste replaces the factory-made one, so the user data, class
			// pastes and recursion below all act on the namespace the container actually holds.
			newns = (SciNamespace)((SciContainer)to).Paste((SciObject)newns, null, true);
			((SciObject)newns).UserData["namespace_origin_qn"] = ((SciElement)ns).QualifiedName;
			foreach (SciClass sciClass in ns.Classes)
			{
				// Only SourceClass classes are copied; other classes in ns are skipped.
				if (sciClass is SourceClass)
				{
					((SciContainer)newns).Paste(((SciObject)sciClass).Copy(), null, false);
				}
			}
			// Child namespaces are handled after the classes and pasted into the new namespace, so
			// the nesting is kept.
			foreach (SciNamespace childNs in ns.Namespaces)
			{
				Copy(childNs, newns);
			}
			return newns;
		}

		/// <summary>
		/// Source of every copy; after a cut paste it refers to the pasted namespace.
		/// </summary>
		private SciNamespace referencedNamespace;
		/// <summary>
		/// Cleared by the first PasteTo, so the original is deleted at most once.
		/// </summary>
		private bool isCut;
		//these properties are created on demand only
		private UserData userData;

		//===================================
		//              SciNamespace
		//===================================

		System.Collections.IEnumerable SciNamespace.Namespaces
		{
			get
			{
				return null;
			}
		}

		System.Collections.IEnumerable SciNamespace.Classes
		{
			get
			{
				return null;
			}
		}

		SciNamespace SciNamespace.ParentNamespace()
		{
			return null;
		}

		//===================================
		//              SciElement
		//===================================

		SciElementKind SciElement.Kind
		{
			get
			{
				// Reports the namespace kind even though the name and contents read as null.
				return SciElementKind.Namespace;
			}
		}

		SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			return null;
		}

		SciTagList SciElement.TagList
		{
			get
			{
				// A new stub is built on every read, so no tag state is kept on this object.
				return new SourceTagListStub();
			}
		}

		SciProperties SciElement.SciProperties
		{
			get
			{
				return new SourcePropertiesEmpty();
			}
		}

		long SciElement.TimeStamp
		{
			get
			{
				return 0;
			}
		}

		string SciElement.Name
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		bool SciElement.Deleted
		{
			get
			{
				return false;
			}
		}

		string SciElement.DeclarationText
		{
			get
			{
				return null;
			}
		}

		bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			return false;
		}

		string SciElement.QualifiedName
		{
			get
			{
				return null;
			}
		}

		bool SciElement.CanSetName(string name)
		{
			return true;
		}

		void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
		}

		void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
		}

		void SciElement.VisitReferences(SciReferenceVisitor visitor)
		{
		}

		bool SciElement.IsPersistent
		{
			get
			{
				return false;
			}
		}

		//===================================
		//              SciObject
		//===================================

		bool SciObject.ReadOnly
		{
			get
			{
				return false;
			}
		}

		SciTextPositions SciObject.Positions
		{
			get
			{
				return new SciTextPositions();
			}
		}

		SciObject SciObject.Copy()
		{
			return null;
		 }

		SciScope SciObject.ContainingScope
		{
			get
			{
				return null;
			}
		}

		SciFile SciObject.ContainingFile
		{
			get
			{
				return null;
			}
		}

		bool SciObject.CanReplace(SciObject newObj)
		{
			return false;
		}

		SciObject SciObject.Replace(SciObject newObj)
		{
			return null;
		}

		SciObject SciObject.Cut()
		{
			return null;
		}

		bool SciObject.CanDelete()
		{
			return true;
		}

		/// <summary>
		/// Deleting this holder leaves referencedNamespace in place; only PasteTo deletes the
		/// original.
		/// </summary>
		void SciObject.Delete()
		{
			//do nothing
		}

		bool SciObject.CanCut()
		{
			return false;
		}

		SciUserData SciObject.UserData
		{
			get
			{
				// Built on first access and then reused, so values stored through setUserProperty
				// stay readable through getUserProperty.
				if (userData == null)
				{
					userData = new UserData();
				}
				return userData;
			}
		}

		SciProject SciObject.Project
		{
			get
			{
				return null;
			}
		}

		string SciObject.GetText()
		{
			return null;
		}

		string SciObject.Language
		{
			get
			{
				// This is the only interface member that reads referencedNamespace, so after a cut
				// paste it reports the language of the new copy.
				return ((SciObject)referencedNamespace).Language;
			}
		}

		//===================================
		//              SciContainer
		//===================================

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return true;
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		System.Collections.IEnumerable SciContainer.Objects
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Each As* property returns this typed as one interface, so calls reach the explicit
		/// implementations from the other interface set.
		/// </summary>
		private SciObject AsSciObject
		{
			get
			{
				return this;
			}
		}

		private SciElement AsSciElement
		{
			get
			{
				return this;
			}
		}

		private SciNamespace AsSciNamespace
		{
			get
			{
				return this;
			}
		}

		private SciContainer AsSciContainer
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// The methods below forward the com.elrevia.tg.sci interfaces to the Elrevia.SCI
		/// implementations above, casting between the two interface sets.
		/// </summary>
		bool com.elrevia.tg.sci.SciElement.isDeleted()
		{
			return AsSciElement.Deleted;
		}

		void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value)
		{
			AsSciElement.SciProperties[(SciProperty)property] = value;
		}

		string com.elrevia.tg.sci.SciElement.getName()
		{
			return AsSciElement.Name;
		}

		long com.elrevia.tg.sci.SciElement.getTimeStamp()
		{
			return AsSciElement.TimeStamp;
		}

		bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property)
		{
			// Returns false when there is no properties object.
			return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Writable((SciProperty)property);
		}

		bool com.elrevia.tg.sci.SciElement.hasProperty(int property)
		{
			return AsSciElement.SciProperties != null && AsSciElement.SciProperties[(SciProperty)property];
		}

		void com.elrevia.tg.sci.SciElement.setName(string name)
		{
			AsSciElement.Name = name;
		}

		bool com.elrevia.tg.sci.SciElement.canSetName(string name)
		{
			return AsSciElement.CanSetName(name);
		}

		bool com.elrevia.tg.sci.SciElement.isPropertyReadable(int property)
		{
			return AsSciElement.SciProperties.Readable((SciProperty)property);
		}

		int com.elrevia.tg.sci.SciElement.getKind()
		{
			return (int)AsSciElement.Kind;
		}

		com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList()
		{
			return (com.elrevia.tg.sci.SciTagList)AsSciElement.TagList;
		}

		string com.elrevia.tg.sci.SciElement.getQualifiedName()
		{
			return AsSciElement.QualifiedName;
		}

		string com.elrevia.tg.sci.SciElement.getDeclarationText()
		{
			return AsSciElement.DeclarationText;
		}

		bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value)
		{
			return AsSciElement.SciProperties.CanSet((SciProperty)property, value);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			// The proxy adapts the com visitor to the Elrevia.SCI visitor type; the
			// VisitReferences bodies above are empty, so the visitor is never called.
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			AsSciElement.VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			AsSciElement.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			AsSciElement.VisitReferences(proxy.ReferenceVisitor);
		}

		int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly)
		{
			return null;
		}

		bool com.elrevia.tg.sci.SciElement.canChangeName()
		{
			return false;
		}

		object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor)
		{
			return null;
		}

		bool com.elrevia.tg.sci.SciElement.isPersistent()
		{
			return AsSciElement.IsPersistent;
		}

		bool com.elrevia.tg.sci.SciObject.isReadOnly()
		{
			return AsSciObject.ReadOnly;
		}

		com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
		{
			return (com.elrevia.tg.sci.SciProject)AsSciObject.Project;
		}

		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
		{
			return (com.elrevia.tg.sci.SciFile)AsSciObject.ContainingFile;
		}

		object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
		{
			return AsSciObject.UserData[key];
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Replace((SciObject)newObject);
		}

		com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
		{
			return (com.elrevia.tg.sci.SciScope)AsSciObject.ContainingScope;
		}

		bool com.elrevia.tg.sci.SciObject.canDelete()
		{
			return AsSciObject.CanDelete();
		}

		void com.elrevia.tg.sci.SciObject.delete()
		{
			AsSciObject.Delete();
		}

		void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value)
		{
			AsSciObject.UserData[key] = value;
		}

		bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject)
		{
			return AsSciObject.CanReplace((SciObject)newObject);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Copy();
		}

		bool com.elrevia.tg.sci.SciObject.canCut()
		{
			return AsSciObject.CanCut();
		}

		com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
		{
			// Wraps the freshly built, empty SciTextPositions in the com type.
			return new JTextPositions(AsSciObject.Positions);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Cut();
		}

		string com.elrevia.tg.sci.SciObject.getText()
		{
			return AsSciObject.GetText();
		}

		string com.elrevia.tg.sci.SciObject.getLanguage()
		{
			return AsSciObject.Language;
		}

		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciNamespace.getContainingNamespace()
		{
			return (com.elrevia.tg.sci.SciNamespace)AsSciNamespace.ParentNamespace();
		}

		string com.elrevia.tg.sci.SciNamespace.getName()
		{
			return ((SciElement)AsSciNamespace).Name;
		}

		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciNamespace.classes()
		{
			// The adapter wraps the Classes enumerable, which this class returns as null.
			return new JSciEnum.SciClassEnumerationAdapter(AsSciNamespace.Classes);
		}

		com.elrevia.tg.sci.enums.SciNamespaceDeclarationEnumeration com.elrevia.tg.sci.SciNamespace.declarations()
		{
			return null;
		}

		com.elrevia.tg.sci.enums.SciNamespaceEnumeration com.elrevia.tg.sci.SciNamespace.namespaces()
		{
			return new JSciEnum.SciNamespaceEnumerationAdapter(AsSciNamespace.Namespaces);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			// Both casts require the objects passed in to implement both interface sets.
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)@object, (SciObject)anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((SciObject)@object, (SciObject)anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}

	}

}
