/*
 * Models a delegate declaration parsed from a source file as an editable code-model element that
 * also answers as an empty, single-part class, a scope and a generic template. Its state sits in
 * three places: the return-type object built once in the constructor, the parameter collection and
 * the generic-parameter collection. AdjustNode brings all three back in line with a fresh syntax
 * node, and reference visiting, position lookup, cloning and the parameter-list view all read from
 * them. Editing goes through the base element: a move is first tried with a copy and then done as
 * cut, paste and reference update, a rename may also rename the file, and a delete can remove the
 * enclosing namespace declaration or file. Nested types supply empty inheritance lists that take
 * no edits, views over the parameters and generic parameters, a constraints list and an implicit
 * constructor whose signature comes from the delegate's parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.Common.Instantiations;
using Elrevia.SCI.Ext;

namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// Base for a delegate declared in a source file. A delegate is exposed as a single-part class
	/// with no members, inheritance, fields or nested classes, so class-based callers can treat it
	/// uniformly. Every interface is implemented twice: the .NET one holds the logic and the
	/// com.elrevia.tg.sci one casts and forwards to it.
	/// </summary>
	[Serializable]
	public abstract class SourceDelegate : SourceElement, SciDelegate, SciClass, SciScope, SciContainer, SciTemplateEx, SciTemplate, SciElement, SciObject,
		com.elrevia.tg.sci.SciDelegate, com.elrevia.tg.sci.SciClass, com.elrevia.tg.sci.SciScope, com.elrevia.tg.sci.SciContainer,
		com.elrevia.tg.sci.SciTemplateEx, com.elrevia.tg.sci.SciTemplate, com.elrevia.tg.sci.SciElement, com.elrevia.tg.sci.SciObject,
		ParametersHolder, GenericParametersHolder
	{
		/// <summary>
		/// Return type of the delegate. CreateType builds it once in the constructor and it is
		/// never replaced, so AdjustNode, CloneTo, ObjectAtPosition and the ReturnType setter all
		/// update or read this same object.
		/// </summary>
		private readonly SourceAbstractType type;

		/// <summary>
		/// Generic parameters in declaration order. Their count feeds GetQualifiedName, and
		/// AdjustNode discards and rebuilds them every time.
		/// </summary>
		public readonly GenericParameters genericParameters = new GenericParameters();
		/// <summary>
		/// Ordinary parameters. AdjustNode either updates them in place, pair by pair, or rebuilds
		/// them, and SourceParameterList exposes this live collection to callers.
		/// </summary>
		internal readonly Parameters parameters = new Parameters();

		public SourceDelegate(SourceFile file, SourceObject owner)
			: base(SciElementKind.Delegate, file, owner)
		{
			// CreateType is virtual and is called here, inside the base class's constructor, so an
			// override runs before the derived class's own constructor body and cannot rely on
			// fields that body sets.
			type = CreateType();
		}

		/// <summary>
		/// Hook for subclasses to supply a language-specific return-type object. The default builds
		/// a plain SourceAbstractType bound to this file, with this delegate as owner.
		/// </summary>
		protected virtual SourceAbstractType CreateType()
		{
			return new SourceAbstractType(this.file, this);
		}

		public override string GetQualifiedName()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append(base.GetQualifiedName());

			// Generic delegates get their arity in angle brackets. A delegate whose base qualified
			// name is N.Handler and which has two generic parameters yields "N.Handler<2>", while
			// a non-generic one keeps "N.Handler", so delegates that differ only in
			// generic-parameter count get distinct names.
			if (genericParameters.Count != 0)
			{
				builder.Append("<");
				builder.Append(genericParameters.Count);
				builder.Append(">");
			}
			return builder.ToString();
		}

		/// <summary>
		/// Predicts MoveTo without changing anything. It needs a target, needs this element to be
		/// deletable (MoveTo cuts it), and needs the target to accept a throwaway copy at the
		/// anchor. A null copy blocks the move.
		/// </summary>
		protected override  bool CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			if (targetContainer == null)
				return false;
			if (!this.CanDelete())
				return false;
			SciObject copy = this.Copy();
			if (copy == null)
				return false;
			return targetContainer.CanPaste(copy, anchor, before);
		}

		/// <summary>
		/// BeforeMove runs while the element is still in its old place, and AfterMove receives the
		/// pasted result, so the updater sees both the old and the new location. The cast assumes
		/// that the target's Paste returns an element.
		/// </summary>
		protected override SciElement MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
		{
			OnMoveReferenceUpdater referenceUpdater = new OnMoveReferenceUpdater(this);
			referenceUpdater.BeforeMove();
			SciObject cut = Cut();
			SciElement result = (SciElement)targetContainer.Paste(cut, anchor, before);
			referenceUpdater.AfterMove(result);
			return result;
		}

		/// <summary>
		/// Brings the model in line with a re-parsed syntax node. When the node has as many
		/// parameters as the model, each existing SourceParameter is paired by position with a node
		/// and adjusted, so the parameter objects survive. Otherwise all parameters are dropped and
		/// filled again from the node. Generic parameters are always dropped and refilled, and the
		/// base adjustment runs last.
		/// </summary>
		public override void AdjustNode(INode n)
		{
			// The return type is adjusted against the node's type child, which the file's language
			// helper locates.
			type.AdjustNode(file.Helper.Characteristics.GetTypeNode(n));
			IEnumerable parameterNodes = file.Helper.ChildPerformer.Parameters(n);
			if (AlgUtil.Count(parameterNodes) == parameters.Count)
			{
				IEnumerator nodes = parameterNodes.GetEnumerator();
				foreach (SourceParameter child in parameters)
				{
					// The counts were checked equal above, so MoveNext succeeds once for every
					// model parameter. For example, three model parameters and three nodes pair up
					// as first-first, second-second and third-third.
					nodes.MoveNext();
					child.AdjustNode((INode)nodes.Current);
				}
			}
			else
			{
				// For example, the model has two parameters but the node now has three. Pairing by
				// position would misalign them, so the collection is cleared and Filler rebuilds
				// it from n.
				parameters.DropChilds();
				new Filler().Fill(this, n, file); //well, this call entered the parameters back
			}
			// Generic parameters are never matched pair by pair. They are discarded and recreated,
			// so objects that referred to the old generic-parameter instances lose them.
			genericParameters.DropChilds();
			new Filler().FillGenericParameters(this, genericParameters, n, file);

			base.AdjustNode(n);
		}

		/// <summary>
		/// Copies each parameter into the clone's collection, binding the copy to the given file
		/// and to the clone as owner. The clone's collection is appended to, so it should be empty
		/// beforehand to avoid duplicates.
		/// </summary>
		protected void CloneChildsTo(SourceDelegate clone, SourceFile file)
		{
			foreach (SourceParameter child in parameters)
				clone.parameters.Add(child.CloneTo(file, clone));
		}

		public override void CloneTo(SourceObject obj)
		{
			SourceDelegate clone = (SourceDelegate)obj;
			// Return-type data is copied into the clone's own type object, which the clone's
			// constructor created, before base cloning runs. Parameters are not copied here;
			// CloneChildsTo handles them.
			clone.type.AdjustData(this.type);
			base.CloneTo(obj);
		}

		public override void SetName(string newName, string oldQN, bool renameReferences)
		{
			// The renamer is created before any name changes, so it is set up while the element
			// still has its old name. Do runs only after base.SetName has applied the new one.
			// With renameReferences false no renamer exists and only the element, and possibly its
			// file, is renamed.
			ReferenceRenamer renamer = null;
			if (renameReferences)
				renamer = new ReferenceRenamer(this);
			// The file is renamed before the element itself. TryRenameFile decides whether that
			// happens at all.
			TryRenameFile(newName);
			base.SetName(newName, oldQN, renameReferences);
			if (renameReferences)
				renamer.Do();
		}

		protected internal virtual void SetConstraintsText(string value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		protected internal virtual INode ParseTemplateParametersConstraintsText(string value)
		{
			return null;
		}

		/// <summary>
		/// Folds over this element's file with COLLECT_ELEMENTS to list the elements inside it. The
		/// file takes the new name only when the first collected element is this very delegate,
		/// compared by reference. Otherwise the file name stays as it is.
		/// </summary>
		protected virtual void TryRenameFile(string newName)
		{
			ArrayList fileAsList = new ArrayList();
			ArrayList elementInside = new ArrayList();

			fileAsList.Add(file);
			AlgUtil.Fold(fileAsList, elementInside, OnMoveReferenceUpdater.COLLECT_ELEMENTS);
			// there is only our file and it is first returned -
			// no equals needed. for sure
			if (elementInside.Count >= 1 && elementInside[0] == this)
			{
				file.SetName(newName);
			}
		}

		/// <summary>
		/// Deletion widens to the enclosing container when this delegate is its only child. A
		/// top-level delegate alone in its file deletes the file, and a delegate alone in a
		/// namespace declaration deletes that declaration. In both cases FixDeleted runs and base
		/// deletion is skipped. A namespace holding two delegates, for example, loses only this one
		/// through base.Delete.
		/// </summary>
		protected internal override void Delete()
		{
			// when parent is an only elememnt in file - delete it (the file).
			if (Owner == null)
			{
				if (file.childs.Count == 1)
				{
					file.Delete();
					FixDeleted();
					return;
				}
			}
			// A namespace declaration whose sole child is this delegate is removed whole rather
			// than left empty.
			if (Owner is SourceNamespaceDeclaration)
			{
				if (((SourceNamespaceDeclaration)Owner).childs.Count == 1)
				{
					Owner.Delete();
					FixDeleted();
					return;
				}
			}
			base.Delete();
		}

		/// <summary>
		/// A copy is made from text: the delegate's text in class-paste form is parsed again by the
		/// project's generic factory as a new class element. The method is sealed, so subclasses
		/// cannot change how copies are produced.
		/// </summary>
		protected sealed override SourceElement CopyElement()
		{
			string textToPaste = GetTextToPaste(SciElementKind.Class);
			return (SourceElement)this.file.project.GetGenericFactory().NewClass(textToPaste);
		}

		/// <summary>
		/// Returns the live collection itself, not a copy, so changes made by callers affect this
		/// delegate.
		/// </summary>
		GenericParameters GenericParametersHolder.GetGenericParameters()
		{
			return this.genericParameters;
		}

		/// <summary>
		/// Returns the live parameter collection itself, which Filler and other callers fill or
		/// read directly.
		/// </summary>
		Parameters ParametersHolder.GetParameters()
		{
			return this.parameters;
		}

		/// <summary>
		/// Each access builds a new view over the live parameter collection. Nothing is cached, so
		/// a view always reflects the current parameters.
		/// </summary>
		protected virtual SourceParameterList ParameterList
		{
			get { return new SourceParameterList(this); }
		}

		/// <summary>
		/// Order of visits: base references first, then the return type, then each parameter's type
		/// in declaration order.
		/// </summary>
		protected internal override void Visit(SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			base.Visit(visitor, inDeclarationsOnly);

			type.VisitReferences(visitor, inDeclarationsOnly);
			foreach (SourceParameter parameter in parameters)
			{
				parameter.Type.VisitReferences(visitor, inDeclarationsOnly);
			}
		}

		/// <summary>
		/// Only the LEADING level looks inside. An offset within the return type's span, with both
		/// bounds inclusive, yields the type. Otherwise the first parameter whose span contains the
		/// offset resolves it further. For example, a return type spanning 10 to 14 catches offset
		/// 14, and offset 20 inside a parameter spanning 16 to 25 goes to that parameter. Any other
		/// level, or an offset outside these spans, returns the delegate itself.
		/// </summary>
		public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset)
		{
			if (level == SciObjectAtPositionLevel.LEADING)
			{
				SciType st = this.type;
				SciTextPositions p = st.Positions;
				if (p.StartOffset <= offset && p.EndOffset >= offset)
					return st;
				foreach (SourceObject child in parameters)
				{
					SciTextPositions childPositions = child.GetPositions();
					if (childPositions.StartOffset <= offset && childPositions.EndOffset >= offset)
						return child.ObjectAtPosition(level, offset);
				}
			}
			return this;
		}


		/// <summary>
		/// Inside a namespace declaration this is the declaration's full name, prefixed by the
		/// project's DefaultNamespacePreffix when a project exists. At top level it is the
		/// project's DefaultNamespace, or an empty string when there is no project.
		/// </summary>
		private string Namespace
		{
			get
			{
				if (Owner is SciNamespaceDeclaration)
				{
					if (file.project != null)
						return file.project.DefaultNamespacePreffix + SourceUtil.NamespaceDeclarationFullName((SciNamespaceDeclaration)Owner);

					return SourceUtil.NamespaceDeclarationFullName((SciNamespaceDeclaration)Owner);
				}
				return (file.project != null) ? file.project.DefaultNamespace : string.Empty;
			}
		}

		public override void resolveColision(SciScope container)
		{
			// A name clash after paste is resolved by renaming to a free name without rewriting
			// references.
			SetName(GuessNameAfterPaste(container), false /*no rename refs*/);
		}

		/// <summary>
		/// Starting from the current name, applies NextAutomaticName until IsSafeName accepts the
		/// candidate in the container under the project's name comparator, and returns the current
		/// name unchanged if it is already safe. file.project is dereferenced here, so the file
		/// must belong to a project.
		/// </summary>
		public override string GuessNameAfterPaste(SciContainer container)
		{
			string name = GetName();
			while (!SourceUtil.IsSafeName(name, container, file.project.NameComparator))
				name = SourceUtil.NextAutomaticName(name);
			return name;
		}

		#region SciTemplateEx Members
		SciTemplateInstantiation SciTemplateEx.getInstantiation(SciElement owner, IEnumerable<SciType> parameters)
		{
			// Type arguments are used as they are; no wrapping is needed.
			return new DelegateInstantiation(owner, this, parameters);
		}

		/// <summary>
		/// Each element argument is wrapped in a TypeOnRE, the instantiation is built over those
		/// wrappers, and each wrapper's owner is then set to that instantiation. This two-step
		/// order is needed because the instantiation takes the wrappers as input and the wrappers
		/// must then point back to it.
		/// </summary>
		SciTemplateInstantiation SciTemplateEx.getInstantiation(SciElement owner, IEnumerable<SciElement> elements)
		{

			ArrayList param = new ArrayList();
			foreach (SciElement el in elements)
			{
				TypeOnRE type = new TypeOnRE(el);
				param.Add(type);
			}
			DelegateInstantiation rcInstantiation = new DelegateInstantiation(owner, this, param);
			foreach (TypeOnRE type in param)
			{
				type.SetOwner(rcInstantiation);
			}
			return rcInstantiation;

		}
		#endregion

		#region SciClass Members
		IEnumerable SciClass.Methods
		{
			get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
		}

		/// <summary>
		/// Each access returns a new empty list that refuses text edits and pastes.
		/// </summary>
		SciInheritanceList SciClass.ImplementsList
		{
			get { return new SourceInheritanceList(); }
		}

		IEnumerable SciClass.Inheritances
		{
			get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
		}

		IEnumerable SciClass.Members
		{
			get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
		}

		string SciClass.Namespace
		{
			get { return this.Namespace; }
		}

		IEnumerable SciClass.Fields
		{
			get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
		}

		SciInheritanceList SciClass.ExtendsList
		{
			get { return new SourceInheritanceList(); }
		}

		/// <summary>
		/// When the owner is a class part, the whole class that part belongs to is returned. Any
		/// other owner is returned if it is a class, and null otherwise. A top-level delegate gets
		/// null.
		/// </summary>
		SciClass SciClass.ContainingClass
		{
			get
			{
				if (Owner != null)
				{
					if (Owner is SciClassPart)
						return ((SciClassPart)Owner).CorrespondingClass;
					return Owner as SciClass;
				}
				return null;
			}
		}

		IEnumerable SciClass.Classes
		{
			get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
		}

		SciNamespace SciClass.ContainingNamespace
		{
			// Looks up the name built by Namespace in the project. The result is null when the
			// lookup finds something other than a namespace.
			get { return this.file.project.Find(Namespace) as SciNamespace; }
		}
		#endregion

		#region SciDelegate Members

		/// <summary>
		/// The getter hands out the live return-type object.
		/// </summary>
		SciType SciDelegate.ReturnType
		{
			get
			{
				return this.type;
			}
			// The incoming type is converted into the file language's textual form relative to the
			// containing scope, and that text replaces the current return type's text.
			set
			{
				((SciType)type).SetText(SciModelAccess.Model.GetLanguageHelper(file.Language).ConvertToLanguageForm(value, ContainingScope));
			}
		}

		bool SciDelegate.CanSetReturnType(SciType type)
		{
			return false;
		}

		SciParameterList SciDelegate.ParameterList
		{
			get { return ParameterList; }
		}

		#endregion

		#region SciScope Members

		IEnumerable SciScope.DeclaredElements
		{
			get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
		}

		bool SciScope.IsDeleted
		{
			get { return false; }
		}

		void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
		{
			// nothing
		}

		void SciScope.VisitExpressions(SciExpressionVisitor visitor)
		{
			// nothing
		}

		void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
		{
			// nothing
		}

		void SciScope.VisitStatements(SciStatementVisitor visitor)
		{
			// nothing
		}

		/// <summary>
		/// The visitor is wrapped so that only references to referencedElement reach it. Both
		/// overloads visit the whole element, not just its declarations.
		/// </summary>
		void SciScope.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			Visit(new FilteredVisitor(visitor, referencedElement), false);
		}

		void SciScope.VisitReferences(SciReferenceVisitor visitor)
		{
			Visit(visitor, false);
		}

		#endregion

		#region SciContainer Members

		/// <summary>
		/// Nothing can be pasted into a delegate, which matches its empty Objects enumeration.
		/// Paste returns null accordingly.
		/// </summary>
		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		IEnumerable SciContainer.Objects
		{
			get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
		}

		#endregion

		#region SciTemplate Members

		/// <summary>
		/// Reported as a template whatever the number of generic parameters, including none.
		/// </summary>
		SciTemplateKind SciTemplate.TemplateKind
		{
			get { return SciTemplateKind.TEMPLATE; }
		}

		SciTemplateNonSpecializedParameterList SciTemplate.TemplateParameterList
		{
			get { return new GenericParameterList(this); }
		}

		/// <summary>
		/// View over the generic-parameter list. Reading and writing go through the abstract
		/// TemplateParametersText. Text is accepted only when ParseTemplateParametersText returns
		/// non-null, and the enumerated parameters are the delegate's live collection.
		/// </summary>
		private class GenericParameterList : SourceAbstractGenericParameterList
		{
			SourceDelegate sourceDelegate;
			internal GenericParameterList(SourceDelegate sd)
			{
				this.sourceDelegate = sd;
			}

			protected override string GetText()
			{
				return this.sourceDelegate.TemplateParametersText;
			}

			protected override void SetText(string value)
			{
				sourceDelegate.TemplateParametersText = value;
			}

			protected override bool CanSetText(string text)
			{
				if (sourceDelegate.ParseTemplateParametersText(text) == null)
				{
					return false;
				}
				return true;
			}

			protected override IEnumerable Parameters
			{
				get { return sourceDelegate.genericParameters; }
			}
		}

		/// <summary>
		/// Constraints view. Text is judged by whether ParseTemplateParametersConstraintsText
		/// returns a node, and the base version of that method returns null, so unless a subclass
		/// overrides it every constraints text is rejected.
		/// </summary>
		private class TemplateParametersConstraintsList : AbstractTemplateParametersConstraintsList
		{
			readonly SourceDelegate delegate_;
			internal TemplateParametersConstraintsList(SourceDelegate c)
			{
				this.delegate_ = c;
			}

			protected override bool CanSetText(string value)
			{
				INode node = delegate_.ParseTemplateParametersConstraintsText(value);
				return node != null;
			}

			protected override void SetText(string value)
			{
				delegate_.SetConstraintsText(value);
			}

			protected override IEnumerable Constraints
			{
				get
				{
					return delegate_.GetConstraints();
				}
			}
		}
		
		/// <summary>
		/// Members that each language-specific subclass supplies: the constraint enumeration, the
		/// raw text of the generic-parameter list, and a parser for that text. A null from the
		/// parser marks the text as invalid for GenericParameterList.CanSetText.
		/// </summary>
		protected internal abstract IEnumerable<SciTemplateParameterConstraint> GetConstraints();

		protected internal abstract string TemplateParametersText
		{
			get;
			set;
		}
		protected internal abstract IEnumerable ParseTemplateParametersText(string value);

		SciTemplateParameterConstraintsList SciTemplate.Constraints
		{
			get
			{
				return new TemplateParametersConstraintsList(this);
			}
		}
		#endregion

		#region SciTemplateEx Members

		/// <summary>
		/// Each call creates a new constructor object bound to this delegate. Nothing is cached, so
		/// two calls return distinct objects.
		/// </summary>
		public SciMethod GetImplicitConstructor()
		{
			return new DelegateConstructor(this);
		}


		/// <summary>
		/// Synthetic constructor member with no body, return type, definition or throw list. Its
		/// location, text, project, tags and timestamp are borrowed from the owning delegate. Copy,
		/// cut, delete, replace, rename and move each refuse or do nothing.
		/// </summary>
		private class DelegateConstructor : SciMethod, SciMember, SciFunction, SciRoutine, SciElement, SciObject,
			com.elrevia.tg.sci.SciOperation, com.elrevia.tg.sci.SciMember, com.elrevia.tg.sci.SciFunction,
			com.elrevia.tg.sci.SciRoutine, com.elrevia.tg.sci.SciElement, com.elrevia.tg.sci.SciObject
		{
			/// <summary>
			/// Held as the SciDelegate interface, so ParameterList and Signature reach the
			/// delegate's explicit SciDelegate.ParameterList.
			/// </summary>
			private SciDelegate owner;
			internal DelegateConstructor(SourceDelegate owner)
			{
				this.owner = owner;
			}

			// The implicit constructor is no template.
			int com.elrevia.tg.sci.SciTemplate.getTemplateKind() { return (int)SciTemplateKind.REGULAR; }

			com.elrevia.tg.sci.SciTemplateParameterList com.elrevia.tg.sci.SciTemplate.getTemplateParameterList() { return null; }

			com.elrevia.tg.sci.SciTemplateConstraintsList com.elrevia.tg.sci.SciTemplate.getConstraintsList() { return null; }

			public string Language
			{
				get { return owner.Language; }
			}

			public SciProject Project
			{
				get { return owner.Project; }
			}

			public SciFile ContainingFile
			{
				get { return owner.ContainingFile; }
			}

			/// <summary>
			/// The delegate itself is the scope that contains its constructor.
			/// </summary>
			public SciScope ContainingScope
			{
				get { return owner; }
			}

			public SciTextPositions Positions
			{
				get { return owner.Positions; }
			}

			public string GetText()
			{
				return owner.GetText();
			}

			public bool ReadOnly
			{
				get { return owner.ReadOnly; }
			}

			public SciUserData UserData
			{
				get { return owner.UserData; }
			}

			public SciObject Copy()
			{
				return null;
			}

			public SciObject Cut()
			{
				return null;
			}

			public bool CanCut()
			{
				return false;
			}

			public void Delete()
			{
			}

			public bool CanDelete()
			{
				return false;
			}

			public SciObject Replace(SciObject newObj)
			{
				return null;
			}

			public bool CanReplace(SciObject newObj)
			{
				return false;
			}

			public string QualifiedName
			{
				get { return "Do not ask it!"; }
			}

			public SciElementKind Kind
			{
				get { return SciElementKind.Constructor; }
			}

			public string Name
			{
				get
				{
					return "Do not ask it!";
				}
				set
				{
				}
			}

			public SciTagList TagList
			{
				get { return owner.TagList; }
			}

			public SciProperties SciProperties
			{
				// A new properties object is created on each access.
				get { return new Property(); }
			}

			public string DeclarationText
			{
				get { return owner.DeclarationText; }
			}

			public bool Deleted
			{
				get { return false; }
			}

			public long TimeStamp
			{
				get { return owner.TimeStamp; }
			}

			/// <summary>
			/// Empty property set, except that TRACKING_REFERENCES is reported as present. Every
			/// other property reports absent.
			/// </summary>
			private class Property : SourcePropertiesEmpty
			{
				protected override bool Has(SciProperty property)
				{
					return property == SciProperty.TRACKING_REFERENCES;
				}
			}

			public void VisitReferences(SciReferenceVisitor visitor)
			{
			}

			public void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
			{
			}

			public void VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
			{
			}

			public bool CanSetName(string name)
			{
				return false;
			}


			public bool CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
			{
				return false;
			}

            public SciElement MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
			{
				return null;
			}

			bool SciElement.IsPersistent
			{
				get { return false; }
			}

			public SciClass ContainingClass
			{
				get { return owner; }
			}

			/// <summary>
			/// Joins the canonical text of each parameter type with commas, then wraps the result
			/// in the delegate's qualified name and parentheses. For example, a delegate named
			/// N.Handler&lt;1&gt; whose parameter types read "int" and "string" gives
			/// "N.Handler&lt;1&gt;(int,string)", and one with no parameters gives
			/// "N.Handler&lt;1&gt;()".
			/// </summary>
			public string Signature
			{
				get
				{
					StringBuilder builder = new StringBuilder();
					foreach (SciParameter param in owner.ParameterList.Parameters)
					{
						// A comma goes only between entries, since the builder is empty before the
						// first one.
						if (builder.Length != 0)
							builder.Append(',');
						builder.Append(param.Type.GetCanonicalText());
					}
					// The prefix is inserted after the loop because the Length test above relies
					// on the builder holding only parameter text. A prefix added first would put a
					// comma before the first parameter.
					builder.Insert(0, owner.QualifiedName + "(");
					builder.Append(")");
					return builder.ToString();
				}
			}

			public SciMemberDefinition Definition
			{
				get { return null; }
			}

			public SciType ReturnType
			{
				get
				{
					return null;
				}
				set
				{
				}
			}

			/// <summary>
			/// Shares the delegate's parameter view, so the constructor's parameters are exactly
			/// the delegate's.
			/// </summary>
			public SciParameterList ParameterList
			{
				get { return owner.ParameterList; }
			}

			public bool StateCorrect
			{
				get { return true; }
			}

			public bool CanSetReturnType(SciType value)
			{
				return true;
			}

			public SciCodeBlock Body
			{
				get
				{
					return null;
				}
				set
				{
				}
			}

			public bool CanSetBody(SciCodeBlock block)
			{
				return false;
			}

			#region SciRoutine Members
			com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody()
			{
				return (com.elrevia.tg.sci.SciCodeBlock)((SciRoutine)AsSciFunction).Body;
			}

			void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock body)
			{
				((SciRoutine)AsSciFunction).Body = (SciCodeBlock)body;
			}

			bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock body)
			{
				return ((SciRoutine)AsSciFunction).CanSetBody((SciCodeBlock)body);
			}
			#endregion

			#region SciFunction Members
			/// <summary>
			/// AsSciFunction and the other As properties return this object typed as a single
			/// interface, so calls reach the explicit .NET implementations. The com.elrevia.tg.sci
			/// members below forward through them and cast arguments and results between the two
			/// interface families.
			/// </summary>
			private SciFunction AsSciFunction
			{
				get { return this; }
			}

			com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciFunction.getReturnType()
			{
				return (com.elrevia.tg.sci.SciType)AsSciFunction.ReturnType;
			}

			void com.elrevia.tg.sci.SciFunction.setReturnType(com.elrevia.tg.sci.SciType type)
			{
				AsSciFunction.ReturnType = (SciType)type;
			}

			bool com.elrevia.tg.sci.SciFunction.canSetReturnType(com.elrevia.tg.sci.SciType type)
			{
				return AsSciFunction.CanSetReturnType((SciType)type);
			}

			com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciFunction.getParameterList()
			{
				return (com.elrevia.tg.sci.SciParameterList)AsSciFunction.ParameterList;
			}

			com.elrevia.tg.sci.SciThrowList com.elrevia.tg.sci.SciFunction.getThrowList()
			{
				return null;
			}

			void com.elrevia.tg.sci.SciFunction.startMultiChange()
			{
				//nothing
			}

			void com.elrevia.tg.sci.SciFunction.finishMultiChange()
			{
				//nothing
			}

			bool com.elrevia.tg.sci.SciFunction.isMultiChangeStarted()
			{
				return false;
			}

			bool com.elrevia.tg.sci.SciFunction.isStateCorrect()
			{
				return AsSciFunction.StateCorrect;
			}
			#endregion
			#region SciMember Members
			private SciMember AsSciMember
			{
				get { return this; }
			}

			string com.elrevia.tg.sci.SciMember.getSignature()
			{
				return AsSciMember.Signature;
			}

			com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition()
			{
				return (com.elrevia.tg.sci.SciMemberDefinition)AsSciMember.Definition;
			}

			com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass()
			{
				return (com.elrevia.tg.sci.SciClass)AsSciMember.ContainingClass;
			}
			#endregion
			#region SciElement Members
			private SciElement AsSciElement
			{
				get { return this; }
			}

			bool com.elrevia.tg.sci.SciElement.isDeleted()
			{
				return AsSciElement.Deleted;
			}

			void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value)
			{
				AsSciElement.SciProperties[(SciProperty)property] = value;
			}

			string com.elrevia.tg.sci.SciElement.getName()
			{
				return AsSciElement.Name;
			}

			long com.elrevia.tg.sci.SciElement.getTimeStamp()
			{
				return AsSciElement.TimeStamp;
			}

			bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property)
			{
				return AsSciElement.SciProperties == null ? false : AsSciElement.SciProperties.Writable((SciProperty)property);
			}

			bool com.elrevia.tg.sci.SciElement.hasProperty(int property)
			{
				return AsSciElement.SciProperties == null ? false : AsSciElement.SciProperties[(SciProperty)property];
			}

			void com.elrevia.tg.sci.SciElement.setName(string name)
			{
				AsSciElement.Name = name;
			}

			bool com.elrevia.tg.sci.SciElement.canSetName(string name)
			{
				return AsSciElement.CanSetName(name);
			}

			bool com.elrevia.tg.sci.SciElement.isPropertyReadable(int property)
			{
				return AsSciElement.SciProperties.Readable((SciProperty)property);
			}

			int com.elrevia.tg.sci.SciElement.getKind()
			{
				return (int)AsSciElement.Kind;
			}

			com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList()
			{
				return (com.elrevia.tg.sci.SciTagList)AsSciElement.TagList;
			}

			string com.elrevia.tg.sci.SciElement.getQualifiedName()
			{
				return AsSciElement.QualifiedName;
			}

			string com.elrevia.tg.sci.SciElement.getDeclarationText()
			{
				return AsSciElement.DeclarationText;
			}

			bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value)
			{
				return AsSciElement.SciProperties.CanSet((SciProperty)property, value);
			}

			void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
			{
				// Each visitReferences overload wraps the incoming visitor in a
				// ReferenceVisitorProxy and passes that proxy's .NET-side visitor on.
				ReferenceVisitorProxy rvp = new ReferenceVisitorProxy(visitor);
				AsSciElement.VisitReferences(rvp.ReferenceVisitor, inDeclarationsOnly);
			}

			void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
			{
				ReferenceVisitorProxy rvp = new ReferenceVisitorProxy(visitor);
				AsSciElement.VisitReferences(rvp.ReferenceVisitor, (SciElement)referencedElement);
			}

			void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
			{
				ReferenceVisitorProxy rvp = new ReferenceVisitorProxy(visitor);
				AsSciElement.VisitReferences(rvp.ReferenceVisitor);
			}

			int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly)
			{
				return null;
			}

			bool com.elrevia.tg.sci.SciElement.canChangeName()
			{
				return false;
			}

			object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor)
			{
				return null;
			}

			bool com.elrevia.tg.sci.SciElement.isPersistent()
			{
				return AsSciElement.IsPersistent;
			}
			#endregion
			#region SciObject Members
			private SciObject AsSciObject
			{
				get { return this; }
			}

			bool com.elrevia.tg.sci.SciObject.isReadOnly()
			{
				return AsSciObject.ReadOnly;
			}

			com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
			{
				return (com.elrevia.tg.sci.SciProject)AsSciObject.Project;
			}

			com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
			{
				return (com.elrevia.tg.sci.SciFile)AsSciObject.ContainingFile;
			}

			object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
			{
				return AsSciObject.UserData[key];
			}

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
			{
				return (com.elrevia.tg.sci.SciObject)AsSciObject.Replace((SciObject)newObject);
			}

			com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
			{
				return (com.elrevia.tg.sci.SciScope)AsSciObject.ContainingScope;
			}

			bool com.elrevia.tg.sci.SciObject.canDelete()
			{
				return AsSciObject.CanDelete();
			}

			void com.elrevia.tg.sci.SciObject.delete()
			{
				AsSciObject.Delete();
			}

			void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value)
			{
				AsSciObject.UserData[key] = value;
			}

			bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject)
			{
				return AsSciObject.CanReplace((SciObject)newObject);
			}

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
			{
				return (com.elrevia.tg.sci.SciObject)AsSciObject.Copy();
			}

			bool com.elrevia.tg.sci.SciObject.canCut()
			{
				return AsSciObject.CanCut();
			}

			com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
			{
				// The .NET positions are wrapped in a new JTextPositions on each call.
				return new JTextPositions(AsSciObject.Positions);
			}

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
			{
				return (com.elrevia.tg.sci.SciObject)AsSciObject.Cut();
			}

			string com.elrevia.tg.sci.SciObject.getText()
			{
				return AsSciObject.GetText();
			}

			string com.elrevia.tg.sci.SciObject.getLanguage()
			{
				return AsSciObject.Language;
			}

			#endregion
		}

		#endregion

		#region Proxy members
		/// <summary>
		/// Typed views of this object, so the com.elrevia.tg.sci forwarders below call the explicit
		/// .NET implementations rather than themselves.
		/// </summary>
		private SciClass AsSciClass
		{
			get { return this; }
		}

		private SciScope AsSciScope
		{
			get { return this; }
		}

		private SciContainer AsSciContainer
		{
			get { return this; }
		}

		private SciDelegate AsSciDelegate
		{
			get { return this; }
		}

		private SciTemplate AsSciTemplate
		{
			get { return this; }
		}

		private SciTemplateEx AsSciTemplateEx
		{
			get { return this; }
		}

		com.elrevia.tg.sci.SciTemplateInstantiation com.elrevia.tg.sci.SciTemplateEx.getInstantiation(com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciElement[] parameters)
		{
			// Each array element is cast to the .NET interface, and an element that does not also
			// implement it throws InvalidCastException. The cast to IEnumerable<SciElement> names
			// the element-based overload explicitly.
			SciElement[] elements = Array.ConvertAll<com.elrevia.tg.sci.SciElement, SciElement>(parameters, el => (SciElement)el);
			return (com.elrevia.tg.sci.SciTemplateInstantiation)AsSciTemplateEx.getInstantiation((SciElement)owner, (IEnumerable<SciElement>)elements);
		}

		com.elrevia.tg.sci.SciTemplateInstantiation com.elrevia.tg.sci.SciTemplateEx.getInstantiation(com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciType[] parameters)
		{
			// Same conversion for type arguments, which then go to the overload that takes types
			// directly.
			SciType[] types = Array.ConvertAll<com.elrevia.tg.sci.SciType, SciType>(parameters, t => (SciType)t);
			return (com.elrevia.tg.sci.SciTemplateInstantiation)AsSciTemplateEx.getInstantiation((SciElement)owner, (IEnumerable<SciType>)types);
		}

		int com.elrevia.tg.sci.SciTemplate.getTemplateKind()
		{
			return (int)AsSciTemplate.TemplateKind;
		}

		com.elrevia.tg.sci.SciTemplateParameterList com.elrevia.tg.sci.SciTemplate.getTemplateParameterList()
		{
			return (com.elrevia.tg.sci.SciTemplateParameterList)AsSciTemplate.TemplateParameterList;
		}

		com.elrevia.tg.sci.SciTemplateConstraintsList com.elrevia.tg.sci.SciTemplate.getConstraintsList()
		{
			return (com.elrevia.tg.sci.SciTemplateConstraintsList)AsSciTemplate.Constraints;
		}

		/// <summary>
		/// Enumerations are passed through adapters that present the .NET sequences in the
		/// com.elrevia.tg.sci enumeration forms. attributes() maps to Fields.
		/// </summary>
		com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciClass.inheritances()
		{
			return new JSciEnum.SciInheritanceEnumerationAdapter(AsSciClass.Inheritances);
		}

		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciClass.getContainingNamespace()
		{
			return (com.elrevia.tg.sci.SciNamespace)AsSciClass.ContainingNamespace;
		}

		com.elrevia.tg.sci.enums.SciAttributeEnumeration com.elrevia.tg.sci.SciClass.attributes()
		{
			return new JSciEnum.SciAttributeEnumerationAdapter(AsSciClass.Fields);
		}

		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getImplementsList()
		{
			return (com.elrevia.tg.sci.SciInheritanceList)AsSciClass.ImplementsList;
		}

		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getExtendsList()
		{
			return (com.elrevia.tg.sci.SciInheritanceList)AsSciClass.ExtendsList;
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciClass.getContainingClass()
		{
			return (com.elrevia.tg.sci.SciClass)AsSciClass.ContainingClass;
		}

		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciClass.innerClasses()
		{
			return new JSciEnum.SciClassEnumerationAdapter(AsSciClass.Classes);
		}

		com.elrevia.tg.sci.enums.SciOperationEnumeration com.elrevia.tg.sci.SciClass.operations()
		{
			return new JSciEnum.SciOperationEnumerationAdapter(AsSciClass.Methods);
		}

		com.elrevia.tg.sci.enums.SciMemberEnumeration com.elrevia.tg.sci.SciClass.members()
		{
			return new JSciEnum.SciMemberEnumerationAdapter(AsSciClass.Members);
		}

		bool com.elrevia.tg.sci.SciScope.isDeleted()
		{
			return AsSciScope.IsDeleted;
		}

		com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements()
		{
			return new JSciEnum.SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			// Wraps the visitor as the element-level forwarders do, then uses the filtered
			// VisitReferences overload above.
			ReferenceVisitorProxy rvp = new ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(rvp.ReferenceVisitor, (SciElement)referencedElement);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			ReferenceVisitorProxy rvp = new ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(rvp.ReferenceVisitor);
		}

		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor, int statementKind)
		{
			// nothing
		}

		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor)
		{
			// nothing
		}

		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
		{
			// nothing
		}

		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
		{
			// nothing
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)@object, (SciObject)anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((SciObject)@object, (SciObject)anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}

		com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciDelegate.getParameterList()
		{
			return (com.elrevia.tg.sci.SciParameterList)AsSciDelegate.ParameterList;
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciDelegate.getReturnType()
		{
			return (com.elrevia.tg.sci.SciType)AsSciDelegate.ReturnType;
		}

		/// <summary>
		/// A delegate always counts as one part.
		/// </summary>
		public bool IsSingleParted
		{
			get { return true; }
		}

		public List<SciClassPart> Parts
		{
			get { throw new Exception("Class is single parted"); }
		}

		public com.elrevia.tg.sci.enums.SciClassPartEnumeration getParts()
		{
			return new JSciEnum.SciClassPartEnumeration((IEnumerable)AsSciClass.Parts);
		}

		public bool isSingleParted()
		{
			return AsSciClass.IsSingleParted;
		}
		#endregion

		/// <summary>
		/// Fixed-empty inheritance list. Its text reads as null, text changes are refused, nothing
		/// can be pasted and no inheritances are listed. The com.elrevia.tg.sci members forward to
		/// these .NET implementations.
		/// </summary>
		private class SourceInheritanceList : SciInheritanceList, SciContainer, com.elrevia.tg.sci.SciInheritanceList, com.elrevia.tg.sci.SciContainer
		{
			#region SciInheritanceList Members

			internal SourceInheritanceList()
			{
				// nothing
			}

			IEnumerable SciInheritanceList.Inheritences
			{
				get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
			}

			string SciInheritanceList.Text
			{
				get
				{
					return null;
				}
				set
				{
				}
			}

			bool SciInheritanceList.CanSetText(string text)
			{
				return false;
			}

			#endregion

			bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
			{
				return false;
			}

			SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
			{
				return null;
			}

			IEnumerable SciContainer.Objects
			{
				get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
			}
			#region SciInheritanceList_proxy
			private SciInheritanceList AsSciInheritanceList
			{
				get { return this; }
			}

			private SciContainer AsSciContainer
			{
				get { return this; }
			}

			com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciInheritanceList.inheritances()
			{
				return new JSciEnum.SciInheritanceEnumerationAdapter(AsSciInheritanceList.Inheritences);

			}

			string com.elrevia.tg.sci.SciInheritanceList.getText()
			{
				return AsSciInheritanceList.Text;
			}

			void com.elrevia.tg.sci.SciInheritanceList.setText(string text)
			{
				AsSciInheritanceList.Text = text;
			}

			bool com.elrevia.tg.sci.SciInheritanceList.canSetText(string text)
			{
				return AsSciInheritanceList.CanSetText(text);
			}

			#endregion
			#region SciContainer_proxy

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
			{
				return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)@object, (SciObject)anchor, before);
			}

			bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
			{
				return AsSciContainer.CanPaste((SciObject)@object, (SciObject)anchor, before);
			}

			com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
			{
				return new JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
			}
			#endregion
		}

		/// <summary>
		/// Ties the shared parameter-list logic to this delegate's live parameter collection, its
		/// file and the delegate as owner. SignatureComparisionNeeded returns false here, and
		/// CompliteSig returns null.
		/// </summary>
		protected class SourceParameterList : SourceAbstractParameterList
		{
			public SourceParameterList(SourceDelegate delegate_)
			{
				this.delegate_ = delegate_;
			}

			private readonly SourceDelegate delegate_;

			protected override Parameters Parameters
			{
				get { return this.delegate_.parameters; }
			}

			protected override SourceFile File
			{
				get { return this.delegate_.file; }
			}

			protected override SourceElement Owner
			{
				get { return this.delegate_; }
			}

			protected override bool SignatureComparisionNeeded()
			{
				return false;
			}

			protected override string CompliteSig(string parametersSignature)
			{
				return null;
			}
		}
	}
}
