using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Studio;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Delphi;

using Elrevia.SCI;

namespace Elrevia.Delphi.SCI
{
	internal class SourceAccessor : SourceElement, SciAccessor
	{
		/// <summary>
		/// field for kind of method
		/// </summary>
		private SciElementKind kind;
		/// <summary>
		/// field for containing member
		/// </summary>
		private SourceCompoundMember containingMember;

		/// <summary>
		/// constructor for SourceAccessor
		/// </summary>
		/// <param name="project"></param>
		/// <param name="scope"></param>
		/// <param name="node"></param>
		/// <param name="member"></param>
		/// <param name="kind"></param>
		internal SourceAccessor(SourceProject project, SciScope scope, Node node, SourceCompoundMember member, SciElementKind kind)
				: base(project, scope, node)
		{
			this.containingMember = member;
			this.kind = kind;
		}

		/// <summary>
		/// return true if the member name can be set 
		/// to value, else return false
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public override bool CanSetName(string value)
		{
			try
			{
				return false;
			}
			finally
			{
			}
		}

		#region SciAccessor Members

		SciParameter SciAccessor.Parameter
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// the routine's kind
		/// </summary>
		internal override SciElementKind Kind
		{
			get
			{
				try
				{
					return this.kind;
				}
				finally
				{
				}
			}
		}

		SciCompoundMember SciAccessor.ContainingMember
		{
			get
			{
				try
				{
					return this.containingMember;
				}
				finally
				{
				}
			}
		}

		#endregion SciAccessor Members

		#region SciRoutine Members

		SciCodeBlock SciRoutine.Body
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		bool SciRoutine.CanSetBody(SciCodeBlock block)
		{
			try
			{
				return false;
			}
			finally
			{
			}
		}

		#endregion SciRoutine Members
	}

	internal class SourceInheritance : SourceElement, SciInheritance
	{
		/// <summary>
		/// field for keeping track of the container SciInheritanceList
		/// </summary>
		private SourceInheritanceList containingInheritanceList;

		/// <summary>
		/// constructor for SourceInheritance element class
		/// </summary>
		/// <param name="project">the project that this element is part of</param>
		/// <param name="scope">the scope that this element is part of, 
		/// in delphi an inheritance is part of a class delcaration</param>
		/// <param name="node">the ast node that represents this element</param>
		/// <param name="owner">the inheritance list that contains this element</param>
		internal SourceInheritance(SourceProject project, SciScope scope, Node node, SourceInheritanceList owner)
				: base(project, scope, node)
		{
			this.containingInheritanceList = owner;
			// Uses the owning element's file node, so the owner in the list must be a
			// SourceElement.
			FileNode = (owner.tc as SourceElement).FileNode;
		}

		internal override void Delete()
		{
			// Updates are held back until the text edit is done.
			using (rm.DelayUpdate())
			{
				this.containingInheritanceList.Delete(this, this.SourceFile.GetBestUpdater());
			}
		}

		/// <summary>
		/// return true if the member name can be set 
		/// to value, else return false
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public override bool CanSetName(string value)
		{
			try
			{
				return false;
			}
			finally
			{
			}
		}

		/// <summary>
		/// the referenceType's kind
		/// </summary>
		internal override SciElementKind Kind
		{
			get
			{
				try
				{
					return SciElementKind.Inheritance;
				}
				finally
				{
				}
			}
		}

		#region SciElement Members

		/// <summary>
		/// the element's qualified name
		/// </summary>
		string SciElement.QualifiedName
		{
			get
			{
				// Gives "Inheritor:Ancestor", or "Inheritor:unresolved reference" when the
				// ancestor cannot be found; UniqueName uses this same text.
				SciElement referenceElement = (this as SciReference).ReferencedElement;
				if (referenceElement != null)
					return ((this as SciInheritance).Inheritor as SciElement).QualifiedName + ":" + referenceElement.QualifiedName;
				else
					return ((this as SciInheritance).Inheritor as SciElement).QualifiedName + ":" + "unresolved reference";
			}
		}

		/// <summary>
		/// The unique (invariant) name for this element.
		/// </summary>
		internal override string UniqueName
		{
			get
			{
				return (this as SciElement).QualifiedName;
			}
		}

		#endregion SciElement Members

		#region SciInheritance Members

