/*
 * Wraps a Visual Studio code-model element (an EnvDTE CodeElement) as an element of the SCI model,
 * so callers can read its name, qualified name, declaration text, tag list, timestamp and
 * references, and can rename or delete it. The Java-style com.tormera interface methods only
 * forward to the SciElement members of this same object. A rename runs CanSetName, then doSetName
 * writes the new name under edit suppression, then each collected descendant refreshes its
 * qualified name and bumps its timestamp, and finally the site is notified. ElementLocator records
 * where an element sits, so that after an edit it can find the current CodeElement and rebind the
 * element to it through adjustFor.
 */
using Elrevia.SCI.Impl;
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using System.Diagnostics;
using EnvDTE;
using VSLangProj;

namespace Elrevia.SCI.VS
{
	public abstract partial class ClsElement : ClsObject, SciElement, SciObject, IDeletableQualified, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject
	{
	    #region Implementation

		/// <summary>
		/// Placeholder returned by GetName when the code element gives no name, and shown by
		/// ToString when the containing file cannot be found.
		/// </summary>
		protected const string UNDEFINED_VALUE = "<undefined value>";

		public abstract SciElementKind Kind
		{
			get;
		}

		/// <summary>
		/// Implemented by each concrete element; all three SciElement.VisitReferences overloads
		/// funnel here, and inDeclarationsOnly is false unless the caller passes it.
		/// </summary>
		internal abstract void visitReferences(SciReferenceVisitor visitor, bool inDeclarationsOnly);

		/// <summary>
		/// Backs SciElement.TimeStamp and starts at 0; only the parameterless GetElementSite
		/// increments it, which SetName calls on the renamed element and on each collected
		/// descendant.
		/// </summary>
		private long MyTimeStamp = 0;
		/// <summary>
		/// Handed out unchanged by GetPreviousQualifiedName; nothing in this class adds to it.
		/// </summary>
		private ElementCollection myLink = new ElementCollection();
		/// <summary>
		/// Holds the tag list weakly so it can be collected; the TagList getter builds a new one
		/// when the target is gone.
		/// </summary>
		private System.WeakReference myTagList = null;

        internal ClsElement(IDependencyProject clsElementSite, CodeElement codeElement)
            : base(clsElementSite, codeElement)
        { }

		internal ClsElement()
		{
		}

		/// <summary>
		/// Only bumps the timestamp; because it hides the base member, code here writes
		/// base.GetElementSite() when it needs the site object.
		/// </summary>
		internal new void GetElementSite()
		{
			MyTimeStamp ++;
		}

		/// <summary>
		/// Finds the node of the file's parse tree that corresponds to this element
		/// </summary>
		internal new SyntaxNode AsObject()
		{
			try
			{
				SciFile file = base.AsObject().ContainingFile;
				if (file == null)
					return null;
				SyntaxNode otherFile = ((ClsFile) file).GetParseTree();
				if ((otherFile == null) || (base.GetCodeElement() == null))
				{
					return null;
				}
				CodeElement myCodeElement = base.GetCodeElement();
				if (myCodeElement == null)
				{
					return null;
				}
				TextPoint start = myCodeElement.GetStartPoint(vsCMPart.vsCMPartNavigate);
				if (start == null)
				{
					return null;
				}
				// EnvDTE character offsets are one-based, so subtracting 1 gives the zero-based
				// offset IsInRange is given; a navigate point at AbsoluteCharOffset 1 becomes 0.
				int offset = start.AbsoluteCharOffset - 1;
				// Walks down the parse tree one level at a time: the first child covering the
				// offset is returned if ElementKindMap says its kind matches this element's Kind,
				// otherwise it becomes the next level; when no child covers the offset the loop
				// ends with null.
				while (true) 
				{
					bool descended = false;
					foreach (SyntaxNode inOtherVersion in otherFile)
					{
						if (inOtherVersion.IsInRange(offset))
						{
							if (ElementKindMap.MatchesKind(Kind, inOtherVersion.Kind))
							{
								return inOtherVersion;
							}
							otherFile = inOtherVersion;
							descended = true;
							break;
						}
					}
					if (!descended)
						break;
				}

				return null;
			}
			catch (System.Exception) 
			{
				return null;
			}
		}

