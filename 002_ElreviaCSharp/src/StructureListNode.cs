/*
 * A folder-like structure-view entry that groups nodes under one caption. It reports them as its
 * structure children in list order, and switches between the folder and open-folder icons with its
 * expanded state.
 */
using System;
using System.Collections;
using Elrevia.Studio.ToolsAPI;
using System.Windows.Forms;							// UI manager.

namespace Elrevia.CSharp
{
	// StructureListNode - a structure node with a list
	//
	internal class StructureListNode : Node
	{
		private NodeList list;

		internal StructureListNode() : base(Kind.Error)
		{
			this.list = new NodeList();
			// A start of -1 makes the rename in Node.SetValue skip this node.
			startLoc = -1;
		}

		internal override int ChildCount
		{
			get { return Count; }
		}

		internal override IOTAStructureNode get_Child(int index)
		{
			// The cast always holds for a stored node, since Node implements the structure-node
			// interface.
			return (IOTAStructureNode)this[index];
		}

		internal int Count
		{
			get
			{
				return this.list.Count;
			}
		}

		internal Node this[int index]
		{
			get
			{
				return (Node)list[index];
			}
		}

		internal void Add(Node item)
		{
			list.Add(item);
		}

		internal override int ImageIndex
		{
			get {
			StructureImages.Kind image = StructureImages.Kind.Folder;
			if (expanded)
				image = StructureImages.Kind.OpenFolder;
			return CSharpProject.structureImages.ImageIndexToImageOffset(image);
			}
		}

		internal void Sort(IComparer comparer)
		{
			this.list.Sort(comparer);
		}
	}
}