		SciClass SciInheritance.Inheritor
		{
			get
			{
				return this.containingInheritanceList.tc as SciClass;
			}
		}

		bool SciInheritance.Implementation
		{
			get
			{
				return default(bool);
			}
		}
		#endregion SciInheritance Members

		#region SciReference Members

		SciElement SciReference.ReferencedElement
		{
			get
			{
				SymType classRef;
				// Uses the node's resolved type first and the type of its symbol second; with
				// neither one there is no element to look up.
				if (this.node.type != null)
					classRef = this.node.type;
				else if (this.node.symbol != null)
					classRef = this.node.symbol.SymType;
				else
					classRef = null;
				if (classRef != null)
					return this.rm.FindClass(classRef.FullName);
				return null;
			}
			set
			{
				(this as SciReference).ReferenceText = value.Name;
			}
		}

		bool SciReference.CanSetReferencedElement(SciElement element)
		{
			return true;
		}

		string SciReference.ReferenceText
		{
			get
			{
				if (node != null)
					return this.SourceFile.TextFor(node);
				else
					return "";
			}
			set
			{
				ReplaceNode(node, value);
			}
		}

		bool SciReference.CanSetReferenceText(string text)
		{
			return false;
		}

		SciObject SciReference.Owner
		{
			get
			{
				return this.containingInheritanceList;
			}
		}

		#endregion SciReference Members
	}

	internal class SourceInheritanceList : SourceObject, SciInheritanceList
	{
		internal SourceObject tc;
		private ArrayList inheritances;

		internal SourceInheritanceList(SourceProject project, SciScope scope, ArrayList nodeList, SourceObject owner)
			: base(project, scope, null)
		{
			this.tc = owner;
			// With a null node list the inheritances field stays null; the single-node constructor
			// always fills it afterwards.
			if (nodeList != null)
				this.inheritances = FillList(project, scope, nodeList);
		}
		internal SourceInheritanceList(SourceProject project, SciScope scope, Node node, SourceObject owner)
			:this(project, scope, (ArrayList)null, owner)
		{
			ArrayList nodeList = new ArrayList();
			// A null node gives an empty list instead of a null field.
			if (node != null)
				nodeList.Add(node);
			inheritances = FillList(project, scope, nodeList);
		}

		/// <summary>
		/// Helper function to delete an Inheritance element from the list together with its separator.
		/// If the element is the only one in the list, the owning class decides what to do.
		/// </summary>
		/// <param name="inheritance">The item to delete.</param>
		/// <param name="codeUpdater">The CodeUpdater instance to use.</param>
		internal void Delete(SciInheritance inheritance, CodeUpdater codeUpdater)
		{
			try
			{
				using (this.rm.DelayUpdate())
				{
					// Items are found by reference, so an inheritance that is not in this list is
					// ignored.
					int index = inheritances.IndexOf(inheritance);
					if (index < 0)
						return;
					// The last entry cannot be cut out together with a separator; the owning class
					// decides how to remove the whole list, and owners that are not a SourceClass
					// leave the text as it is.
					if (inheritances.Count == 1)
					{
						// we have nothing left, so let our parent do whatever is appropriate
						if (this.tc is SourceClass)
							(this.tc as SourceClass).DeletingInhList(this, codeUpdater);
					}
					else if (index == 0) // We need to remove the first element in the list
					{
						// delete the first element together with everything up to the second element
						codeUpdater.Delete((inheritance as SciObject).Positions.StartOffset,
							((inheritances[1] as SciInheritance) as SciObject).Positions.StartOffset - (inheritance as SciObject).Positions.StartOffset);
					}
					else // a non-initial item
					{
						// delete everything from the end of the previous element to the end of this element
						codeUpdater.Delete(((inheritances[index - 1] as SciInheritance)as SciObject).Positions.EndOffset,
							(inheritance as SciObject).Positions.EndOffset - ((inheritances[index - 1] as SciInheritance)as SciObject).Positions.EndOffset);
					}
				}
			}
			finally
			{
			}
		}

