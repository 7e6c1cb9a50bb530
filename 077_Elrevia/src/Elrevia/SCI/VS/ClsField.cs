namespace Elrevia.SCI.VS
{
	using System;
	using EnvDTE;
#if SCI_OTHER_VERSION_NAMES
	// that version's namespaces, which no part holds
	using Elrevia.SCI.Csharp;
	using Elrevia.Jxe;
#endif
	using Elrevia.SCI;
	using Elrevia.SCI.Ext;
#if SCI_OTHER_VERSION_NAMES
	using Elrevia.JSCI;
	using Elrevia.JSCI.Utilities;
#endif

	/// <summary>
	/// Summary description for ClsField.
	/// </summary>
	public partial class ClsField : ClsElement, SciField
	{
		internal ClsField(IDependencyProject clsProject, CodeVariable codeVariable)
			:base(clsProject, (CodeElement)codeVariable)
		{
		}

		internal ClsField( SciElementKind kind)
            :base()
		{
			this.kind = kind;
		}
        protected internal override bool isReadOnly() 
        {
            if (mustBeReadOnly)
                return true;
            return base.isReadOnly();
        }

		/// <summary>
		/// Returns true only for a variable element whose start point equals that of some other
		/// member of its parent type. Members with the same full name are skipped so the element
		/// never matches itself; any COM failure while reading a member or the element is swallowed
		/// and counts as no match.
		/// </summary>
		bool IsEvent(CodeElement codeEvent)
		{
			if(codeEvent.Kind == vsCMElement.vsCMElementVariable)
			{
				try
				{
					TextPoint eventStart = codeEvent.StartPoint;

					CodeType codeVariableParent = ((CodeVariable)codeEvent).Parent as CodeType;

					if (codeVariableParent != null)
					{
						foreach (CodeElement codeElementOther in codeVariableParent.Members)
						{
							try
							{
								// Comparison is by full name, not by reference, because the code
								// model can return distinct wrappers for the same element.
								if (codeEvent.FullName.Equals(codeElementOther.FullName)) // it is same element?
								{
									continue;
								}

								TextPoint otherStart = codeElementOther.StartPoint;

								if (eventStart.EqualTo(otherStart))
								{
									return true;
								}
							}
							catch
							{
							}
						}
					}
				}
				catch
				{
				}
			}

			return false;
		}
		
		internal new string GetElementSite()
		{
			switch (Kind) 
			{
				case SciElementKind.Field:
                    if (NameCash.ExpectedFieldName != null)
                        return NameCash.ExpectedFieldName;
                    else
                        return "Field1";
				case SciElementKind.Event:
                    if (NameCash.ExpectedEventName != null)
                        return NameCash.ExpectedEventName;
                    else
                        return "Event1";
				default:
					throw new Exception();
			}
		}

		public override ClsObject adjustFor(CodeElement codeElement)
		{
			// A variable that shares its start point with another member of the same type is
			// treated as an event declared with a variable-like element, and such members are kept
			// read-only.
			mustBeReadOnly = IsEvent(codeElement);
			return base.adjustFor (codeElement);
		}

		internal override ClsObject AssociateWith(IDependencyProject clsElementSite, CodeElement codeElement)
		{
			switch (codeElement.Kind)
			{
				case vsCMElement.vsCMElementVariable:
					this.kind = SciElementKind.Field;
					break;
				case vsCMElement.vsCMElementEvent:
					this.kind = SciElementKind.Event;
					break;
				// An events declaration reaches here as a variable in some projects; only that
				// shape is accepted as an event, any other shape is rejected like an unknown kind.
				case vsCMElement.vsCMElementEventsDeclaration:  // for event deligate
					if (codeElement is CodeVariable)
					{
						this.kind = SciElementKind.Event;
						break;
					}
					else
					{
						throw new NotSupportedException("Unknown kind: "+codeElement.Kind);
					}
				default:
					throw new NotSupportedException("Unknown kind: "+codeElement.Kind);
			}

			return base.AssociateWith(clsElementSite, codeElement);
		}

		protected internal override string getSourceCode()
		{
			// In Visual Basic a field of a delegate class yields only its first line of source,
			// measured after comments are stripped and newlines normalized. With no newline the
			// whole text is returned.
			if (((ClsObject)this).AsObject().Language.Equals("vbnet")) 
			{
				SciClass parent = this.AsMember().ContainingClass;
				if (parent.Kind == SciElementKind.Delegate) 
				{
					TextPoint startPoint = GetPreviousQualifiedName().GetStartPoint(vsCMPart.vsCMPartWhole);
					TextPoint endPoint = GetPreviousQualifiedName().GetEndPoint(vsCMPart.vsCMPartWhole);
					string code = startPoint.CreateEditPoint().GetText(endPoint);
					int pos = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(code)).IndexOf("\n");
					if(pos<0)
					{
						return code;
					}
					// The position is found in the stripped text but applied to the unstripped
					// one, so it only lines up when stripping leaves the first line unchanged.
					return code.Substring(0, pos);
				}
			}

			return base.getSourceCode ();
		}

		internal new SciField AsObject()
		{
			return this;
		}

		internal new CodeVariable GetPreviousQualifiedName()
		{
			return (CodeVariable)GetCodeElement();
		}

		internal new CodeElement SavePreviousQualifiedName()
		{
			return (CodeElement)GetPreviousQualifiedName().Parent; 
		}

        internal override SciObject ParentSciObject
        {
            get
            {
                // For a Visual Basic delegate member the parent is found by cutting the last
                // dotted segment off the full name, for example "Ns.D.x" gives "Ns.D". A name
                // without a dot makes LastIndexOf return -1 and Substring throw.
                if (((ClsObject)this).AsObject().Language.Equals("vbnet"))
                {
                    SciClass containingClass = AsMember().ContainingClass;
                    if (containingClass.Kind == SciElementKind.Delegate)
                    {
                        String fullName = GetPreviousQualifiedName().FullName;
                        fullName = fullName.Substring(0, fullName.LastIndexOf('.'));

                        return ((ClsObject)this).GetElementSite().FindClass(fullName);
                    }
                }

                return ((ClsObject)this).GetElementSite().FindSciElement(SavePreviousQualifiedName(), false);
            }
        }

		private CodeTypeRefHolder.CodeTypeRefSetter GetTypeRefSetter()
		{
			return new CodeTypeRefHolder.CodeTypeRefSetter(this.setType);
		}

		private void setType(CodeTypeRef value)
		{
			GetPreviousQualifiedName().Type = value;
			((ClsObject)this).GetElementSite().FixElementChange(this);
		}


		protected override void doSetName(string value)
		{
			// The locator is taken before renaming so that the element can be found again
			// afterwards; only Visual Basic relocates, because there the rename can invalidate the
			// code element.
			ClsElement.ElementLocator x= new ElementLocator(this); 

			LanguageFactory.CreateNameFormatter(((ClsObject)this).AsObject().Language).SetName(((ClsObject)this).GetCodeElement(), value);

			if("vbnet".Equals(((ClsObject)this).AsObject().Language))
				x.Relocate();
		}

		private CodeTypeRefHolder.CanonicalTextGetter GetCanonicalTextGetter()
		{
			return new CodeTypeRefHolder.CanonicalTextGetter(this.GetCanonicalText);
		}

		private CodeTypeRefHolder.SciTypeTextFactory GetTypeTextFactory()
		{
			return new CodeTypeRefHolder.SciTypeTextFactory(this.SetTypeText);
		}

		private EnvDTE.CodeTypeRef SetTypeText(string value)
		{
			// Changing the type text can replace the code element, so it is relocated before the
			// change is reported and the new type is read back.
			ClsElement.ElementLocator a = new ElementLocator(this);
			LanguageFactory.CreateNameFormatter(((ClsObject)this).AsObject().Language).SciFieldSetTypeText(this.GetPreviousQualifiedName(), value);
            a.Relocate();
			((ClsObject)this).GetElementSite().FixElementChange(this);
			return GetPreviousQualifiedName().Type;
		}

		internal override void visitReferences(Elrevia.SCI.SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			if (visitor == null)
			{
				return;
			}

			// The declared type is always visited; the initial value only when whole bodies are
			// wanted and one exists.
			visitor(((SciVariable)this).Type);

			if (inDeclarationsOnly)
			{
				return;
			}

			SciExpression expr = ((SciVariable)this).InitialValue;
			if (expr == null)
			{
				return;
			}

			expr.VisitReferences(visitor);
		}

		/// <summary>
		/// A name is refused if it matches, by the language's comparison rules, any object in the
		/// containing class or any enclosing class, or any object in the namespace of the immediate
		/// class. A member without a class or namespace can never be renamed.
		/// </summary>
		public override bool CanSetName(string name)
		{
			for (SciClass sciClass = ((SciMember)this).ContainingClass; sciClass != null; sciClass = sciClass.ContainingClass)
			{
				foreach (SciElement sciElement in sciClass.Objects)
				{
					if (ClsUtil.IsEqualsNames(sciElement.Name, name, ((ClsObject)this).AsObject().Language))
					{
						return false;
					}
				}
			}

			if (((SciMember)this).ContainingClass == null || ((SciMember)this).ContainingClass.ContainingNamespace == null) 
			{
				return false;
			}

			foreach (SciElement sciElement in((SciMember)this).ContainingClass.ContainingNamespace.Objects)
			{
				if (ClsUtil.IsEqualsNames(sciElement.Name, name, ((ClsObject)this).AsObject().Language))
				{
					return false;
				}
			}

			return base.CanSetName(name);
		}

		SciObject SciObject.Copy()
		{
			return new MemberSnippet(this, null);
		}

        ///////////////////////////////////////////////////
        // Privates
        ///////////////////////////////////////////////////

        private SciVariable AsVariable()
        {
            return this;
        }

        private SciMember AsMember()
        {
            return this;
        }

        #region COM Interface support
        String com.tormera.openapi.sci.SciMember.getSignature()
        {
            return this.AsMember().Signature;
        }

        com.tormera.openapi.sci.SciMemberDefinition com.tormera.openapi.sci.SciMember.getDefinition()
        {
            return (com.tormera.openapi.sci.SciMemberDefinition) this.AsMember().Definition;
        }

        com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciMember.getContainingClass()
        {
            return (com.tormera.openapi.sci.SciClass) this.AsMember().ContainingClass;
        }


        com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciVariable.getType()
        {
            return (com.tormera.openapi.sci.SciType)this.AsVariable().Type;
        }

        void com.tormera.openapi.sci.SciVariable.setType(com.tormera.openapi.sci.SciType type)
        {
            this.AsVariable().Type = (SciType)type;
        }

        bool com.tormera.openapi.sci.SciVariable.canSetType(com.tormera.openapi.sci.SciType type)
        {
            return this.AsVariable().CanSetType((SciType)type);
        }

        com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciVariable.getInitialValue()
        {
            return (com.tormera.openapi.sci.SciExpression) AsVariable().InitialValue;
        }

        void com.tormera.openapi.sci.SciVariable.setInitialValue(com.tormera.openapi.sci.SciExpression expr)
        {
            AsVariable().InitialValue = (SciExpression)expr;
        }

        bool com.tormera.openapi.sci.SciVariable.canSetInitialValue(com.tormera.openapi.sci.SciExpression expr)
        {
            return this.AsVariable().CanSetInitialValue((SciExpression)expr);
        }
        #endregion
        ///////////////////////////////////////////////////
        // From SciMember
        ///////////////////////////////////////////////////

        SciClass SciMember.ContainingClass
        {
            get
            {
                if ("vbnet".Equals(((ClsObject)this).AsObject().Language))
                {
                    // Visual Basic resolves the containing class by the qualified name of the
                    // parent element, dropping the last dotted segment; other languages use the
                    // resolved parent object.
                    String fullName = base.SavePreviousQualifiedName().QualifiedName;
                    String prefix = fullName.Substring(0, fullName.LastIndexOf('.'));
                    return ((ClsObject)this).GetElementSite().FindClass(prefix);
                }
                else
                {
                    return (SciClass) ParentSciObject;
                }
            }
        }

        string SciMember.Signature
        {
            get
            {
                return ClsProject.GetElementName(((ClsObject)this).GetCodeElement());
            }
        }

        SciMemberDefinition SciMember.Definition
        {
            get
            {
                // Fields and events expose no separate definition, so callers always get null.
                return null;
            }
        }

        ///////////////////////////////////////////////////
        // From SciElement
        ///////////////////////////////////////////////////

        public override SciProperties SciProperties
        {
            get
            {
                if (Kind == SciElementKind.Event)
                    return new ClsEventProperties(this);
                else
                    return new ClsFieldProperties(this);
            }
        }


        ///////////////////////////////////////////////////
        // From SciVariable
        ///////////////////////////////////////////////////

        SciType SciVariable.Type
        {
            get
            {
                CodeTypeRef refresult;
                // A failure reading the type leaves a holder with a null reference rather than
                // throwing, so callers still receive a type object.
                try
                {
                    refresult = GetPreviousQualifiedName().Type;
                }
                catch
                {
                    refresult = null;
                }
                return new CodeTypeRefHolder(((ClsObject)this).GetElementSite(), refresult, this, GetTypeRefSetter(), GetTypeTextFactory(), GetCanonicalTextGetter());
            }
            // CanSetType always returns false, so assigning through this setter never changes
            // anything; type changes go through the holder's setter delegates instead.
            set
            {
                if (!((SciVariable)AsObject()).CanSetType(value))
                {
                }
            }
        }

        bool SciVariable.CanSetType(SciType type)
        {
            return false;
        }

        SciExpression SciVariable.InitialValue
        {
            get
            {
                // Only C# parses the initializer into a resolved expression; other languages
                // return the raw initializer text as a text expression.
                if ("csharp".Equals(((ClsObject)this).AsObject().Language))
                {
#if SCI_STATEMENT_TREE
                    SyntaxNode varAnonymous = GetSyntaxNode();
                    return Resolver.getExpression(((ClsObject)this).AsObject().ContainingFile, ((ClsObject)this).AsObject().ContainingScope, varAnonymous, this, null, null);
#else
                    // the C# parser and resolver (SourceLoader, com.elrevia.sci.csharp.Resolver) are in no part
                    throw new NotSupportedException("C# expression resolver (com.elrevia.sci.csharp.Resolver)");
#endif
                }
                else
                {
                    return new TextExpression(LanguageFactory.CreateNameFormatter(((ClsObject)this).AsObject().Language).GetInitExpression(GetPreviousQualifiedName()), ((ClsObject)this).AsObject().Language);
                }
            }
            // A null value throws here, since its text is read unconditionally.
            set
            {
                LanguageFactory.CreateNameFormatter(((ClsObject)this).AsObject().Language).SetInitExpression(GetPreviousQualifiedName(), value.GetText());
                ((ClsObject)this).GetElementSite().FixElementChange(this);
            }
        }

        /// <summary>
        /// Only a text expression in the element's own language can be set, and never on a
        /// read-only element.
        /// </summary>
        bool SciVariable.CanSetInitialValue(SciExpression expression)
        {
            if (((ClsObject)this).AsObject().ReadOnly)
            {
                return false;
            }

            if (!(expression is TextExpression))
            {
                return false;
            }

            if (!expression.Language.Equals(((ClsObject)this).AsObject().Language))
            {
                return false;
            }

            return true;
        }

        public override SciElementKind Kind
        {
            get
            {
                return kind;
            }
        }


        /// <summary>
        /// Текущая область видимости
        /// </summary>

        SciScope SciObject.ContainingScope
        {
            get
            {
                return ((SciMember)AsObject()).ContainingClass;
            }
        }

		#region Private declarations
        private bool mustBeReadOnly = false;
		private SciElementKind kind;
		#endregion
	}
}
