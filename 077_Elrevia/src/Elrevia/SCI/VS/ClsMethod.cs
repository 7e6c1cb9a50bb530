/*
 * Wraps an EnvDTE code function as a Sci method, function and routine, and also implements the
 * com.tormera.openapi.sci interfaces by forwarding each of their members to the matching
 * Elrevia.SCI explicit member. A method can exist without a code element; then the kind and
 * isProcedure fields from the empty-method constructor answer Kind and SavePreviousQualifiedName.
 * Edits to the name and the return type text take an ElementLocator snapshot first, run a language
 * scanner from LanguageFactory, and then reset the last code element from that snapshot. The
 * parameter list is created lazily and cached until DeleteParameters drops it. The file ends with
 * EmptyParameterList, a list that has no parameters and accepts no edits.
 */
using System;
using System.Collections;
using EnvDTE;

namespace Elrevia.SCI.VS
{
	public partial class ClsMethod : ClsElement, SciMethod, SciMember, SciFunction, SciRoutine, SciElement, SciObject, com.tormera.openapi.sci.SciOperation, com.tormera.openapi.sci.SciMember, com.tormera.openapi.sci.SciFunction, com.tormera.openapi.sci.SciRoutine, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject
	{
		SciElementKind	kind;		// note: only for the part when model is read-only
		bool isProcedure;   // note: only for the part when model is read-only	(for VB.Net only)
		/// <summary>
		/// Set only by the three-argument constructor; otherwise stays empty.
		/// </summary>
		string	qnPrefix = string.Empty;

		/// <summary>
		/// Created on the first GetCodeElement call and cleared by DeleteParameters.
		/// </summary>
		ClsMethodParameterList parameterList = null;

		internal ClsMethod(IDependencyProject clsProject, EnvDTE.CodeFunction codeFunction) : base(clsProject, (EnvDTE.CodeElement)codeFunction)
		{
			// The stored kind is used by Kind only while no code element is attached; otherwise
			// Kind recomputes it from the code function.
			kind = ClsProject.GetFunctionKind(codeFunction);
		}

		internal ClsMethod(IDependencyProject clsProject, EnvDTE.CodeFunction codeFunction, string qnPrefix) : base(clsProject, (EnvDTE.CodeElement)codeFunction)
		{
			this.qnPrefix = qnPrefix;
			kind = ClsProject.GetFunctionKind(codeFunction);
		}

		// constructor for empty method
		internal ClsMethod(SciElementKind kind, bool isProcedure)
		{
			// No code element is attached here, so Kind and SavePreviousQualifiedName answer from
			// these two fields.
			this.kind = kind;
			this.isProcedure = isProcedure;
		}

		/// <summary>
		/// Casts the code element held by the base to CodeFunction, so that element must be a
		/// function.
		/// </summary>
		internal new EnvDTE.CodeFunction GetElementSite()
		{
			return (EnvDTE.CodeFunction)((ClsObject)this).GetCodeElement();
		}

		/// <summary>
		/// Returns the code function's parent, that is, the element enclosing this method rather
		/// than the method itself.
		/// </summary>
		internal new EnvDTE.CodeElement AsObject()
		{
			return (EnvDTE.CodeElement)GetElementSite().Parent;
		}

		internal new string GetPreviousQualifiedName()
		{
			// A name stored in NameCash.ExpectedMethodName wins. Otherwise VB.NET gives
			// Subroutine1 for a procedure and Function1 for anything else, and every other
			// language gives Method1.
			if (Elrevia.SCI.Ext.NameCash.ExpectedMethodName != null)
				return Elrevia.SCI.Ext.NameCash.ExpectedMethodName;

			if (((ClsObject)this).AsObject().Language.Equals("vbnet"))
			{
				if (isProcedure)
					return "Subroutine1";
				else
					return "Function1";
			}
			else
				return "Method1";
		}

		internal override SciObject ParentSciObject
		{
			get
			{
				// Maps the enclosing code element from AsObject back to its Sci wrapper through
				// the element site.
				return ((ClsObject)this).GetElementSite().FindSciElement(AsObject(), false);
			}
		}

