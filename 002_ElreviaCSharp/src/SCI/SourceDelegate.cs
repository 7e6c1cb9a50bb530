/*
 * Represents a C# delegate declaration as both a class-like element and a function with a return
 * type and parameters. On the class side, the enumerations are empty, the inheritance lists and
 * Objects are null, and pasting is refused. On the function side, the return type and parameters
 * are read from the delegate node; a new return type object is made on each read, while the
 * parameter list is cached until Update clears it. Namespace, containing class and containing
 * namespace come from SourceClass's static helpers.
 */
using System;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI{
	internal partial class SourceDelegate:SourceElement,SciDelegate{
		/// <summary>A C# class here is declared in one part.</summary>
		bool SciClass.IsSingleParted { get { return true; } }
		/// <summary>
		/// Parts always throws, so callers must check IsSingleParted before asking for it.
		/// </summary>
		System.Collections.Generic.List<SciClassPart> SciClass.Parts { get { throw new System.NotSupportedException("Class is single parted"); } }

		private SourceParameterList parameterList;
		internal SourceDelegate(SourceProject project,SciScope scope,DelegateNode node):base(project,scope,node){
		}

		internal override SciElementKind Kind{
			get{
				return SciElementKind.Delegate;
			}
		}

		internal override void Update(object data, System.Collections.IList updates, bool recursive) {
			base.Update(data, updates, recursive);
			// Dropping the cached list makes the next ParameterList read rebuild it from the
			// updated node.
			parameterList=null;
		}

		protected override void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {
			SciDelegate scDeleg=this;
		
			SciType scType=scDeleg.ReturnType;
			// Only the return type is compared directly with the referenced element; each
			// parameter reports its own matches.
			if (scType!=null && scType.ReferencedElement==referencedElement) visitor(scType);
			
			foreach (SciParameter prm in scDeleg.ParameterList.Parameters){
				prm.VisitReferences(visitor,referencedElement);
			}
		}

		public bool CanSetReturnType(SciType type) {
			// A type is accepted only when it is non-null, this delegate is writable, and the
			// parser reads the type's text as a type.
			return type != null && !ReadOnly && Parser.parseType(type.GetText()) != null;
		}

		public SciType ReturnType {
			set {
				// The new text is written into the source of a return type read from the node; a
				// value that fails the check is ignored without error.
				if (CanSetReturnType(value))
					((SciType)ReturnType).SetText(value.GetText());
			}
			get {
				// A new SourceType is built on every read, so two reads do not return the same
				// object.
				return new SourceType(project,scope,((DelegateNode)Node).resultType,this);
			}
		}
		public SciParameterList ParameterList {
			get {
				if (parameterList==null){
					parameterList=new SourceParameterList(project, scope, ((DelegateNode)Node).parms, this);
				}
				return parameterList;
			}
		}


		public System.Collections.IEnumerable Methods {
			get {
				return EmptyEnumerable.Instance;
			}
		}
		/// <summary>
		/// Returns null rather than an empty list, so callers must null-check ImplementsList and
		/// ExtendsList.
		/// </summary>
		public SciInheritanceList ImplementsList {
			get {
				return null;
			}
		}
		public System.Collections.IEnumerable Inheritances {
			get {
				return EmptyEnumerable.Instance;
			}
		}

		public System.Collections.IEnumerable Members {
			get {
				return EmptyEnumerable.Instance;
			}
		}

		public string Namespace {
			get{
				return SourceClass.NamespaceOf(Node as NamedNode);
			}
		}

		public System.Collections.IEnumerable Fields {
			get {
				return EmptyEnumerable.Instance;
			}
		}

		public SciInheritanceList ExtendsList {
			get {
				return null;
			}
		}

		public SciClass ContainingClass {
			get {
				return SourceClass.ContainingClass(scope as SciElement);
			}
		}

		public System.Collections.IEnumerable Classes{
			get {
				return EmptyEnumerable.Instance;
			}
		}

		public SciNamespace ContainingNamespace {
			get {
				return SourceClass.ContainingNamespace(scope as SciElement);
			}
		}

		public System.Collections.IEnumerable DeclaredElements {
			get {
				return EmptyEnumerable.Instance;
			}
		}

		public bool IsDeleted {
			get {
				return deleted;
			}
		}
		public void VisitExpressions(SciExpressionVisitor visitor, int expressionKind) {

		}
		void SciScope.VisitExpressions(SciExpressionVisitor visitor) {}

		public void VisitStatements(SciStatementVisitor visitor, int statementKind) {
		}
		void SciScope.VisitStatements(SciStatementVisitor visitor) {}
		void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement) {
			VisitReferences(vistior,referencedElement);
		}
		void SciScope.VisitReferences(SciReferenceVisitor visitor) {
		}

		public bool CanPaste(SciObject obj, SciObject anchor, bool before) {
			return false;
		}

		public SciObject Paste(SciObject obj, SciObject anchor, bool before) {
			return null;
		}
		/// <summary>
		/// Objects is null rather than an empty enumerable.
		/// </summary>
		public System.Collections.IEnumerable Objects {
			get {
				return null;
			}
		}
	}
}
