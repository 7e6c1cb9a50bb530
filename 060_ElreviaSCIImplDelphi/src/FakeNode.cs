/*
 * Wrapper nodes that hold an existing node, or a field paired with a name, and compare by what
 * they hold, so wrappers built separately for the same node are equal and hash alike.
 */
using System;

using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi
{
	internal class FakeNode : Node
	{
		internal readonly Node innerNode;

		internal FakeNode(Node.Kind kind, Node node) : base(kind)
		{
			this.innerNode = node;
		}

		public override bool Equals(object obj)
		{			
			FakeNode other = obj as FakeNode;
			if (other == null)
				return false;
			return object.Equals(this.innerNode, other.innerNode);
		}

		public override int GetHashCode()
		{
			return innerNode.GetHashCode();
		}

	}

	internal class FakeFieldNode : Node
	{
		public readonly Node field;
		public readonly Node name;
		
		public FakeFieldNode(Node.Kind kind, Node field_, Node name_) : base(kind)
		{
			this.field = field_;
			this.name = name_;
		}

		/// <summary>
		/// Takes its kind from the wrapped field.
		/// </summary>
		public FakeFieldNode(Node field_, Node name_) : base(field_.kind)
		{
			this.field = field_;
			this.name = name_;
		}


		public override bool Equals(object obj)
		{			
			FakeFieldNode other = obj as FakeFieldNode;
			if (other == null)
				return false;
			return object.Equals(this.name, other.name) && object.Equals(this.field, other.field);
		}

		public override int GetHashCode()
		{
			// XOR of the parts present; a null field or name adds nothing, so equal wrappers hash
			// alike, as Equals treats two nulls as equal.
			int result = 0;
			if (field != null)
				result ^= field.GetHashCode();
			if (name != null)
				result ^= name.GetHashCode();
			return result;
		}
	}
}