		protected override void doSetName(string value)
		{
			// The implements updater and the locator snapshot are both created before the scanner
			// renames the method, while the old name still identifies it. Only VB.NET then resets
			// the last code element and qualified name, and the updater rewrites the affected
			// files last.
			VbImplementsList.ImplementsFileUpdater updater = VbImplementsList.ImplementsFileUpdater.Create(this, value);

			ClsElement.ElementLocator snapshot = new ClsElement.ElementLocator(this);
			
			LanguageFactory.CreateScanner(((ClsObject)this).AsObject().Language).SetName(GetElementSite(), value);

			if ("vbnet".Equals(((ClsObject)this).AsObject().Language))
				snapshot.doSetLastCodeElementAndResetQualifiedName();

			updater.UpdateFiles();
		}

		internal new vsCMFunction SavePreviousQualifiedName()
		{
			// With no code element, the stored kind is mapped to a function kind. For example,
			// Method with isProcedure true gives vsCMFunctionSub and with false gives
			// vsCMFunctionFunction, while any kind other than constructor, destructor or method
			// gives vsCMFunctionOther.
			if (((ClsObject)this).GetCodeElement() == null)
			{
				switch (kind)
				{
					case SciElementKind.Constructor:
						return vsCMFunction.vsCMFunctionConstructor;
					case SciElementKind.Destructor:
						return vsCMFunction.vsCMFunctionDestructor;
					case SciElementKind.Method:
						if (isProcedure)
							return vsCMFunction.vsCMFunctionSub;
						else
							return vsCMFunction.vsCMFunctionFunction;
					default:
						return vsCMFunction.vsCMFunctionOther;
				}
			}
			else
				return GetElementSite().FunctionKind;
		}

		internal new ClsMethodParameterList GetCodeElement()
		{
			// The same cached list instance is returned until DeleteParameters clears it.
			if (parameterList == null)
				parameterList = new ClsMethodParameterList(this);

			return parameterList;
		}

		internal void DeleteParameters()
		{
			// Does nothing if no list was created yet. Otherwise every cached parameter is marked
			// deleted and the list is dropped, so the next GetCodeElement builds a fresh one from
			// the code model.
			if (parameterList != null)
			{
				foreach (ClsParameter p in parameterList.AsParameterList().Parameters)
					p.MarkDeleted();
				parameterList = null;
			}
		}

		internal SciScope GetScope()
		{
			return null;
		}

		internal MethodDeclaration FindEnclosingMethodRegion()
		{
			// Walks down the file's parse tree, following at each level the first child whose span
			// covers the element's start offset. It returns the first MethodDeclaration it meets,
			// or null when there is no tree or no child covers the offset.
			SyntaxNode root = ((ClsFile)((ClsObject)this).AsObject().ContainingFile).GetParseTree();
			if (root == null)
				return null;

			int issueOffset = ((ClsObject)this).AsObject().Positions.StartOffset;
			while (true)
			{
				// search in original classification root of the file
				bool next = false;
				foreach (SyntaxNode l in (IEnumerable)root)
					if (l.StartPosition <= issueOffset && l.EndPosition > issueOffset)
					{
						if (l is MethodDeclaration)
							return (MethodDeclaration)l;
						else
						{
							// Descends into the covering child, and the while loop repeats the
							// search one level lower; if no child covers the offset, next stays
							// false and the loop ends.
							root = l;
							next = true;
							break;
						}
					}
				if (!next)
					break;
			}
			return null;
		}

		SyntaxNode getBody()
		{
			// Returns null when no enclosing MethodDeclaration is found.
			MethodDeclaration mscope = FindEnclosingMethodRegion();
			if (mscope == null)
				return null;
			return mscope.Body;
		}

		string getParameterList()
		{
			// The scanner yields null for a parameter list it cannot read, and CanDelete and
			// fGetWhyCutFalse treat that null as a syntax error.
			return LanguageFactory.CreateScanner(((ClsObject)this).GetElementSite().Language).SciParameterListGetText(GetElementSite());
		}

		internal override bool CanDelete()
		{
			// Deletion is refused with a stored reason when the parameter text cannot be read;
			// otherwise the base decides.
			string wlca = getParameterList();
			if (wlca == null)
			{
				whyLastCanReturnsFalse = "Illegal parameter list (may be syntax error in the parameter list).";
				return false;
			}
			return base.CanDelete();
		}

		protected override bool CanCut()
		{
			// A non-null reason from fGetWhyCutFalse refuses the cut and is kept as the reason
			// reported to callers.
			string str = fGetWhyCutFalse();
			if (str != null)
			{
				whyLastCanReturnsFalse = str;
				return false;
			}

			return base.CanCut();
		}

