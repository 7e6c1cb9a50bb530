/*
 * Wraps an EnvDTE CodeProperty as an SCI compound member whose child objects are its get and set
 * accessors. It exposes one set of interfaces directly and a second set under the SciJSCI alias,
 * which casts its arguments and forwards to the first. Accessor wrappers are built on first
 * enumeration from the property's Getter and Setter and cached in one list, and adjustFor rebinds
 * that cache to fresh code elements after source edits. Name and type edits go through a
 * language-specific member builder and then notify the element site with FixElementChange. Several
 * paths compare the language string with "vbnet" or "csharp" and locate the container or reset
 * names differently for each.
 */
namespace Elrevia.SCI.VS
{
	using System;
	using EnvDTE;
	using SciJSCI = com.tormera.openapi.sci;
	using System.Collections;

	abstract public partial class ClsCompoundMember : ClsElement, SciCompoundMember, SciMember, SciElement, SciContainer, SciObject, SciJSCI.SciCompoundMember, SciJSCI.SciMember, SciJSCI.SciElement, SciJSCI.SciObject, SciJSCI.SciContainer
	{
		/// <summary>
		/// Cached accessor wrappers, null until the Accessors getter first builds them. While it is
		/// null, adjustFor leaves it null. Once built, it holds at most one getter entry and one
		/// setter entry.
		/// </summary>
		private ArrayList accessors;

		/// <summary>
		/// Returns the text that replaces a copied member's declaration when the copy cannot be
		/// pasted, or null when no override is needed; Copy applies it to the snippet it builds.
		/// </summary>
		protected abstract string WhyPasteNotSupported();
		#region CTORs
		internal ClsCompoundMember(IDependencyProject clsProject, CodeElement codeElement)
			: base(clsProject, codeElement)
		{
		}


        internal ClsCompoundMember()
        {
        }

		#endregion

		/// <summary>
		/// Returns this instance typed as SciCompoundMember, hiding the base version so callers
		/// here reach compound-member members such as Type and Accessors.
		/// </summary>
		internal new SciCompoundMember GetElementSite()
		{
			return this;
		}

		/// <summary>
		/// The wrapped code element cast to CodeProperty; the cast throws InvalidCastException if
		/// the element is not a property.
		/// </summary>
		internal new CodeProperty AsObject
		{
			get
			{
				return (CodeProperty)((ClsObject)this).GetCodeElement();
			}

		}

		/// <summary>
		/// The locator is created before the rename so it still refers to the element as it was.
		/// For "vbnet" only, it is then told to re-read the last code element and reset the cached
		/// qualified name.
		/// </summary>
		protected override void doSetName(string value)
		{
			ClsElement.ElementLocator nameContainer = new ClsElement.ElementLocator(this);
			LanguageFactory.CreateMemberBuilder(((ClsObject)this).AsObject().Language).SetName(AsObject, value);
			if ("vbnet".Equals(((ClsObject)this).AsObject().Language))
				nameContainer.doSetLastCodeElementAndResetQualifiedName();
		}

		/// <summary>
		/// Deletes an accessor's text from the source. The project item and start point are read
		/// before the deletion, so the property can be found again at that point with
		/// CodeElementFromPoint. adjustFor then rebinds this wrapper and its accessor cache before
		/// the site is notified. Throws InvalidCastException when clsElement is not a ClsAccessor.
		/// </summary>
		internal override void RemoveMemeber(ClsElement clsElement)
		{
			ProjectItem projectItem = ((ClsObject)this).GetCodeElement().ProjectItem;
			TextPoint startPoint = ((ClsObject)this).GetCodeElement().StartPoint;

			ClsAccessor clsAccessor = (ClsAccessor) clsElement;
			CodeEditHelper.DeleteElementText(((ClsObject)clsAccessor).GetCodeElement());

			CodeElement newCodeElement = projectItem.FileCodeModel.CodeElementFromPoint(startPoint, vsCMElement.vsCMElementProperty);
			adjustFor(newCodeElement);
			((ClsObject)this).GetElementSite().FixElementChange(this);
		}

		/// <summary>
		/// Returns the code element that contains this property. For "csharp" this is the parent of
		/// the collection holding the element, for "vbnet" it is the property's own Parent, and for
		/// any other language it is null.
		/// </summary>
		internal new CodeElement GetPreviousQualifiedName()
		{
			if ("csharp".Equals(((ClsObject)this).AsObject().Language))
				return (CodeElement)((ClsObject)this).GetCodeElement().Collection.Parent;
			else if ("vbnet".Equals(((ClsObject)this).AsObject().Language))
				return (CodeElement)AsObject.Parent;
			return null;
		}

