using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.SCI
{
    /// <summary>
    /// Bridge between model elements and the source-code index, set through SciHelperAccess by
    /// the model (SciHelperImpl, 085).
    /// </summary>
    public abstract class SciHelper
    {
        /// <summary>The code-model project of the IDE project with this name, or null.</summary>
        public abstract SciProject FindSciProject(string projectName);

        /// <summary>Binds this code-model object to the model element with this id.</summary>
        public abstract void BindSciObject(SciObject sciObject, int modelId);

        /// <summary>The unique name of the model element that stands for this code element or project.</summary>
        public abstract string getUin(SciElement sciElement);
        public abstract string getUin(SciProject sciProject);

        /// <summary>The unique name of the model link that stands for this code element (an inheritance, an association).</summary>
        public abstract string getLinkUin(SciElement sciElement);

        /// <summary>Hands the host's code policy (folder names, rename switch) to the code-model project of this model element.</summary>
        public abstract void setSciPolicy(Element element);

        /// <summary>The code-model project of the project that holds this model element, or null.</summary>
        public abstract SciProject FindSciProject(Element element);

        /// <summary>The model element that stands for this code-model object, or null.</summary>
        public abstract Element FindModelNode(SciObject sciObject);

        /// <summary>The model link that stands for this code element (see getLinkUin), or null.</summary>
        public abstract Element FindModelLink(SciElement sciElement);

        /// <summary>The code-model element of this model element, or null.</summary>
        public abstract SciElement FindSciElement(Element element);

        /// <summary>The class with this full name, looked up from the project of anchor.</summary>
        public abstract Entity FindClassByFQName(string fqName, Element anchor);

        /// <summary>The full name of an element's code element (FindClassByFQName finds it by it), or null.</summary>
        public virtual string GetElementFQN(Element element)
        {
            SciElement sciElement = FindSciElement(element);
            return sciElement == null ? null : sciElement.QualifiedName;
        }

    }
}