		private String fGetWhyCutFalse()
		{
			// In VB.NET, an element whose properties have Extern set cannot be cut. In C#, a
			// parameter list the scanner cannot read blocks it. Every other language gives null.
			// Copy uses the same reason.
			if ("vbnet".Equals(((ClsObject)this).AsObject().Language))
			{
				if (base.SavePreviousQualifiedName().SciProperties[SciProperty.Extern])
					return "Paste for a Declaration of references to external procedures " +
								"in a dynamic-link library (DLL) is not supported.";
			}
			else if ("csharp".Equals(((ClsObject)this).AsObject().Language))
			{
				string parameterList = getParameterList();
				if (parameterList == null)
					return "Illegal parameter list (may be syntax error in the parameter list).";
			}
			return null;
		}

		public override SciProperties SciProperties
		{
			get
			{
				// Each read builds a new ClsMethodProperties wrapper over this method.
				return new ClsMethodProperties(this);
			}
		}

		public override SciElementKind Kind
		{
			get
			{
				// Uses the stored kind while no code element exists; otherwise the kind is derived
				// from the code function on each read.
				if (((ClsObject)this).GetCodeElement() == null)
					return kind;
				else
					return ClsProject.GetFunctionKind(GetElementSite());
			}
		}

		public override bool CanSetName(String name)
		{
			// Constructors and destructors can never be renamed.
			if (base.SavePreviousQualifiedName().Kind == SciElementKind.Constructor ||
				base.SavePreviousQualifiedName().Kind == SciElementKind.Destructor)
				return false;

			// The candidate signature is the name plus the current parameter text. For example,
			// Foo with parameters "int a" gives "Foo(int a)", the same form Signature returns.
			// This method is itself among the members, so keeping its current name also matches
			// and yields false.
			String sig = name + "(" + GetCodeElement().GetParameterText() + ")";
			foreach (SciElement el in ((SciMember) this).ContainingClass.Members)
			{
				switch (el.Kind)
				{
					case SciElementKind.Method:
					case SciElementKind.Constructor:
					case SciElementKind.Destructor:
						SciMethod meth = (SciMethod) el;
						if (((ClsObject)this).AsObject().Language.Equals("vbnet"))
						{
                            // VB.NET identifiers are compared case-insensitively, so "foo(int a)"
                            // clashes with "Foo(int a)"; other languages compare exactly.
                            if (((SciMember)meth).Signature.ToLower().Equals(sig.ToLower()))
								return false;
						}
						else
						{
                            if (((SciMember)meth).Signature.Equals(sig))
								return false;
						}
						break;
					default:
                        // Non-method members clash on plain name equality, whatever the
                        // parameters.
                        if (el.Name.Equals(name))
							return false;
						break;
				}
			}
			bool result = true;

			// Each dot-separated part is checked by the base, so "A.B" passes only if both "A" and
			// "B" pass. A failing name is still accepted when it starts with "operator " and the
			// element is not read-only.
			String[] namespaceParts = name.Split(new char[] { '.' });
			foreach (String cpsw in namespaceParts)
			{
				if (!base.CanSetName(cpsw))
					result = false;
			}
			if (result == true)
				return true;
			else
			{
				if (name.StartsWith("operator "))
				{
					if (((ClsObject)this).AsObject().ReadOnly)
						return false;
					else
						return true;
				}
			}
			return false;
		}

