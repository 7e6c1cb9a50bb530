/*
 * A read-only namespace object built only from a dotted qualified name, with no project, file,
 * members or positions behind it. The name and parent scope are derived from the text on demand,
 * and equality compares qualified names, ignoring case when the object was created that way. Every
 * editing method does nothing and every `can...` query returns false. Note that it reports CSHARP
 * as its language.
 */
namespace com.elrevia.refactoring.plugins.util.sci
{
	using System;
	using com.elrevia.tg.sci;
	using com.elrevia.tg.sci.enums;
	using com.elrevia.tg.sci.visitor;

	public class FakeNamespace : SciNamespace, SciScope
	{
		/// <summary>
		/// The full dotted name passed to the constructor, which is never changed afterwards.
		/// </summary>
		String fqName ;
		/// <summary>
		/// Index of the last `.` in `fqName`, or -1 when the name has no dot.
		/// </summary>
		int lastDot ;
		FakeNamespace containingNamespace = null;
		bool ignoreCase ;
		
		public FakeNamespace(String fqName, bool ignoreCase)
		{
			this.fqName = fqName;
			lastDot = fqName.LastIndexOf('.');
			this.ignoreCase = ignoreCase;
		}

		#region SciNamespace
		public virtual String getName()
		{
			// Example: "A.B.C" gives "C". A name without a dot is returned whole.
			return lastDot < 0 ? fqName : fqName.Substring(lastDot + 1);
		}

		public virtual SciNamespace getContainingNamespace()
		{
			// Each call creates a new object for the prefix, for example "A.B" for "A.B.C", so
			// parents must be compared with `Equals` rather than by reference. A top-level name
			// has no parent and gives null.
			return containingNamespace != null ? containingNamespace : (lastDot < 0) ? null : new FakeNamespace(fqName.Substring(0, lastDot), ignoreCase);
		}

		public virtual SciClassEnumeration classes()
		{
			return null;
		}

		public virtual SciNamespaceEnumeration namespaces()
		{
			return null;
		}

		public virtual SciNamespaceDeclarationEnumeration declarations()
		{
			return null;
		}
		#endregion

		#region SciElement
		public virtual String getQualifiedName()
		{
			return fqName;
		}

		public virtual void setName(String name)
		{
			// NO OP
		}

		public virtual bool canSetName(String name)
		{
			return false;
		}

		public virtual bool canChangeName()
		{
			return false;
		}

		public virtual SciTagList getTagList()
		{
			return null;
		}

		public virtual bool hasProperty(int property)
		{
			return false;
		}

		public virtual void setProperty(int property, bool value)
		{
			// NO OP
		}

		public virtual bool canSetProperty(int property, bool value)
		{
			return false;
		}

		public virtual bool isPropertyReadable(int property)
		{
			return false;
		}

		public virtual bool isPropertyWritable(int property)
		{
			return false;
		}
		#endregion

		#region SciDeclaration
		public virtual String getDeclarationText()
		{
			return null;
		}
		#endregion

		#region SciVisitable
		public virtual Object accept(SciElementVisitor visitor)
		{
			return null;
		}
		#endregion

		#region SciReferencedElement
		public virtual void visitReferences(SciReferenceVisitor visitor)
		{
			// NO OP
		}
		#endregion

		#region SciReferencingElement
		public virtual void visitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			// NO OP
		}

		public virtual void visitReferences(SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			// NO OP
		}
		#endregion
		
		#region SciObject
		public virtual bool isDeleted()
		{
			return false;
		}

		public virtual long getTimeStamp()
		{
			return 0;
		}

		public virtual int[] getModifiers(bool declaredOnly)
		{
			return null;
		}

		public virtual int getKind()
		{
			return com.elrevia.tg.sci.SciElementKind.NAMESPACE;
		}

		public virtual bool isPersistent()
		{
			return false;
		}

		public virtual String getLanguage()
		{
			return com.elrevia.tg.sci.SciLanguage.CSHARP;
		}

		public virtual SciFile getContainingFile()
		{
			return null;
		}

		public virtual SciScope getContainingScope()
		{
			// Uses the same logic as `getContainingNamespace`, so the parent scope of "A.B" is a
			// new namespace object for "A".
			return containingNamespace != null ? containingNamespace : (lastDot < 0) ? null : new FakeNamespace(fqName.Substring(0, lastDot), ignoreCase);
		}

		public virtual SciTextPositions getPositions()
		{
			return null;
		}

		public virtual String getText()
		{
			return null;
		}

		/// <summary>
		/// Combined with the no-op mutators and `can...` methods that return false, this keeps
		/// refactorings from trying to edit the namespace.
		/// </summary>
		public virtual bool isReadOnly()
		{
			return true;
		}

		public virtual SciObject copy()
		{
			return null;
		}

		public virtual SciObject cut()
		{
			return null;
		}

		public virtual bool canCut()
		{
			return false;
		}

		public virtual void delete()
		{
			// NO OP
		}

		public virtual bool canDelete()
		{
			return false;
		}

		public virtual SciObject replace(SciObject newObject)
		{
			return null;
		}

		public virtual bool canReplace(SciObject newObject)
		{
			return false;
		}

		public virtual void setUserProperty(Object key, Object value)
		{
			// NO OP
		}

		public virtual Object getUserProperty(Object key)
		{
			return null;
		}
		#endregion

		#region SciContainer
		public virtual SciProject getProject()
		{
			return null;
		}

		public virtual SciObjectEnumeration objects()
		{
			return null;
		}

		public virtual SciObject paste(SciObject @object, SciObject anchor, bool before)
		{
			return null;
		}

		public virtual bool canPaste(SciObject @object, SciObject anchor, bool before)
		{
			return false;
		}
		#endregion

		#region SciScope
		public virtual SciElementEnumeration declaredElements()
		{
			return null;
		}

		public virtual void visitExpressions(SciExpressionVisitor visitor)
		{
			// NO OP
		}

		public virtual void visitExpressions(SciExpressionVisitor visitor, int expressionKind)
		{
			// NO OP
		}

		public virtual void visitStatements(SciStatementVisitor visitor)
		{
			// NO OP
		}

		public virtual void visitStatements(SciStatementVisitor visitor, int statementKind)
		{
			// NO OP
		}
		#endregion

		#region java.lang.Object
		public override Boolean Equals(Object obj)
		{
			// Equality uses this object's `ignoreCase` setting. Example: with `ignoreCase` set,
			// "Sys.Utils" equals any `SciNamespace` named "sys.utils". Without it the names must
			// match exactly.
			return (obj is SciNamespace) && (ignoreCase ? ((SciNamespace)obj).getQualifiedName().ToLower().Equals(fqName.ToLower()) : ((SciNamespace)obj).getQualifiedName().Equals(fqName));
		}
		#endregion
	}
}