		/// <summary>
		/// For "vbnet" the containing class is found by name, cut from this property's saved
		/// qualified name. For other languages it is resolved from the containing code element.
		/// </summary>
		internal override SciObject ParentSciObject
		{
			get
			{
				if ("vbnet".Equals(((ClsObject)this).AsObject().Language))
				{
					string name = base.SavePreviousQualifiedName().QualifiedName;
					// The cut ends at the last dot before any '['. Example: "N.C.Item[Integer]"
					// has '[' at index 8 and its last dot before that at 3, so the result is
					// "N.C". Without a '[', the search starts at the last character, so "N.C.P"
					// also gives "N.C".
					int openBracket = name.IndexOf('[');
					if (openBracket < 0)
						openBracket = name.Length - 1;
					string containerQualifedName = name.Substring(0, name.LastIndexOf('.', openBracket));
					return ((ClsObject)this).GetElementSite().FindClass(containerQualifedName);
				}
				return ((ClsObject)this).GetElementSite().FindSciElement(GetPreviousQualifiedName(), false);
			}

		}

		/// <summary>
		/// Each read builds a new ClsPropertyProperties wrapper around this member.
		/// </summary>
		public override SciProperties SciProperties
		{
			get
			{
				return new ClsPropertyProperties(this);
			}

		}

		/// <summary>
		/// Explicit cast of the parent: it throws if the parent is not a SciClass and yields null
		/// when the parent is null.
		/// </summary>
		SciClass SciMember.ContainingClass
		{
			get
			{
				SciClass sciObject = (SciClass) ParentSciObject;
				return sciObject;
			}

		}