		internal override void visitReferences(SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			// With a null visitor nothing is visited. The order below is: return type, each
			// parameter type, the VB.NET Implements reference, and then, unless inDeclarationsOnly
			// is set, the constructor initializers and the body.
			if (visitor == null)
				return;

			SciType returnType = ((SciFunction) this).ReturnType;
			if (returnType != null)
				visitor((SciReference) returnType);

			foreach (SciParameter param in ((SciContainer) ((SciFunction) this).ParameterList).Objects)
				visitor((SciReference) ((SciVariable) param).Type);

			if (((ClsObject)this).AsObject().Language.Equals("vbnet"))
			{
				SciVBNetHelper vbhelp = (SciVBNetHelper)((ClsObject)this).GetElementSite().GetLanguageHelper();
				VbImplementsList iml = vbhelp.GetInterfaceMemberList(getSciMember()) as VbImplementsList;
				if (iml != null)
				{
					SciReference imlref = iml.MemberReference;
					visitor(imlref);
				}
			}

			if (inDeclarationsOnly == false)
			{
				if (SciElementKind.Constructor == base.SavePreviousQualifiedName().Kind)
				{
					// Initializer expressions are visited only for a constructor whose language
					// helper and expression list both exist.
					SciLanguageHelper slh = SciModelAccess.Model.GetLanguageHelper(((SciObject)base.SavePreviousQualifiedName()).Language);
					if (slh != null)
					{
						SciExpressionList sel = slh.GetConstructorInitializerList(this);
						if (sel != null)
						{
							IEnumerable seli = sel.Expressions;
							if (seli != null)
								foreach (SciExpression se in seli)
									se.VisitReferences(visitor);
						}
					}
				}
				SciCodeBlock body = ((SciRoutine) getSciFunction()).Body;
				if (body != null)
					((SciScope) body).VisitReferences(visitor);
			}
		}

		SciClass SciMember.ContainingClass
		{
			get
			{
				// Casts ParentSciObject to SciClass, so the parent must be a class.
				SciClass cl = (SciClass) ParentSciObject;
				return cl;
			}
		}

		String SciMember.Signature
		{
			get
			{
				// Same "Name(parameters)" form that CanSetName builds for its comparison.
				return base.SavePreviousQualifiedName().Name + "(" + GetCodeElement().GetParameterText() + ")";
			}
		}

		SciMemberDefinition SciMember.Definition
		{
			get { return null; }
		}

		SciType SciFunction.ReturnType
		{
			get
			{
				// Destructors report no return type.
				if (base.SavePreviousQualifiedName().Kind == SciElementKind.Destructor)
					return null;

				CodeTypeRef typeRef = null;
				// A failure reading the code function's Type is swallowed and leaves typeRef null.
				// A holder is returned anyway, carrying the three callbacks through which it
				// writes changes back.
				try
				{
					typeRef = GetElementSite().Type;
				}
				catch
				{ }

				return new CodeTypeRefHolder(((ClsObject)this).GetElementSite(), typeRef, this, this.getCodeTypeRefSetter(), this.getTypeTextFactory(), this.getCanonicalTextGetter());
			}
			set { }		// set operations are handled through CodeTypeRefHolder
		}

		SciParameterList SciFunction.ParameterList
		{
			get
			{
				return GetCodeElement();
			}
		}

		SciCodeBlock SciRoutine.Body
		{
			get
			{
				// Each read creates a new MethodBodyBlock over this method. Set commits only a
				// MethodBodyBlock and ignores any other value.
				return new MethodBodyBlock(this);
			}
			set
			{
				if (value is MethodBodyBlock)
					((MethodBodyBlock)value).CommitBody(this);
			}
		}

		bool SciFunction.StateCorrect
		{
			get
			{
				return true;
			}
		}

		bool SciFunction.CanSetReturnType(SciType value)
		{
			return false;
		}

		bool SciRoutine.CanSetBody(SciCodeBlock value)
		{
			// A body can be set only on a writable element, with a MethodBodyBlock, in the same
			// language as this element.
			if (((ClsObject)this).AsObject().ReadOnly)
				return false;
			
			if (!(value is MethodBodyBlock))
				return false;
			if (! ((SciObject)value).Language.Equals(((ClsObject)this).AsObject().Language))
				return false;

			return true;
		}

		// SciObject

		SciObject SciObject.Copy()
		{
			// The copy is a MemberSnippet carrying a default return statement for the return type.
			// When cutting would be refused, that reason is set on the snippet as a declaration
			// override.
			String rt = ClsUtil.GetDefaultReturnStatement(getSciFunction().ReturnType);
			MemberSnippet ccm = new MemberSnippet(this, rt);
			String why = fGetWhyCutFalse();
			if (why != null)
				((SciElementAdapter)ccm).SetDeclarationOverride(why);
			return ccm;
		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				// Only a class parent counts as a containing scope; any other parent gives null.
				SciObject so = ParentSciObject;
				if (so is SciClass)
					return (SciScope) so;
				return null;
			}
		}

