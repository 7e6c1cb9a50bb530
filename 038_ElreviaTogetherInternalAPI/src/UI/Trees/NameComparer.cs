/*
 * Orders tree nodes by their displayed text. Objects that are not ModelTreeNode sort first, and
 * referenced DLL nodes sort after all other nodes. There is no exception handling here, so unlike
 * MetaclassComparer, a failing comparison reaches the caller.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.IDECore.Progress;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.License;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.InternalAPI.UI.Trees
{
    /// <summary>
    /// Comparer for sorting the TreeView nodes by name
    /// </summary>
    internal class NameComparer : IComparer
    {
        #region IComparer Members

        /// <summary>
        /// Compare to TreeNodes
        /// </summary>
        /// <param name="x">a TreeNodeinstance</param>
        /// <param name="y">another TreeNode  instance</param>
        /// <returns>0 if both are equal, -1 or 1 otherwise</returns>
        public int Compare(object x, object y)
        {
            // variable to return
            int comparisonValue = 0;

            ModelTreeNode nodeX = x as ModelTreeNode;
            ModelTreeNode nodeY = y as ModelTreeNode;
            // A non-node sorts before a node, and two non-nodes count as equal.
            if (nodeX == null || nodeY == null)
            {
                if (nodeX == null && nodeY == null)
                {
                    comparisonValue = 0;
                }
                else
                {
                    comparisonValue = nodeY == null ? 1 : -1;
                }
            }
            else if (nodeX.Kind == NodeKind.ReferencedDllNode || nodeY.Kind == NodeKind.ReferencedDllNode)
            {
                // Two DLL nodes compare equal, so their relative order is left to the sort
                // algorithm.
                if (nodeX.Kind == NodeKind.ReferencedDllNode && nodeY.Kind == NodeKind.ReferencedDllNode)
                {
                    comparisonValue = 0;
                }
                else
                {
                    // For example, a DLL node as x against a regular node as y gives 1, placing
                    // the DLL node later.
                    comparisonValue = nodeX.Kind == NodeKind.ReferencedDllNode ? 1 : -1;
                }
            }
            else
            {
                // Compare the names
                string text1 = nodeX.Node.Text;
                string text2 = nodeY.Node.Text;
                // string.CompareTo uses a culture-sensitive comparison, so letter case and accents
                // follow the current culture rather than ordinal values.
                comparisonValue = text1.CompareTo(text2);
            }

            return comparisonValue;
        }

        #endregion IComparer Members
    }
}
