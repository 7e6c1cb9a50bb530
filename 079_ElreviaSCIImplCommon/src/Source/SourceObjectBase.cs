/*
 * Base class for code-model nodes. Each node holds its parsed file and its owner node. A node's
 * text is cut from the file text at the node's positions, and its scope is found by walking the
 * owner chain. Cut copies the node and then deletes it. The explicit SciObject members forward to
 * protected virtual members, and the com.elrevia.tg.sci wrappers cast between the two interface
 * families. SourceLightObject is a variant that cannot be copied, ignores delete, and takes its
 * read-only state from its owner.
 */
using System;
using System.Diagnostics;
using Elrevia.SCI.Impl;

namespace Elrevia.SCI.Impl.Common.Source
{
	[Serializable]
	public abstract class SourceObjectBase
		: SciObject,
		  com.elrevia.tg.sci.SciObject
	{
		protected SourceObjectBase(SourceFile file, SourceObjectBase owner)
		{
			this.file = file;
			this.owner = owner;
		}

		#region Fields
		
		/// <summary>
		/// Not serialised. The user data is created on first access through UserData, so after
		/// deserialisation it starts empty again.
		/// </summary>
		[NonSerialized]
		private UserData userData;

		public readonly SourceFile file;

		private SourceObjectBase owner;

		#endregion

		#region Properties

		public SourceObjectBase Owner
		{
			[DebuggerStepThrough]
			get { return this.owner; }
			protected set { this.owner = value; }
		}

		/// <summary>
		/// The search starts at the owner, not at this object, and returns the nearest scope above
		/// it; when none is found, the file itself is the scope.
		/// </summary>
		public virtual SciScope ContainingScope
		{
			get 
			{
				for (SourceObjectBase obj = this.Owner; obj != null; obj  = obj.Owner)
					if (obj is SciScope)
						return (SciScope) obj;
				return this.file;
			}
		}
		
		public virtual SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset)
		{
			return this;
		}
		
		/// <summary>
		/// The end offset is exclusive. For example, StartOffset 10 and EndOffset 15 give the 5
		/// characters at 10 through 14.
		/// </summary>
		public virtual string GetText()
		{
			SciTextPositions pos = this.GetPositions();
			return this.file.Text.Substring(pos.StartOffset, pos.EndOffset - pos.StartOffset);
		}
		
		public virtual string GetTextToPaste(SciElementKind destContainerkind)
		{
			return GetText();
		}

		#endregion

		#region Abstract methods/properties

		public abstract SciTextPositions GetPositions();

		protected internal abstract SourceObjectBase Copy();

		public abstract bool ReadOnly { get; }

		protected internal virtual void Delete()
		{
		}

		protected virtual bool CanDelete()
		{
			return true;
		}

		/// <summary>
		/// Calls the protected Copy directly, so a SciGenericFactoryException thrown by Copy is not
		/// caught here. When the copy is null, nothing is deleted.
		/// </summary>
		internal SciObject Cut()
		{
			SciObject res = Copy();
			if (res == null) return null;
			Delete();
			return res;
		}

		/// <summary>
		/// Goes through SciObject.Copy, which turns a factory exception into null, so a failed copy
		/// gives false; a real copy is made just for this test.
		/// </summary>
		internal bool CanCut()
		{
			if (AsSciObject.Copy() == null) return false;
			return CanDelete();
		}		

		#endregion

		#region Sci*Implementation

		SciScope SciObject.ContainingScope => this.ContainingScope;

		bool SciObject.ReadOnly => ReadOnly;

		SciTextPositions SciObject.Positions => GetPositions();

		/// <summary>
		/// A copy that fails with a factory exception is reported as null, not as an exception.
		/// </summary>
		SciObject SciObject.Copy()
		{
			try
			{
				return Copy();
			}
			catch (SciGenericFactoryException)
			{
				return null;
			}
		}

		SciFile SciObject.ContainingFile => this.file;

		bool SciObject.CanReplace(SciObject newObj)
		{
			return false;
		}

		bool SciObject.CanDelete()
		{
			return CanDelete();
		}

		SciObject SciObject.Replace(SciObject newObj)
		{
			return null;
		}

		SciObject SciObject.Cut()
		{
			return Cut();
		}

		/// <summary>
		/// Deletion is skipped when CanDelete refuses it.
		/// </summary>
		void SciObject.Delete()
		{
			if (!CanDelete())
				return;
			Delete();
		}

		bool SciObject.CanCut()
		{
			return CanCut();
		}

		SciUserData SciObject.UserData
		{
			get
			{
				if (this.userData == null)
					this.userData = new UserData();
				return this.userData;
			}
		}

		SciProject SciObject.Project
		{
			[DebuggerStepThrough]
			get { return this.file.project; }
		}

		string SciObject.GetText()
		{
			return GetText();
		}

		string SciObject.Language => this.file.Language;

       private SciObject AsSciObject => this;

		#endregion

		#region jsci Wrapper

       bool com.elrevia.tg.sci.SciObject.isReadOnly() { return AsSciObject.ReadOnly; }

       com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject() { return (com.elrevia.tg.sci.SciProject) AsSciObject.Project; }

       com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile() { return (com.elrevia.tg.sci.SciFile) AsSciObject.ContainingFile; }

       object com.elrevia.tg.sci.SciObject.getUserProperty(object key) { return AsSciObject.UserData[key]; }

       com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject) { return (com.elrevia.tg.sci.SciObject) AsSciObject.Replace((SciObject) newObject); }

       com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope() { return (com.elrevia.tg.sci.SciScope) AsSciObject.ContainingScope; }

       bool com.elrevia.tg.sci.SciObject.canDelete() { return AsSciObject.CanDelete(); }

       void com.elrevia.tg.sci.SciObject.delete() { AsSciObject.Delete(); }

       void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value) { AsSciObject.UserData[key] = value; }

       bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject) { return AsSciObject.CanReplace((SciObject) newObject); }

       com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy() { return (com.elrevia.tg.sci.SciObject) AsSciObject.Copy(); }

       bool com.elrevia.tg.sci.SciObject.canCut() { return AsSciObject.CanCut(); }

       /// <summary>
       /// Each call wraps the current positions in a new JTextPositions.
       /// </summary>
       com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions() { return new JTextPositions(AsSciObject.Positions); }

       com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut() { return (com.elrevia.tg.sci.SciObject) AsSciObject.Cut(); }

       string com.elrevia.tg.sci.SciObject.getText() { return AsSciObject.GetText(); }

       string com.elrevia.tg.sci.SciObject.getLanguage() { return AsSciObject.Language; }
        #endregion
    }

	[Serializable]
	public abstract class SourceLightObject
		: SourceObjectBase,
		  SciObject
	  {
		protected SourceLightObject(SourceFile file, SourceObjectBase owner) : base(file, owner) { }

		/// <summary>
		/// Returning null makes Cut return null and CanCut return false for every light object.
		/// </summary>
		protected internal sealed override SourceObjectBase Copy() { return null; }

		protected internal override void Delete() { }

		/// <summary>
		/// Needs a non-null owner, since the value is read from the owner.
		/// </summary>
		public override bool ReadOnly => Owner.ReadOnly;

    }
}