		#region Object interface methods overrides
		public override string ToString()
		{
#pragma warning disable 168
			string myQualifiedName = SavePreviousQualifiedName().QualifiedName; // In case there is an exception
#pragma warning restore 168
			string fileName = UNDEFINED_VALUE;
			try
			{
				SciFile file = base.AsObject().ContainingFile;
				if (file != null)
				{
					fileName = file.QualifiedName;
				}
			}
			catch (Exception)
			{
			}
			// The result reads like "{base text} Qualified.Name in file: File", with the file part
			// left as UNDEFINED_VALUE when the lookup throws or finds no file.
			return "{" + base.ToString() + "} " + SavePreviousQualifiedName().QualifiedName + " in file: " + fileName;
		}
		#endregion Object interface methods overrides

	    /// <summary>
	    /// Determines where element is visible for non-internal language extenders (keywords, attributes, directives etc).
	    /// Mostly used to filter out pseudo elements, made up specially for nice browser view.
	    /// Now it should not be false, e.g. pointing to source element.
	    /// Try not to use this property. It will be reimplemented some time
	    /// </summary>
		internal virtual bool IsArrival
		{
			get
			{
				// True exactly when there is no underlying code element, which makes CanSetName
				// refuse every name.
				return null == base.GetCodeElement();
			}
		}

		internal new ElementCollection GetPreviousQualifiedName()
		{
			return myLink;
		}

		/// <summary>
		/// Containers override this to drop a member; here it does nothing, so Delete has no effect
		/// unless the container's type overrides it.
		/// </summary>
		internal virtual void RemoveMemeber(ClsElement clsElement)
		{
		}

		internal virtual ClsElement getContainer()
		{
			// Null when ParentSciObject is null or is not a ClsElement; this class's
			// ParentSciObject is always null, so only subclasses that override it have a
			// container.
			return ParentSciObject as ClsElement;
		}

		internal virtual SciObject ParentSciObject
		{
			get
			{
				return null;
			}
		}	

		/// <summary>
		/// Only asks the container to remove this element; flagging it and notifying the site
		/// happen in MarkDeleted.
		/// </summary>
		internal override void Delete()
		{
			if (!IsDeleted)
			{
				ClsElement container = getContainer();
				if (container != null)
				{
					container.RemoveMemeber(this);
				}
			}
		}

		internal override void MarkDeleted()
		{
			// The IsDeleted guard keeps the site's Remove and FixElementDelete from running twice
			// for one element.
			if (!IsDeleted)
			{
				base.MarkDeleted();
				base.GetElementSite().Remove(this); // Remove from global permanent storages
				base.GetElementSite().FixElementDelete(this); // Registred object are to be notified about deletion
			}
		}

		void IDeletableQualified.MarkDeleted()
		{
			this.MarkDeleted();
		}

		internal override bool CanDelete()
		{
			// Only read-only elements are refused; the reason is left in whyLastCanReturnsFalse
			// for the caller.
			if (((SciObject) SavePreviousQualifiedName()).ReadOnly)
			{
				whyLastCanReturnsFalse = "ReadOnly == true";
				return false;
			}
			else
			{
                return true;
			}
		}

	    public override bool CanPaste(SciObject obj, SciObject anchor, bool before)
	    {
            // A deleted element refuses any paste before the base checks run.
            if (SavePreviousQualifiedName().Deleted)
            {
                whyLastCanReturnsFalse = "Deleted == true";
                return false;
            }
            else
            {
                return base.CanPaste(obj, anchor, before);
            }
        }

		/// <summary>
		/// Returns this element typed as SciElement, so calls made through it reach the explicit
		/// interface members of the same object.
		/// </summary>
		internal new SciElement SavePreviousQualifiedName()
		{
			return this;
		}

