/*
 * Implements SciFile as a lightweight file object that holds a given text and takes file-level
 * facts from another SciObject. getText returns the stored text. getTimeStamp, isDeleted and
 * isReadOnly ask the persistent object's containing file, and getLanguage and getProject ask the
 * persistent object itself. The remaining members return fixed answers (a constant name, null,
 * false, or true for isSource) or do nothing. Code given this object can therefore read its text
 * and project context, but it cannot navigate, visit or edit it.
 */
using System;
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.visitor;

namespace com.elrevia.refactoring.plugins.util
{
	[JavaInterfaces("1;com/elrevia/tg/sci/SciFile;")]
	[JavaFlags(32)]
	public class MyFile : SciFile
	{
		/// <summary>
		/// Returned unchanged by getText; nothing else in the class reads or changes it.
		/// </summary>
		private System.String text;
		/// <summary>
		/// Supplies the timestamp, deleted state, read-only state, language and project. It must be
		/// non-null, and the first three calls also need its containing file, or those calls fail.
		/// </summary>
		private com.elrevia.tg.sci.SciObject persistent;
		public MyFile(System.String text, com.elrevia.tg.sci.SciObject persistent) : base()
		{
			this.text = text;
			this.persistent = persistent;
		}

		public virtual System.String getName()
		{
			// getQualifiedName returns the same constant, so the name and the qualified name
			// always agree.
			return "FAKE";
		} //getName

		public virtual void setName(System.String name)
		{
		} //setName

		public virtual System.Boolean canSetName(System.String name)
		{
			return false;
		} //canSetName

		public virtual System.String getQualifiedName()
		{
			return "FAKE";
		} //getQualifiedName

		public virtual SciClassEnumeration classes()
		{
			return null;
		} //classes

		public virtual SciObject getObjectAtPosition(System.Int32 offset)
		{
			return null;
		} //getObjectAtPosition

		public virtual SciObject getObjectAtPosition(System.Int32 level, System.Int32 offset)
		{
			return null;
		} //getObjectAtPosition

		public virtual System.Int64 getTimeStamp()
		{
			// Forwards to the persistent object's file, so the timestamp follows that file and not
			// the wrapped text.
			return persistent.getContainingFile().getTimeStamp();
		} //getTimeStamp

		public virtual System.Boolean containsString(System.String sample)
		{
			return false;
		} //containsString

		public virtual System.Boolean isSource()
		{
			// Reports a source file that is neither compiled nor temporary, even though the
			// element, object and visitor members yield nothing.
			return true;
		} //isSource

		public virtual System.Boolean isCompiled()
		{
			return false;
		} //isCompiled

		public virtual System.Boolean isTemporary()
		{
			return false;
		} //isTemporary

		public virtual SciElementEnumeration declaredElements()
		{
			return null;
		} //declaredElements

		public virtual void visitReferences(SciReferenceVisitor visitor)
		{
		} //visitReferences

		public virtual void visitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
		} //visitReferences

		public virtual void visitExpressions(SciExpressionVisitor visitor)
		{
		} //visitExpressions

		public virtual void visitExpressions(SciExpressionVisitor visitor, System.Int32 expressionKind)
		{
		} //visitExpressions

		public virtual void visitStatements(SciStatementVisitor visitor)
		{
		} //visitStatements

		public virtual void visitStatements(SciStatementVisitor visitor, System.Int32 statementKind)
		{
		} //visitStatements

		public virtual System.Boolean isDeleted()
		{
			return persistent.getContainingFile().isDeleted();
		} //isDeleted

		public virtual SciObjectEnumeration objects()
		{
			return null;
		} //objects

		public virtual SciObject paste(SciObject @object, SciObject anchor, System.Boolean before)
		{
			return null;
		} //paste

		public virtual System.Boolean canPaste(SciObject @object, SciObject anchor, System.Boolean before)
		{
			return false;
		} //canPaste

		public virtual System.String getLanguage()
		{
			return persistent.getLanguage();
		} //getLanguage

		public virtual SciFile getContainingFile()
		{
			// Returns null, although the delegating methods use the persistent object's containing
			// file; callers cannot reach that file through this object.
			return null;
		} //getContainingFile

		public virtual SciScope getContainingScope()
		{
			return null;
		} //getContainingScope

		public virtual SciTextPositions getPositions()
		{
			return null;
		} //getPositions

		public virtual System.String getText()
		{
			// The only member that exposes the constructor's text.
			return this.text;
		} //getText

		public virtual System.Boolean isReadOnly()
		{
			return persistent.getContainingFile().isReadOnly();
		} //isReadOnly

		public virtual SciObject copy()
		{
			return null;
		} //copy

		public virtual SciObject cut()
		{
			return null;
		} //cut

		public virtual System.Boolean canCut()
		{
			return false;
		} //canCut

		public virtual void delete()
		{
		} //delete

		public virtual System.Boolean canDelete()
		{
			return false;
		} //canDelete

		public virtual SciObject replace(SciObject newObject)
		{
			return null;
		} //replace

		public virtual System.Boolean canReplace(SciObject newObject)
		{
			return false;
		} //canReplace

		public virtual void setUserProperty(System.Object key, System.Object value)
		{
		} //setUserProperty

		public virtual System.Object getUserProperty(System.Object key)
		{
			return null;
		} //getUserProperty

		public virtual SciProject getProject()
		{
			return persistent.getProject();
		} //getProject
	}
}
