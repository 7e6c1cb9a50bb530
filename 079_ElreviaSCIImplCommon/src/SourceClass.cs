/*
 * Represents one logical class that may be declared across several source parts (SourceClassPart)
 * and presents those parts as a single element through the Elrevia.SCI interfaces, with the
 * com.elrevia.tg.sci members acting as adapters that cast and forward to them. Most reads take the
 * first part as representative (kind, modifiers, tags, generic parameter text, containing scope),
 * while edits such as renaming, property changes, template parameter text and constraint text are
 * applied to every part and then logged on the project's current change. Inheritances are built
 * lazily by merging per-part entries that point at the same element into one Inheritance object.
 * They are cached until a part is added or removed, or the class is marked deleted. Nested helper
 * types wrap the class to merge generic parameters, tags, constraints and properties across its
 * parts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Instantiations;
using Elrevia.SCI.Impl.Common.NonSource;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Common {

	/// <summary>
	/// Subclasses supply language-specific parsing of template parameter text and CloneTo, which
	/// produces an empty instance of the concrete type; Copy and Paste then attach parts to that
	/// instance through AddClassDeclaration.
	/// </summary>
	public abstract class SourceClass : VirtualElement, SciClass, SciScope, SciContainer, com.elrevia.tg.sci.SciClass, com.elrevia.tg.sci.SciScope, com.elrevia.tg.sci.SciContainer, Elrevia.SCI.Ext.SciTemplateEx, SciTemplate, com.elrevia.tg.sci.SciTemplateEx, com.elrevia.tg.sci.SciTemplate {
		/// <summary>
		/// Declarations merged into this class, in the order they were added. Index 0 acts as the
		/// primary part for kind, modifiers, tags, generic parameter text, containing scope and the
		/// default paste target, so many members index it directly.
		/// </summary>
		protected internal readonly List<SourceClassPart> classParts = new List<SourceClassPart>();
		/// <summary>
		/// Kind saved by RemoveClassDeclaration before a part is taken out, so that Kind can still
		/// answer after the element is deleted, when classParts may be empty.
		/// </summary>
		private SciElementKind oldkind;
		
		/// <summary>
		/// Lazily built caches of merged inheritances for the implements side (true) and the
		/// extends side (false). Null means not built yet or dropped, and GetInheritances rebuilds
		/// the list on its next read.
		/// </summary>
		private List<SciInheritance> inheritances_implement = null, inheritances_extend = null;

		public SourceClass(string name, VirtualElement parent, SourceProject project)
			: base(name, parent, project) {
		}
		
		/// <summary>
		/// Returns the parsed parameter nodes for the text, or null when it does not parse.
		/// GenericParameterList treats null as rejection and otherwise counts the nodes and reads
		/// their names.
		/// </summary>
		protected internal abstract System.Collections.IEnumerable ParseTemplateParametersText(string value);
		
		
		/// <summary>
		/// Creates an instance of the concrete class under parent p (Copy passes null) with no
		/// parts attached; callers add the parts afterwards.
		/// </summary>
		protected abstract SourceClass CloneTo(VirtualElement p, SourceProject project);
		
		/// <summary>
		/// The part is pointed back at this class before it is stored. The inheritance caches are
		/// then dropped because the new part can bring its own base types.
		/// </summary>
		internal void AddClassDeclaration(SourceClassPart cp) {
			cp.SetCorrespondingClass(this);
			this.classParts.Add(cp);
			DropInheritances();
		}

		internal void RemoveClassDeclaration(SourceClassPart cp) {
			// Kind reads classParts[0], so it has to be captured before the removal; once the last
			// part is gone, only oldkind can answer.
			this.oldkind = Kind;
			this.classParts.Remove(cp);
			// With no parts left, the class no longer exists in source. It is logged as deleted
			// and detached from its parent's child list.
			if (this.classParts.Count == 0) {
				this.project.CurrentProjectChange.FixDeleted(this);
				this.parent.ChildVirtualElements.Remove(this);
			}
			DropInheritances();
		}

		/// <summary>
		/// Children are built lazily, the first time the base list is null. Each part registers its
		/// nested classes and contributes its members, and every collected member's signature is
		/// refreshed afterwards.
		/// </summary>
		internal override IList ChildVirtualElements {
			get {
				if (base.ChildVirtualElements == null) {
					InitializeChildContainer();
					
					ArrayList members = new ArrayList();
					foreach (SourceClassPart part in classParts) {
						part.AddClassCorrespondingClassesTo(this);
						part.AddMembersTo(members);
					}
					
					
					// The signature refresh runs in a second pass, after members from every part
					// have been collected.
					foreach (SourceMember member in members) {
						member.UpdateSig();
					}
				}
				return base.ChildVirtualElements;
			}
		}

		/// <summary>
		/// Besides the base marking, the cached Inheritance objects are marked deleted and
		/// released.
		/// </summary>
		public override void MarkDeleted() {
			base.MarkDeleted();
			DropInheritances();
		}

		/// <summary>
		/// Builds a new list on each call, so changes to the returned list do not reach classParts.
		/// </summary>
		public List<SciClassPart> Parts {
			get {
				List<SciClassPart> parts = new List<SciClassPart>();
				foreach(SciClassPart part in this.classParts) {
					parts.Add(part);
				}
				return parts;
			}
		}

		/// <summary>
		/// Uses the scope of the first part.
		/// </summary>
		protected override SciScope GetContainingScope() {
			return this.classParts[0].ContainingScope;
		}

		/// <summary>
		/// Strips the arity suffix kept in the internal name: "List&lt;2&gt;" gives "List". A
		/// '&lt;' at index 0 is not treated as a suffix, because the index must be greater than
		/// zero.
		/// </summary>
		protected override string GetName() {
			int index = name.IndexOf('<');
			if(index > 0) {
				return name.Substring(0, index);
			}
			return name;
		}

		/// <summary>
		/// Builds an instantiation directly from the given type arguments.
		/// </summary>
		SciTemplateInstantiation Elrevia.SCI.Ext.SciTemplateEx.getInstantiation(SciElement owner, IEnumerable<SciType> parameters) {
			return new ClassInstantiation(owner, (SciTemplate)this, parameters);
		}

		/// <summary>
		/// Wraps each element as a TypeOnRE and builds the instantiation. Only then is each
		/// wrapper's owner set, because the instantiation has to exist before it can own the
		/// wrappers.
		/// </summary>
		SciTemplateInstantiation Elrevia.SCI.Ext.SciTemplateEx.getInstantiation(SciElement owner, IEnumerable<SciElement> elements) {
			IList parameters = new ArrayList();
			foreach (SciElement element in elements) {
				TypeOnRE type = new TypeOnRE(element);
				parameters.Add(type);
			}
			ClassInstantiation result = new ClassInstantiation(owner, this, parameters);
			foreach (TypeOnRE type in parameters) {
				type.SetOwner(result);
			}
			return result;
		}

		/// <summary>
		/// A move is a cut followed by a paste, bracketed by the reference updater. BeforeMove runs
		/// while the class is still in place; AfterMove receives the pasted copy, which is also
		/// what the caller gets back.
		/// </summary>
		protected override SciElement doMoveTo(SciContainer to) {
			OnMoveReferenceUpdater updater = new OnMoveReferenceUpdater(this);
			updater.BeforeMove();
			SciObject cut = Cut();
			SciElement pasted = (SciElement)to.Paste(cut, null, true);
			updater.AfterMove(pasted);
			return pasted;
		}

		
		
		/// <summary>
		/// The default returns null, which TemplateParametersConstraintsList.CanSetText reads as
		/// rejection. Subclasses override this to accept constraint text.
		/// </summary>
		protected internal virtual INode ParseTemplateParametersConstraintsText(string value) {
			return null;
		}

		/// <summary>
		/// ChangeName keeps the arity suffix. If the new base name reproduces the current internal
		/// name, the rename is a no-op and is allowed without the base checks.
		/// </summary>
		protected override bool CanSetName(string newName) {
			if (ChangeName(newName, this.name).Equals(this.name))
				return true;

			return base.CanSetName(newName);
		}

		/// <summary>
		/// Order matters: references are collected under the old name, then parts and the internal
		/// name change, the rename is logged with the old qualified name, references are rewritten,
		/// and finally matching files are renamed.
		/// </summary>
		protected override void SetName(string newName) {
			if (ChangeName(newName, this.name).Equals(this.name))
				return;
			// Old name in file-name form, with angle brackets replaced by underscores; for example
			// "Map<2>" becomes "Map_2_". TryRenameFiles compares file names against this value.
			string namebackup = this.name.Replace("<", "_").Replace(">", "_");
			// Read before anything changes so that FixRename can record the previous qualified
			// name.
			string qualifiedName = GetQualifiedName();
			// Reference updating follows the project policy. When renaming is disabled, only the
			// declarations, the internal name and the files change.
			bool doupdaterefs = !project.getSciPolicy().RenameDisabled;
			
			// cache old name instances before change name for save need instance for update refs
			ReferenceRenamer updater = null;
			// References are gathered before any text changes, and those that are elements are
			// cached under their old names.
			if (doupdaterefs) {
				updater = new ReferenceRenamer(this);
				foreach (SciReference reference in updater.References) {
					if (reference is SciElement) {
						this.project.CurrentProjectChange.AddToOldNameCache((SciElement)reference);
					}
				}
			}

			// Parts receive the name in the language's verbatim form, while this.name keeps the
			// plain name plus the arity suffix.
			string newVerbatim = project.Helper.LanguageType.ToVerbatimForm(newName);
			foreach (SourceClassPart part in classParts) {
				part.SetName(newVerbatim);
			}

			this.name = ChangeName(newName, this.name);
			if(this.project != null) {
				this.project.CurrentProjectChange.FixRename(this, qualifiedName);
			}

			// Reference rewriting runs only after the declarations and the internal name have been
			// updated.
			if (doupdaterefs) {
				updater.Do();
			}
			
			// Runs last, after this.name has been updated, because TryRenameFiles builds the new
			// file name from it.
			TryRenameFiles(namebackup, null);
		}

		/// <summary>
		/// If name of fragment same as file name, renames files
		/// </summary>
		private void TryRenameFiles(String oldName, String newName) {
			// Only files whose base name equals the old file-form name are renamed, and the new
			// value is built from this.name in the same form. For example, a part in "Map_2_.cs"
			// becomes "Dict_2_" after a rename to "Dict<2>".
			foreach(SciClassPart part in this.classParts) {
				String filename = part.ContainingFile.Name;
				String fname = System.IO.Path.GetFileNameWithoutExtension(filename);
				if(fname == oldName) {
					part.ContainingFile.Name = this.name.Replace("<", "_").Replace(">", "_");
				}
			}
		}

		/// <summary>
		/// Rebuilds the internal name from the base name and the new count: "List&lt;1&gt;" with
		/// count 2 becomes "List&lt;2&gt;", and a count of 0 drops the suffix, leaving "List".
		/// </summary>
		internal void ChangeParamCount(int count) {
			StringBuilder sb = new StringBuilder();
			int index = name.IndexOf('<');
			if (index > 0) {
				sb.Append(name.Substring(0, index));
			}
			else {
				sb.Append(name);
			}
			if (count > 0) {
				sb.Append("<").Append(count).Append(">");
			}
			this.name = sb.ToString();
		}

		/// <summary>
		/// Replaces the base name while keeping the old arity suffix: the new name "Dict" on the
		/// old name "Map&lt;2&gt;" gives "Dict&lt;2&gt;". With no suffix, the new name is returned
		/// unchanged.
		/// </summary>
		private static String ChangeName(String newName, String oldName) {
			int index = oldName.IndexOf('<');
			if (index > 0) {
				String tail = oldName.Substring(index);
				oldName = newName + tail;
			}
			else {
				oldName = newName;
			}
			return oldName;
		}

		
		protected override bool CanDelete() {
			return true;
		}

		/// <summary>
		/// Returns a view that merges the tags of all parts.
		/// </summary>
		protected override SciTagList GetTagList() {
			return new TagList(this);
		}
		
		/// <summary>
		/// Reports references in a fixed order: implements inheritances, extends inheritances,
		/// references from virtual children, and references from each part's declaration elements.
		/// Unless inDeclarationsOnly is set, it then reports class-kind constraint items and, for
		/// every attribute on each part, the attribute class reference and the references inside
		/// its argument expressions.
		/// </summary>
		internal override void Visit(SciReferenceVisitor visitor, bool inDeclarationsOnly) {
			//references to base classes and interfaces
			foreach (SciInheritance inheritance in GetInheritances(true)) {
				visitor(inheritance);
			}
			foreach (SciInheritance inheritance in GetInheritances(false)) {
				visitor(inheritance);
			}
			//references from virtual elements
			foreach (VirtualElement element in ChildVirtualElements) {
				element.Visit(visitor, inDeclarationsOnly);
			}
			//references from elements of declaration
			ArrayList parts = new ArrayList();
			foreach (SourceClassPart part in classParts) {
				part.AddElementsTo(parts);
			}
			foreach (SourceElement element in parts) {
				element.Visit(visitor, inDeclarationsOnly);
			}
			//constraints
			if (!inDeclarationsOnly) {
				// Only constraint items of kind CLASS are reported, and they are cast to
				// SciReference for the visitor.
				foreach (SciTemplateParameterConstraint constraint in GetConstraintsList().Constraints) {
					foreach (SciTemplateConstraintItem item in constraint.ConstraintItems) {
						if (item.Kind == SciTemplateConstraintItemKind.CLASS) {
							visitor((SciReference)item);
						}
					}
				}
				SciLanguageHelper helper = AsSciClass.Project.GetLanguageHelper();
				foreach (SourceClassPart part in classParts) {
					// Each part's attribute sections form a chain: the helper is asked first with
					// the part and then with the previous section, until it returns null.
					SciAttributeSection section = helper.GetAttributeSection(part, true);

					while (section != null) {
						foreach (SciClrAttribute attribute in section.Attributes) {
							visitor(attribute.AttributeClassRef);
							SciExpressionList list = attribute.ArgumentList;
							if (list != null) {
								foreach (SciExpression se in list.Expressions) {
									se.VisitReferences(visitor);
								}
							}
						}
						section = helper.GetAttributeSection(section, true);
					}
				}
			}
		}

		/// <summary>
		/// Creates a new view on each call, so it reflects the current parts.
		/// </summary>
		private SciTemplateParameterConstraintsList GetConstraintsList() {
			return new TemplateParametersConstraintsList(this);
		}

		public override SciProperties GetProperties() {
			return new Properties(this);
		}
		
		/// <summary>
		/// Renames this class to a name that does not collide inside the target container.
		/// </summary>
		protected internal virtual void resolveColision(SciContainer container) {
			SetName(GuessNameAfterPaste(container));
		}
		
		/// <summary>
		/// The clone has no parent. Each part is copied and attached through AddClassDeclaration,
		/// which links the copy to the clone and resets its inheritance caches.
		/// </summary>
		protected override SciObject Copy() {
			SourceClass result = CloneTo(null, this.project);
			foreach(SourceClassPart classPart in this.classParts) {
				SourceClassPart newpart = (SourceClassPart)classPart.Copy();
				result.AddClassDeclaration(newpart);
			}
			return result;
		}

		/// <summary>
		/// Copy must run first, because Delete removes the parts that Copy reads.
		/// </summary>
		protected override SciObject Cut() {
			SciObject result = Copy();
			Delete();
			return result;
		}

		/// <summary>
		/// Iterates over a copy of the list, so the loop is unaffected if deleting a part changes
		/// classParts.
		/// </summary>
		protected override void Delete() {
			foreach(SourceClassPart cp in new ArrayList(this.classParts)) {
				cp.Delete();
			}
			this.parent.RemoveChild(this);
			this.project.CurrentProjectChange.FixDeleted(this);
		}
		
		/// <summary>
		/// A deleted class answers from oldkind; otherwise the first part answers, which the
		/// existing comment requires to match every other part.
		/// </summary>
		protected internal override SciElementKind Kind {
			get {
				if(isDeleted) {
					return this.oldkind;
				}
				//all classparts kind MUST be the same!
				return classParts[0].kind;
			}
		}
		
		/// <summary>
		/// A class spread over several parts has no single file, so this throws instead of picking
		/// one.
		/// </summary>
		protected override SciFile GetContainingFile() {
			if(classParts.Count == 1) {
				return classParts[0].file;
			}
			throw new Exception("Could not return containing file because there are several parts");
		}
		
		/// <summary>
		/// Starts from the base name without arity and applies NextAutomaticName until SourceUtil
		/// accepts the name as safe in the container; the loop has no bound of its own.
		/// </summary>
		public string GuessNameAfterPaste(SciContainer container) {
			string result = this.GetName();
			for(; !SourceUtil.IsSafeClassName(result, this, container, this.project.NameComparator);
				result = SourceUtil.NextAutomaticName(result)) {
			}
			return result;
		}

		/// <summary>
		/// A single-part class reports its part's positions; a multi-part class falls back to the
		/// base implementation.
		/// </summary>
		protected override SciTextPositions GetTextPositions() {
			if(classParts.Count == 1) {
				return classParts[0].GetPositions();
			}
			return base.GetTextPositions();
		}

		/// <summary>
		/// Accepts an inheritance whose target is an interface or a non-final class. A null target
		/// passes the kind check. Any read-only part file blocks the paste, because
		/// PasteInheritance writes into every part.
		/// </summary>
		protected virtual bool CanPasteInheritance(SciObject obj, SciObject anchor,
		                                           bool before, bool isImplements) {
			SciInheritance sciinher = (SciInheritance)obj;
			SciElement element = sciinher.ReferencedElement;
			if (element != null) {
				switch (element.Kind) {
					case SciElementKind.Interface:
						break;
					case SciElementKind.Class:
						if (element.SciProperties[SciProperty.Final])
							return false;
						break;
					default:
						return false;
				}
			}
			foreach (SourceClassPart part in classParts) {
				if (part.file.IsReadonly)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Runs in two stages. The switch on this class's kind rejects members that the kind cannot
		/// hold, and any kind not listed accepts everything at once. Otherwise the element must be
		/// a type, method, field or annotation field, or a constructor when the class has none yet.
		/// </summary>
		protected virtual bool CanPaste(SciObject obj, SciObject anchor, bool before) {
			SciElement elem = (SciElement)obj;

			switch (Kind) {
				case SciElementKind.ANNOTATION_TYPE:
				{
					//==================
					#region Annotation
					if (elem.Kind == SciElementKind.ANNOTATION_FIELD) {
						// An annotation type holds at most one annotation field and no
						// constructor.
						foreach (SciElement obj1 in GetAllObject()) {
							if (obj1.Kind == SciElementKind.ANNOTATION_FIELD)
								return false;
						}
					}
					else if (elem.Kind == SciElementKind.Constructor)
						return false;
					break;
					#endregion
				}
				case SciElementKind.Class:
					break;
				case SciElementKind.Enum:
				{
					//==================
					#region Enum
					if (elem.Kind == SciElementKind.Constructor)
						return false;
					break;
					#endregion
				}
				case SciElementKind.Interface:
				{
					//==================
					#region Interface
					switch (elem.Kind) {
						// Interfaces accept only nested types, methods and fields; anything else
						// is rejected here.
						case SciElementKind.Class:
						case SciElementKind.Interface:
						case SciElementKind.Struct:
						case SciElementKind.Enum:
						case SciElementKind.Method:
						case SciElementKind.Field:
						case SciElementKind.TEMPLATE_CLASS:
						case SciElementKind.TEMPLATE_INTERFACE:
						case SciElementKind.TEMPLATE_STRUCTURE:
						case SciElementKind.TEMPLATE_ENUM:
							break;
						default:
							return false;
					}
					break;
					#endregion
				}
				// Structs accept only fields.
				case SciElementKind.Struct:
				{
					//==================
					#region Structure
					if (elem.Kind != SciElementKind.Field)
						return false;
					break;
					#endregion
				}
				default:
					return true;
			}

			switch (elem.Kind) {
				case SciElementKind.Class:
				case SciElementKind.Interface:
				case SciElementKind.Struct:
				case SciElementKind.Enum:
				case SciElementKind.ANNOTATION_TYPE:
				case SciElementKind.Method:
				case SciElementKind.Field:
				case SciElementKind.TEMPLATE_CLASS:
				case SciElementKind.TEMPLATE_INTERFACE:
				case SciElementKind.TEMPLATE_STRUCTURE:
				case SciElementKind.TEMPLATE_ENUM:
				case SciElementKind.ANNOTATION_FIELD:
					break;
				// At most one constructor: any existing constructor among the declared objects
				// blocks the paste.
				case SciElementKind.Constructor:
					foreach (SciElement obj1 in GetAllObject()) {
						if (obj1.Kind == SciElementKind.Constructor)
							return false;
					}
					break;
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Virtual children come first, followed by each part's declaration elements. Reading
		/// ChildVirtualElements can trigger its lazy build. This list backs Objects,
		/// DeclaredElements and the Members, Fields, Methods and Classes filters.
		/// </summary>
		protected IEnumerable GetAllObject() {
			ArrayList list = new ArrayList(ChildVirtualElements);
			foreach (SourceClassPart classPart in classParts)
				classPart.AddElementsTo(list);
			return list;
		}

		/// <summary>
		/// Walks up the parent chain, past any enclosing classes, to the first namespace, and
		/// returns null if the root is reached first.
		/// </summary>
		private SciNamespace ContainingNamespace {
			get {
				VirtualElement elem = this;
				do{
					elem = elem.parent;
					if (elem == null)
						return null;
				}while(!(elem is SciNamespace));
				return (SciNamespace)elem;
			}
		}
		
		public IEnumerable GetDeclaredElements() {
			return GetAllObject();
		}
		
		/// <summary>
		/// Returns null when the parent is not a class, as for a class directly inside a namespace.
		/// </summary>
		public SciClass GetContainingClass() {
			return parent as SciClass;
		}

		/// <summary>
		/// Removes the merged inheritance from the caches first, then deletes each underlying part,
		/// then logs the deletion.
		/// </summary>
		protected virtual void DeleteInheritance(Inheritance si) {
			InheritanceDeleted(si);
			foreach (SciInheritance part in si.parts)
				part.Delete();
			project.CurrentProjectChange.FixDeleted(si);
		}

		/// <summary>
		/// Pasting writes one new inheritance into every part, using the first part of the source
		/// Inheritance as the template, and merges the results into a single Inheritance. It is
		/// appended to the matching cache only if that cache exists; otherwise the next read
		/// rebuilds the cache from the parts.
		/// </summary>
		protected virtual SciInheritance PasteInheritance(SciObject obj, SciObject anchor,
		                                                  bool before, bool isImplements) {
			Inheritance result = new Inheritance(this);
			SciInheritance source = ((Inheritance)obj).parts[0];
			foreach (SourceClassPart part in classParts) {
				SciInheritance newPart = part.PasteInheritance(source, anchor, before, isImplements);
				result.AddPart(newPart);
			}
			if (isImplements) {
				if (inheritances_implement != null)
					inheritances_implement.Add(result);
			}
			else {
				if (inheritances_extend != null)
					inheritances_extend.Add(result);
			}
			return result;
		}

		/// <summary>
		/// Groups per-part inheritances by referenced element, so a base listed in two partial
		/// declarations yields one Inheritance with two parts. An entry is kept when isExtends
		/// differs from isImplements, so the implements side takes entries that isExtends rejects.
		/// Entries whose target does not resolve (null) are never merged; each gets its own
		/// Inheritance.
		/// </summary>
		private List<SciInheritance> createInheritances(bool isImplements) {
			List<SciInheritance> inheritances = new List<SciInheritance>();
			Dictionary<SciElement, Inheritance> parted = new Dictionary<SciElement, Inheritance>();
			foreach (SourceClassPart part in classParts) {
				foreach (SourceInheritance partInheritance in part.inheritances) {
					if (project.Helper.Identification.isExtends(partInheritance, 
					                                            this.Kind) != isImplements) {
						SciElement referenced = partInheritance.GetReferencedElement();
						if (referenced != null) {
							Inheritance inheritance;
							if (!parted.TryGetValue(referenced, out inheritance)) {
								inheritance = new Inheritance(this);
								parted.Add(referenced, inheritance);
								if (referenced.Kind == SciElementKind.Class){
									inheritances.Add(inheritance);
								}else{
									inheritances.Add(inheritance);
								}
							}
							inheritance.AddPart(partInheritance);
						}
						else {
							Inheritance inheritance = new Inheritance(this);
							inheritance.AddPart(partInheritance);
							inheritances.Add(inheritance);
						}
					}
				}
			}
			return inheritances;
		}

		/// <summary>
		/// Returns the live cached list and builds it on first use. Later changes from
		/// PasteInheritance and InheritanceDeleted are therefore visible to anyone holding the
		/// list.
		/// </summary>
		protected List<SciInheritance> GetInheritances(bool isImplements) {
			if (isImplements) {
				if (inheritances_implement == null)
					inheritances_implement = createInheritances(isImplements);
				return inheritances_implement;
			}
			else {
				if (inheritances_extend == null)
					inheritances_extend = createInheritances(isImplements);
				return inheritances_extend;
			}
		}

		/// <summary>
		/// Marks each cached Inheritance as deleted, so holders of an old object see Deleted as
		/// true, then clears both caches so they are rebuilt lazily.
		/// </summary>
		internal void DropInheritances() {
			if (inheritances_implement != null) {
				foreach (IStampable implementation in inheritances_implement) {
					implementation.MarkDeleted();
				}
				inheritances_implement = null;
			}
			if (inheritances_extend != null) {
				foreach (IStampable extention in inheritances_extend) {
					extention.MarkDeleted();
				}
				inheritances_extend = null;
			}
		}

		/// <summary>
		/// Removes the object from whichever cache holds it; caches that are not built are skipped.
		/// </summary>
		private void InheritanceDeleted(Inheritance inheritance){
			if (inheritances_implement != null)
				inheritances_implement.Remove(inheritance);
			if (inheritances_extend != null)
				inheritances_extend.Remove(inheritance);
		}


		SciNamespace SciClass.ContainingNamespace {
			get { return this.ContainingNamespace; }
		}

		SciClass SciClass.ContainingClass {
			get { return GetContainingClass(); }
		}

		/// <summary>
		/// Each of these views filters GetAllObject, so it covers virtual children as well as the
		/// elements of every part.
		/// </summary>
		IEnumerable SciClass.Members {
			get { return AlgUtil.Filter(this.GetAllObject(), Filters.MEMBER); }
		}

		IEnumerable SciClass.Fields {
			get { return AlgUtil.Filter(this.GetAllObject(), Filters.FIELD); }
		}

		IEnumerable SciClass.Methods {
			get { return AlgUtil.Filter(this.GetAllObject(), Filters.METHOD); }
		}

		IEnumerable SciClass.Classes{
			get { return AlgUtil.Filter(this.GetAllObject(), Filters.CLASS); }
		}

		/// <summary>
		/// Extends entries come first, followed by implements entries.
		/// </summary>
		IEnumerable SciClass.Inheritances {
			get {
				List<SciInheritance> inheritances = new List<SciInheritance>(GetInheritances(false));
				inheritances.AddRange(GetInheritances(true));
				return inheritances;
			}
		}

		SciInheritanceList SciClass.ImplementsList {
			get { return new SourceInheritanceList(this, true); }
		}

		SciInheritanceList SciClass.ExtendsList {
			get { return new SourceInheritanceList(this, false); }
		}

		/// <summary>
		/// Qualified name of the nearest enclosing namespace found by ContainingNamespace.
		/// </summary>
		string SciClass.Namespace {
			get {
				return ((SciElement)ContainingNamespace).QualifiedName;
			}
		}

		/// <summary>
		/// Reports false whatever the number of parts.
		/// </summary>
		public bool IsSingleParted {
			get { return false; }
		}
		
		IEnumerable SciScope.DeclaredElements {
			get { return GetDeclaredElements(); }
		}

		bool SciScope.IsDeleted { get { return this.isDeleted; } }

		void SciScope.VisitReferences(SciReferenceVisitor visitor){
			throw new Exception("The method or operation is not implemented.");
		}
		
		void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement) {
			throw new Exception("The method or operation is not implemented.");
		}
		
		void SciScope.VisitExpressions(SciExpressionVisitor visitor) {
			throw new Exception("The method or operation is not implemented.");
		}
		
		void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind) {
			throw new Exception("The method or operation is not implemented.");
		}
		
		void SciScope.VisitStatements(SciStatementVisitor visitor) {
			throw new Exception("The method or operation is not implemented.");
		}
		
		void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind) {
			throw new Exception("The method or operation is not implemented.");
		}

		IEnumerable SciContainer.Objects {
			get { return GetAllObject(); }
		}
		
		/// <summary>
		/// A whole class is copied, renamed so it does not clash here, and recreated as a child of
		/// this class, with each of its parts pasted through this class's first part. Any other
		/// object goes to the anchor's scope when an anchor is given, otherwise to the first part.
		/// </summary>
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {
			if (obj is SourceClass) {
				// Working on a copy means resolveColision renames the copy and leaves the source
				// class unchanged.
				obj = obj.Copy();
				((SourceClass)obj).resolveColision(this);
				// The pasted class is built with this class as its parent, and its parts are the
				// ones returned by the first part's Paste.
				SourceClass cls = ((SourceClass)obj).CloneTo(this, project);
				foreach (SourceClassPart cp in ((SourceClass)obj).classParts) {
					SourceClassPart cpn = (SourceClassPart)this.classParts[0].
						Paste(cp, anchor, before);
					cls.AddClassDeclaration(cpn);
				}
				project.CurrentProjectChange.FixAdded(cls);
				AddChild(cls);
				return cls;
			}
			if (anchor != null) {
				return ((SciContainer)anchor.ContainingScope).Paste(obj, anchor, before);
			}
			else {
				return this.classParts[0].Paste(obj, anchor, before);
			}
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
			return CanPaste(obj, anchor, before);
		}

		SciTemplateKind SciTemplate.TemplateKind {
			get { return SciTemplateKind.REGULAR; }
		}

		SciTemplateNonSpecializedParameterList SciTemplate.TemplateParameterList {
			get { return new GenericParameterList(this); }
		}

		SciTemplateParameterConstraintsList SciTemplate.Constraints {
			get { return GetConstraintsList(); }
		}

		/// <summary>
		/// Self-casts to the implemented interfaces, so that adapter methods can reach the explicit
		/// implementations.
		/// </summary>
		SciScope AsSciScope { get { return this; } }

		SciContainer AsSciContainer { get { return this; } }

		SciClass AsSciClass { get { return this; } }

		SciTemplate AsSciTemplate { get { return this; } }

		Elrevia.SCI.Ext.SciTemplateEx AsSciTemplateEx { get { return this; } }

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.SciTemplateInstantiation com.elrevia.tg.sci.SciTemplateEx.getInstantiation(com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciElement[] parameters) {
			// The adapter converts the array element by element and forwards to the matching
			// Elrevia.SCI overload, casting the result back.
			return (com.elrevia.tg.sci.SciTemplateInstantiation)AsSciTemplateEx.getInstantiation((SciElement)owner, Array.ConvertAll(parameters,  delegate(com.elrevia.tg.sci.SciElement el) { return (SciElement)el; }));
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.SciTemplateInstantiation com.elrevia.tg.sci.SciTemplateEx.getInstantiation(com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciType[] parameters) {
			return (com.elrevia.tg.sci.SciTemplateInstantiation)AsSciTemplateEx.getInstantiation((SciElement)owner, Array.ConvertAll(parameters, delegate(com.elrevia.tg.sci.SciType type) { return (SciType)type; }));
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciClass.inheritances() {
			return new Elrevia.SCI.Impl.JSciEnum.SciInheritanceEnumerationAdapter(AsSciClass.Inheritances);
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciClass.getContainingNamespace() {
			return (com.elrevia.tg.sci.SciNamespace)AsSciClass.ContainingNamespace;
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.enums.SciAttributeEnumeration com.elrevia.tg.sci.SciClass.attributes() {
			// The attributes enumeration is backed by the Fields view.
			return new Elrevia.SCI.Impl.JSciEnum.SciAttributeEnumerationAdapter(AsSciClass.Fields);
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getImplementsList() {
			return (com.elrevia.tg.sci.SciInheritanceList)AsSciClass.ImplementsList;
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getExtendsList() {
			return (com.elrevia.tg.sci.SciInheritanceList)AsSciClass.ExtendsList;
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciClass.getContainingClass() {
			return (com.elrevia.tg.sci.SciClass)AsSciClass.ContainingClass;
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciClass.innerClasses() {
			return new Elrevia.SCI.Impl.JSciEnum.SciClassEnumerationAdapter(AsSciClass.Classes);
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.enums.SciOperationEnumeration com.elrevia.tg.sci.SciClass.operations() {
			return new Elrevia.SCI.Impl.JSciEnum.SciOperationEnumerationAdapter(AsSciClass.Methods);
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.enums.SciMemberEnumeration com.elrevia.tg.sci.SciClass.members() {
			return new Elrevia.SCI.Impl.JSciEnum.SciMemberEnumerationAdapter(AsSciClass.Members);
		}

		//[ADAPTER METHOD]
		bool com.elrevia.tg.sci.SciClass.isSingleParted() {
			return AsSciClass.IsSingleParted;
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.enums.SciClassPartEnumeration com.elrevia.tg.sci.SciClass.getParts() {
			return new Elrevia.SCI.Impl.JSciEnum.SciClassPartEnumeration(AsSciClass.Parts);
		}

		//[ADAPTER METHOD]
		bool com.elrevia.tg.sci.SciScope.isDeleted() {
			return AsSciScope.IsDeleted;
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements() {
			return new Elrevia.SCI.Impl.JSciEnum.SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
		}

		//[ADAPTER METHOD]
		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement) {
			Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
		}

		//[ADAPTER METHOD]
		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor) {
			Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(proxy.ReferenceVisitor);
		}

		//[ADAPTER METHOD]
		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor, int statementKind) {
		}

		//[ADAPTER METHOD]
		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor) {
		}

		//[ADAPTER METHOD]
		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind) {
		}

		//[ADAPTER METHOD]
		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor) {
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)@object, (SciObject)anchor, before);
		}

		//[ADAPTER METHOD]
		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
			return AsSciContainer.CanPaste((SciObject)@object, (SciObject)anchor, before);
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects() {
			return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}

		//[ADAPTER METHOD]
		int com.elrevia.tg.sci.SciTemplate.getTemplateKind() {
			return (int)AsSciTemplate.TemplateKind;
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.SciTemplateParameterList com.elrevia.tg.sci.SciTemplate.getTemplateParameterList() {
			return (com.elrevia.tg.sci.SciTemplateParameterList)AsSciTemplate.TemplateParameterList;
		}

		//[ADAPTER METHOD]
		com.elrevia.tg.sci.SciTemplateConstraintsList com.elrevia.tg.sci.SciTemplate.getConstraintsList() {
			return (com.elrevia.tg.sci.SciTemplateConstraintsList)AsSciTemplate.Constraints;
		}

		/// <summary>
		/// Joins the names of the first part's generic parameters with commas and no spaces, for
		/// example "K,V".
		/// </summary>
		protected virtual string GetTemplateParametersText() {
			StringBuilder sb = new StringBuilder();
			foreach (SciTemplateNonSpecializedParameter param in classParts[0].genericParameters) {
				if (sb.Length != 0) {
					sb.Append(",");
				}
				sb.Append(((SciElement)param).Name);
			}
			return sb.ToString();
		}


		/// <summary>
		/// Presents the class's generic parameters merged across all parts; the text is read from
		/// the first part and written to every part.
		/// </summary>
		private class GenericParameterList :SourceAbstractGenericParameterList {
			private readonly SourceClass sourceClass;
			internal GenericParameterList(SourceClass sc) {
				sourceClass = sc;
			}

			protected override String GetText() {
				return sourceClass.GetTemplateParametersText();
			}

			/// <summary>
			/// Caches the class under its old name before anything changes and stops if the text
			/// does not parse. It then sets the arity from the node count, writes the text into
			/// every part and logs the change. For example, text that parses into two nodes turns
			/// "Map&lt;1&gt;" into "Map&lt;2&gt;".
			/// </summary>
			protected override void SetText(String value) {
				sourceClass.project.CurrentProjectChange.AddToOldNameCache(this.sourceClass);
				IEnumerable list = sourceClass.ParseTemplateParametersText(value);
				if (list == null)
					return;
				int count = AlgUtil.Count(list);
				sourceClass.ChangeParamCount(count);
				foreach (SourceClassPart part in sourceClass.classParts) {
					part.SetTemplateParametersText(value);
				}
				sourceClass.project.CurrentProjectChange.FixChanged(this.sourceClass);
			}

			/// <summary>
			/// Rejects text that does not parse, a node without a name, or a repeated name; two
			/// parameters both named T fail. The dictionary serves only as a set of names already
			/// seen.
			/// </summary>
			protected override bool CanSetText(String text) {
				IEnumerable list = sourceClass.ParseTemplateParametersText(text);
				if (list == null)
					return false;

				Dictionary<string, string> names = new Dictionary<string, string>();
				foreach (INode node in list) {
					String name = sourceClass.project.Helper.Characteristics.GetName(node);
					if (name == null || names.ContainsKey(name))
						return false;
					names.Add(name, name);
				}

				return true;
			}

			/// <summary>
			/// Pairs up the parts' parameter lists position by position, so the nth
			/// GenericParameter holds the nth parameter of every part. Iteration stops as soon as
			/// any part runs out, so the count follows the shortest list.
			/// </summary>
			protected override IEnumerable Parameters {
				get {
					List<IEnumerator> iters = new List<IEnumerator>();
					foreach (SourceClassPart part in this.sourceClass.classParts) {
						iters.Add(part.genericParameters.GetEnumerator());
					}

					while (true) {
						GenericParameter param = new GenericParameter(this.sourceClass);
						foreach (IEnumerator iter in iters) {
							if (iter.MoveNext())
								param.AddPart((SourceGenericParameter)iter.Current);
							else
								yield break;
						}
						
						yield return param;
					}
				}
			}
		}
		
		/// <summary>
		/// Implements-side or extends-side view of one class's inheritances. It accepts pastes but
		/// has no settable text.
		/// </summary>
		public class SourceInheritanceList : SciInheritanceList, SciContainer, com.elrevia.tg.sci.SciInheritanceList, com.elrevia.tg.sci.SciContainer {
			protected readonly SourceClass inheritor;
			protected readonly bool isImplements;
			
			public SourceInheritanceList(SourceClass inheritor, bool isImplements) {
				this.inheritor = inheritor;
				this.isImplements = isImplements;
			}
			
			/// <summary>
			/// Classes expose both sides, interfaces only the extends side and enums only the
			/// implements side. Structs, annotation types, test suites and every other kind return
			/// the shared empty enumerable.
			/// </summary>
			private IEnumerable Inheritances {
				get {
					switch (inheritor.Kind) {
						case SciElementKind.Class:
							return inheritor.GetInheritances(isImplements);
						case SciElementKind.Interface:
							return isImplements ? Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance : inheritor.GetInheritances(false);
						case SciElementKind.Enum:
							return isImplements ? inheritor.GetInheritances(true) : Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
						case SciElementKind.Struct:
						case SciElementKind.ANNOTATION_TYPE:
						case SciElementKind.TEST_SUITE:
							return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
					}
					return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
				}
			}
			
			IEnumerable SciInheritanceList.Inheritences {
				get { return Inheritances; }
			}

			/// <summary>
			/// Text is not supported: reads return null, writes are ignored and CanSetText is
			/// false.
			/// </summary>
			string SciInheritanceList.Text {
				get { return null; }
				set { }
			}

			bool SciInheritanceList.CanSetText(string text) {
				return false;
			}

			/// <summary>
			/// Both paste operations forward to the class with this list's side flag.
			/// </summary>
			bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
				return inheritor.CanPasteInheritance(obj, anchor, before, isImplements);
			}

			SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {
				return inheritor.PasteInheritance(obj, anchor, before, isImplements);
			}

			IEnumerable SciContainer.Objects {
				get { return Inheritances; }
			}

			private SciInheritanceList AsSciInheritanceList{ get{ return this; } }

			private SciContainer AsSciContainer{ get{ return this; } }

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciInheritanceList.inheritances() {
				return new Elrevia.SCI.Impl.JSciEnum.SciInheritanceEnumerationAdapter(AsSciInheritanceList.Inheritences);
			}

			//[ADAPTER METHOD]
			String com.elrevia.tg.sci.SciInheritanceList.getText() {
				return AsSciInheritanceList.Text;
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciInheritanceList.setText(String text) {
				AsSciInheritanceList.Text = text;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciInheritanceList.canSetText(String text) {
				return AsSciInheritanceList.CanSetText(text);
			}

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
				return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)@object,(SciObject)anchor,before);
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
				return AsSciContainer.CanPaste((SciObject)@object,(SciObject)anchor,before);
			}

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects() {
				return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
			}
		}


		/// <summary>
		/// One logical base-type reference merged from matching entries in several parts. Reads
		/// come from parts[0]; writes to the reference go to every part. The deleted flag and time
		/// stamp are held locally and changed through IStampable.
		/// </summary>
		public class Inheritance : SplitableObject<SciInheritance, SourceClass>, SciInheritance, IStampable, com.elrevia.tg.sci.SciInheritance {
			private bool isDeleted = false;
			private long timeStamp = 0;
			
			internal Inheritance(SourceClass cls) : base(cls) {
			}
			
			/// <summary>
			/// Returns the first merged part, which also supplies the name, target and
			/// implementation flag below.
			/// </summary>
			public SciInheritance GetPart1() {
				return parts[0];
			}

			public bool IsImplementation() {
				return parts[0].Implementation;
			}

			void IStampable.Stamp() {
				++this.timeStamp;
			}

			void IStampable.MarkDeleted() {
				this.isDeleted = true;
			}

			/// <summary>
			/// Delegates to the owning class, which updates its caches before deleting the parts.
			/// </summary>
			protected override void Delete() {
				owner.DeleteInheritance(this);
			}

		    protected override bool CanDelete()
		    {
		        return true;
		    }

            private string GetQualifiedName()
            {
                return ((SciElement) this.parts[0]).QualifiedName;
            }

            /// <summary>
            /// The copy is a new factory inheritance pointing at the same element; it belongs to no
            /// class until it is pasted somewhere.
            /// </summary>
            protected override SciObject Copy()
            {
                SciInheritance result = owner.project.GetFactory().NewInheritance();
                result.ReferencedElement = GetReferencedElement();
                return result;
            }

            private SciElement GetReferencedElement()
            {
                return parts[0].ReferencedElement;
            }

		    SciClass SciInheritance.Inheritor {
				get { return this.owner; }
			}

			bool SciInheritance.Implementation {
				get { return IsImplementation(); }
			}

			string SciElement.QualifiedName {
				get { return GetQualifiedName(); }
			}

			SciElementKind SciElement.Kind {
				get { return SciElementKind.Inheritance; }
			}

			string SciElement.Name {
				get { return "Unknown"; }
				set { throw new Exception("The method or operation is not implemented."); }
			}

			SciTagList SciElement.TagList {
				get { return new SourceTagListStub(); }
			}

			SciProperties SciElement.SciProperties {
				get { return new SourcePropertiesEmpty(); }
			}

			string SciElement.DeclarationText {
				get { throw new Exception("The method or operation is not implemented."); }
			}

			bool SciElement.Deleted { get { return isDeleted; } }

			long SciElement.TimeStamp { get { return timeStamp; } }

			void SciElement.VisitReferences(SciReferenceVisitor visitor) {
				throw new Exception("The method or operation is not implemented.");
			}
			
			void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {
				throw new Exception("The method or operation is not implemented.");
			}
			
			void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly) {
				throw new Exception("The method or operation is not implemented.");
			}
			
			bool SciElement.CanSetName(string name) {
				return false;
			}
			
			/// <summary>
			/// Checks a move by asking the target whether it would accept a copy of this
			/// inheritance.
			/// </summary>
			bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before) {
				SciObject copy = Copy();
				if(copy == null) {
					return false;
				}
				return targetContainer.CanPaste(copy, anchor, before);
			}
			
			/// <summary>
			/// The copy is pasted first and this inheritance is deleted afterwards; the pasted
			/// result is returned.
			/// </summary>
			SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before) {
				SciObject copy = Copy();
				SciElement result = (SciElement)targetContainer.Paste(copy, anchor, before);
				Delete();
				return result;
			}
			
			bool SciElement.IsPersistent { get { return true; } }
			
			SciElement SciReference.ReferencedElement {
				get { return GetReferencedElement(); }
			    // Captures the old qualified name before any change. Every part is set to the new
			    // target, and the change is logged as a rename under the old name.
			    set
			    {
			        string oldQualifiedName = GetQualifiedName();
			        // next `if` added due to unclear problem with old refactoring of instantiation and new ClassInstantiation
			        if (value.Kind != SciElementKind.TEMPLATE_INSTANTIATION)
			        {
                        // The cast requires any value that is not already an instantiation to be a
                        // SciClass.
                        value = InstantiationUtil.CreateDefaultInstantiation((SciClass) value, owner.project);
			        }

			        foreach (SciInheritance part in parts)
			            part.ReferencedElement = value;
			        owner.project.CurrentProjectChange.FixRename(this, oldQualifiedName);
			    }
			}

			/// <summary>
			/// Applies the same kind rule as CanPasteInheritance (interfaces, or classes that are
			/// not final), without the read-only check.
			/// </summary>
			bool SciReference.CanSetReferencedElement(SciElement element) {
				switch (element.Kind) {
					case SciElementKind.Class:
						if (element.SciProperties[SciProperty.Final])
							return false;
						return true;
					case SciElementKind.Interface:
						return true;
					default:
						return false;
				}
			}
			
			string SciReference.ReferenceText {
				get { return ""; }
				// Writes are passed on to every part.
				set {
					foreach ( SciInheritance part in parts) {
					    part.ReferenceText = value;
					}
				}
			}
			
			bool SciReference.CanSetReferenceText(string text) {
				return false;
			}
			
			SciObject SciReference.Owner {
				get { return this.owner; }
			}

			private SciInheritance AsSciInheritance { get { return this; } }

			private SciReference AsSciReference { get { return this; } }

			private SciElement AsSciElement { get { return this; } }

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.isDeleted() {
				// The adapters below cast integer codes to the enums and forward to the explicit
				// implementations.
				return AsSciElement.Deleted;
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value) {
				AsSciElement.SciProperties[(SciProperty)property] = value;
			}

			//[ADAPTER METHOD]
			string com.elrevia.tg.sci.SciElement.getName() {
				return AsSciElement.Name;
			}

			//[ADAPTER METHOD]
			long com.elrevia.tg.sci.SciElement.getTimeStamp() {
				return AsSciElement.TimeStamp;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property) {
				return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Writable((SciProperty)property);
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.hasProperty(int property) {
				return AsSciElement.SciProperties != null && AsSciElement.SciProperties[(SciProperty)property];
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciElement.setName(string name) {
				AsSciElement.Name = name;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.canSetName(string name) {
				return AsSciElement.CanSetName(name);
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.isPropertyReadable(int property) {
				return AsSciElement.SciProperties.Readable((SciProperty)property);
			}

			//[ADAPTER METHOD]
			int com.elrevia.tg.sci.SciElement.getKind() {
				return (int) AsSciElement.Kind;
			}

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList() {
				return (com.elrevia.tg.sci.SciTagList) AsSciElement.TagList;
			}

			//[ADAPTER METHOD]
			string com.elrevia.tg.sci.SciElement.getQualifiedName() {
				return AsSciElement.QualifiedName;
			}

			//[ADAPTER METHOD]
			string com.elrevia.tg.sci.SciElement.getDeclarationText() {
				return AsSciElement.DeclarationText;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value) {
				return AsSciElement.SciProperties.CanSet((SciProperty)property, value);
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly) {
				Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
				AsSciElement.VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly);
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement) {
				Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
				AsSciElement.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor) {
				Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
				AsSciElement.VisitReferences(proxy.ReferenceVisitor);
			}

			//[ADAPTER METHOD]
			int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly) {
				return null;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.canChangeName() {
				return false;
			}

			//[ADAPTER METHOD]
			object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor) {
				return null;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.isPersistent() {
				return AsSciElement.IsPersistent;
			}

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciInheritance.getInheritor() {
				return (com.elrevia.tg.sci.SciClass) AsSciInheritance.Inheritor;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciInheritance.isImplementation() {
				return AsSciInheritance.Implementation;
			}

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement() {
				return (com.elrevia.tg.sci.SciElement) AsSciReference.ReferencedElement;
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element) {
				AsSciReference.ReferencedElement = (SciElement)element;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element) {
				return AsSciReference.CanSetReferencedElement((SciElement)element);
			}

			//[ADAPTER METHOD]
			string com.elrevia.tg.sci.SciReference.getReferenceText() {
				return AsSciReference.ReferenceText;
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciReference.setReferenceText(string text) {
				AsSciReference.ReferenceText = text;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciReference.canSetReferenceText(string text) {
				return AsSciReference.CanSetReferenceText(text);
			}

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner() {
				return (com.elrevia.tg.sci.SciObject) AsSciReference.Owner;
			}
		}


		/// <summary>
		/// One generic parameter merged across parts. Equality and hashing use the owner and the
		/// first part's name, so separately built wrappers for the same parameter compare equal,
		/// which the Constraint lookup relies on.
		/// </summary>
		private class GenericParameter : SplitableObject<SourceGenericParameter, SourceClass>, SciTemplateNonSpecializedParameter, com.elrevia.tg.sci.SciTemplateParameter {
			internal GenericParameter(SourceClass cls) : base(cls) {
			}

			public override int GetHashCode() {
				return owner.GetHashCode() ^ parts[0].GetName().GetHashCode();
			}

			public override bool Equals(object obj) {
				GenericParameter gp = obj as GenericParameter;
				if(gp == null) {
					return false;
				}
				return (owner.Equals(gp.owner) && parts[0].GetName().Equals(gp.parts[0].GetName()));
			}

			SciTemplate SciTemplateNonSpecializedParameter.Owner {
				get { return this.owner; }
			}

			SciTemplateParameterConstraint SciTemplateNonSpecializedParameter.Constraint {
				get {
					// Linear search of the merged constraints, matching by Equals against each
					// constraint's parameter; returns null when nothing matches.
					foreach(SciTemplateParameterConstraint constraint in 
						this.owner.GetConstraintsList().Constraints) {
						if (this.Equals(constraint.TemplateParameter)) {
							return constraint;
						}
					}
					return null;
				}
			}

			string SciElement.QualifiedName {
				get {
					return parts[0].GetQualifiedName();
				}
			}

			SciElementKind SciElement.Kind {
				get {
					return parts[0].Kind;
				}
			}

			string SciElement.Name {
				get {
					return parts[0].GetName();
				}
				set {
					throw new Exception("The method or operation is not implemented.");
				}
			}

			SciTagList SciElement.TagList {
				get {
					throw new Exception("The method or operation is not implemented.");
				}
			}

			SciProperties SciElement.SciProperties {
				get { return new SourcePropertiesEmpty(); }
			}

			string SciElement.DeclarationText {
				get {
					throw new Exception("The method or operation is not implemented.");
				}
			}

			bool SciElement.Deleted {
				get {
					throw new Exception("The method or operation is not implemented.");
				}
			}

			long SciElement.TimeStamp {
				get {
					throw new Exception("The method or operation is not implemented.");
				}
			}

			void SciElement.VisitReferences(SciReferenceVisitor visitor){
				throw new Exception("The method or operation is not implemented.");
			}
			
			void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {
				throw new Exception("The method or operation is not implemented.");
			}
			
			void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly) {
				throw new Exception("The method or operation is not implemented.");
			}
			
			bool SciElement.CanSetName(string name) {
				throw new Exception("The method or operation is not implemented.");
			}

			bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before) {
				throw new Exception("The method or operation is not implemented.");
			}
			
			SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before) {
				throw new Exception("The method or operation is not implemented.");
			}
			
			bool SciElement.IsPersistent { get { return true; } }

			private SciTemplateNonSpecializedParameter AsSciTemplateNonSpecializedParameter { get { return this; } }

			private SciElement AsSciElement { get { return this; } }

			private SciObject AsSciObject { get { return this; } }

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.isDeleted() {
				return AsSciElement.Deleted;
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value) {
				AsSciElement.SciProperties[(SciProperty)property] = value;
			}

			//[ADAPTER METHOD]
			string com.elrevia.tg.sci.SciElement.getName() {
				return AsSciElement.Name;
			}

			//[ADAPTER METHOD]
			long com.elrevia.tg.sci.SciElement.getTimeStamp() {
				return AsSciElement.TimeStamp;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property) {
				return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Writable((SciProperty)property);
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.hasProperty(int property) {
				return AsSciElement.SciProperties != null && AsSciElement.SciProperties[(SciProperty)property];
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciElement.setName(string name) {
				AsSciElement.Name = name;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.canSetName(string name) {
				return AsSciElement.CanSetName(name);
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.isPropertyReadable(int property) {
				return AsSciElement.SciProperties.Readable((SciProperty)property);
			}

			//[ADAPTER METHOD]
			int com.elrevia.tg.sci.SciElement.getKind() {
				return (int) AsSciElement.Kind;
			}

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList() {
				return (com.elrevia.tg.sci.SciTagList) AsSciElement.TagList;
			}

			//[ADAPTER METHOD]
			string com.elrevia.tg.sci.SciElement.getQualifiedName() {
				return AsSciElement.QualifiedName;
			}

			//[ADAPTER METHOD]
			string com.elrevia.tg.sci.SciElement.getDeclarationText() {
				return AsSciElement.DeclarationText;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value) {
				return AsSciElement.SciProperties.CanSet((SciProperty)property, value);
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly) {
				Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
				AsSciElement.VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly);
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement) {
				Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
				AsSciElement.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor) {
				Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
				AsSciElement.VisitReferences(proxy.ReferenceVisitor);
			}

			//[ADAPTER METHOD]
			int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly) {
				return null;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.canChangeName() {
				return false;
			}

			//[ADAPTER METHOD]
			object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor) {
				return null;
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciElement.isPersistent() {
				return AsSciElement.IsPersistent;
			}

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.SciTemplate com.elrevia.tg.sci.SciTemplateParameter.getOwner() {
				return (com.elrevia.tg.sci.SciTemplate)AsSciTemplateNonSpecializedParameter.Owner;
			}
		}

		/// <summary>
		/// Read operations search the tags of all parts in part order. Writes that find no existing
		/// tag, and all pastes, go to the first part's tag list.
		/// </summary>
		private class TagList : SciTagList, SciContainer, com.elrevia.tg.sci.SciTagList, com.elrevia.tg.sci.SciContainer {
			private readonly SourceClass clazz;
			
			internal TagList(SourceClass cls) {
				this.clazz = cls;
			}
			
			/// <summary>
			/// Lazy iterator: the parts are walked each time the sequence is enumerated.
			/// </summary>
			private IEnumerable GetTags(){
				foreach( SourceClassPart part in this.clazz.classParts) {
					foreach( SciTag tag in part.tagList.Tags) {
						yield return tag;
					}
				}
			}
			
			string SciTagList.Text {
				get { throw new Exception("The method or operation is not implemented."); }
			}
			
			IEnumerable SciTagList.Tags() {
				return GetTags();
			}

			IEnumerable SciTagList.Tags(string name) {
				foreach (SciTag tag in GetTags()) {
					if (tag.Name.Equals(name)) {
						yield return tag;
					}
				}
			}
			
			/// <summary>
			/// Returns the first tag whose name matches exactly, or null.
			/// </summary>
			SciTag SciTagList.GetTag(string name){
				foreach( SciTag tag in this.GetTags()) {
					if (tag.Name.Equals(name)) {
						return tag;
					}
				}
				return null;
			}

			string SciTagList.GetTagValue(string name) {
				foreach( SciTag tag in this.GetTags()) {
					if (tag.Name.Equals(name)) {
						return tag.Value;
					}
				}
				return null;
			}

			/// <summary>
			/// Only the first matching tag is updated. When no part has the tag, the call is passed
			/// to the first part's tag list.
			/// </summary>
			void SciTagList.SetTagValue(string name, string value) {
				foreach( SciTag tag in this.GetTags()) {
					if (tag.Name.Equals(name)) {
						tag.Value = value;
						return;
					}
				}
				((SciTagList)this.clazz.classParts[0].tagList).SetTagValue(name, value);
			}

			/// <summary>
			/// The permission comes from the first matching tag, otherwise from the first part's
			/// tag list.
			/// </summary>
			bool SciTagList.CanSetTagValue(string name, string value) {
				foreach( SciTag tag in this.GetTags()) {
					if (tag.Name.Equals(name)) {
						return tag.CanSetValue(value);
					}
				}
				return ((SciTagList)clazz.classParts[0].tagList).CanSetTagValue(name,value);
			}

			IEnumerable SciContainer.Objects {
				get {
					return GetTags();
				}
			}
			
			/// <summary>
			/// Pastes always go to the first part's tag list.
			/// </summary>
			SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {
				return ((SciContainer)this.clazz.classParts[0].tagList).Paste(obj, anchor, before);
			}

			bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
				return ((SciContainer)this.clazz.classParts[0].tagList).CanPaste(obj, anchor, before);
			}

			private SciContainer AsSciContainer { get { return this; } }

			private SciTagList AsSciTagList { get { return this; } }

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.enums.SciTagEnumeration com.elrevia.tg.sci.SciTagList.tags() {
				return new Elrevia.SCI.Impl.JSciEnum.SciTagEnumerationAdapter(AsSciTagList.Tags());
			}

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.enums.SciTagEnumeration com.elrevia.tg.sci.SciTagList.tags(string name) {
				return new Elrevia.SCI.Impl.JSciEnum.SciTagEnumerationAdapter(AsSciTagList.Tags(name));
			}

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.SciTag com.elrevia.tg.sci.SciTagList.getTag(string name) {
				return (com.elrevia.tg.sci.SciTag)AsSciTagList.GetTag(name);
			}

			//[ADAPTER METHOD]
			string com.elrevia.tg.sci.SciTagList.getTagValue(string name) {
				return AsSciTagList.GetTagValue(name);
			}

			//[ADAPTER METHOD]
			void com.elrevia.tg.sci.SciTagList.setTagValue(string name, string value) {
				AsSciTagList.SetTagValue(name, value);
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciTagList.canSetTagValue(string name, string value) {
				return AsSciTagList.CanSetTagValue(name, value);
			}

			//[ADAPTER METHOD]
			string com.elrevia.tg.sci.SciTagList.getText() {
				return AsSciTagList.Text;
			}

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
				return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)@object,(SciObject)anchor,before);
			}

			//[ADAPTER METHOD]
			bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
				return AsSciContainer.CanPaste((SciObject)@object,(SciObject)anchor,before);
			}

			//[ADAPTER METHOD]
			com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects() {
				return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
			}
		}

		/// <summary>
		/// Template parameter constraints merged across parts and keyed by parameter name.
		/// </summary>
		private class TemplateParametersConstraintsList : AbstractTemplateParametersConstraintsList {
			private readonly SourceClass clazz;
			internal TemplateParametersConstraintsList(SourceClass c) {
				this.clazz = c;
			}

			/// <summary>
			/// Groups constraints from all parts by template parameter name, so a constraint on T
			/// declared in two parts becomes one constraint with two parts. A new dictionary is
			/// built on each read.
			/// </summary>
			protected override IEnumerable Constraints {
				get {
					Dictionary<string, SplitableTemplateParameterConstraint> constraints = 
						new Dictionary<string, SplitableTemplateParameterConstraint>();
					foreach (SourceClassPart part in clazz.classParts) {
						foreach (SciTemplateParameterConstraint constraint in part.GetConstraints()) {
							String name = constraint.TemplateParameterName;
							SplitableTemplateParameterConstraint constraint1;
							if (constraints.TryGetValue(name, out constraint1)) {
								constraint1.AddPart(constraint);
							} else {
								constraint1 = new SplitableTemplateParameterConstraint(this.clazz);
								constraint1.AddPart(constraint);
								constraints.Add(name, constraint1);
							}
						}
					}
					return constraints.Values;
				}
			}

			/// <summary>
			/// Acceptance depends on ParseTemplateParametersConstraintsText returning non-null; the
			/// base version returns null, so only subclasses that override it accept text.
			/// </summary>
			protected override bool CanSetText(string value) {
				return clazz.ParseTemplateParametersConstraintsText(value) != null;
			}

			/// <summary>
			/// Writes the same text into every part without parsing it here.
			/// </summary>
			protected override void SetText(string value) {
				foreach (SourceClassPart part in clazz.classParts) {
					part.SetConstraintsText(value);
				}
			}
		}

		/// <summary>
		/// Reads come from the first part's modifiers; writes are applied to every part.
		/// </summary>
		private class Properties : SciProperties {
			private readonly SourceClass clazz;

			internal Properties(SourceClass cls) {
				this.clazz = cls;
			}

			private bool GetProperty(SciProperty property){
				return SourceElement.HaveProperty(this.clazz.classParts[0].modifiers, property);
			}
			
			bool SciProperties.this[SciProperty property] {
				
				get { return GetProperty(property); }
				// If the value is unchanged, the setter returns before touching any file or
				// logging. Otherwise each part is changed inside its own file updater, which is
				// disposed before the next part. The class is logged as changed once, after all
				// parts.
				set {
					if(GetProperty(property) == value) {
					   return;
					}
					if( value ) {
						foreach( SourceClassPart classPart in this.clazz.classParts ) {
							IFileUpdater fileUpdater = classPart.file.GetUpdater();
							try{
								classPart.doSetProperty(property);
								fileUpdater.AddToAdjustList(classPart);
							} finally{
								// The finally block disposes the updater only when GetUpdater
								// returned one.
								if( fileUpdater != null) {
									fileUpdater.Dispose();
								}
							}
						}
					} else {
						foreach( SourceClassPart classPart in this.clazz.classParts ) {
							IFileUpdater fileUpdater = classPart.file.GetUpdater();
							try{
								classPart.doClearProperty(property);
								fileUpdater.AddToAdjustList(classPart);
							} finally{
								if( fileUpdater != null) {
									fileUpdater.Dispose();
								}
							}
						}
					}
					this.clazz.project.CurrentProjectChange.FixChanged(this.clazz);
				}
			}

			/// <summary>
			/// The shared constraint rule is checked first; after that only the first part is
			/// asked, even though the setter writes to every part.
			/// </summary>
			bool SciProperties.CanSet(SciProperty property, bool value) {
				if( !SourceProperties.PropertiesConstraint.CanSet(property, this) )
					return false;

				if( value ) {
					return this.clazz.classParts[0].doCanSetProperty(property);
				} else {
					return this.clazz.classParts[0].doCanClearProperty(property);
				}
			}

			/// <summary>
			/// Readable and writable sets come from the first part only.
			/// </summary>
			bool SciProperties.Readable(SciProperty property) {
				return SourceElement.HaveProperty(this.clazz.classParts[0].GetReadible(), property);
			}

			bool SciProperties.Writable(SciProperty property) {
				return SourceElement.HaveProperty(this.clazz.classParts[0].GetWritable(), property);
			}
		}
	}
}
