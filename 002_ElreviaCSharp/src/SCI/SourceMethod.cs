using System;
using System.Text;
using System.Collections;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	internal partial class SourceMethod : SourceMember, SciMethod
	{
		internal const string DESTRUCTOR_NAME_PREFIX = "~";

		private const string PARAMETERS_START = "(";
		private const string PARAMETERS_END = ")";

		private SourceParameterList parameterList;

		internal SourceMethod(SourceProject project, SciScope scope, MethodNode node, SourceClass type) :
			base(project, scope, node, type)
		{
		}

		internal override void Update(object data, IList updates, bool recursive)
		{
			base.Update(data, updates, recursive);
			// Drop the cached parameter list so the next ParameterList access rebuilds it from the
			// updated node's parms.
			parameterList = null;
		}

		protected override void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			// ReturnType and ParameterList are explicit interface members, so they are reached
			// through the SciMethod reference.
			SciMethod method = this;
			SciType returnType = method.ReturnType;
			if(returnType != null)
				if(returnType.ReferencedElement == referencedElement)
					visitor(returnType);
			foreach(SciParameter parameter in method.ParameterList.Parameters)
				parameter.VisitReferences(visitor, referencedElement);
		}

		protected override void VisitDeclaredTypes(SciReferenceVisitor visitor)
		{
			SciMethod method = this;
			VisitDeclaredType(visitor, method.ReturnType);
			foreach(SciParameter parameter in method.ParameterList.Parameters)
				VisitDeclaredType(visitor, ((SciVariable)parameter).Type);
		}

		internal override string Name {
			get { return base.Name; }
			set {
				// The unique name is built from Name, so the old one must be captured before
				// base.Name changes it.
				if(this.Kind == SciElementKind.Constructor || this.Kind == SciElementKind.Destructor)
					OldUniqueName = this.UniqueName;
				base.Name = value;
				if(this.Kind == SciElementKind.Destructor)
					newName = DESTRUCTOR_NAME_PREFIX + CSharp.Identifiers.RemoveVerbatimSign(value);
			}
		}

		public override bool CanSetName(string newName)
		{
			switch(this.Kind) {
				case SciElementKind.Constructor:
					return false; //we no longer have a code model refactory so we can't rename ctors.
				case SciElementKind.Destructor:
					return false; //we no longer have a code model refactory so we can't rename dtors.
				default:
					return base.CanSetName(newName);
			}
		}

		/// <summary>
		/// Builds a dotted name from the node tree; for example Dot(a, Index(b, c)) gives "a.b[c]".
		/// Null, void and unknown kinds give "".
		/// </summary>
		internal static string NameOf(Node node)
		{
			if(node == null)
				return "";
			switch(node.kind) {
				case Node.Kind.Unresolved:
					return ((Unresolved)node).name;
				case Node.Kind.Dot:
				{
					BinaryOp opNode = (BinaryOp)node;
					return NameOf(opNode.left) + "." + NameOf(opNode.right);
				}
				case Node.Kind.Index:
				{
					BinaryOp opNode = (BinaryOp)node;
					return NameOf(opNode.left) + "[" + NameOf(opNode.right) + "]";
				}
				case Node.Kind.Deref:
				{
					BinaryOp opNode = (BinaryOp)node;
					return NameOf(opNode.left) + "*";
				}
				case Node.Kind.This:
					return "this";
				case Node.Kind.Base:
					return "base";
				case Node.Kind.Type:
				{
					// Called for default parameters and base constructor call parameters
					TypeRef nameNode = (TypeRef)node;
					if(nameNode.type != null && nameNode.type != CSharpTypes.Void)
						return CSharpTypes.GetTypeName(nameNode.type);
					return "";
				}
				default:
					return "";
			}
		}

		private string getSignaturePostfix()
		{
			string postfix = "";
			if(Kind == SciElementKind.Constructor && ((SciElement)this).SciProperties[SciProperty.Static]) {
				//static constructor gets a postfix added to the
				//signature to avoid duplicate hashkeys
				postfix = "static"; 
			}
			return postfix;
		}

		/// <summary>
		/// Method signature describes the name and parameters of the method.
		/// </summary>
		public override string Signature {
			get {
				StringBuilder signature = new StringBuilder();
				signature.Append(Name);
				signature.Append(PARAMETERS_START);
				signature.Append(ParameterList.Signature);
				signature.Append(PARAMETERS_END);
				// For example, a static constructor Foo without parameters gives "Foo()static", so
				// it differs from the instance "Foo()".
				signature.Append(getSignaturePostfix());
				return signature.ToString();
			}
		}
		protected override string GetUniqueName()
		{
			// Reads the node's parms directly rather than the cached ParameterList, so parameters
			// set by NewParameterNodes are used at once.
			string uniqueName = MakeUniqueName(((MethodNode)Node).parms);
			return uniqueName;
		}
		
		internal override string MakeUniqueName(FormalParamList newFormalParamList)
		{
			//the parameter list returns either "" or the names of the parameters' types, so
			//default parameters are not counted as a unique "signature" in the method map.
			StringBuilder uniqueName = new StringBuilder();
			uniqueName.Append(Name);
			uniqueName.Append(PARAMETERS_START);
			uniqueName.Append(SourceParameterList.GetUniqueName(newFormalParamList));
			uniqueName.Append(PARAMETERS_END);
			uniqueName.Append(getSignaturePostfix()); //add postfix to avoid duplicate hashkeys
			return uniqueName.ToString();
		}

		private SourceParameterList ParameterList {
			get {
				if(parameterList == null)
					parameterList = new SourceParameterList(project, scope, ((MethodNode)Node).parms, this);
				return parameterList;
			}
		}

		internal void NewParameterNodes(FormalParamList parms) {
			MethodNode node = (MethodNode)Node;
			node.parms = parms;
		}			
		
		internal void NewReturnNodes(Node returnName) {
			MethodNode node = (MethodNode)Node;
			node.returnType = returnName;
		}			
	

		/// <summary>
		/// Corresponds to <see cref="SciFunction"/> method kind.
		/// </summary>
		internal override SciElementKind Kind {
			get {
				switch (Node.kind) {
					// There are only Constructors in the C# language,
					// no Constructor-initializer (member-initializer-list) that the Refactoring tool likes to have on its side.
					// So a CtorInitializer node is treated as a Constructor as well.
					case Node.Kind.Ctor:
					case Node.Kind.CtorInitializer:
						return SciElementKind.Constructor;
					case Node.Kind.Dtor:
						return SciElementKind.Destructor;
					case Node.Kind.Method:
					case Node.Kind.Operator:
						return SciElementKind.Method;
					// Any other node kind is reported as a plain method.
					default:
						return SciElementKind.Method; // unknown method
				}
			}
		}

		SciType SciFunction.ReturnType {
			get { return new SourceType(project, scope, ((MethodNode)Node).returnType, this); }
			// This setter does no checks itself; CanSetReturnType holds the conditions for a valid
			// replacement.
			set { ReplaceNode(((MethodNode)Node).returnType, value.GetText()); }
		}

		/// <summary>
		/// Only a modifiable plain method may change its return type, and only to a type that
		/// refers to a class and has text.
		/// </summary>
		bool SciFunction.CanSetReturnType(SciType type) {
			if(!Modifiable)
				return false;
			if(Kind != SciElementKind.Method)
				return false;
			if(type == null)
				return false;
			if(!(type.ReferencedElement is SciClass))
				return false;
			if(type.GetText() == null)
				return false;
			return true;
		}

		SciParameterList SciFunction.ParameterList {
			get { return ParameterList; }
		}

		private Node BodyNode {
			get { return Node is MethodNode ? ((MethodNode)Node).body : null; }
		}

		// The body's text is replaced by the new block's (the generic factory's, from text).
		SciCodeBlock SciRoutine.Body {
			get { return BodyNode != null ? new SourceBody(project, scope, BodyNode, this) : null; }
			set { if (((SciRoutine)this).CanSetBody(value)) ReplaceNode(BodyNode, ((SourceBody)value).NewText); }
		}

		bool SciRoutine.CanSetBody(SciCodeBlock value) {
			return Modifiable && BodyNode != null && value is SourceBody && ((SourceBody)value).NewText != null;
		}

		bool SciFunction.StateCorrect {
			// Reports an incorrect state while the project is out of date.
			get { return !project.OutOfDate; }
		}

		// SciObject implementation

		public override SciObject Copy() {
			return new TextMethod(this);
		}

		public override bool CanCut() {
			return CanDelete();
		}
	}
}
