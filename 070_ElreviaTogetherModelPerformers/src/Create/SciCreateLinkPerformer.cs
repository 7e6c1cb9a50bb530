/*
 * Serves as the base for link-creation performers. CanCreate adds a check to the base rule:
 * SciUtils.canBeReference must accept the source and destination. bindModelElement ties each newly
 * created link to the model through SciUtils.
 */
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers.Create
{
    public abstract class SciCreateLinkPerformer : BasicCreateLinkPerformer
    {
        protected SciCreateLinkPerformer()
        {
        }

        protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
        {
            bool generatorResult = base.CanCreate(parent, childMetaclass, template, source, destination);
            // The reference check runs only when the base already allows creation and a
            // destination is given. A null destination leaves the base result unchanged.
            if (generatorResult && (destination != null))
            {
                if (!SciUtils.canBeReference(source, destination))
                    generatorResult = false;
            }
            return generatorResult;
        }

        protected override void bindModelElement(Entity entity)
        {
            SciUtils.BindLinkWithModel(entity);
        }
    }
}
