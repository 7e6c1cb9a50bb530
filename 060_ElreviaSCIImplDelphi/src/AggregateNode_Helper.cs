/*
 * Helpers that read source offsets and shape facts off Delphi aggregate nodes (records, classes,
 * class-of types, interfaces) for code that pastes text into a type. Each method branches on the
 * concrete node type. start_body_position uses the end of the ancestor list, or a class's
 * forTypeId, and falls back to inheritance_position. EndClassPastePosition gives the matching end
 * point.
 */
using Elrevia.Delphi;

using Elrevia.SCI.Impl.Common;

namespace Elrevia.SCI.Impl.Delphi {
	internal static class AggregateNode_Helper
	{
		/// <summary>
		/// Looks through the class's sections for the one holding anchorNode, matched directly, as
		/// the field a FakeFieldNode wraps, or as the inner node of a FakeNode; AlgUtil.Find makes
		/// the choice with this predicate.
		/// </summary>
		internal static ClassSectionNode GetClassSection(Node anchorNode, AggregateNode classNode)
		{
			ClassSectionNode classSection = (ClassSectionNode)AlgUtil.Find(classNode.members, delegate(object o) {
				ClassSectionNode section = (ClassSectionNode)o;
				foreach(Node node in section)
				{
					if(node.kind == Node.Kind.Field)
					{
						FakeFieldNode fakeFieldNode = anchorNode as FakeFieldNode;
						if(fakeFieldNode != null && fakeFieldNode.field == node)
							return true;
					}
					if(anchorNode is FakeNode && ((FakeNode)anchorNode).innerNode == node)
						return true;
					if(node == anchorNode)
						return true;
				}
				return false;
			});
			return classSection;
		}

		/// <summary>
		/// Gives the members' mark location only when the type has no ancestor list, otherwise -1.
		/// </summary>
		public static int inheritance_position(AggregateNode thiss)
		{
			if (thiss.typeList == null)
				return thiss.members.markLoc;
			return -1;
		}

		/// <summary>
		/// A record counts as forward only with no ancestor list, members or variant section; a
		/// class or interface needs only no members; a class-of type never does.
		/// </summary>
		public static bool forvard(AggregateNode thiss)
		{
			RecordNode rn;
			if ((rn = thiss as RecordNode) != null) {
				return rn.typeList == null && rn.members == null && rn.variantSection == null;
			}
			if (thiss is ClassOfNode) {
				return false;
			}
			ClassNode cn;
			if ((cn = thiss as ClassNode) != null) {
				return cn.members == null;
			}
			InterfaceNode intf;
			if ((intf = thiss as InterfaceNode) != null) {
				return intf.members == null;
			}
			return false;
		}

		public static int EndClassPastePosition(AggregateNode thiss)
		{
			RecordNode rn = thiss as RecordNode;
			if (rn != null) {
				if (rn.variantSection != null) {
					return rn.variantSection.startLoc;
				}
				return rn.members.endLoc;
			}
			return thiss.members.endLoc;
		}

		public static int start_body_position(AggregateNode thiss)
		{
			RecordNode rn;
			if ((rn = thiss as RecordNode) != null) {
				if (rn.typeList != null) {
					return rn.typeList.endLoc;
				}
				return inheritance_position(rn);
			}
			ClassNode cn;
			if ((cn = thiss as ClassNode) != null) {
				if (cn.forTypeId != null) {
					return cn.forTypeId.endLoc;
				}
				if (cn.typeList != null) {
					return cn.typeList.endLoc;
				}
				return inheritance_position(cn);
			}
			InterfaceNode intf;
			if ((intf = thiss as InterfaceNode) != null) {
				if (intf.typeList != null) {
					return intf.typeList.endLoc;
				}
				return inheritance_position(intf);
			}
			return -1;
		}
	}
}
