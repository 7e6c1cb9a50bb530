/*
 * Reports and edits the C# modifiers of a source element as boolean SciProperty flags. Create
 * picks a nested subclass by element type, and each subclass decides through isReadOnly and
 * isReadWrite which flags Readable and Writable allow. The shared indexer reads flags from the
 * modifier list of the element's ScopedNode. Setting a flag passes CanSet, skips writes that
 * change nothing, and ends in update, which rebuilds the whole modifier set and replaces the
 * modifier text inside one project change. An element whose node is not a ScopedNode reads false
 * for every flag and cannot be written.
 */
using System;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	internal class SourceProperties : Elrevia.SCI.SciProperties
	{
		/// <summary>
		/// Maps an element to its property handler, and delegates and classes share
		/// ClassProperties. Any other element gets the base class, whose isReadOnly and isReadWrite
		/// return false, so Readable and Writable report false for every property.
		/// </summary>
		public static SciProperties Create(SourceElement element)
		{
			if (element is SourceDelegate) {
				return new ClassProperties((SourceDelegate) element);
			}
			if (element is SourceClass) {
				return new ClassProperties((SourceClass) element);
			}
			if (element is SourceField) {
				return new FieldProperties((SourceField) element);
			}
			if (element is SourceMethod) {
				return new MethodProperties((SourceMethod) element);
			}
			if (element is SourceCompoundMember) {
				return new CompoundMemberProperties((SourceCompoundMember) element);
			}
			if (element is SourceParameter) {
				return new ParameterProperties((SourceParameter) element);
			}
			return new SourceProperties(element);
		}
		
		/// <summary>
		/// Parallel to modName: index i pairs a flag with its keyword, and this order fixes the
		/// order in which toString writes keywords, e.g. Public|Static becomes "public static ".
		/// </summary>
		private Modifiers[] modKind = new Modifiers[] 
			{Modifiers.Unsafe,    Modifiers.Public,    Modifiers.Protected, 
			 Modifiers.Private,   Modifiers.Internal,  Modifiers.Abstract,
			 Modifiers.Sealed,    Modifiers.Static,    Modifiers.Virtual,
			 Modifiers.Override, 
			 Modifiers.New,       Modifiers.Extern,    Modifiers.Readonly,
			 Modifiers.Volatile};
		private string[] modName = new string[]
			{"unsafe",    "public",    "protected",
			 "private",   "internal",  "abstract",
			 "sealed",    "static",    "virtual",
			 "override", 
			 "new",       "extern",    "readonly",
			 "volatile"};

		private SourceElement element;
		
		private SourceProperties(SourceElement element) 
		{
			this.element = element;
		}

		/// <summary>
		/// Reads a flag from the node's modifiers without consulting Readable. Visibility goes
		/// through hasVisibility so implicit defaults count, while Const, operator, constructor and
		/// destructor come from the node kind rather than from modifiers. VarLabel and Value always
		/// read false here.
		/// </summary>
		public bool this[SciProperty property] 
		{
			get {
				if (! isScopedNode()) {
					return false;
				}
				switch (property) {
				case SciProperty.Unsafe:   return hasModifier(Modifiers.Unsafe);
				case SciProperty.New:      return hasModifier(Modifiers.New);
				case SciProperty.Public:   return hasVisibility(Modifiers.Public);
				case SciProperty.Protected: return hasVisibility(Modifiers.Protected);
				case SciProperty.Protected_Internal: return hasVisibility(
											Modifiers.Protected | Modifiers.Internal);
				case SciProperty.Internal: return hasVisibility(Modifiers.Internal);
				case SciProperty.Private:  return hasVisibility(Modifiers.Private);
				case SciProperty.Abstract: return hasModifier(Modifiers.Abstract);
				case SciProperty.Sealed:   return hasModifier(Modifiers.Sealed);
				case SciProperty.Static:   return hasModifier(Modifiers.Static);
				case SciProperty.Virtual:  return hasModifier(Modifiers.Virtual);
				case SciProperty.Override: return hasModifier(Modifiers.Override);
				case SciProperty.Extern:   return hasModifier(Modifiers.Extern);
				case SciProperty.ReadOnly: return hasModifier(Modifiers.Readonly);
				case SciProperty.Volatile: return hasModifier(Modifiers.Volatile);
				case SciProperty.Const:    return isConstant();
				case SciProperty.Operator: return isOperator();
				// Explicit and implicit conversion operators are told apart only by their symbol
				// name.
				case SciProperty.Explicit: return isOperator() && isSymbolName("op_Explicit");
				case SciProperty.Implicit: return isOperator() && isSymbolName("op_Implicit");
				case SciProperty.Constructor: return isConstructor();
				case SciProperty.Destructor:  return isDestructor();
				case SciProperty.VarLabel: return false;
				case SciProperty.Value: return false;
				default: 
					return false;
				}
			}
			set {
				if (! CanSet(property, value)) {
					return;
				}
				// Writing the value the getter already reports makes no text edit.
				if (value == this[property]) {
					return;
				}
				// Visibility is exclusive: setting one strips the other visibility keywords and
				// adds its own in a single update, e.g. Public on "private static" yields "public
				// static ".
				switch (property) {
				case SciProperty.Public:
					update(Modifiers.Protected | Modifiers.Internal | Modifiers.Private, Modifiers.Public);
					break;
				case SciProperty.Protected:
					update(Modifiers.Public | Modifiers.Internal | Modifiers.Private, Modifiers.Protected);
					break;
				case SciProperty.Protected_Internal:
					update(Modifiers.Public | Modifiers.Private, Modifiers.Protected | Modifiers.Internal);
					break;
				case SciProperty.Internal:
					update(Modifiers.Public | Modifiers.Protected | Modifiers.Private, Modifiers.Internal);
					break;
				case SciProperty.Private:
					update(Modifiers.Public | Modifiers.Protected | Modifiers.Internal, Modifiers.Private);
					break;
				default:
					setValue(property, value);
					break;
				}
			}
		}
		
		/// <summary>
		/// Visibility properties accept only true, because a visibility is cleared by setting a
		/// different one. Other properties defer to the subclass's canSetValue.
		/// </summary>
		public bool CanSet(SciProperty property, bool value) 
		{
			if (! Writable(property)) {
				return false;
			}
			switch (property) {
			case SciProperty.Public:
			case SciProperty.Protected: 
			case SciProperty.Protected_Internal:
			case SciProperty.Internal: 
			case SciProperty.Private:
				return value;
			default: 
				return canSetValue(property, value);
			}
		}

		public bool Readable(SciProperty property) 
		{
			return isScopedNode() && (isReadOnly(property) || isReadWrite(property));
		}
		
		public bool Writable(SciProperty property) 
		{
			return isScopedNode() && isReadWrite(property);
		}
	
		/// <summary>
		/// Subclass hooks: isReadOnly marks properties that Readable reports but Writable refuses,
		/// and isReadWrite marks those both allow. The base returns false for both.
		/// </summary>
		protected virtual bool isReadOnly(SciProperty property)
		{
			return false;
		}

		protected virtual bool isReadWrite(SciProperty property)
		{
			return false;
		}

		protected virtual bool canSetValue(SciProperty property, bool value)
		{
			return true;
		}

		/// <summary>
		/// Adds or removes the one keyword that matches the property, while Const and properties
		/// without a keyword change nothing. Abstract also calls the MakeAbstract or
		/// MakeNonAbstract hook.
		/// </summary>
		protected virtual void setValue(SciProperty property, bool value) 
		{
			if (value) {
				switch (property) {
				case SciProperty.Unsafe:   add(Modifiers.Unsafe);   break;
				case SciProperty.New:      add(Modifiers.New);      break;
				case SciProperty.Abstract: add(Modifiers.Abstract); MakeAbstract(); break;
				case SciProperty.Sealed:   add(Modifiers.Sealed);   break;
				case SciProperty.Static:   add(Modifiers.Static);   break;
				case SciProperty.Virtual:  add(Modifiers.Virtual);  break;
				case SciProperty.Override: add(Modifiers.Override); break;
				case SciProperty.Extern:   add(Modifiers.Extern);   break;
				case SciProperty.ReadOnly: add(Modifiers.Readonly); break;
				case SciProperty.Volatile: add(Modifiers.Volatile); break;
				case SciProperty.Const:    break;
				default: break;
				}
			}
			else {
				switch (property) {
				case SciProperty.Unsafe:   remove(Modifiers.Unsafe);   break;
				case SciProperty.New:      remove(Modifiers.New);      break;
				case SciProperty.Abstract: remove(Modifiers.Abstract); MakeNonAbstract(); break;
				case SciProperty.Sealed:   remove(Modifiers.Sealed);   break;
				case SciProperty.Static:   remove(Modifiers.Static);   break;
				case SciProperty.Virtual:  remove(Modifiers.Virtual);  break;
				case SciProperty.Override: remove(Modifiers.Override); break;
				case SciProperty.Extern:   remove(Modifiers.Extern);   break;
				case SciProperty.ReadOnly: remove(Modifiers.Readonly); break;
				case SciProperty.Volatile: remove(Modifiers.Volatile); break;
				case SciProperty.Const:    break;
				default: break;
				}
			}
		}

		protected virtual void MakeAbstract() 
		{
		}
		
		protected virtual void MakeNonAbstract() 
		{
		}
		
		/// <summary>
		/// add and remove are update with an empty opposite mask.
		/// </summary>
		protected bool add(Modifiers add) 
		{
			return update(Modifiers.None, add);
		}
		
		protected bool remove(Modifiers remove) 
		{
			return update(remove, Modifiers.None);
		}
				
		/// <summary>
		/// Rewrites the declaration's modifier text to the new set: each existing modifier not
		/// covered by remove is merged into add, so the result is old minus remove, plus add.
		/// Returns false without editing when the node is not a ScopedNode or no updater is
		/// available, otherwise true.
		/// </summary>
		protected bool update(Modifiers remove, Modifiers add) 
		{
			ScopedNode node = element.Node as ScopedNode;
			if (node == null) {
				return false;
			}
			// hasModifierIn drops a modifier only when all its bits are in remove, so
			// Modifiers.None as remove keeps every modifier.
			for (Modifier m = node.modifiers; m != null; m = m.next) {
				if (! hasModifierIn(remove, m.modifier)) {
					add = add | m.modifier;
				}
			}
			SourceProject project = element.project;
			// The deletion and the insertion both happen inside one Changing scope, disposed when
			// the using block ends.
			using (IDisposable disposable = project.Changing()) { 
				Elrevia.Studio.CodeUpdater updater = SourceObject.GetUpdater(project, node);
				if (updater == null) {
					return false;
				}
				int startLoc;
				int endLoc;
				// The span to delete runs from the smallest startLoc to the largest endLoc over
				// the whole list; the code takes minimum and maximum instead of relying on list
				// order.
				Modifier m = node.modifiers;
				if (m != null) {
					startLoc = m.startLoc;
					endLoc   = m.endLoc;
					while ((m = m.next) != null) {
						if (startLoc > m.startLoc) {
							startLoc = m.startLoc;
						}
						if (endLoc < m.endLoc) {
							endLoc = m.endLoc;
						}
					}
					// Text between the last modifier and RawDeclStart is deleted too, and the
					// regenerated keywords supply their own trailing space.
					if (endLoc < node.RawDeclStart) {
						endLoc = node.RawDeclStart;
					}
					updater.Delete(startLoc, endLoc - startLoc);
				}
				else if (node.attributes != null) {
					startLoc = node.attributes.endLoc;
					if (startLoc < node.RawDeclStart) {
						startLoc = node.RawDeclStart;
					}
				}
				else {
					startLoc = node.startLoc;
				}
				string add_ = toString(add);
				// An empty set, e.g. after removing the only modifier, inserts nothing and leaves
				// just the deletion.
				if (0 < add_.Length) {
					updater.Add(startLoc, add_);
				}
			}
			return true;
		}

		/// <summary>
		/// Emits each keyword present in current, in modKind order, each followed by a space;
		/// Protected|Internal gives "protected internal ".
		/// </summary>
		private string toString(Modifiers current) 
		{
			System.Text.StringBuilder mods = new System.Text.StringBuilder();
			for (int i = 0; i < modKind.Length; i++) {
				if (hasModifierIn(current, modKind[i])) {
					mods.Append(modName[i]).Append(' ');
				}
			}
			return mods.ToString();			
		}
		
		/// <summary>
		/// True only when every bit of flag is set among the node's modifiers.
		/// </summary>
		private bool hasModifier(Modifiers flag)
		{
			return flag == getNodeModifiers(flag);
		}
		
		/// <summary>
		/// Compares the node's combined visibility bits exactly, so "protected internal"
		/// (Protected|Internal) matches neither Protected nor Internal alone. With no visibility
		/// keyword the C# default applies: Internal when there is no containing class, Private
		/// inside one.
		/// </summary>
		private bool hasVisibility(Modifiers flag) 
		{
			Modifiers visibilities = Modifiers.Public | Modifiers.Protected 
				| Modifiers.Internal | Modifiers.Private;
			Modifiers visibility = getNodeModifiers(visibilities);
			if (visibility == flag) {
				return true;
			}
			if (visibility != Modifiers.None) {
				return false;
			}
			return flag == (getContainingClass() == null ? Modifiers.Internal
							: Modifiers.Private);
		}
		
		/// <summary>
		/// ORs all modifiers on the node, then masks; a node that is not a ScopedNode yields None.
		/// </summary>
		private Modifiers getNodeModifiers(Modifiers mask) 
		{
			Modifiers flag = Modifiers.None;
			ScopedNode node = this.element.Node as ScopedNode;
			if (node != null) {
				for (Modifier m = node.modifiers; m != null; m = m.next) {
					flag = flag | m.modifier;
				}
			}
			return (flag & mask);
		}

		/// <summary>
		/// True when the bits of flag are a subset of list; an empty flag is always a subset.
		/// </summary>
		private static bool hasModifierIn(Modifiers list, Modifiers flag) 
		{
			return flag == (flag & list);
		}
												
		/// <summary>
		/// These kind tests read the node kind of the element, except isParameter, which uses the
		/// element's own Kind.
		/// </summary>
		protected bool isClass() 
		{
			return element.Node.kind == Node.Kind.Class;
		}
		
		protected bool isInterface()
		{
			return element.Node.kind == Node.Kind.Interface;
		}

		protected bool isDelegate()
		{
			return element.Node.kind == Node.Kind.Delegate;
		}

		protected bool isStruct() 
		{
			return element.Node.kind == Node.Kind.Struct;
		}

		protected bool isEnum() 
		{
			return element.Node.kind == Node.Kind.Enum;
		}
		
		protected bool isConstant()
		{
			return element.Node.kind == Node.Kind.Const;
		}

		protected bool isField() 
		{
			return element.Node.kind == Node.Kind.Field;
		}
		
		protected bool isMethod() 
		{
			return element.Node.kind == Node.Kind.Method;
		}
		
		protected bool isProperty() 
		{
			return element.Node.kind == Node.Kind.Property;
		}
		
		protected bool isEvent() 
		{
			return element.Node.kind == Node.Kind.Event;
		}
		
		protected bool isIndexer() 
		{
			return element.Node.kind == Node.Kind.Indexer;
		}

		protected bool isOperator() 
		{
			return element.Node.kind == Node.Kind.Operator;
		}
		
		protected bool isConstructor() 
		{
			return element.Node.kind == Node.Kind.Ctor;
		}

		protected bool isDestructor() 
		{
			return element.Node.kind == Node.Kind.Dtor;
		}
		
		protected bool isParameter() 
		{
			return element.Kind == SciElementKind.Parameter;
		}
		
		private SciClass getContainingClass() 
		{
			SciClass cl = this.element as SciClass;
			if (cl != null) {
				return cl.ContainingClass; // note: not inner class
			}
			SciMember mem = this.element as SciMember;
			if (mem != null) {
				return mem.ContainingClass;
			}
			return null;
		}
		
		/// <summary>
		/// Reads the containing class's own Abstract property through its SciProperties; a
		/// containing class is required, as cl is used without a null check.
		/// </summary>
		protected bool IsContainingClassAbstract() 
		{
			SciClass cl = getContainingClass();
			return cl.SciProperties[SciProperty.Abstract];
		}
		
		/// <summary>
		/// Private, protected and protected internal are refused for elements with no containing
		/// class, such as top-level types. Each subclass's isReadWrite checks this first.
		/// </summary>
		protected bool isWrongVisibility(SciProperty property) 
		{
			switch (property) {
			case SciProperty.Private:
			case SciProperty.Protected:
			case SciProperty.Protected_Internal:
				return getContainingClass() == null; // only in class
			}
			return false;
		}
		
		protected bool isScopedNode() 
		{
			return element.Node is ScopedNode;
		}
		
		/// <summary>
		/// Exact, case-sensitive match on the resolved symbol's name, false when no symbol
		/// resolves.
		/// </summary>
		protected bool isSymbolName(string name) 
		{
			Symbol symbol = element.GetSymbol();
			return symbol != null && String.Equals(symbol.name, name);
		}
		
		/// <summary>
		/// Classes and delegates: visibility and New are always writable, Unsafe is writable except
		/// on enums, and Sealed and Abstract only for the Class kind. Read-only flags follow the
		/// node kind.
		/// </summary>
		private sealed class ClassProperties : SourceProperties
		{
			internal ClassProperties(SourceClass element) : base(element) 
			{
			}

			internal ClassProperties(SourceDelegate element) : base(element) 
			{
			}

			protected override bool isReadOnly(SciProperty property) 
			{
				switch (property) {
				case SciProperty.Const:    return isConstant();
				case SciProperty.Implicit: 
				case SciProperty.Explicit: 
				case SciProperty.Operator: return isOperator();
				case SciProperty.Constructor: return isConstructor();
				case SciProperty.Destructor:  return isDestructor();
				case SciProperty.Value:
				case SciProperty.VarLabel: return isParameter();
				}
				return false;
			}

			protected override bool isReadWrite(SciProperty property) 
			{
				if (isWrongVisibility(property)) {
					return false;
				}
				switch (property) {
				case SciProperty.Public:
				case SciProperty.Protected:
				case SciProperty.Protected_Internal:
				case SciProperty.Internal: 
				case SciProperty.Private: 
				case SciProperty.New: 
					return true;
				case SciProperty.Unsafe: 
					return ! isEnum();
				case SciProperty.Sealed: 
				case SciProperty.Abstract: 
					return isClass();
				}
				return false;
			}
		}

		/// <summary>
		/// Fields and constants: Static, ReadOnly, Volatile and Unsafe are writable only for the
		/// Field kind, so a constant exposes just visibility and New, plus Const as read-only.
		/// </summary>
		private sealed class FieldProperties : SourceProperties
		{
			internal FieldProperties(SourceField element) : base(element) 
			{
			}

			protected override bool isReadOnly(SciProperty property) 
			{
				return isConstant() && property == SciProperty.Const;
			}

			protected override bool isReadWrite(SciProperty property) 
			{
				if (isWrongVisibility(property)) {
					return false;
				}
				switch (property) {
				case SciProperty.Public:
				case SciProperty.Protected:
				case SciProperty.Protected_Internal:
				case SciProperty.Internal: 
				case SciProperty.Private: 
				case SciProperty.New: 
					return true;
				case SciProperty.Static: 
				case SciProperty.ReadOnly: 
				case SciProperty.Volatile: 
				case SciProperty.Unsafe: 
					return isField();
				}
				return false;
			}
		}

		/// <summary>
		/// Static is writable for methods and operators, and non-public visibility for methods and
		/// constructors. Public and Extern are writable for every kind except destructors; the
		/// remaining modifiers only for plain methods.
		/// </summary>
		private sealed class MethodProperties : SourceProperties
		{
			internal MethodProperties(SourceMethod element) : base(element) 
			{
			}

			protected override bool isReadOnly(SciProperty property) 
			{
				switch (property) {
				case SciProperty.Implicit: 
				case SciProperty.Explicit: 
				case SciProperty.Operator: return isOperator();
				case SciProperty.Constructor: return isConstructor();
				case SciProperty.Destructor:  return isDestructor();
				}
				return false;
			}

			protected override bool isReadWrite(SciProperty property) 
			{
				if (isWrongVisibility(property)) {
					return false;
				}
				switch (property) {
				case SciProperty.Static: 
					return isMethod() || isOperator();
				case SciProperty.Protected:
				case SciProperty.Protected_Internal:
				case SciProperty.Internal: 
				case SciProperty.Private: 
					return isMethod() || isConstructor();
				case SciProperty.New: 
				case SciProperty.Sealed: 
				case SciProperty.Abstract: 
				case SciProperty.Unsafe: 
				case SciProperty.Virtual: 
				case SciProperty.Override: 
					return isMethod();
				case SciProperty.Public:
				case SciProperty.Extern: 
					return false == isDestructor(); 
				}
				return false;
			}
			
			/// <summary>
			/// Turning Abstract on is refused unless the containing class itself reads as abstract,
			/// while turning it off is always allowed.
			/// </summary>
			protected override bool canSetValue(SciProperty property, bool value) 
			{
				if (SciProperty.Abstract.Equals(property)) {
					if (value && ! IsContainingClassAbstract()) {
						return false;
					}
				}
				return true;
			}
			
			protected override void MakeAbstract() 
			{
			}
			
			protected override void MakeNonAbstract() 
			{
			}
		}
		
		/// <summary>
		/// Compound members: all listed modifiers are writable, Static is refused only for
		/// indexers, and ReadOnly and Volatile are never writable.
		/// </summary>
		private sealed class CompoundMemberProperties : SourceProperties
		{
			internal CompoundMemberProperties(SourceCompoundMember element) : base(element) 
			{
			}

			protected override bool isReadOnly(SciProperty property) 
			{
				return false;
			}

			protected override bool isReadWrite(SciProperty property)
			{
				if (isWrongVisibility(property)) {
					return false;
				}
				switch (property) {
				case SciProperty.Public:
				case SciProperty.Protected:
				case SciProperty.Protected_Internal:
				case SciProperty.Internal: 
				case SciProperty.Private: 
				case SciProperty.New: 
				case SciProperty.Sealed: 
				case SciProperty.Abstract: 
				case SciProperty.Unsafe: 
				case SciProperty.Virtual: 
				case SciProperty.Override: 
				case SciProperty.Extern: 
					return true;
				case SciProperty.Static: 
					return ! isIndexer();
				}
				return false;
			}
			
			/// <summary>
			/// Same rule as for methods: Abstract can be turned on only inside an abstract
			/// containing class.
			/// </summary>
			protected override bool canSetValue(SciProperty property, bool value) 
			{
				if (SciProperty.Abstract.Equals(property)) {
					if (value && ! IsContainingClassAbstract()) {
						return false;
					}
				}
				return true;
			}
			
			protected override void MakeAbstract() 
			{
			}
			
			protected override void MakeNonAbstract() 
			{
			}
		}

		/// <summary>
		/// Parameters report VarLabel and Value as readable and nothing as writable; the shared
		/// getter still returns false for both.
		/// </summary>
		private sealed class ParameterProperties : SourceProperties
		{
			internal ParameterProperties(SourceParameter element) : base(element) 
			{
			}

			protected override bool isReadOnly(SciProperty property) 
			{
				return property == SciProperty.VarLabel || property == SciProperty.Value;
			}

			protected override bool isReadWrite(SciProperty property) 
			{
				return false;
			}
		}
	}
}
