#if SCI_OTHER_VERSION_NAMES
// that version's namespaces, which no part holds
using Elrevia.JSCI;
#endif

/// <summary>
/// Every FreeNodeTracking class sets Kind to 118, so walkers that switch on Kind treat all of them
/// alike whatever base class they extend.
/// </summary>
class FreeNodeTrackingNode : SyntaxNode, IFreeNodeRecorder
{
	System.Collections.IEnumerable recordedFreeNodes;

	/// <summary>
	/// The kind is passed through the base constructor here. Classes whose base takes no kind
	/// assign Kind after construction instead.
	/// </summary>
	internal FreeNodeTrackingNode() : base((NodeKind)118)
	{
		// An empty resolved type keeps these holder nodes from adding a type of their own to
		// whatever contains them.
		ResolvedType = TypeName.Empty();
	}

	void IFreeNodeRecorder.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		// Only the list reference is kept, so anything the caller adds to or removes from that
		// list later still shows up in the next walk.
		recordedFreeNodes = freeNodes;
	}

	internal override void VisitChildren(SyntaxNode.NodeVisitor visitor)
	{
		// Own children are visited first and the recorded free nodes after them, so a walker sees
		// the normal tree order before any loose nodes.
		base.VisitChildren(visitor);

		// The field stays null until RecordFreeNodes is called, and then only the node's own
		// children are visited.
		if (recordedFreeNodes != null)
		{
			foreach (SyntaxNode node in recordedFreeNodes)
				visitor(node);
		}
	}
}

class FreeNodeTrackingScope : Statement, IFreeNodeRecorder
{
	System.Collections.IEnumerable recordedFreeNodes;

	internal FreeNodeTrackingScope() : base((NodeKind)118)
	{
		ResolvedType = TypeName.Empty();
	}

	void IFreeNodeRecorder.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		recordedFreeNodes = freeNodes;
	}

	internal override void VisitChildren(SyntaxNode.NodeVisitor visitor)
	{
		base.VisitChildren(visitor);

		if (recordedFreeNodes != null)
		{
			foreach (SyntaxNode node in recordedFreeNodes)
				visitor(node);
		}
	}
}

/// <summary>
/// The same recording and visiting pattern is applied on a ModifierList base, so a modifier
/// position can also hold loose nodes.
/// </summary>
class FreeNodeTrackingBlock : ModifierList, IFreeNodeRecorder
{
	System.Collections.IEnumerable recordedFreeNodes;

	/// <summary>
	/// The base is built with 0, and Kind is overwritten right after, so the node still ends up
	/// with the shared kind 118.
	/// </summary>
	internal FreeNodeTrackingBlock() : base(0)
	{
		ResolvedType = TypeName.Empty();

		Kind = (NodeKind)118;
	}

	void IFreeNodeRecorder.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		recordedFreeNodes = freeNodes;
	}

	internal override void VisitChildren(SyntaxNode.NodeVisitor visitor)
	{
		base.VisitChildren(visitor);

		if (recordedFreeNodes != null)
		{
			foreach (SyntaxNode node in recordedFreeNodes)
				visitor(node);
		}
	}
}

class FreeNodeTrackingSlot : ParameterDeclaration, IFreeNodeRecorder
{
	System.Collections.IEnumerable recordedFreeNodes;

	/// <summary>
	/// All base arguments are empty because this node only carries free nodes. Kind is set below to
	/// the shared value 118.
	/// </summary>
	internal FreeNodeTrackingSlot() : base(null, 0, null, null)
	{
		ResolvedType = TypeName.Empty();

		Kind = (NodeKind)118;
	}

	void IFreeNodeRecorder.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		recordedFreeNodes = freeNodes;
	}

	internal override void VisitChildren(SyntaxNode.NodeVisitor visitor)
	{
		base.VisitChildren(visitor);

		if (recordedFreeNodes != null)
		{
			foreach (SyntaxNode node in recordedFreeNodes)
				visitor(node);
		}
	}
}

class FreeNodeTrackingList : ArgumentNode, IFreeNodeRecorder
{
	System.Collections.IEnumerable recordedFreeNodes;

	internal FreeNodeTrackingList() : base(0, null)
	{
		ResolvedType = TypeName.Empty();

		Kind = (NodeKind)118;
	}

	void IFreeNodeRecorder.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		recordedFreeNodes = freeNodes;
	}

	internal override void VisitChildren(SyntaxNode.NodeVisitor visitor)
	{
		base.VisitChildren(visitor);

		if (recordedFreeNodes != null)
		{
			foreach (SyntaxNode node in recordedFreeNodes)
				visitor(node);
		}
	}
}

class FreeNodeTrackingCell : MemberDeclaration, IFreeNodeRecorder
{
	System.Collections.IEnumerable recordedFreeNodes;

