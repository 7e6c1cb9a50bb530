/*
 * Exposes the documentation comment of a code-model element under two parallel interface sets,
 * Elrevia.SCI and com.tormera.openapi.sci. It holds only its owning ClsObject and reaches the IDE
 * CodeElement and project through it, so the comment text is read and written through ClsUtil on
 * each access rather than stored here. The lowercase com.tormera members forward to the explicit
 * Elrevia.SCI implementations via AsSciObject and AsSciComment. Copy, cut, replace and delete do
 * nothing here.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.Ext;
using EnvDTE;

namespace Elrevia.SCI.VS
{
	/// <summary>
	/// Description of comment
	/// </summary>
	public class ClsDocComment : Elrevia.SCI.SciComment, Elrevia.SCI.SciObject,
		com.tormera.openapi.sci.SciComment, com.tormera.openapi.sci.SciObject
	{
		private Elrevia.SCI.VS.ClsObject owner;
		private Elrevia.SCI.VS.ClsUserData userData = null;
		
		public ClsDocComment(Elrevia.SCI.VS.ClsObject clsObject)
		{
			owner = clsObject;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		internal IDependencyProject GetProject()
		{
			return owner.GetElementSite();
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		internal EnvDTE.CodeElement GetCodeElement()
		{
			return owner.GetCodeElement();
		}
		
		#region Elrevia.SCI.SciComment interface implementation
		
		SciCommentKind Elrevia.SCI.SciComment.Kind
		{
			get
			{
				return SciCommentKind.Doc;
			}
		}
		
		/// <summary>
		/// Both accessors pass the owner's language to ClsUtil, which reads or writes the comment
		/// on the CodeElement. After a write, an owner that is a ClsElement is reported to its
		/// element site through FixElementChange; owners of other types are not reported.
		/// </summary>
		string Elrevia.SCI.SciComment.Contents
		{
			get
			{
				return ClsUtil.GetDocComment(GetCodeElement(), owner.AsObject().Language);
			}
			
			set
			{
				ClsUtil.SetDocComment(GetCodeElement(), value, owner.AsObject().Language);
				ClsElement element = owner as ClsElement;
				if (element != null)
				{
					((ClsObject) element).GetElementSite().FixElementChange(element);
				}
			}
		}
		/// <summary>
		/// The value argument is not inspected, so the answer depends only on the element. Editing
		/// is allowed for the listed declaration kinds when the element's InfoLocation is
		/// vsCMInfoLocationProject. Any other kind, or an element located elsewhere, returns false.
		/// </summary>
		bool Elrevia.SCI.SciComment.CanSetContents(string value)
		{
			switch (GetCodeElement().Kind)
			{
				
				case vsCMElement.vsCMElementClass:
				case vsCMElement.vsCMElementFunction:
				case vsCMElement.vsCMElementVariable:
				case vsCMElement.vsCMElementProperty:
				case vsCMElement.vsCMElementNamespace:
				case vsCMElement.vsCMElementParameter:
				case vsCMElement.vsCMElementInterface:
				case vsCMElement.vsCMElementDelegate:
				case vsCMElement.vsCMElementEnum:
				case vsCMElement.vsCMElementStruct:
					return GetCodeElement().InfoLocation == vsCMInfoLocation.vsCMInfoLocationProject;
			}
			return false;
		}
		#endregion
		
		#region Elrevia.SCI.SciObject implementation
		
		/// <summary>
		/// Takes the language from the CodeElement through ClsUtil.getLanguage, while Contents uses
		/// owner.AsObject().Language instead.
		/// </summary>
		string Elrevia.SCI.SciObject.Language
		{
			get
			{
				return ClsUtil.getLanguage(GetCodeElement().Language);
			}
		}
		
		/// <summary>
		/// Returns an empty string; the comment text is available through Contents and getContent.
		/// </summary>
		string Elrevia.SCI.SciObject.GetText()
		{
			return "";
		}
		
		Elrevia.SCI.SciProject Elrevia.SCI.SciObject.Project
		{
			get
			{
				return GetProject();
			}
		}
		
		Elrevia.SCI.SciFile Elrevia.SCI.SciObject.ContainingFile
		{
			get
			{
				return null;
			}
		}
		
		Elrevia.SCI.SciScope Elrevia.SCI.SciObject.ContainingScope
		{
			get
			{
				return null;
			}
		}
		
		Elrevia.SCI.SciTextPositions Elrevia.SCI.SciObject.Positions
		{
			get
			{
				return default(Elrevia.SCI.SciTextPositions);
			}
		}
		
		bool Elrevia.SCI.SciObject.ReadOnly
		{
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// Creates the store on first access and reuses it afterwards, so values set through
		/// setUserProperty persist for the life of this object.
		/// </summary>
		Elrevia.SCI.SciUserData Elrevia.SCI.SciObject.UserData
		{
			get
			{
				if (userData == null)
				{
					userData = new Elrevia.SCI.VS.ClsUserData();
				}
				return userData;
			}
		}
		
		/// <summary>
		/// Copy, Cut and Replace return null, their Can methods return false, and Delete does
		/// nothing.
		/// </summary>
		Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Copy()
		{
			return null;
		}
		
		Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Cut()
		{
			return null;
		}
		
		bool Elrevia.SCI.SciObject.CanCut()
		{
			return false;
		}
		
		void Elrevia.SCI.SciObject.Delete()
		{
		}
		
		bool Elrevia.SCI.SciObject.CanDelete()
		{
			return false;
		}
		
		Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Replace(Elrevia.SCI.SciObject newObj)
		{
			return null;
		}
		
		bool Elrevia.SCI.SciObject.CanReplace(Elrevia.SCI.SciObject newObj)
		{
			return false;
		}
		#endregion
		
		/// <summary>
		/// Explicit interface members can be reached only through the interface type, so these
		/// helpers return this typed as that interface for the forwarding methods below.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private Elrevia.SCI.SciObject AsSciObject()
		{
			return this;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		private Elrevia.SCI.SciComment AsSciComment()
		{
			return this;
		}
		
		#region Elrevia.JSCI.SciComment implementation
		string com.tormera.openapi.sci.SciComment.getContent()
		{
			return AsSciComment().Contents;
		}
		void com.tormera.openapi.sci.SciComment.setContent(string content)
		{
			AsSciComment().Contents = content;
		}
		bool com.tormera.openapi.sci.SciComment.canSetContent(string content)
		{
			return AsSciComment().CanSetContents(content);
		}
		/// <summary>
		/// The com.tormera interface returns the kind as an int, so the enum is cast to its
		/// underlying value.
		/// </summary>
		int com.tormera.openapi.sci.SciComment.getKind()
		{
			return (int) AsSciComment().Kind;
		}
			#endregion
		
			#region Elrevia.JSCI.SciObject implementation
		bool com.tormera.openapi.sci.SciObject.isReadOnly()
		{
			return AsSciObject().ReadOnly;
		}
		com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
		{
			return (com.tormera.openapi.sci.SciProject) AsSciObject().Project;
		}
		com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
		{
			return (com.tormera.openapi.sci.SciFile) AsSciObject().ContainingFile;
		}
		object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
		{
			return AsSciObject().UserData[key];
		}
		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
		{
			return (com.tormera.openapi.sci.SciObject) AsSciObject().Replace((Elrevia.SCI.SciObject) newObject);
		}
		com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
		{
			return (com.tormera.openapi.sci.SciScope) AsSciObject().ContainingScope;
		}
		bool com.tormera.openapi.sci.SciObject.canDelete()
		{
			return AsSciObject().CanDelete();
		}
		void com.tormera.openapi.sci.SciObject.delete()
		{
			AsSciObject().Delete();
		}
		void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
		{
			AsSciObject().UserData[key] = value;
		}
		bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
		{
			return AsSciObject().CanReplace((Elrevia.SCI.SciObject) newObject);
		}
		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
		{
			return (com.tormera.openapi.sci.SciObject) AsSciObject().Copy();
		}
		bool com.tormera.openapi.sci.SciObject.canCut()
		{
			return AsSciObject().CanCut();
		}
		com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
		{
			// Wraps the default SciTextPositions returned by Positions in a JTextPositions for the
			// com.tormera interface.
			return new JTextPositions(AsSciObject().Positions);
		}
		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
		{
			return (com.tormera.openapi.sci.SciObject) AsSciObject().Cut();
		}
		string com.tormera.openapi.sci.SciObject.getText()
		{
			return AsSciObject().GetText();
		}
		string com.tormera.openapi.sci.SciObject.getLanguage()
		{
			return AsSciObject().Language;
		}
		#endregion
	}
}
