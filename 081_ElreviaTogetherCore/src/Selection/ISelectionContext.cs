///*********************************-*
/// file: ISelectionContext.cs
/// *****************************************-*/


namespace Elrevia.Together.Core.Selection
{
    /// <summary>
    /// Summary description for ISelectionContext.
    /// </summary>
    public interface ISelectionContext
    {
        int                  SelectedCount         {get;}
        /// <summary>
        /// Takes a position in the selection and returns that object's ID; SelectedCount gives how
        /// many selected objects there are.
        /// </summary>
        int                  getSelectedId(int index);
        IPropertySupport     getProperties();
        /// <summary>
        /// Says whether the selection came from the model view or the diagram editor.
        /// </summary>
        SelectionContextOrigin ContextOrigin       {get;}
        
        string              DiagramMetaclass       {get;}

        int                 ContainerId            {get;}
    }
}