		/// <summary>
		/// The unique (invariant) name for this element.
		/// </summary>
		internal override string UniqueName
		{
			get
			{
				return "$InheritenceList";
			}
		}
		/// <summary>
		/// Helper function to fill the list of inheritances from an ArrayList that contains nodes.
		/// </summary>
		/// <param name="project">The SCI projectthat the inheritances are for.</param>
		/// <param name="scope">The scope that the membrs have to be added to.</param>
		/// <param name="nodeList">The ArrayList of nodes.</param>
		private ArrayList FillList(SourceProject project, SciScope scope, ArrayList nodeList)
		{
			ArrayList inheritanceList = new ArrayList();
			foreach (Node node in nodeList)
				inheritanceList.Add(new SourceInheritance(project, scope, node, this));
			return inheritanceList;
		}

		#region SciContainer Members

		System.Collections.IEnumerable SciContainer.Objects
		{
			get
			{
				return inheritances;
			}
		}

		SciContainer AsSciContainer()
		{
			return this;
		}

		#endregion SciContainer Members

		#region SciContainer paste Members

		public SciObject Paste(SciObject obj, SciObject anchor, bool before)
		{
			GenericInheritance genericInheritance = obj as GenericInheritance;
			if (genericInheritance == null)
				return null;
			return genericInheritance.AddCodeTo(this, anchor, before);
		}

		SciInheritanceList AsSciInheritanceList()
		{
			return this;
		}

		public bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			if (!(obj is GenericInheritance))
				return false;
			SourceClass sourceClass = this.tc as SourceClass;
			if (sourceClass == null)
				return false;
			SciElement sciElement = (obj as GenericInheritance).ReferencedElement;
			if (sciElement == null)
				return false;
			// Dispinterfaces take no pasted ancestors, and interfaces take them only in Delphi for
			// .NET projects.
			SciElementKind kind = sourceClass.Kind;
			if (kind == SciElementKind.Dispinterface)
				return false;
			if (kind == SciElementKind.Interface && !sourceClass.rm.Project.IsDelphiDotNet)
				return false;
			// Interfaces may inherit only from interfaces.
			if (kind == SciElementKind.Interface || kind == SciElementKind.NonDelphiInterface)
			{
				if (sciElement.Kind != SciElementKind.Interface)
					return false;
			}
			return true;
		}

		#endregion paste SciContainer Members

		#region SciInheritanceList Members

		System.Collections.IEnumerable SciInheritanceList.Inheritences
		{
			get
			{
				return inheritances;
			}
		}

		string SciInheritanceList.Text
		{
			get
			{
				StringBuilder s = new StringBuilder();
				bool firstTime = true;
				foreach (SourceInheritance item in inheritances)
				{
					if (!firstTime)
						s.Append(", ");
					firstTime = false;
					// Only the first part of each qualified name is shown, so the text may be
					// shorter than the source.
					s.Append(Node.FirstPartOfQualifiedName(item.Node));
				}
				return s.ToString();
			}
			set
			{
			}
		}
        
		bool SciInheritanceList.CanSetText(string text)
		{
			return false;
		}