		// send to code
		private void setCodeReturnType(CodeTypeRef type)
		{
			// Writes the type to the code function, then notifies the element site through
			// FixElementChange.
			GetElementSite().Type = type;
			((ClsObject)this).GetElementSite().FixElementChange(this);
		}

		private CodeTypeRefHolder.CodeTypeRefSetter getCodeTypeRefSetter()
		{
			// Callback handed to CodeTypeRefHolder for writing a CodeTypeRef value.
			return new CodeTypeRefHolder.CodeTypeRefSetter(setCodeReturnType);
		}

		private CodeTypeRef setCodeReturnTypeText(String value)
		{
			// The snapshot must be taken before the scanner rewrites the return type, because it
			// is used afterwards to reset the last code element and qualified name. The new Type
			// is then handed back to the holder.
			ClsElement.ElementLocator snapshot = new ClsElement.ElementLocator(this);

			// Called before the scanner edit; its result is discarded.
			getCashedQualifiedName();
            LanguageFactory.CreateScanner(((ClsObject)this).AsObject().Language).SciMethodSetReturnTypeText(GetElementSite(), value);

			snapshot.doSetLastCodeElementAndResetQualifiedName();
			((ClsObject)this).GetElementSite().FixElementChange(this);
			return GetElementSite().Type;
		}

		private void fResolveAfterInterfaceInit(CodeType type, string memberName)
		{
			// Looks up the member named memberName in type and passes its code element to
			// adjustFor.
			CodeElement ce = ClsUtil.FindMemberCodeElement(type, memberName);
			adjustFor(ce);
		}

		private CodeTypeRefHolder.SciTypeTextFactory getTypeTextFactory()
		{
			return new CodeTypeRefHolder.SciTypeTextFactory(setCodeReturnTypeText);
		}

		private CodeTypeRefHolder.CanonicalTextGetter getCanonicalTextGetter()
		{
			// Wraps getCommitType as the holder's canonical text getter.
			return new CodeTypeRefHolder.CanonicalTextGetter(getCommitType);
		}

		internal static string BuildSignature(CodeFunction codeFunction)
		{
			// Gives the full name, converted from its verbatim form for the function's language,
			// followed by the joined parameter text in parentheses. A shared constructor gets
			// "static" appended, for example "N.C.C()static", so it differs from an instance
			// constructor with the same parameters.
			string p = ClsParameterList.JoinParameterText(codeFunction.Parameters);
			if (codeFunction.FunctionKind == vsCMFunction.vsCMFunctionConstructor && codeFunction.IsShared)
				return ClsUtil.FullNameFromVerbatimForm(codeFunction.FullName, ClsUtil.getLanguage(codeFunction.Language)) + "(" + p + ")static";
			return ClsUtil.FullNameFromVerbatimForm(codeFunction.FullName, ClsUtil.getLanguage(codeFunction.Language)) + "(" + p + ")";
		}

		private SciFunction getSciFunction()
		{
			// Returns this typed as the interface so its explicit members can be called;
			// getSciMember does the same for SciMember.
			return this;
		}

		private SciMember getSciMember()
		{
			return this;
		}

		#region com.tormera.openapi.sci.SciFunction Members

		com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciFunction.getReturnType()
		{
			// Each openapi member in this region forwards to the matching Elrevia.SCI member,
			// casting between the two interface families.
			return (com.tormera.openapi.sci.SciType)getSciFunction().ReturnType;
		}

		void com.tormera.openapi.sci.SciFunction.setReturnType(com.tormera.openapi.sci.SciType type)
		{
			getSciFunction().ReturnType = (SciType)type;
		}

		bool com.tormera.openapi.sci.SciFunction.canSetReturnType(com.tormera.openapi.sci.SciType type)
		{
			return getSciFunction().CanSetReturnType((SciType)type);
		}

		com.tormera.openapi.sci.SciParameterList
		com.tormera.openapi.sci.SciFunction.getParameterList()
		{
			return (com.tormera.openapi.sci.SciParameterList)getSciFunction().ParameterList;
		}

		com.tormera.openapi.sci.SciCodeBlock
		com.tormera.openapi.sci.SciRoutine.getBody()
		{
			return (com.tormera.openapi.sci.SciCodeBlock)((SciRoutine)getSciFunction()).Body;
		}

		void com.tormera.openapi.sci.SciRoutine.setBody(com.tormera.openapi.sci.SciCodeBlock body)
		{
			((SciRoutine)getSciFunction()).Body = (SciCodeBlock)body;
		}