		/// <summary>
		/// Read from the project's element name for the wrapped code element, not built by the
		/// static getSignature below.
		/// </summary>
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
				return null;
			}

		}

		/// <summary>
		/// Each read wraps the current CodeTypeRef in a new holder, together with three callbacks:
		/// TypeSetter assigns a CodeTypeRef, GetDeclarationText rewrites the type from text, and
		/// CanonicalText reads it. Assigning this property has no effect; type edits reach the code
		/// through those callbacks.
		/// </summary>
		SciType SciCompoundMember.Type
		{
			get
			{
				CodeTypeRef typeRef = AsObject.Type;
				return new CodeTypeRefHolder(((ClsObject)this).GetElementSite(), typeRef, this, TypeSetter, GetDeclarationText, CanonicalText);
			}

			set
			{}

		}

		private CodeTypeRefHolder.CodeTypeRefSetter TypeSetter
		{
			get
			{
				return new CodeTypeRefHolder.CodeTypeRefSetter(SetTypeService);
			}

		}

		/// <summary>
		/// Writes the CodeTypeRef straight into the property and notifies the site. Unlike
		/// TypeDeclarationText, it does not reset the qualified name.
		/// </summary>
		private void SetTypeService(CodeTypeRef value)
		{
			AsObject.Type = value;
			((ClsObject)this).GetElementSite().FixElementChange(this);
		}

		private CodeTypeRefHolder.SciTypeTextFactory GetDeclarationText
		{
			get
			{
				return new CodeTypeRefHolder.SciTypeTextFactory(TypeDeclarationText);
			}

		}

		/// <summary>
		/// Rewrites the property's type from source text through the language's member builder. The
		/// locator taken first re-reads the code element and resets the qualified name, then the
		/// site is notified. The returned type is read back from the code model after the edit.
		/// </summary>
		private CodeTypeRef TypeDeclarationText(string text)
		{
			ClsElement.ElementLocator nameContainer = new ClsElement.ElementLocator(this);
			LanguageFactory.CreateMemberBuilder(((ClsObject)this).AsObject().Language).SciCompoundMemberSetTypeText(AsObject, text);
			nameContainer.doSetLastCodeElementAndResetQualifiedName();
			((ClsObject)this).GetElementSite().FixElementChange(this);
			return AsObject.Type;
		}

		private CodeTypeRefHolder.CanonicalTextGetter CanonicalText
		{
			get
			{
				return new CodeTypeRefHolder.CanonicalTextGetter(GetCanonicalTypeText);
			}

		}

		bool SciCompoundMember.CanSetType(SciType type)
		{
			return true;
		}

		/// <summary>
		/// Scans the cache by Kind. If several entries share a kind, the last one wins. Both
		/// outputs stay null while the cache is unbuilt.
		/// </summary>
		private void GetGetterAndSetter(out ClsAccessor getter, out ClsAccessor setter)
		{
			getter = null;
			setter = null;
			if (accessors == null)
				return ;
			foreach (ClsAccessor accessor in accessors)
			{
				if (SciElementKind.Property_Get == accessor.Kind)
					getter = accessor;
				if (SciElementKind.Property_Set == accessor.Kind)
					setter = accessor;
			}
		}

		/// <summary>
		/// Asks the project to create the SCI element for the code element and keeps it only when
		/// it is a ClsAccessor; null or any other element type yields null.
		/// </summary>
		private ClsAccessor FindAccessor(CodeElement codeElement)
		{
			SciElement sciObject = ClsProject.createElement_PROJECT(((ClsObject)this).GetElementSite(), codeElement);
			if (sciObject == null)
				return null;
			if (!(sciObject is ClsAccessor))
				return null;
			return (ClsAccessor) sciObject;
		}

		/// <summary>
		/// Reconciles one cached wrapper with the code element now present. If both exist, the old
		/// wrapper is rebound. If only the wrapper exists, it is marked deleted and dropped. If
		/// only the code element exists, a new wrapper is created. If neither exists, the result is
		/// null.
		/// </summary>
		private ClsAccessor UpdateClsAccessor(ClsAccessor clsAccessor, CodeElement codeElement)
		{
			if (clsAccessor == null && codeElement == null)
				return null;
			if (clsAccessor != null)
			{
				if (codeElement != null)
				{
					clsAccessor.adjustFor(codeElement);
					return clsAccessor;
				}
				clsAccessor.MarkDeleted();
				return null;
			}
			return FindAccessor(codeElement);
		}

		/// <summary>
		/// After rebinding this element, the accessor cache is rebuilt only if it was already
		/// built, so a member never enumerated stays lazy. A Getter or Setter read that throws
		/// counts as a missing accessor. Example: a property that lost its setter keeps its rebound
		/// getter wrapper, marks the setter wrapper deleted, and ends with a one-entry cache.
		/// </summary>
		public override ClsObject adjustFor(CodeElement codeElement)
		{
			base.adjustFor(codeElement);
			if (accessors != null)
			{
				ClsAccessor getter, setter;
				GetGetterAndSetter(out getter, out setter);
				CodeElement getterCodeElement = null;
				CodeElement setterCodeElement = null;
				try 
				{
					getterCodeElement = (CodeElement)GetterFunction;
				} 
				catch 
				{}
				try 
				{
					setterCodeElement = (CodeElement) SetterFunction;
				} 
				catch
				{}
				ArrayList list = new ArrayList();
				ClsAccessor fg = UpdateClsAccessor(getter, getterCodeElement);
				if (fg != null)
					list.Add(fg);
				fg = UpdateClsAccessor(setter, setterCodeElement);
				if (fg != null)
					list.Add(fg);
				accessors = list;
			}
			return this;
		}

		/// <summary>
		/// Builds the first accessor list, getter before setter. Each side is skipped when its
		/// CodeFunction is null, has no start point, throws, or does not yield a SciAccessor.
		/// </summary>
		private ArrayList DispatchAccessors()
		{
			ArrayList accessorsList = new ArrayList();
			try 
			{
				CodeElement getterCodeElement = (CodeElement)GetterFunction;
				if (getterCodeElement != null)
				{
					TextPoint startPoint = getterCodeElement.StartPoint;
					if (startPoint != null)
					{
						SciObject sciObject = ClsProject.createElement_PROJECT(((ClsObject)this).GetElementSite(), (CodeElement)GetterFunction);
						if (sciObject is SciAccessor)
							accessorsList.Add(sciObject);
					}
				}
			} 
			catch 
			{}
			try 
			{
				CodeElement setterCodeElement = (CodeElement) SetterFunction;
				if (setterCodeElement != null)
				{
					TextPoint startPoint = setterCodeElement.StartPoint;
					if (startPoint != null)
					{
						SciObject sciObject = ClsProject.createElement_PROJECT(((ClsObject)this).GetElementSite(), (CodeElement)SetterFunction);
						if (sciObject is SciAccessor)
							accessorsList.Add(sciObject);
					}
				}
			} 
			catch 
			{}
			return accessorsList;
		}

		/// <summary>
		/// Builds the cache on first read and returns the same list afterwards, so later source
		/// edits show only once adjustFor rebuilds it.
		/// </summary>
		IEnumerable SciCompoundMember.Accessors
		{
			get
			{
				if (accessors == null)
					accessors = DispatchAccessors();
				return accessors;
			}

		}

		internal CodeFunction GetterFunction
		{
			get
			{
				return AsObject.Getter;
			}

		}

		internal CodeFunction SetterFunction
		{
			get
			{
				return AsObject.Setter;
			}

		}

		/// <summary>
		/// The container's children are the accessors; Paste and CanPaste below refuse every paste.
		/// </summary>
		IEnumerable SciContainer.Objects
		{
			get
			{
				return ((SciCompoundMember) this).Accessors;
			}

		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		/// <summary>
		/// When the first readable accessor has parameters, they are joined by
		/// ClsParameterList.JoinParameterText and placed in brackets after the name, as in "Item["
		/// + joined + "]". Otherwise the result is the bare name.
		/// </summary>
		public static string getSignature(CodeProperty codeProperty)
		{
			if (HasParameterList(codeProperty))
			{
				CodeFunction codeFunction = GetAccessorFunction(codeProperty);
				CodeElements Parameters = codeFunction.Parameters;
				string accessorParams = ClsParameterList.JoinParameterText(Parameters);
				return codeProperty.Name + "[" + accessorParams + "]";
			}
			return codeProperty.Name;
		}

		/// <summary>
		/// Same bracket rule as getSignature, applied to the full name after converting it from
		/// verbatim form for the property's language.
		/// </summary>
		public static string getQualifiedName(CodeProperty codeProperty)
		{
			string name = ClsUtil.FullNameFromVerbatimForm(codeProperty.FullName, ClsUtil.getSciLanguage((CodeElement)codeProperty));
			if (HasParameterList(codeProperty))
			{
				CodeFunction codeFunction = GetAccessorFunction(codeProperty);
				CodeElements Parameters = codeFunction.Parameters;
				string accessorParams = ClsParameterList.JoinParameterText(Parameters);
				return name + "[" + accessorParams + "]";
			}
			return name;
		}

		/// <summary>
		/// Returns false when no accessor can be read or when counting its parameters throws. It
		/// returns true only for one or more parameters.
		/// </summary>
		private static bool HasParameterList(CodeProperty codeProperty)
		{
			CodeFunction accessor = GetAccessorFunction(codeProperty);
			if (accessor == null)
				return false;
			CodeElements Parameters = accessor.Parameters;
			bool res = false;
			try 
			{
				res = Parameters.Count > 0;
			} 
			catch 
			{}
			return res;
		}

		/// <summary>
		/// Prefers the getter. The setter is tried only when reading the getter throws, not when
		/// the getter is null, and the result is null if both reads throw.
		/// </summary>
		internal static CodeFunction GetAccessorFunction(CodeProperty codeProperty)
		{
			CodeFunction accessor = null;
			try 
			{
				accessor = codeProperty.Getter;
			} 
			catch (Exception)
			{
				try 
				{
					accessor = codeProperty.Setter;
				} 
				catch (Exception)
				{}
			}
			return accessor;
		}

		/// <summary>
		/// Builds a snippet of this member using the default return text for its type. When
		/// WhyPasteNotSupported gives a reason, that reason overrides the snippet's declaration.
		/// </summary>
		SciObject SciObject.Copy()
		{
			string typeString = ClsUtil.GetDefaultReturnStatement(GetElementSite().Type);
			MemberSnippet newCompMem = new MemberSnippet(this, typeString);
			string reason = WhyPasteNotSupported();
			if (reason != null)
				((SciElementAdapter) newCompMem).SetDeclarationOverride(reason);
			return newCompMem;
		}
		SciScope SciObject.ContainingScope
		{
			get
			{
				return this.GetElementSite().ContainingClass;
			}
		}

		#region SCI Redirects
		/// <summary>
		/// Visits in a fixed order. First the member type. Then, for "vbnet", the parameter type of
		/// each set accessor and the member named in the Implements list, if any. Last, unless
		/// declarations only are wanted, every reference in each accessor body. A null visitor
		/// visits nothing, and enumerating Accessors here may build the cache.
		/// </summary>
		internal override void visitReferences(SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			if (visitor == null)
				return;

            // visit type reference
			visitor(this.GetElementSite().Type);
			if (((ClsObject)this).AsObject().Language.Equals("vbnet"))
			{
                foreach (SciAccessor accessor in GetElementSite().Accessors)
                {
                    if (accessor.Kind == SciElementKind.Property_Set)
                    {
                        visitor(accessor.Parameter.Type);
                    }
                }
            }

			// visit implementation references 
			if (((ClsObject)this).AsObject().Language.Equals("vbnet"))
				{
					SciVBNetHelper vbHelper = (SciVBNetHelper)((ClsObject)this).GetElementSite().GetLanguageHelper();
					VbImplementsList list = vbHelper.GetInterfaceMemberList(Member) as VbImplementsList;
					if (list != null)
					{
						SciReference memberReference = list.MemberReference;
						visitor(memberReference);
					}
				}

			if (!inDeclarationsOnly)
				foreach (SciAccessor accessor in this.GetElementSite().Accessors)
					((SciRoutine) accessor).Body.VisitReferences(visitor);
		}
		#endregion

		/// <summary>
		/// Rejects null and any name already held by an element of the containing class or of any
		/// outer class, compared by the language's name rules. This member is among those siblings,
		/// so its current name is rejected too. A qualified name then passes only if every part
		/// passes the base check.
		/// </summary>
		public override bool CanSetName(string name)
		{
			if (name == null)
				return false;
			for (SciClass parent = this.GetElementSite().ContainingClass; parent != null; parent = parent.ContainingClass)
				foreach (SciElement aSibling in parent.Objects)
					if (ClsUtil.IsEqualsNames(aSibling.Name, name, ((ClsObject)this).AsObject().Language))
						return false;
			if (ClsUtil.HasQualifier(name))
			{
				foreach (string trueName in ClsUtil.SplitQualifiedName(name))
				{
					if (!base.CanSetName(trueName))
						return false;
				}
				return true;
			}
			return base.CanSetName(name);
		}

		private SciMember Member
		{
			get
			{
				return this;
			}

		}

		private SciContainer Container
		{
			get
			{
				return this;
			}

		}

		#region Socket/UML-JSCI interfaces

		#region com.tormera.openapi.sci.SciCompoundMember (Interface)

		/// <summary>
		/// The members below serve the SciJSCI interface set by casting arguments and results and
		/// forwarding to the matching members of the first set.
		/// </summary>
		SciJSCI.@enum.SciAccessorEnumeration SciJSCI.SciCompoundMember.accessors() 
		{
			
			return new SciAccessorEnumerationAdapter(this.GetElementSite().Accessors);
			
		}

		SciJSCI.SciType SciJSCI.SciCompoundMember.getType() 
		{
			
			return (SciJSCI.SciType) this.GetElementSite().Type;
			
		}

		void SciJSCI.SciCompoundMember.setType(SciJSCI.SciType type) 
		{
			
			this.GetElementSite().Type = (SciType) type;
			
		}

		bool SciJSCI.SciCompoundMember.canSetType(SciJSCI.SciType type) 
		{
			
			return this.GetElementSite().CanSetType((SciType) type);
			
		}

		#endregion

		#region com.tormera.openapi.sci.SciMember (Interface)


		string SciJSCI.SciMember.getSignature() 
		{
			
			return this.Member.Signature;
			
		}

		SciJSCI.SciMemberDefinition SciJSCI.SciMember.getDefinition() 
		{
			
			return (SciJSCI.SciMemberDefinition) this.Member.Definition;
			
		}

		SciJSCI.SciClass SciJSCI.SciMember.getContainingClass() 
		{
			
			return (SciJSCI.SciClass) this.Member.ContainingClass;
			
		}

		#endregion

		#region com.tormera.openapi.sci.SciContainer (Interface)

		SciJSCI.SciObject SciJSCI.SciContainer.paste(SciJSCI.SciObject @object, SciJSCI.SciObject anchor, bool before) 
		{
			
			return (SciJSCI.SciObject) this.Container.Paste((SciObject) @object, (SciObject) anchor, before);
			
		}

		bool SciJSCI.SciContainer.canPaste(SciJSCI.SciObject @object, SciJSCI.SciObject anchor, bool before) 
		{
			
			return this.Container.CanPaste((SciObject) @object, (SciObject) anchor, before);
			
		}

		SciJSCI.@enum.SciObjectEnumeration SciJSCI.SciContainer.objects() 
		{
			
			return new SciObjectEnumerationAdapter(this.Container.Objects);
			
		}

		#endregion

		#endregion
	}
}
