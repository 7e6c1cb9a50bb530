/*
 * Builds a TreeNode hierarchy by inserting each node under a parent looked up by key. Subclasses
 * supply the key and create missing parents. A created parent is cached and then inserted through
 * the same path, so missing ancestors are created on demand. A null key puts a node under the
 * root. A parent that cannot be created is replaced by FakeNode, which defaults to the root.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Elrevia.Together.Refactoring.Manager.Sfu
{
  abstract class AbstractTreeBuilder
  {
    /// <summary>
    /// Maps parent keys to the parent nodes created so far.
    /// </summary>
    private Hashtable m_list = new Hashtable();
    private TreeNode m_root;
    private TreeNode m_fakeNode;

    abstract protected Object GetParentKey(TreeNode node);
    abstract protected TreeNode CreateParent(TreeNode node);


    public AbstractTreeBuilder()
    {
      m_root = new TreeNode();
    }

    public AbstractTreeBuilder(TreeNode root)
    {
      m_root = root;
    }

    public TreeNode Root
    {
      get
      {
        return m_root;
      }
    }


    protected virtual TreeNode FakeNode
    {
      get
      {
        if (m_fakeNode == null)
          m_fakeNode = CreateFakeNode();
        return m_fakeNode;
      }
    }

    protected virtual TreeNode CreateFakeNode()
    {
      return Root;
    }

    public void AddNode(TreeNode node)
    {
      TreeNode parent = m_buildTheParent(node);
      parent.Nodes.Add(node);
    }
  

    private TreeNode m_buildTheParent(TreeNode node)
    {
      // Null means the node belongs directly under the root.
      Object key = GetParentKey(node);
      TreeNode parent = null;
      if (key == null)
        parent = m_root;
      else
        parent = (TreeNode)m_list[key];
      
      if (parent == null)
      {
        parent = CreateParent(node);
        if (parent == null)
          parent = FakeNode;
        else
        {
          // GetParentKey is called a second time here, so it must return the same key for the same
          // node.
          m_list[GetParentKey(node)] = parent;
          // Recursive: each missing ancestor level adds one nested AddNode call.
          AddNode(parent);
        }
      }
      return parent;
    }

    protected Object FakeNodeKey
    {
      get
      {
        return "$fakenodekey";
      }
    }


    public void Clear()
    {
      m_root.Nodes.Clear();
      // The cached fake node is not reset.
      m_list.Clear();
    }
  }
}
