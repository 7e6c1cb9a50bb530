/*
 * Gives an object with no text of its own its SciObject behaviour by delegation. Language,
 * Project, ContainingFile and ContainingScope are read from the object a subclass returns as
 * CorrespondingObject, positions and text come back empty, and user data lives in a per-object
 * store created on first use. The com.elrevia.tg.sci methods cast this to SciObject, call the
 * explicit member and cast the result to the Java-side type.
 */
using System;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	public abstract class ObjectImpl : SciObject, com.elrevia.tg.sci.SciObject
	{
		private UserData userData;

		#region abstract
		/// <summary>
		/// Получение ресурса, из которого точки на сущность данного объекта необходимо получить данные
		/// </summary>
		/// <value>The source.</value>
		/// <required>required</required>
		protected abstract SciObject CorrespondingObject {get;}
		#endregion

		#region SciObject
		string SciObject.Language
		{
			// CorrespondingObject is read again on every call and must not be null, or these
			// getters throw NullReferenceException.
			get { return CorrespondingObject.Language; }
		}
		SciProject SciObject.Project
		{
			get { return CorrespondingObject.Project; }
		}
		SciFile SciObject.ContainingFile
		{
			get { return CorrespondingObject.ContainingFile; }
		}
		SciScope SciObject.ContainingScope
		{
			get { return CorrespondingObject.ContainingScope; }
		}
		SciTextPositions SciObject.Positions
		{
			// Each read returns a new empty SciTextPositions, and getPositions wraps that in
			// JTextPositions.
			get { return new SciTextPositions(); }
		}
		string SciObject.GetText()
		{
			// The text is the empty string, not null.
			return string.Empty;
		}
		bool SciObject.ReadOnly
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}
		SciUserData SciObject.UserData
		{
			get 
			{
				// The store is created on first access and then kept, so values stored through
				// setUserProperty are read back by getUserProperty from the same store for the
				// life of this object.
				if (userData == null)
				{
					userData = new UserData();
				}
					
				return userData; 
			}
		}
		SciObject SciObject.Copy()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		SciObject SciObject.Cut()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		bool SciObject.CanCut()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		void SciObject.Delete()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		bool SciObject.CanDelete()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		SciObject SciObject.Replace(SciObject newObj)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		bool SciObject.CanReplace(SciObject newObj)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region SciObject Helper

		private SciObject AsSciObject
		{
			get {return (SciObject)this;}
		}

		bool com.elrevia.tg.sci.SciObject.isReadOnly()
		{
			return this.AsSciObject.ReadOnly;
		}

		com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
		{
			// The result is cast, not converted: the Elrevia.SCI project must also implement the
			// Java-side interface, or the cast throws InvalidCastException. getContainingFile and
			// getContainingScope work the same way.
			return (com.elrevia.tg.sci.SciProject)this.AsSciObject.Project;
		}

		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
		{
			return (com.elrevia.tg.sci.SciFile)this.AsSciObject.ContainingFile;
		}

		object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
		{
			// Keys and values pass unchanged to the lazily created UserData store.
			return this.AsSciObject.UserData[key];
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
		{
			return (com.elrevia.tg.sci.SciObject)this.AsSciObject.Replace((SciObject)newObject);
		}

		com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
		{
			return (com.elrevia.tg.sci.SciScope)this.AsSciObject.ContainingScope;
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
			return this.AsSciObject.CanReplace((SciObject)newObject);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
		{
			return (com.elrevia.tg.sci.SciObject)this.AsSciObject.Copy();
		}

		bool com.elrevia.tg.sci.SciObject.canCut()
		{
			return this.AsSciObject.CanCut();
		}

        com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
		{
			return new Elrevia.SCI.Impl.JTextPositions(this.AsSciObject.Positions);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
		{
			return (com.elrevia.tg.sci.SciObject)this.AsSciObject.Cut();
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
