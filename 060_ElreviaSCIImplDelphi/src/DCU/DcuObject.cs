/*
 * Base for read-only nodes of the compiled-unit model: each node keeps its owner and its file and
 * answers both the .NET SciObject and the Java-style SciObject interfaces. Scope, project and
 * language are found through the owner chain or the file, with fallbacks when file is null.
 * Editing members answer false or null or do nothing. The Java-style methods reach the explicit
 * .NET members through AsSciObject.
 */
using System;

using Elrevia.SCI;
using com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl.Delphi.DCU
{
	internal class DcuObject : SciObject, com.elrevia.tg.sci.SciObject
	{
		/// <summary>
		/// Parent node, null at the top; ContainingScope walks it, and DcuElement builds qualified
		/// names from it.
		/// </summary>
		internal DcuObject owner;
		/// <summary>
		/// May be null, since DcuNamespace passes none, so members that read it check first.
		/// </summary>
		internal DcuFile file;
		internal DcuObject(DcuFile file, DcuObject owner)
		{
			this.file = file;
			this.owner = owner;
		}

		#region Private

		/// <summary>
		/// Explicit members can only be called through an interface-typed reference, which this
		/// cast supplies to the Java-style methods.
		/// </summary>
		SciObject AsSciObject
		{
			get{ return this;}
		}

		#endregion

		#region SciObject Members

		bool Elrevia.SCI.SciObject.ReadOnly
		{
			get { return true; }
		}

		Elrevia.SCI.SciTextPositions Elrevia.SCI.SciObject.Positions
		{
			get { return new Elrevia.SCI.SciTextPositions(); }
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Copy()
		{
			return null;
		}

		Elrevia.SCI.SciScope Elrevia.SCI.SciObject.ContainingScope
		{
			get
			{
				// Returns the nearest owner that is a scope, else the file, which may be null.
				// E.g. with owners A (not a scope) then B (a scope), B is returned; with no scope
				// anywhere in the chain the file is returned.
				for (DcuObject o = this.owner; o != null; o = o.owner)
					if (o is Elrevia.SCI.SciScope)
						return (SciScope) o;
				return this.file;
			}
		}

		Elrevia.SCI.SciFile Elrevia.SCI.SciObject.ContainingFile
		{
			get
			{
				return this.file;
			}
		}

		bool Elrevia.SCI.SciObject.CanReplace(Elrevia.SCI.SciObject newObj)
		{
			return false;
		}

		bool Elrevia.SCI.SciObject.CanDelete()
		{
			return false;
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Replace(Elrevia.SCI.SciObject newObj)
		{
			return null;
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Cut()
		{
			return null;
		}

		void Elrevia.SCI.SciObject.Delete()
		{
		}

		bool Elrevia.SCI.SciObject.CanCut()
		{
			return false;
		}

		Elrevia.SCI.SciUserData Elrevia.SCI.SciObject.UserData
		{
			// No user data is kept: a Java-style user-property read below yields null, a write
			// throws.
			get { return null; }
		}

		Elrevia.SCI.SciProject Elrevia.SCI.SciObject.Project
		{
			get
			{
				// No file means no project; DcuNamespace replaces this member with its own project
				// field.
				if (this.file == null) return null;
				return ((SciObject) this.file).Project;
			}
		}

		string Elrevia.SCI.SciObject.GetText()
		{
			return null;
		}

		string Elrevia.SCI.SciObject.Language
		{
			get 
			{
				// Without a file the language is still reported as delphi; with a file it comes
				// from DcuFile.Language.
				if (this.file == null) return "delphi";
				return ((SciObject) this.file).Language; 
			}
		}

		#endregion	
		#region SciObject Members

		bool com.elrevia.tg.sci.SciObject.isReadOnly()
		{
			return this.AsSciObject.ReadOnly;
		}

		com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
		{
			return (com.elrevia.tg.sci.SciProject) this.AsSciObject.Project;
		}

		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
		{
			return (com.elrevia.tg.sci.SciFile) this.AsSciObject.ContainingFile;
		}

		object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
		{
			Elrevia.SCI.SciUserData userData = this.AsSciObject.UserData;
			// Reads give null whenever UserData is null, which is the case for this class.
			return userData == null ? null : userData[key];
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
		{
			return (com.elrevia.tg.sci.SciObject) this.AsSciObject.Replace((SciObject) newObject);
		}

		com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
		{
			return (com.elrevia.tg.sci.SciScope) this.AsSciObject.ContainingScope;
		}

		bool com.elrevia.tg.sci.SciObject.canDelete()
		{
			return this.AsSciObject.CanDelete();
		}

		void com.elrevia.tg.sci.SciObject.delete()
		{
			this.AsSciObject.Delete();
		}

		void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value)
		{
			this.AsSciObject.UserData[key] = value;
		}

		bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject)
		{
			return this.AsSciObject.CanReplace((SciObject) newObject);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
		{
			return (com.elrevia.tg.sci.SciObject) this.AsSciObject.Copy();
		}

		bool com.elrevia.tg.sci.SciObject.canCut()
		{
			return this.AsSciObject.CanCut();
		}

		com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
		{
			// A new empty positions object, wrapped in JTextPositions for the Java side.
			return new JTextPositions(this.AsSciObject.Positions);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
		{
			return (com.elrevia.tg.sci.SciObject) this.AsSciObject.Cut();
		}

		string com.elrevia.tg.sci.SciObject.getText()
		{
			return this.AsSciObject.GetText();
		}

		string com.elrevia.tg.sci.SciObject.getLanguage()
		{
			return this.AsSciObject.Language;
		}

		#endregion
	}
}
