/*
 * Wraps a label's parse-tree node and reports its text and source range through nodeHelper,
 * borrowing its scope, file, project and language from the owning object. The label is read-only:
 * every edit query answers no and the edit operations change nothing. User properties live in a
 * UserData store created on first use and shared by the current and legacy accessors.
 */
using com.elrevia.tg.sci;

using Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
	/// <summary>
	/// Exposes one label through both the current SciLabel and the legacy
	/// com.elrevia.tg.sci.SciLabel. The lowercase legacy methods forward to the current members.
	/// </summary>
	internal class DelphiLabel : SciLabel, com.elrevia.tg.sci.SciLabel
	{
		/// <summary>
		/// May be null; GetText and Positions then fall back to an empty string and (-1, -1).
		/// </summary>
		protected IDelphiNode node;
		/// <summary>
		/// Must be non-null: ContainingScope, ContainingFile, Project and Language all read through
		/// it without a check.
		/// </summary>
		protected SciObject  owner;
		private INodeHelper nodeHelper;
		private UserData us;

		#region Constructor
		internal DelphiLabel(INodeHelper nodeHelper, IDelphiNode node, SciObject owner)
		{
			this.node  = node;
			this.owner = owner;
			this.nodeHelper = nodeHelper;
		}
		#endregion

		public string getName()
		{
			return GetText();
		}

		#region Implementation of the SciLabel interface

		public bool        ReadOnly    { get { return true; } }
		/// <summary>
		/// Start and end offsets come from nodeHelper; the pair (-1, -1) marks a label with no
		/// node.
		/// </summary>
		public SciTextPositions Positions   { get { if(node != null) return new SciTextPositions(nodeHelper.GetStartLoc(node), nodeHelper.GetEndLoc(node)); else return new SciTextPositions(-1,-1);} }
		#endregion

		#region Implementation of the SciObject interface
		public SciObject    Copy()              { return null; }		
		public SciScope     ContainingScope     { get { return owner.ContainingScope; }            }
		public SciFile  ContainingFile      { get { return owner.ContainingFile; }             }

		public bool CanReplace(SciObject newObj)    { return false; }
		public bool CanDelete()                     { return false; }
		public SciObject Replace(SciObject newObj)  { return null; }
		public SciObject Cut()                      { return null; }
		public void Delete()                        {}
		public bool CanCut()                        { return false; }

		/**
		 * Gets the UserData for this object.
		 */
		public SciUserData UserData
		{
			get 
			{
				// Created on first access, so labels whose user data is never touched allocate no
				// store. Later calls return the same instance, so getUserProperty and
				// setUserProperty see each other's values.
				if( us == null ) us = new UserData();
				return us;
			}
		} 
		#endregion


		public SciProject Project 
		{ 
			get{ return owner.Project;} 
		}

		public string GetText()
		{
			if(node == null) return "";
			return nodeHelper.GetNodeText(node);
		}

		#region Implementation of the new SciObject interface
		public string Language 
		{
			get{ return owner.Language; } 
		}
		#endregion

		#region Implementation of the outdated SCI Label interface

		public bool             isReadOnly()        { return ReadOnly;           } 
		/// <summary>
		/// The as-casts yield null when the current-interface object does not also implement the
		/// legacy interface.
		/// </summary>
		public com.elrevia.tg.sci.SciProject       getProject()        { return Project as com.elrevia.tg.sci.SciProject;       } 
		public com.elrevia.tg.sci.SciFile      getContainingFile() { return ContainingFile as com.elrevia.tg.sci.SciFile;  } 
		public object           getUserProperty(object key)  
		{ 
			return this.UserData[key]; 
		} 
		public com.elrevia.tg.sci.SciObject        replace(com.elrevia.tg.sci.SciObject newObject)   
		{ 
			return Replace(newObject as SciObject) as com.elrevia.tg.sci.SciObject;
		} 
		public com.elrevia.tg.sci.SciScope     getContainingScope() { return ContainingScope as com.elrevia.tg.sci.SciScope;} 
		public bool canDelete()   {        return this.CanDelete(); }

		public void delete()   {         this.Delete(); }

		public void setUserProperty(object key, object value)
		{
			this.UserData[key] = value;
		}

		public bool canReplace(com.elrevia.tg.sci.SciObject newObject)
		{ 
			return this.CanReplace(newObject as SciObject); 
		}
 
		public com.elrevia.tg.sci.SciObject copy()   
		{ 
			return Copy() as com.elrevia.tg.sci.SciObject; 
		}

		public bool canCut()   
	    { 
		    return this.CanCut(); 
	    }

		public com.elrevia.tg.sci.SciTextPositions getPositions()
		{ 
			// Positions is computed afresh on each call and wrapped in a new JTextPositions.
			return new JTextPositions(this.Positions);
		}

		public com.elrevia.tg.sci.SciObject cut()   
		{
			return Cut() as com.elrevia.tg.sci.SciObject;
		}

		public string getText()  
		{
			return GetText();
		}

		public string getLanguage() 
				{ 
					return Language; 
				}
		#endregion
	}
}