		#endregion SciInheritanceList Members
	}

	internal class SourceMethod : SourceMember, SciMethod
	{
		private SourceType retType;
		private SourceParameterList parmList;

		internal SourceMethod(SourceProject project, SciScope scope, MethodNode node, SourceClass type)
				: base(project, scope, node, type)
		{
			node.userData = this;
		}

		/// <summary>
		/// Builds a type name from an unresolved expression: A.B gives "A.B", A[B] gives "A[B]", a
		/// dereference adds "*", and kinds not listed give "".
		/// </summary>
		internal static string ComputeTypeName(Node node)
		{
			string text = "";
			if (node == null)
				return text;

			switch (node.kind)
			{
				case Node.Kind.Unresolved:
				{
					Unresolved unresolved = (Unresolved)node;
					return unresolved.name;
				}
				case Node.Kind.Dot:
				{
					BinaryOp binaryOp = (BinaryOp)node;
					return ComputeTypeName(binaryOp.arg1) + "." + ComputeTypeName(binaryOp.arg2);
				}
				case Node.Kind.Index:
				{
					BinaryOp binaryOp = (BinaryOp)node;
					return ComputeTypeName(binaryOp.arg1) + "[" + ComputeTypeName(binaryOp.arg2) + "]";
				}
				case Node.Kind.Deref:
				{
					BinaryOp binaryOp = (BinaryOp)node;
					return ComputeTypeName(binaryOp.arg1) + "*";
				}
				case Node.Kind.Self:
					return "Self";
				case Node.Kind.Inherited:
					return "inherited";
				case Node.Kind.Type:
				{
					TypeRef typeNode = (TypeRef)node;
					if (typeNode.type != null)
						return SourceType.PascalizeTypeName(typeNode.type.ToString());
					else
						return text;
				}
				default:
					return text;
			}
		}

		/// <summary>
		/// The parameter list and return type are built from the node, so both must be dropped when
		/// the node changes.
		/// </summary>
		private void ClearCache()
		{
			this.parmList = null;
			this.retType = null;
		}

		/// <summary>
		/// The unique (invariant) name for this element.
		/// </summary>
		internal override string UniqueName
		{
			get
			{
				// Includes the parameter types and return type so that overloads get different
				// unique names, e.g. "Foo(Integer; string):Boolean".
				string methodName = SourceProject.QualifyUniqueName(base.UniqueName, ((NamedNode)base.containingClass.Node).symbol);
				string parameterText = "(" + (this.ParameterList as SourceParameterList).Canonical + ")";
				string returnTypeName = this.ReturnType.GetCanonicalText();
				if (returnTypeName != null && returnTypeName != "")
					return methodName + parameterText + ":" + returnTypeName;
				return methodName + parameterText;
			}
		}

		internal void SetParameterNodes(FormalParameters nodes)
		{
			MethodNode methodNode = (MethodNode)this.node;
			methodNode.parms = nodes;
		}

		internal override SciElementKind Kind
		{
			get
			{
				if (node != null)
				{
					if (node.kind == Node.Kind.Ctor)
						return SciElementKind.Constructor;
					if (node.kind == Node.Kind.Dtor)
						return SciElementKind.Destructor;
				}
				return SciElementKind.Method;
			}
		}

		internal override SciObject GetTextObject()
		{
			return new TextMethod(this);
		}

		// This is used as delegate for SourceType callback of method return type.
		private bool SetRetTypeCallback(string val)
		{
			MethodNode methodNode = this.node as MethodNode;
			ASTUpdater updater = GetASTUpdater(methodNode);
			if (updater != null)
			{
				using (this.rm.DelayUpdate())
				{
					updater.SetMethodReturnType(methodNode, val);
				}
			}
			return true;
		}

		internal void SetParameterType(SciParameter parameter, string text)
		{
			SourceMethod SourceMethod = this;
			// Without an implementation there is nothing to keep in step, so the declaration is
			// left as it is.
			if (SourceMethod == null || (SourceMethod.node as MethodNode).implNode == null)
				return;

			// First, get parameters of method implementation.
			SciParameterList parameterList = new SourceParameterList(this.rm, this.SciScope, (SourceMethod.node as MethodNode).implNode.parms, null);
			IEnumerator implMembersWalker = parameterList.Parameters.GetEnumerator();
			// The walker is advanced once here and again for every declaration parameter that does
			// not match, so it stays on the implementation parameter at the same position.
			bool onImplParm = implMembersWalker.MoveNext();     // MoveNext first so that it is on item 0.

			// Next, get the index of the parameter we are editing in that list.
			int parmIndex = 0;
			bool found = false;
			foreach (SourceParameter param in (SourceMethod as SciFunction).ParameterList.Parameters)
			{
				// Matching is by Index, not by reference, because each Parameters call builds new
				// SourceParameter objects.
				if (param.Index == (parameter as SourceParameter).Index)
				{
					found = true;
					break;
				}
				parmIndex++;
				onImplParm = implMembersWalker.MoveNext();
			}
			// Declaration and implementation are matched by position only; if the implementation
			// has fewer parameters, the implementation is left as it is.
			if (found && onImplParm)
			{
				// Finally, edit the corresponding parameter of the method implementation.
				SciParameter otherParm = (SciParameter)implMembersWalker.Current;
				otherParm.Type.SetText(text);
			}
		}

		public override Node Node
		{
			get
			{
				return base.Node;
			}
			set
			{
				base.Node = value;
				ClearCache();
			}
		}
		/// <summary>
		/// the method's return type, or null if this method is a constructor
		/// or destructor
		/// </summary>
		public SciType ReturnType
		{
			get
			{
				if (retType == null)
				{
					MethodNode method = (MethodNode)node;
					Node returnType = null;
					if (method.returnType != null)
						returnType = method.returnType.returnType;
					// A missing return type gives a SourceType with a null node instead of a null
					// result.
					retType = new SourceType(this.rm, this.SciScope, returnType, this, new SourceType.SetTextCallback(SetRetTypeCallback));
				}
				return retType;
			}
			set
			{
				// Writes the text of the given type through this method's own type object, so the
				// source text changes.
				ReturnType.SetText(value.GetText());
			}
		}

		bool SciFunction.CanSetReturnType(SciType value)
		{
			// method return types can not be set
			try
			{
				return false;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Helper function to erase the text corresponding to a node
		/// from the document part.
		/// </summary>
		/// <param name="node">The node to be erased.</param>
		/// <param name="up">The code updater to be used.</param>
		private void DeleteNodeText(Node node, CodeUpdater up)
		{
			if (node != null)
			{
				int nStart = node.startLoc;
				int nEnd = node.endLoc;
				up.Delete(nStart, nEnd - nStart);
			}
		}

		// This is used as delegate for SourceParameterList callback for method paramter list.
		private void SetFormalParmsCallback(string val)
		{
			ASTUpdater updater = GetASTUpdater(this.node);
			if (updater != null)
			{
				using (this.rm.DelayUpdate())
				{
					updater.SetMethodParameters((MethodNode)this.node, val);
				}
			}
		}

		/// <summary>
		/// the method's parameter list
		/// </summary>
		public SciParameterList ParameterList
		{
			get
			{
				if (this.parmList == null)
				{
					parmList = new SourceParameterList(this.rm, this.SciScope, ((MethodNode)this.node).parms, this, new SourceParameterList.SetTextCallback(SetFormalParmsCallback));
				}
				return parmList;
			}
		}

		#region SciRoutine Members

		SciCodeBlock SciRoutine.Body
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		bool SciRoutine.CanSetBody(SciCodeBlock value)
		{
			return false;
		}

		#endregion SciRoutine Members

		#region SciFunction Members

		bool SciFunction.StateCorrect
		{
			get
			{
				return !this.rm.Project.IsUpdating;
			}
		}
		#endregion SciFunction Members

		#region SciMember Members

		string SciMember.Signature
		{
			get
			{
				return (this as SciElement).Name + '(' + ((this as SciFunction).ParameterList as SourceParameterList).Canonical + ')';
			}
		}

		#endregion SciMember Members

		protected override void setName(string value)
		{
			try
			{
				NamedNode node = this.node as NamedNode;
				if (node != null)
				{
					this.NewName = value;
					// The name is made safe before it is written, and the implementation's name is
					// changed inside the same held update so the declaration and the
					// implementation stay the same.
					string safeName = LanguageNamesPolicyDelphi.MethodGetSafeNewName(value);
					using (rm.DelayUpdate())
					{
						this.ReplaceNameNode(node.ma, safeName);
						// The symbol is read again after the declaration's name node changes.
						GetSymbol();
						MethodNode methodNode = this.node as MethodNode;
						if (methodNode != null && methodNode.implNode != null)
							this.ReplaceNameNode((methodNode.implNode.ma as BinaryOp).arg2, safeName);
					}
				}
			}
			finally
			{
			}
		}

		/// <summary>
		/// visit the references to the given element in the return type and the parameter types
		/// </summary>
		/// <param name="visitor"></param>
		/// <param name="referencedElement"></param>
		protected override void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{

			SciType retType = (this as SciFunction).ReturnType;
			// Elements are compared by reference, so only references that resolve to the same
			// object are visited.
			if (retType != null && (retType as SciReference).ReferencedElement == referencedElement)
				visitor(retType as SciReference);
			SciType sciType;
			foreach (SciParameter param in (this as SciFunction).ParameterList.Parameters)
			{
				sciType = param.Type;
				if (sciType != null && (sciType as SciReference).ReferencedElement == referencedElement)
					visitor(sciType as SciReference);
			}
		}
	}

	internal class SourceVariable : SourceElement, SciVariable
	{
		private SciType typeRef;
		
		internal SourceVariable(SourceProject project, SciScope scope, Node node)
				: base(project, scope, node) {}

		internal override SciElementKind Kind
		{
			get
			{
				try
				{
					return SciElementKind.Variable;
				}
				finally
				{
				}
			}
		}

		protected virtual bool setTypeTextImpl(string text)
		{
			return false;
		}

		#region SciVariable Members

		SciType SciVariable.Type
		{
			get
			{
				if (typeRef == null)
				{
					// The node is treated as a field node if it is not a formal parameter node;
					// any other kind of node fails the cast.
					if (node is FormalParamNode)
						typeRef = new SourceType(this.rm, this.SciScope, ((FormalParamNode)node).typeNode, this, new SourceType.SetTextCallback(setTypeTextImpl));
					else
						typeRef = new SourceType(this.rm, this.SciScope, ((FieldNode)node).typeNode, this, new SourceType.SetTextCallback(setTypeTextImpl));
				}
				return typeRef;
			}
			set
			{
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
				return null;
			}
			set
			{
			}
		}

		bool SciVariable.CanSetInitialValue(SciExpression value)
		{
			return false;
		}

		#endregion SciVariable Members
	}

	internal class SourceParameter : SourceVariable, SciParameter
	{
		private SciObject owner;
		private int intIndex = -1;

		internal SourceParameter(SourceProject project, SciScope scope, FormalParamNode node, SciObject owner)
			: base(project, scope, node)
		{
			this.owner = owner;
		}
		internal SourceParameter(SourceProject project, SciScope scope, FormalParamNode node, SciObject owner, int intIndex)
			: this(project, scope, node, owner)
		{
			this.intIndex = intIndex;
		}

		internal int Index
		{
			get { return intIndex; }
		}

		internal override SciElementKind Kind
		{
			get
			{
				try
				{
					return SciElementKind.Parameter;
				}
				finally
				{
				}
			}
		}

		internal string Canonical
		{
			get
			{
				return (this as SciVariable).Type.GetCanonicalText();
			}
		}

		public override bool CanSetName(string value)
		{
			try
			{
				// Always false, so parameters can never be renamed whatever the base class allows.
				return base.CanSetName(value) && false;
			}
			finally
			{
			}
		}


		// This is used as delegate for SourceType callback of the parameter type.
		protected override bool setTypeTextImpl(string val)
		{
			SourceMethod method = (this as SciParameter).Owner as SourceMethod;
			if (method != null)
			{
				method.SetParameterType(this, val);
			}
			// Returns false even when the implementation's parameter was edited.
			return false;
		}

		#region SciParameter Members

		SciObject SciParameter.Owner
		{
			get
			{
				return owner;
			}
		}

		#endregion SciParameter Members
	}

	internal class SourceParameterList : SourceObject, SciParameterList, Elrevia.Studio.IMessageReporter
	{
		// This is implemented to set correctly different flavors of parameter lists
		internal class ParameterEnumerator : IEnumerable, IEnumerator
		{
			ArrayList list;
			int index = -1;

			/// <summary>
			///  Constructs a new ParameterEnumerator given an ArrayList of SourceVariables
			/// </summary>
			/// <param name="list"></param>
			public ParameterEnumerator(ArrayList list)
			{
				this.list = list;
			}
			/// <summary>
			/// The enumerator returns itself, so each object can be walked only once; Parameters
			/// hands out a new one on every call.
			/// </summary>
			IEnumerator IEnumerable.GetEnumerator()
			{
				// Those are somewhat confusing names, 
				// IEnumerable means the collection object
				// IEnumerator is NOT what the name suggests, it should be IStepper...
				return this;
			}

			object IEnumerator.Current
			{
				get
				{
					// Current is valid only after MoveNext has returned true.
					return (SourceParameter)list[index];
				}
			}

			bool IEnumerator.MoveNext()
			{
				++index;
				return index < list.Count;
			}

			void IEnumerator.Reset()
			{
				index = -1;
			}

		}

		// This is used as delegate for our callback for method paramter list.
		public delegate void SetTextCallback(string text);


		// Our delegate callback for the setText function.
		private SetTextCallback setTextCallback;

		private SourceObject owner;
		private ArrayList parms;
		private string canonicalStr;
		private string textStr;
		private bool ReportErrors = false;

		/// <summary>
		/// Constructs a SourceParameterList object given nodes to parse.
		/// </summary>
		/// <param name="project">The project the object is on.</param>
		/// <param name="scope">The scope containing the parameter list.</param>
		/// <param name="node">The AST node to parse.</param>
		public SourceParameterList(SourceProject project, SciScope scope, FormalParameters node, SourceObject owner)
		  : base(project, scope, node)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Constructs a SourceParameterList object given nodes and a text callback to parse.
		/// </summary>
		/// <param name="project">The project the object is on.</param>
		/// <param name="scope">The scope containing the parameter list.</param>
		/// <param name="node">The AST node to parse.</param>
		/// <param name="setTextCallback">The delegate function used for setting the text.</param>
		public SourceParameterList(SourceProject project, SciScope scope, FormalParameters node, SourceObject owner, SetTextCallback setTextCallback)
		  : this(project, scope, node, owner)
		{
			this.setTextCallback = setTextCallback;
		}

		/// <summary>
		/// The unique (invariant) name for this element.
		/// </summary>
		internal override string UniqueName
		{
			get
			{
				return "$ParameterList";
			}
		}

		System.Collections.IEnumerable SciParameterList.Parameters
		{
			get
			{
				// Builds the parameter list once, on first access; later calls reuse it, so a
				// changed node is not seen until parms is cleared.
				ResetCache();
				return new SourceParameterList.ParameterEnumerator(parms);
			}
		}

		/// <summary>
		/// Simple method to generate the list.
		/// </summary>
		private void ResetCache()
		{
			if (parms == null)
			{
				parms = new ArrayList();
				if (node != null)
				{
					int indexval = 0;
					// Parameters are numbered from 1 in source order; SourceParameter.Index stays
					// -1 for parameters built without an index.
					foreach (FormalParamNode pnode in (IEnumerable)node)
					{
						indexval++;
						parms.Add(
							new SourceParameter(this.rm, this.SciScope, pnode, owner, indexval)
						);
					}
				}
			}
		}
		/// <summary>
		/// Creates the canonical text of the parameter list.
		/// </summary>
		/// <returns>The parameter canonical text string.</returns>
		internal string Canonical
		{
			get
			{
				// The result is cached until the Text setter clears it; a list with no parameters
				// gives an empty string.
				if (canonicalStr == null)
				{
					bool needsSeparator = false;
					this.canonicalStr = "";
					foreach (SciParameter parm in (this as SciParameterList).Parameters)
					{
						if (needsSeparator)
							canonicalStr += "; ";
						// Only parameter types are used, joined with "; ", so (a, b: Integer; s:
						// string) gives "Integer; Integer; string".
						canonicalStr += (parm as SourceParameter).Canonical;
						needsSeparator = true;
					}
				}
				return canonicalStr;
			}
		}

		#region text Members
		
		string SciParameterList.Text
		{
			get
			{
				if (this.textStr == null)
				{
					string text = this.SourceFile.TextFor(this.Node);
					bool isParenthesized = text.StartsWith("(");
					// Takes off the first and last character only when the text starts with "(",
					// so "(a: Integer)" becomes "a: Integer".
					string nodeText = (isParenthesized) ? text.Substring(1, text.Length - 2) : text;
					textStr = nodeText;
				}
				return this.textStr;
			}
			set
			{
				string val;
				using (this.rm.DelayUpdate())
				{
					// The value is given without brackets and is wrapped here; the getter takes
					// the brackets off again, so both sides use the same form.
					val = '(' + value + ')';

					if (setTextCallback != null)
						setTextCallback(val);
					else
						this.ReplaceNode(node, val);

					// Both cached strings are cleared after the edit so the next read picks up the
					// new source text.
					this.textStr = null;
					this.canonicalStr = null;
				}
			}
		}

		/// <summary>
		/// Simple method to parse the parameters of on the given string.
		/// </summary>
		/// <param name="text">The source text.</param>
		/// <param name="hasErrors">Set to true if the text could not be parsed without errors.</param>
		/// <returns>A FormalParameters node.</returns>
		private FormalParameters TestText(string text, out bool hasErrors)
		{
			FormalParameters result = null;
			hasErrors = false;
			// ReportErrors is cleared first because Error sets it while the parser runs; its value
			// afterwards replaces the parser's own hasErrors flag.
			ReportErrors = false;
			// The scanner is pointed at the candidate text with this object as the error reporter;
			// PopState in the finally block gives the scanner back its earlier state even if
			// parsing throws.
			this.Scanner.PushState(new Elrevia.Studio.StringPieces(text), this, null, null, new Hashtable());
			this.Scanner.Next();
			try
			{
				result = this.Parser.FormalParameters(ref hasErrors);
				hasErrors = ReportErrors;
			}
			finally
			{
				this.Scanner.PopState();
			}
			return result;
		}
		
		bool SciParameterList.CanSetText(string text)
		{
			if (!this.SourceFile.IsWriteable())
				return false;
			// Text without brackets is wrapped, so "a: Integer" is checked as "(a: Integer)";
			// empty text is accepted without parsing.
			text = text.Trim();
			if (text.Length > 0 && !text.StartsWith("("))
				text = "(" + text + ")";
			bool hasErrors = false;
			if (text.Length > 0)
			{
				try
				{
					FormalParameters tNode = TestText(text, out hasErrors);
				}
				catch
				{
					hasErrors = true;
				}
			}
			return !hasErrors;
		}

		#endregion text SciParameterList Members


		#region SciContainer Members

		System.Collections.IEnumerable SciContainer.Objects
		{
			get
			{
				ResetCache();
				return new SourceParameterList.ParameterEnumerator(parms);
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

		#endregion SciContainer Members

		#region IMessageReporter Members

        public void Error(string errorMessage, int fileMarker, int start, int end)
		{
            // A missing type is not counted as an error, so a parameter list that names a type not
            // yet declared can still be set.
            ReportErrors = ReportErrors || (Scanner.LastErrorID != "strFailedToFindType");
		}

		// a warning leaves the text as good as it was
		public void Warning(string warningMessage, int fileMarker, int start, int end)
		{
		}

		#endregion
	}

	internal abstract class SourceReference : SourceObject, SciReference
	{
		protected SourceObject owner;

		internal SourceReference(SourceProject project, SciScope scope, Node node, SourceObject owner)
		  : base(project, scope, node)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Utility functions which adds some smartness for certain kind of names.
		/// </summary>
		/// <returns>The type node to use for SCI text.</returns>
		private Node GetReferenceTypeNode(Node node)
		{
			if (node != null)
			{
				// For pointer and indexed types the base type node is used, so renaming changes
				// the name and keeps the ^ or [] part.
				if (node.kind == Node.Kind.Deref || node.kind == Node.Kind.Index)
					return GetReferenceTypeNode((node as BinaryOp).arg1);
			}
			return node;
		}
		internal Node GetReferenceTypeNode()
		{
			return GetReferenceTypeNode(this.node);
		}

		#region SciReference Members

		SciElement SciReference.ReferencedElement
		{
			get
			{
				if (node != null && node.type != null)
					return this.rm.FindClass(node.type.FullName);
				else
					return null;
			}
			set
			{
				using (this.rm.DelayUpdate())
				{
					SetRefText((value as SciObject).Name);
					SourceClass srcClass = GetOwnerSourceClass((this as SciObject));
					if (srcClass != null)
					{
						// A target that is not a class is mapped to the class around it, so the
						// dependency is still recorded.
						SourceClass otherClass = (value is SourceClass) ? (SourceClass)value : GetOwnerSourceClass((SciObject)value);
						if (otherClass != null)
							srcClass.NoteDependency(otherClass);
					}
				}
			}
		}
		private static SourceClass GetOwnerSourceClass(SciObject obj)
		{
			SciScope scope = obj.ContainingScope;
			// Walks up through the containing scopes to the nearest class; it gives null when
			// there is no class scope.
			while (!(scope is SciClass) && scope != null)
				scope = (scope as SciObject).ContainingScope;
			return scope as SourceClass;
		}

		bool SciReference.CanSetReferencedElement(SciElement element)
		{
			return true;
		}

		string SciReference.ReferenceText
		{
			get
			{
				SourceFile srcFile = this.SourceFile;
				if (srcFile != null)
					return srcFile.TextFor(GetReferenceTypeNode());
				else
					return "";
			}
			set
			{
				ReplaceNode(GetReferenceTypeNode(), value);
			}
		}

		bool SciReference.CanSetReferenceText(string text)
		{
			return this.SourceFile.IsWriteable();
		}

		SciObject SciReference.Owner
		{
			get
			{
				return this.owner;
			}
		}

		#endregion SciReference Members

		protected abstract void SetRefText(string value);
	}
}