	internal FreeNodeTrackingCell() : base((NodeKind)118, null)
	{
		ResolvedType = TypeName.Empty();
	}

	void IFreeNodeRecorder.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		recordedFreeNodes = freeNodes;
	}

	internal override void VisitChildren(SyntaxNode.NodeVisitor visitor)
	{
		base.VisitChildren(visitor);

		if (recordedFreeNodes != null)
		{
			foreach (SyntaxNode node in recordedFreeNodes)
				visitor(node);
		}
	}
}

class FreeNodeTrackingSequence : SwitchSection, IFreeNodeRecorder
{
	System.Collections.IEnumerable recordedFreeNodes;

	/// <summary>
	/// This class and the ones after it leave ResolvedType at whatever the base constructor sets
	/// and only change Kind.
	/// </summary>
	internal FreeNodeTrackingSequence() : base(null, null)
	{
		Kind = (NodeKind)118;
	}

	void IFreeNodeRecorder.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		recordedFreeNodes = freeNodes;
	}

	internal override void VisitChildren(SyntaxNode.NodeVisitor visitor)
	{
		// Recorded free nodes are visited after the base children, the same order used by the
		// other holder classes.
		base.VisitChildren(visitor);

		if (recordedFreeNodes != null)
		{
			foreach (SyntaxNode node in recordedFreeNodes)
				visitor(node);
		}
	}
}

class FreeNodeTrackingGroup : ConstructorInitializer, IFreeNodeRecorder
{
	System.Collections.IEnumerable recordedFreeNodes;

	internal FreeNodeTrackingGroup() : base(0, null)
	{
		Kind = (NodeKind)118;
	}

	void IFreeNodeRecorder.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		recordedFreeNodes = freeNodes;
	}

	internal override void VisitChildren(SyntaxNode.NodeVisitor visitor)
	{
		base.VisitChildren(visitor);

		if (recordedFreeNodes != null)
		{
			foreach (SyntaxNode node in recordedFreeNodes)
				visitor(node);
		}
	}
}

class FreeNodeTrackingPair : AccessorList, IFreeNodeRecorder
{
	System.Collections.IEnumerable recordedFreeNodes;

	internal FreeNodeTrackingPair() : base(null, null)
	{
		Kind = (NodeKind)118;
	}

	void IFreeNodeRecorder.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		recordedFreeNodes = freeNodes;
	}

	internal override void VisitChildren(SyntaxNode.NodeVisitor visitor)
	{
		base.VisitChildren(visitor);

		if (recordedFreeNodes != null)
		{
			foreach (SyntaxNode node in recordedFreeNodes)
				visitor(node);
		}
	}
}

/// <summary>
/// The NodeList base visits its own items first, and recorded free nodes follow them in the order
/// of the stored list.
/// </summary>
class FreeNodeTrackingEntry : NodeList, IFreeNodeRecorder
{
	System.Collections.IEnumerable recordedFreeNodes;

	internal FreeNodeTrackingEntry() : base()
	{
		Kind = (NodeKind)118;
	}

	void IFreeNodeRecorder.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		recordedFreeNodes = freeNodes;
	}

	internal override void VisitChildren(SyntaxNode.NodeVisitor visitor)
	{
		base.VisitChildren(visitor);

		if (recordedFreeNodes != null)
		{
			foreach (SyntaxNode node in recordedFreeNodes)
				visitor(node);
		}
	}
}

class FreeNodeTrackingUnit : ParameterList2, IFreeNodeRecorder
{
	System.Collections.IEnumerable recordedFreeNodes;

	internal FreeNodeTrackingUnit() : base()
	{
		Kind = (NodeKind)118;
	}

	void IFreeNodeRecorder.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		recordedFreeNodes = freeNodes;
	}

	internal override void VisitChildren(SyntaxNode.NodeVisitor visitor)
	{
		base.VisitChildren(visitor);

		if (recordedFreeNodes != null)
		{
			foreach (SyntaxNode node in recordedFreeNodes)
				visitor(node);
		}
	}
}

class FreeNodeTrackingItem : AccessorDeclaration, IFreeNodeRecorder
{
	System.Collections.IEnumerable recordedFreeNodes;

	internal FreeNodeTrackingItem() : base(null, null)
	{
		Kind = (NodeKind)118;
	}

	void IFreeNodeRecorder.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		recordedFreeNodes = freeNodes;
	}

	internal override void VisitChildren(SyntaxNode.NodeVisitor visitor)
	{
		base.VisitChildren(visitor);

		if (recordedFreeNodes != null)
		{
			foreach (SyntaxNode node in recordedFreeNodes)
				visitor(node);
		}
	}
}