		bool com.tormera.openapi.sci.SciRoutine.canSetBody(com.tormera.openapi.sci.SciCodeBlock body)
		{
			return ((SciRoutine)getSciFunction()).CanSetBody((SciCodeBlock)body);
		}

		com.tormera.openapi.sci.SciThrowList
		com.tormera.openapi.sci.SciFunction.getThrowList()
		{
			// Throw lists are not modelled, so null is returned.
			return null;
		}

		/// <summary>
		/// Multi-change grouping keeps no state: start and finish do nothing, and
		/// isMultiChangeStarted always returns false.
		/// </summary>
		void com.tormera.openapi.sci.SciFunction.startMultiChange()
		{
		}

		void com.tormera.openapi.sci.SciFunction.finishMultiChange()
		{
		}

		bool com.tormera.openapi.sci.SciFunction.isMultiChangeStarted()
		{
			return false;
		}

		bool com.tormera.openapi.sci.SciFunction.isStateCorrect()
		{
			return getSciFunction().StateCorrect;
		}

		#endregion

		#region com.tormera.openapi.sci.SciMember Members

		string com.tormera.openapi.sci.SciMember.getSignature()
		{
			return getSciMember().Signature;
		}

		com.tormera.openapi.sci.SciMemberDefinition
		com.tormera.openapi.sci.SciMember.getDefinition()
		{
			return (com.tormera.openapi.sci.SciMemberDefinition)getSciMember().Definition;
		}

		com.tormera.openapi.sci.SciClass
		com.tormera.openapi.sci.SciMember.getContainingClass()
		{
			return (com.tormera.openapi.sci.SciClass)getSciMember().ContainingClass;
		}

		#endregion

	}
}

/// <summary>
/// Parameter list with no parameters that takes no edits. Its enumerations are the shared empty
/// enumerable, its text is an empty string, setting text is ignored, and CanSetText and CanPaste
/// return false. The openapi members forward to the Elrevia.SCI ones and wrap enumerables in
/// adapters.
/// </summary>
internal class EmptyParameterList : Elrevia.SCI.SciParameterList, Elrevia.SCI.SciContainer, com.tormera.openapi.sci.SciParameterList, com.tormera.openapi.sci.SciContainer
{
	#region stub only
	internal Elrevia.SCI.SciParameterList getSciParameterList()
	{
		return this;
	}

	internal Elrevia.SCI.SciContainer getSciContainer()
	{
		return this;
	}

	System.Collections.IEnumerable Elrevia.SCI.SciParameterList.Parameters
	{
		get
		{
			return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
		}
	}

	string Elrevia.SCI.SciParameterList.Text
	{
		get
		{
			return "";
		}
		set
		{
		}
	}

	bool Elrevia.SCI.SciParameterList.CanSetText(string text)
	{
		return false;
	}

	System.Collections.IEnumerable Elrevia.SCI.SciContainer.Objects
	{
		get
		{
			return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
		}
	}

	Elrevia.SCI.SciObject Elrevia.SCI.SciContainer.Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
	{
		return null;
	}

	bool Elrevia.SCI.SciContainer.CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
	{
		return false;
	}

	#endregion

	#region com.tormera.openapi.sci.SciParameterList Members

	com.tormera.openapi.sci.@enum.SciParameterEnumeration com.tormera.openapi.sci.SciParameterList.parameters()
	{
		return new Elrevia.SCI.VS.SciParameterEnumerationAdapter(getSciParameterList().Parameters);
	}

	string com.tormera.openapi.sci.SciParameterList.getText()
	{
		return getSciParameterList().Text;
	}

	void com.tormera.openapi.sci.SciParameterList.setText(string text)
	{
		getSciParameterList().Text = text;
	}

	bool com.tormera.openapi.sci.SciParameterList.canSetText(string text)
	{
		return getSciParameterList().CanSetText(text);
	}

	#endregion

	#region com.tormera.openapi.sci.SciContainer Members

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
	{
		return (com.tormera.openapi.sci.SciObject)getSciContainer().Paste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
	}

	bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
	{
		return getSciContainer().CanPaste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
	}

	com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
	{
		return new Elrevia.SCI.VS.SciObjectEnumerationAdapter(getSciContainer().Objects);
	}

	#endregion
}
