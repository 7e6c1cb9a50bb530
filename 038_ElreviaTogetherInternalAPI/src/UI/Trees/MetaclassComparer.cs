/*
 * Orders tree nodes for sorting: anything that is not a ModelTreeNode comes first and referenced
 * DLL nodes come last. All other nodes are ranked by a metaclass group derived from their
 * registration class, then by registration class name, and then by displayed text. Any exception
 * during a comparison is traced and the pair counts as equal.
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
    /// Comparer for sorting TreeView nodes by metaclass
    /// </summary>
    internal class MetaclassComparer : IComparer
    {
        #region IComparer Members

        /// <summary>
        /// Compare two TreeNodes
        /// </summary>
        /// <param name="x">a TreeNode</param>
        /// <param name="y">another TreeNode</param>
        /// <returns>0 x is equal to y; -1 or 1 otherwise</returns>
        public int Compare(object x, object y)
        {
            int comparisonValue = 0;

            try
            {
                ModelTreeNode nodeX = x as ModelTreeNode;
                ModelTreeNode nodeY = y as ModelTreeNode;

                // If only one side is a ModelTreeNode, the other side sorts ahead of it, and two
                // non-nodes count as equal.
                if (nodeX == null || nodeY == null)
                {
                    if (nodeX == null && nodeY == null)
                    {
                        comparisonValue = 0;
                    }
                    else
                    {
                        // For example, x a node and y null gives 1, so x is placed after y.
                        comparisonValue = nodeY == null ? 1 : -1;
                    }
                }
                else if (nodeX.Kind == NodeKind.ReferencedDllNode || nodeY.Kind == NodeKind.ReferencedDllNode)
                {
                    if (nodeX.Kind == NodeKind.ReferencedDllNode && nodeY.Kind == NodeKind.ReferencedDllNode)
                    {
                        comparisonValue = 0;
                    }
                    else
                    {
                        // A referenced DLL node always sorts after a regular node, and two DLL
                        // nodes count as equal.
                        comparisonValue = nodeX.Kind == NodeKind.ReferencedDllNode ? 1 : -1;
                    }
                }
                else
                {
                    Entity entityX = nodeX.ModelElementAsEntity;
                    Entity entityY = nodeY.ModelElementAsEntity;

                    // The registration class picks the MetaInfo that sets the group. It also
                    // serves as the secondary sort key inside a group.
                    string metaClassNameX = entityX.getPropertyValue("$registrationClass");
                    string metaClassNameY = entityY.getPropertyValue("$registrationClass");
                    MetaInfo metaInfoX = ModelAccess.getInstance().getMetaInfo(metaClassNameX);
                    MetaInfo metaInfoY = ModelAccess.getInstance().getMetaInfo(metaClassNameY);

                    int groupX = getMetaclassGroup(metaInfoX);
                    int groupY = getMetaclassGroup(metaInfoY);
                    // Within one group, nodes of the same registration class sort by text, and
                    // different classes sort alphabetically by class name.
                    if (groupX == groupY)
                    {
                        if (metaClassNameX == metaClassNameY)
                        {
                            string text1 = nodeX.Node.Text;
                            string text2 = nodeY.Node.Text;
                            comparisonValue = text1.CompareTo(text2);
                        }
                        else
                        {
                            comparisonValue = metaClassNameX.CompareTo(metaClassNameY);
                        }
                    }
                    else
                    {
                        // Only the sign of the group difference is returned. A Package (2) against
                        // a diagram (3) gives -1, so packages come before diagrams.
                        comparisonValue = groupX > groupY ? 1 : -1;
                    }
                }
            }
            catch (Exception exc)
            {
                // comparisonValue is still 0 here, so a failing pair, for example one whose entity
                // is null, is treated as equal rather than stopping the sort.
                DebugMonitor.TraceException(this, exc);
            }

            return comparisonValue;
        }

        /// <summary>
        /// Return the group number for the metaclass
        /// </summary>
        /// <param name="metaInfo">Element metaInfo to be checked</param>
        /// <returns>Integer group number</returns>
        private int getMetaclassGroup(MetaInfo metaInfo)
        {
            // variable to return
            int group = 0;

            // The resulting order is: unknown metaclass (-1), neutral (0), project (1), package
            // (2), diagram (3), node (4), link (5).
            if (metaInfo != null)
            {
                // check for package
                if ("Package".Equals(metaInfo.TheMetaclass))
                {
                    // The Package metaclass is checked before the category, so it gets group 2
                    // whatever its category says.
                    group = 2;
                }
                else
                {
                    //check meta category
                    string tempMeta = metaInfo.TheMetaCategory;
                    if (tempMeta != null)
                    {
                        switch (tempMeta)
                        {
                            case "Category_Project":
                                group = 1;
                                break;
                            case "Category_Node":
                                group = 4;
                                break;
                            case "Category_Link":
                                group = 5;
                                break;
                            case "Category_Diagram":
                                group = 3;
                                break;
                            // Unlisted categories, and a null category, keep group 0, placing them
                            // after unknown metaclasses and before projects.
                            default:
                                // neutral element
                                break;
                        }
                    }
                }
            }
            else
            {
                // A missing MetaInfo sorts ahead of every known group.
                group = -1;
            }
            return group;
        }

        #endregion IComparer Members
    }
}
