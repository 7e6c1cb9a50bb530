using System;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	/// <summary>
	/// One entry in a type's base list, identified by the name of the base type it names.
	/// </summary>
	internal partial class SourceInheritance : SourceElement, SciInheritance {

		SourceInheritanceList owner;
		private string referencedTypeName;
		private bool isChanged = false;

		internal SourceInheritance(SourceProject project, SciScope scope, Node node, SourceInheritanceList owner) : base(project, scope, node) {
			this.owner = owner;
			adjustReferencedTypeName();
		}

		internal void AssociateWith(SourceInheritance newInheritance) {
			owner = newInheritance.owner;
			Data = newInheritance.Node;
		}
		/// <summary>
		/// Reading the flag clears it, so each change is reported only once.
		/// </summary>
		internal bool IsChanged() {
			bool save = isChanged;
			isChanged = false;
			return save;
		}
	
		void BeforeChange() {
		}
	
		void AfterChange() {
		}
		
		void adjustReferencedTypeName() {
			referencedTypeName = Elrevia.CSharp.Node.NameOf(this.Node);
		}
		
		internal string ReferencedTypeName { get { return referencedTypeName; } }
				
		/// <summary>
		/// Replacing the node refreshes the cached type name so matching and UniqueName follow the
		/// new node.
		/// </summary>
		internal override Object Data { 
			get { return base.Data;}
			set { 
				base.Data = value;
				adjustReferencedTypeName();
				return;
			}
		}

		/// <summary>
		/// Two entries match when they name the same type; a node whose name cannot be read never
		/// matches.
		/// </summary>
		public bool CanAssociate(SourceInheritance other) {
			string otherTypeName = null;
			try {
				otherTypeName = Elrevia.CSharp.Node.NameOf(other.Node);
			} catch {
				return false;
			}
			if (this.referencedTypeName == null || otherTypeName == null) return false;
			return this.referencedTypeName.Equals(otherTypeName);
		}
		
		protected override void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {
			SciInheritance r = this;
		  if (r.ReferencedElement == referencedElement)
			  visitor((SciReference)this);
		}

		/************** INTERFACE IMPLEMENTATION **************/
		
		
		/************** SciDeclatrataion implemenation **************/		
		internal override SciElementKind Kind {
			get { return SciElementKind.Inheritance; }
		}

		internal override string UniqueName {
			get {
				if (this.Node != null)
					return "I$" + referencedTypeName;
				return "";
			}
		}
		
		/// <summary>
		/// Runs only once per entry. Text from the end of the class name up to this base is the
		/// span used when it is the only base.
		/// </summary>
		internal override void Delete() {
			if (!deleted) {
				deleted = true;
				BinaryOp list = GetTypeListNode();
				if (list == null)
					return;
				int nameEnd = Node.endLoc;
				// The inheritor's name end is file-relative, so BaseLoc is added to match the
				// global node locations.
				int inheritorTypeListStart = owner.Inheritor.GetNameEndPosition() + File.BaseLoc;
				DeleteElementOfList(Node, list, inheritorTypeListStart, nameEnd);
			}
		}
	
		bool ContainsSingleElement(BinaryOp rootNode) {
			return rootNode.right == null; 
		}
		
		/// <summary>
		/// Picks the span to delete so that the separator next to the element goes with it.
		/// </summary>
		void DeleteElementOfList(Node element, BinaryOp rootNode, int containerStart, int containerEnd) {
			SourceFile file = GetFile(project, Node); 
			int deleteStart;
			int deleteEnd;

			// The abstract syntax tree nodes for multiple inheritance look something like this: 
			// class name:base1, base2 { } --> BinaryOp(',', BinaryClass("name"), BinaryOp(',', BinaryClass("base1"), BinaryClass("base2"))) 
			if (ContainsSingleElement(rootNode)) {
				if (rootNode.left == element) {
					deleteStart = containerStart;
					deleteEnd = containerEnd;
				} else {
					return;
				}
			} else {
				// Search for the node that contains both our element and an adjacent element, so that we can
				// definitively know where to start and where to end the deletion of text when we remove the node.
				// We traverse to the left in the tree until we find the target grouping node.
				BinaryOp searchRoot = rootNode;
				while (searchRoot.left != element && searchRoot.right != element) {
					Elrevia.CSharp.Node left = searchRoot.left;
					if (left is BinaryOp) {
						searchRoot = left as BinaryOp;
					} else {
						// We didn't find it, possibly an uncompileable list like "name ; base1"
						return;
					}
				}
				if (searchRoot.left == element) {
					// element is the first in a pair
					deleteStart = searchRoot.left.startLoc;
					deleteEnd = searchRoot.right.startLoc;
				} else if (searchRoot.right == element) {
					// element is the second of a pair; note that we ignore those cases
					// where there are more than 2 nodes in the group, as they are not
					// legal
					deleteStart = searchRoot.left.endLoc;
					deleteEnd = searchRoot.right.endLoc;
				} else {
					return;
				}
			}
			DeleteText(file, deleteStart, deleteEnd);
		}
		
		BinaryOp GetTypeListNode() {
			Elrevia.CSharp.Node typeContainer = owner.Inheritor.Node;
			switch (typeContainer.kind) {
				case Elrevia.CSharp.Node.Kind.Class:
				case Elrevia.CSharp.Node.Kind.Interface:
				case Elrevia.CSharp.Node.Kind.Struct:
					return (typeContainer as AggregateNode).typeList as BinaryOp;
				default:
					return null;
			}
		}

		/************** INTERFACE IMPLEMENTATION **************/
		public SciClass Inheritor { 
			get {
				return owner.Inheritor;
			}
		}
		
		bool SciInheritance.Implementation { // is it the implementation-list or the extends-list
			get {
				return owner.IsImplementation;
			}
		}

		/************** SciReference implementation **************/
		SciElement SciReference.ReferencedElement {
			get {
				return project.ReferencedObject(this.Node) as SciElement; 
			}
			set {
				SourceReference.SetReferencedElement(this, value);
			}
		}
		bool SciReference.CanSetReferencedElement(SciElement element) {
			return Modifiable; 
		}
		string SciReference.ReferenceText {
			get {
				if (this.Node != null && Sources.OffsetValid(this.Node.startLoc)) 
					return File.TextFor(this.Node);
				return string.Empty;
			}
			// The setter is used by paste even though CanSetReferenceText reports false.
			set {
				BeforeChange();
				ReplaceNode(Node, value);
				this.adjustReferencedTypeName();
				AfterChange();
			}
		}
		bool SciReference.CanSetReferenceText(string text) {
			return false;
		}
		SciObject SciReference.Owner {
			get {
				return this.Inheritor;
			}
		}

        public override SciObject Copy() {
            return new TextInheritance(this);
        }

        public override bool CanCut() {
            return this.CanDelete();
        }

		public override bool CanSetName(string newName)  { 
			return false; // cannot set names of inheritances
		}
		internal override  string Name {
			get {
				return referencedTypeName;
			}
			set {
			}
		}
		public override string QualifiedName {
			get {
				return Inheritor.QualifiedName + ":" + Name;
			}
		}
	}	
}
