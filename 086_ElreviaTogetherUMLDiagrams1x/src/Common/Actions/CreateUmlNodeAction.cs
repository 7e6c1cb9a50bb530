/*
 * Creates a node of a registered class only inside a suitable project. IsApplicable finds the
 * "Project" enclosing the real parent, then filters by design flag and profile. Which of those
 * filters apply depends on the constructor used.
 */
namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
    using System;

    using Elrevia.Together.Diagram.Basics.Actions;
    using Elrevia.Together.InternalAPI.Util;
    using Elrevia.Together.OpenAPI3.Actions;
    using Elrevia.Together.OpenAPI3.Actions.Utils;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Utils;

    public class CreateUmlNodeAction : BaseCreateNodeAction
    {
        String _profile;
        bool _isDesign;
        /// <summary>
        /// Set only by the three-argument constructor. When true, the design-project comparison is
        /// skipped (_isDesign stays false and is ignored) and only the profile is compared.
        /// </summary>
        bool _profileCount;

        public CreateUmlNodeAction(AbstractAction.ActionInitializer initializer, String regClass, String profile, bool isDesign)
          : base(initializer, regClass)
        {
            _isDesign = isDesign;
            _profile = profile;
        }

        public CreateUmlNodeAction(AbstractAction.ActionInitializer initializer, String regClass, String profile)
          : base(initializer, regClass)
        {
            _profile = profile;
            _profileCount = true;
        }

        /// <summary>
        /// Chains to the four-argument form with a null profile and isDesign true, so the node is
        /// accepted in any design project regardless of profile.
        /// </summary>
        public CreateUmlNodeAction(AbstractAction.ActionInitializer initializer, String regClass) : this(initializer, regClass, null, true)
        {
        }

        public override bool IsApplicable(IActionContext context)
        {
            bool res = false;

            if (base.IsApplicable(context))
            {
                Entity project = ModelSearchHelper.FindParentByMetaclass(GetRealParent(context), "Project", true);
                if (project != null)
                {
                    // Example: the "Object" action built with profile "uml15" has _profileCount
                    // true, so a non-design project passes this test and is then judged on the
                    // profile alone.
                    if (_profileCount || _isDesign == ProjectUtils.IsDesignProject(project))
                    {
                        res = _profile == null || _profile == project.getPropertyValue("$profile");
                    }
                }
            }
            return res;
        }
    }
}
