/*
 * Gives every compiled object the same read-only behaviour: language MSIL; no file, scope,
 * positions or text; and every copy, cut, delete or replace reported as not supported. Its only
 * state is the site, which links the object to its library and project, and a user data table made
 * on first use. The site is not serialized, so after deserialization it stays null until
 * RestoreSite is called, and until then Project answers null. The com.elrevia.tg.sci members
 * forward through AsSciObject to the SciObject members, so subclass overrides are seen from both
 * sides.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.VS.LIB;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// Base of every object read from a compiled assembly. Such an object is read-only: it has no
	/// text, no file and no positions, and every edit is refused. The site is the library it was
	/// read from; it is handed on to restored objects by RestoreSite.
	/// </summary>
	[Serializable]
	internal abstract class ClsObjectLib : SciObject, com.elrevia.tg.sci.SciObject
	{
		/// <summary>
		/// Excluded from serialization; RestoreSite sets it again on the restored object.
		/// </summary>
		[NonSerialized]
		ClsObjectLibSite _site;
		/// <summary>
		/// Unlike the site, this field is not excluded from serialization.
		/// </summary>
		UserData _userData;

		protected ClsObjectLib(ClsObjectLibSite site)
		{
			_site = site;
		}

		protected internal virtual ClsObjectLibSite Site
		{
			get { return _site; }
		}

		/// <summary>
		/// Subclasses that own other objects override this to pass the site on to them before
		/// calling the base.
		/// </summary>
		internal virtual void RestoreSite(ClsObjectLibSite site)
		{
			_site = site;
		}

		SciObject AsSciObject
		{
			get { return this; }
		}

		#region SciObject
		public virtual string Language
		{
			get { return SciLanguage.MSIL; }
		}

		public virtual SciProject Project
		{
			// Null while the site is missing, as it is after deserialization and before
			// RestoreSite.
			get { return Site == null ? null : Site.Project; }
		}

		public virtual SciFile ContainingFile
		{
			get { return null; }
		}

		public virtual SciScope ContainingScope
		{
			get { return null; }
		}

		/// <summary>
		/// A compiled element has no place in a source text.
		/// </summary>
		public virtual SciTextPositions Positions
		{
			// A new, empty positions value on each read.
			get { return new SciTextPositions(); }
		}

		public virtual string GetText()
		{
			return "";
		}

		public virtual bool ReadOnly
		{
			get { return true; }
		}

		public virtual SciUserData UserData
		{
			get
			{
				// Created on the first read, so an object whose user data is never used holds no
				// table.
				if (_userData == null)
					_userData = new UserData();
				return _userData;
			}
		}

		public virtual SciObject Copy()
		{
			// Reported as not supported, then null is returned; the same holds for Cut and
			// Replace, and CanCut, CanDelete and CanReplace all answer false.
			ClsLibImplState.IndicateState(ImplState.NotSupported, ImplAction.ReturnNull);
			return null;
		}

		public virtual SciObject Cut()
		{
			ClsLibImplState.IndicateState(ImplState.NotSupported, ImplAction.ReturnNull);
			return null;
		}

		public virtual bool CanCut()
		{
			return false;
		}

		public virtual void Delete()
		{
			ClsLibImplState.IndicateState(ImplState.NotSupported, ImplAction.DoNothing);
		}

		public virtual bool CanDelete()
		{
			return false;
		}

		public virtual SciObject Replace(SciObject newObj)
		{
			ClsLibImplState.IndicateState(ImplState.NotSupported, ImplAction.ReturnNull);
			return null;
		}

		public virtual bool CanReplace(SciObject newObj)
		{
			return false;
		}
		#endregion

		#region com.elrevia.tg.sci.SciObject
		string com.elrevia.tg.sci.SciObject.getLanguage()
		{
			return AsSciObject.Language;
		}

		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
		{
			return (com.elrevia.tg.sci.SciFile)AsSciObject.ContainingFile;
		}

		com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
		{
			return (com.elrevia.tg.sci.SciScope)AsSciObject.ContainingScope;
		}

		com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
		{
			// The positions are wrapped in JTextPositions for the Java side.
			return new JTextPositions(AsSciObject.Positions);
		}

		string com.elrevia.tg.sci.SciObject.getText()
		{
			return AsSciObject.GetText();
		}

		bool com.elrevia.tg.sci.SciObject.isReadOnly()
		{
			return AsSciObject.ReadOnly;
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Copy();
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Cut();
		}

		bool com.elrevia.tg.sci.SciObject.canCut()
		{
			return AsSciObject.CanCut();
		}

		void com.elrevia.tg.sci.SciObject.delete()
		{
			AsSciObject.Delete();
		}

		bool com.elrevia.tg.sci.SciObject.canDelete()
		{
			return AsSciObject.CanDelete();
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Replace((SciObject)newObject);
		}

		bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject)
		{
			return AsSciObject.CanReplace((SciObject)newObject);
		}

		void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value)
		{
			// Both user property members go through UserData, so either one creates the table on
			// first use.
			AsSciObject.UserData[key] = value;
		}

		object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
		{
			return AsSciObject.UserData[key];
		}

		com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
		{
			return (com.elrevia.tg.sci.SciProject)AsSciObject.Project;
		}
		#endregion
	}
}
