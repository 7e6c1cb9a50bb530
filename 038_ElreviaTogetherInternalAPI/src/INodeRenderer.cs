using System;
using Elrevia.Together.OpenAPI3.ModelView;
using System.Drawing;

/// <summary>
/// Supplies the label and icon that a list item shows for a model tree node.
/// </summary>
internal interface INodeRenderer {
    /**
     * Gets the text a list item should display. 
     */
    String GetNodeText(IModelTreeNode node);

    /**
     * Gets the icon a list item should display. 
     */
    Bitmap GetNodeImage(IModelTreeNode node);

}
