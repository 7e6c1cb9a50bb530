/*
 * Creates a diagram of a given registered class only inside a matching project. IsApplicable adds
 * a project-kind and profile filter on top of the base check.
 */
using System;

using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
    public class CreateUmlDiagramAction : BaseCreateDiagramAction
    {
        String _profile;
        bool _isDesign;

        public CreateUmlDiagramAction(AbstractAction.ActionInitializer initializer, String regClass,
                                        String profile, bool isDesign)
          : base(initializer, regClass)
        {
            _isDesign = isDesign;
            _profile = profile;
        }

        /// <summary>
        /// Applicable only when all of these hold: the base check passes, the context parent has an
        /// enclosing "Project", that project's design flag equals _isDesign, and _profile is either
        /// null or equal to the project's "$profile". For example, isDesign true with a null
        /// profile accepts any design project.
        /// </summary>
        public override bool IsApplicable(IActionContext context)
        {
            bool _res = false;
            if (base.IsApplicable(context))
            {
                Entity project = ModelSearchHelper.FindParentByMetaclass(GetParent(context), "Project", true);
                if (project != null && _isDesign == ProjectUtils.IsDesignProject(project))
                {
                    _res = _profile == null || (_profile == project.getPropertyValue("$profile"));
                }
            }
            return _res;
        }
    }
}