		#region SciElement interface implementation
		string IDeletableQualified.QualifiedName
		{
			get
			{
				return SavePreviousQualifiedName().QualifiedName;
			}
		}
		string SciElement.QualifiedName
		{
			get
			{
				return getCashedQualifiedName();
			}
		}
		SciTagList SciElement.TagList
		{
			get
			{
				// Two cases: on first access the reference is created; if its target has been
				// collected, a new list and a new weak reference replace it. The local variable
				// keeps the list alive until it is returned.
				if (myTagList == null)
				{
					myTagList = new System.WeakReference(new DocCommentTagList(this));
				}
				DocCommentTagList list = (DocCommentTagList) myTagList.Target;
				if (list == null)
				{
					list = new DocCommentTagList(this);
					myTagList = new System.WeakReference(list);
				}
				return list;

			}
		}
		public virtual SciProperties SciProperties
		{
			get
			{
				return null;
			}
		}

		string SciElement.DeclarationText
		{
			get
			{
				// For C#, classes and functions are cut before the first "{" and variables before
				// the first ";"; for VB.NET only the first line is kept; other kinds and languages
				// keep the whole source. E.g. "public int X() { return 1; }" gives "public int
				// X()".
				string text = getSourceCode();
				if (text != null)
				{
					if (base.AsObject().Language.Equals("csharp"))
					{
						switch (base.GetCodeElement().Kind)
						{
							case vsCMElement.vsCMElementClass:
							case vsCMElement.vsCMElementFunction:
								text = getStartSubstring(text, "{");
								break;
							case vsCMElement.vsCMElementVariable:
								text = getStartSubstring(text, ";");
								break;
						}
					}
					else if (base.AsObject().Language.Equals("vbnet"))
					{
						text = getStartSubstring(text, "\n");
					}
				}

				return text;
			}
		}

