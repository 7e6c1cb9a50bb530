using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.SCI
{
    /// <summary>
    /// The model's further bridge to the source-code index, which the code-model performers (070)
    /// reach by casting SciHelperAccess.SciHelper (SciHelperImpl, 085).
    /// </summary>
    public interface SciHelperEx
    {
        /// <summary>Binds a code element to the unique name of the model element it stands for besides its own node (an association class's link aspect); null unbinds it.</summary>
        void setLinkedDescriptor(SciElement sciElement, UniqueName descriptor);

        /// <summary>The unique name of the link aspect of this association class.</summary>
        string getAssociationClassLinkAspectUin(SciElement sciElement);

        /// <summary>The descriptor set by setLinkedDescriptor, or null.</summary>
        UniqueName getLinkedDescriptor(SciObject sciObject);

        /// <summary>The id of the model node, link or project made of this code element; -1 while there is none.</summary>
        int getModelNodeId(SciElement sciElement);
        int getModelLinkId(SciElement sciElement);
        int getModelProjectId(SciProject sciProject);
    }
}
