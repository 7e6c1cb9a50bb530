/*
 * Carries the file, the owning object and the body block that statement construction needs, so a
 * nested statement can be given a context built from its owning statement.
 */
using com.elrevia.tg.sci;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories; 
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
	internal class StatementCreationContext
	{
		private SciFile sciFile;
		private SciObject owner;
		private SourceCodeBlock bodyBlock;

		public StatementCreationContext(SciFile sciFile, SciObject owner, SourceCodeBlock bodyBlock)
		{
			this.sciFile = sciFile;
			this.owner = owner;
			this.bodyBlock = bodyBlock;
		}

		public StatementCreationContext(SciStatement owner)
		{
			this.sciFile = owner.ContainingFile;
			this.owner = owner;
			// bodyBlock stays null when the owner is not a DelphiStatementBase.
			if(owner is DelphiStatementBase) this.bodyBlock = (owner as DelphiStatementBase).BodyBlock;
		}

		private StatementCreationContext(StatementCreationContext r)
		{
			this.sciFile = r.sciFile;
			this.owner = r.owner;
			this.bodyBlock = r.bodyBlock;
		}

		/// <summary>
		/// The clone is a shallow copy that shares the same file, owner and block references.
		/// </summary>
		public StatementCreationContext Clone()
		{
			return new StatementCreationContext(this);
		}

		public SciScope ScopeFromOwner()
		{
			if(owner == null) return null;
			// An owner that is itself a scope is returned directly; otherwise its enclosing scope
			// is used, and a null owner gives null.
			return (owner is SciScope) ? (SciScope)owner : owner.ContainingScope;
		}

		public SciFile ContainingFile
		{
			get { return this.sciFile; }
		}

		public SourceCodeBlock BodyBlock
		{
			get { return this.bodyBlock; }
		}

		public SciObject Owner
		{
			get { return this.owner; }
		}
	}
}