		protected string getStartSubstring(string text, string endDelimiter)
		{
			// Returns the trimmed text before the first delimiter; when the delimiter is missing
			// (-1) or stands at index 0, the whole text comes back untrimmed. E.g. "int x;" with
			// ";" gives "int x".
			int endPos = text.IndexOf(endDelimiter);
			if (endPos > 0 & endPos < text.Length)
			{
				return text.Substring(0, endPos).Trim();
			}
			return text;
		}
		bool SciElement.Deleted
		{
			get
			{
				return this.IsDeleted;
			}
		}
		long SciElement.TimeStamp
		{
			get
			{
				return MyTimeStamp;
			}
		}
		/// <summary>
		/// Moving is not supported: CanMoveTo is false and MoveTo returns null.
		/// </summary>
		bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			return false;
		}
		SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			return null;
		}
		void SciElement.VisitReferences(SciReferenceVisitor visitor)
		{
			// Exceptions thrown while visiting are swallowed, so the visitor may have seen only
			// some of the references.
			try
			{
				visitReferences(visitor, false);
			}
			catch (Exception) 
			{
			}
		}
		void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			try
			{
				// The visitor is wrapped by ReferenceVisitorFactory together with the referenced
				// element before a full, non-declaration-only visit.
				visitReferences(ReferenceVisitorFactory.Create(visitor, referencedElement), false);
			}
			catch (Exception) 
			{
			}
		}
		void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
			try
			{
				visitReferences(visitor, inDelarationsOnly);
			}
			catch (Exception) 
			{
			}
		}
		string SciElement.Name 
		{ 
			get
			{ 
				return GetName();
			} 
			set
			{ 
				SetName(value);
			} 
		 }
		#endregion SciElement methods implementation

		/// <summary>
		/// Depth-first walk with a stack: each popped element is recorded, and its Objects are
		/// pushed if it is a container but not a compound member, so the contents of compound
		/// members are not entered. This element is popped first and removed at the end, so the
		/// list holds descendants only.
		/// </summary>
		internal new ArrayList GetCodeElement()
		{
			ArrayList allChildren = new ArrayList();
			Stack toLook = new Stack();
			toLook.Push(this);
			while (toLook.Count != 0)
			{
				SciElement child = (SciElement) toLook.Pop();
				allChildren.Add(child);
				if (child is SciContainer && !(child is SciCompoundMember))
				{
					foreach (SciElement obj in ((SciContainer)child).Objects)
					{
						toLook.Push(obj);
					}
				}
			}
			allChildren.RemoveAt(0);
			return allChildren;
		}

		public virtual bool CanSetName(string name)
		{
			// Checks in order: blank name; in VB.NET, a name equal to the current one ignoring
			// case; an element without a code element; an identifier the site rejects; a keyword
			// of the element's language; a read-only element.
			if (name.Trim().Length==0)
				return false;
			if (base.AsObject().Language.Equals("vbnet")
				&& name.ToLower().Equals(SavePreviousQualifiedName().Name.ToLower()))
				return false;
			if (IsArrival)
				return false;
			if (!base.GetElementSite().IsValidID(name))
				return false;
			if (ClsUtil.IsKeyword(name, base.AsObject().Language))
				return false;
			if (base.AsObject().ReadOnly)
				return false;
			return true;
		}

		protected virtual string GetName()
		{
			string name = null;
			if (base.GetCodeElement() != null)
			{
				// Reading Name from the code model may throw; that is swallowed and ends as
				// UNDEFINED_VALUE.
				try
				{
					name = base.GetCodeElement().Name;
				}
				catch
				{
				}
			}
			if (name == null)
				return UNDEFINED_VALUE;
			// A leading '@' is dropped, e.g. "@class" gives "class"; otherwise everything from the
			// first '@' on is dropped, e.g. "x@2" gives "x".
			int idx = name.IndexOf('@');

			// strip out any @2, @3 etc
			if (-1 != idx)
			{
				name = 0 == idx ? name.Substring(1) : name.Substring(0, idx);
			}

			return name.Trim();
		}

		protected virtual void SetName(string value)
		{
			// Refused or unchanged names are ignored without error; the comparison is
			// case-sensitive, so a case-only change goes ahead where CanSetName allows it.
			if (!CanSetName(value))
				return;
			if (value.Equals(SavePreviousQualifiedName().Name))
				return;
			// The old qualified name is taken before renaming so FixElementRename can be told what
			// it was.
			string qname = getQualifiedName();
			// Descendants are gathered before the rename and this element is added, so all their
			// cached qualified names are refreshed after it; the foreach cast needs every
			// collected element to be a ClsElement.
			ArrayList children = GetCodeElement();
			children.Add(this);
			doSetName(value);
			foreach (ClsElement child in children)
			{
				child.RefreshQualifiedName();
				child.GetElementSite();
			}
			base.GetElementSite().FixElementRename(this, qname);
		}

		protected virtual void doSetName(string value)
		{
			// Edits are suppressed for the project item while the name is written, and Resume runs
			// in finally so suppression ends even if the setter throws.
			EditSuppression.BeginEdit(base.GetCodeElement().ProjectItem);
			try 
			{
				base.GetCodeElement().Name = value;
			} 
			finally 
			{
				EditSuppression.Resume();
			}
		}

        bool com.tormera.openapi.sci.SciElement.isDeleted()
        {
            return SavePreviousQualifiedName().Deleted;
        }

        #region SciElement Members
        void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value)
        {
            SavePreviousQualifiedName().SciProperties[(SciProperty)property] = value;
        }

        string com.tormera.openapi.sci.SciElement.getName()
        {
            return SavePreviousQualifiedName().Name;
        }

        long com.tormera.openapi.sci.SciElement.getTimeStamp()
        {
            return SavePreviousQualifiedName().TimeStamp;
        }

        bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property)
        {
            // These property queries return false when SciProperties is null, as it is in this
            // class.
            return SavePreviousQualifiedName().SciProperties != null && SavePreviousQualifiedName().SciProperties.Writable((SciProperty)property);
        }

        bool com.tormera.openapi.sci.SciElement.hasProperty(int property)
        {
            return SavePreviousQualifiedName().SciProperties != null && SavePreviousQualifiedName().SciProperties[(SciProperty)property];
        }

        void com.tormera.openapi.sci.SciElement.setName(string name)
        {
            SavePreviousQualifiedName().Name = name;
        }

        bool com.tormera.openapi.sci.SciElement.canSetName(string name)
        {
            return SavePreviousQualifiedName().CanSetName(name);
        }

        bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property)
        {
            return SavePreviousQualifiedName().SciProperties != null && SavePreviousQualifiedName().SciProperties.Readable((SciProperty)property);
        }

        int com.tormera.openapi.sci.SciElement.getKind()
        {
            return (int)SavePreviousQualifiedName().Kind;
        }

        com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList()
        {
            return (com.tormera.openapi.sci.SciTagList)SavePreviousQualifiedName().TagList;
        }

        string com.tormera.openapi.sci.SciElement.getQualifiedName()
        {
            return SavePreviousQualifiedName().QualifiedName;
        }

        string com.tormera.openapi.sci.SciElement.getDeclarationText()
        {
            return SavePreviousQualifiedName().DeclarationText;
        }

        bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value)
        {
            return SavePreviousQualifiedName().SciProperties != null && SavePreviousQualifiedName().SciProperties.CanSet((SciProperty)property, value);
        }

        void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
        {
            // Each visitReferences overload wraps the Java-style visitor in a
            // ReferenceVisitorProxy and passes its ReferenceVisitor to the matching SciElement
            // overload.
            ReferenceVisitorProxy refVisitor = new ReferenceVisitorProxy(visitor);
            SavePreviousQualifiedName().VisitReferences(refVisitor.ReferenceVisitor, inDeclarationsOnly);
        }

        void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
        {
            ReferenceVisitorProxy refVisitor = new ReferenceVisitorProxy(visitor);
            SavePreviousQualifiedName().VisitReferences(refVisitor.ReferenceVisitor, (SciElement)referencedElement);
        }

        void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
        {
            ReferenceVisitorProxy refVisitor = new ReferenceVisitorProxy(visitor);
            SavePreviousQualifiedName().VisitReferences(refVisitor.ReferenceVisitor);
        }

        /// <summary>
        /// Fixed answers: no modifiers, canChangeName false and accept null, whatever CanSetName
        /// would allow.
        /// </summary>
        int[] com.tormera.openapi.sci.SciElement.getModifiers(bool declaredOnly)
        {
            return null;
        }

        bool com.tormera.openapi.sci.SciElement.canChangeName()
        {
            return false;
        }

        object com.tormera.openapi.sci.SciElement.accept(com.tormera.openapi.sci.visitor.SciElementVisitor visitor)
        {
            return null;
        }
        #endregion
    	#endregion Implementation

		/// <summary>
		/// Holds a text point, a scope kind and the file's code model, so after source edits
		/// doSetLastCodeElement can find the element's current CodeElement again.
		/// </summary>
		internal class ElementLocator
		{
			private ClsElement clsElement;
			private TextPoint tp;
			private FileCodeModel fileCodeModel;
			private vsCMElement scope;

			internal ElementLocator(ClsElement clsElement, TextPoint tp, vsCMElement scope, FileCodeModel fileCodeModel)
			{
				this.clsElement = clsElement;
				this.tp = tp;
				this.scope = scope;
				this.fileCodeModel = fileCodeModel;
			}

			/// <summary>
			/// Takes the point, code model and scope from the element's current code element.
			/// </summary>
			internal ElementLocator(ClsElement clsElement)
			{
				this.clsElement = clsElement;
				tp = ((ClsObject) clsElement).GetCodeElement().StartPoint;
			    if (((ClsObject) clsElement).AsObject().Language.Equals("vbnet"))
				{
					// need to adjust start point because Start point returned for VB function 
					// points to the beginning of the comment (if any)
					TextPoint ep = ((ClsObject) clsElement).GetCodeElement().EndPoint; // OK to use EndPoint for FunctionName + function parameter values
					// The text from start to end point has its newlines normalized and comments
					// stripped, the modifier characters are counted, and the point is moved right
					// by that count plus 5.
					string allText = this.tp.CreateEditPoint().GetText(ep);
					string text = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(allText));
					int count = VbCodeText.SkipModifiers(text, new ArrayList());
					EditPoint adjusted = this.tp.CreateEditPoint();
					adjusted.CharRight(count + 5);
					tp = adjusted;
				}
				fileCodeModel = ((ClsObject) clsElement).GetCodeElement().ProjectItem.FileCodeModel;
				scope = ((ClsObject) clsElement).GetCodeElement().Kind;
			}

			internal void doSetLastCodeElement()
			{
				// Lookups go in tiers: VB.NET functions via VbMethodEditor, the listed VB.NET
				// kinds via ParameterListEditor and enums via VbCodeEditor, with errors of the
				// last two swallowed; then CodeElementFromPoint with the scope; then a search by
				// qualified name. Only a found element is passed to adjustFor, otherwise the
				// element keeps its old binding.
				CodeElement ce = null; ;

                if ("vbnet".Equals(((ClsObject) clsElement).AsObject().Language))
                {
                    if(((ClsObject) clsElement).GetCodeElement().Kind == vsCMElement.vsCMElementFunction)
                    {
                        EditSuppression.Suppress();
                        try
                        {
                            ce = (CodeElement) VbMethodEditor.FindFunctionAt(fileCodeModel.CodeElements, tp);
                        }
                        finally
                        {
                            EditSuppression.Resume();
                        }
                    }
                    else switch (clsElement.Kind)
                    {
                        case SciElementKind.LocalVariable:
                        case SciElementKind.Method:
                        case SciElementKind.Event:
                        case SciElementKind.Parameter:
                        case SciElementKind.Property:
                        case SciElementKind.Field:
                            EditSuppression.Suppress();
                            try
                            {
                                ce = PropertyModifierEditor2.ParameterListEditor.FindElementAt(fileCodeModel.CodeElements, tp);
                            }
                            catch { }
                            finally
                            {
                                EditSuppression.Resume();
                            }
                            break;
                        // that version's TYPE: VbCodeEditor.FindElementAt finds only an enum
                        case SciElementKind.Enum:
                            try
                            {
                                ce = VbCodeEditor.FindElementAt(fileCodeModel.CodeElements, tp);
                            }
                            catch { }
                            break;
                    }
                }
				if (ce == null)
				{
					EditSuppression.Suppress();
					try
					{
						ce = fileCodeModel.CodeElementFromPoint(tp, scope);
					}
					finally
					{
						EditSuppression.Resume();
					}
				}
				// A hit of the wrong kind is treated like no hit, and the element is searched for
				// by its cached qualified name instead.
				if ((ce == null) || (ce.Kind != scope))
				{
					ce = ElementLookup.FindCodeElement(clsElement.getCashedQualifiedName(), fileCodeModel.CodeElements, false, null);
				}
				if (ce != null)
				{
					clsElement.adjustFor(ce);
				}
			}

			internal void doSetLastCodeElementAndResetQualifiedName()
			{
				// Rebinding comes first, so the refreshed qualified name is computed from the
				// newly found code element.
				doSetLastCodeElement();
				clsElement.RefreshQualifiedName();
			}

			// The names the editors call these by: after an edit that may rename the element
			// (Relocate, _1) and after one that keeps its name (Restore).
			internal void Relocate() { doSetLastCodeElementAndResetQualifiedName(); }
			internal void _1() { doSetLastCodeElementAndResetQualifiedName(); }
			internal void Restore() { doSetLastCodeElement(); }
		}
	}
}
