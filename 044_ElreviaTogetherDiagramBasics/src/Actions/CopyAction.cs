/*
 * Copies the current selection to the model clipboard, leaving out links. CanApply asks the
 * clipboard whether the filtered subjects can be copied and treats a veto as no. Apply does
 * nothing and returns true; the copy itself happens in PostApply, which filters the subjects from
 * the context again.
 */
using System;


using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils; 
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    internal class CopyAction : BaseDiagramAction
    {
        public CopyAction(AbstractAction.ActionInitializer initializer)
            : base(initializer, true)
        {
        }

        public override bool CanApply(IActionContext context)
        {
            bool canApply = false;
            Element[] subjects = GetSubjects(context);
            try
            {
                // A VetoException from the clipboard disables the action instead of propagating.
                canApply = ModelAccess.getInstance().getModelClipboard().CanCopy(subjects);
            }
            catch (VetoException)
            {
            }

            return canApply;
        }

        public override bool Apply(IActionContext context)
        {
            return true;
        }

        public override void PostApply(IActionContext context)
        {
            Element[] subjects = GetSubjects(context);
            ModelAccess.getInstance().getModelClipboard().Copy(subjects);
        }

        protected Element[] GetSubjects(IActionContext context)
        {
            ArrayList arrSubjects = new ArrayList();
            IElementEnumerator subjects = context.GetSubjects();
            while (subjects.MoveNext())
            {
                Element objSubject = subjects.CurrentElement;
                if (objSubject != null)
                {
                    MetaInfo objMetaInfo = objSubject.getMetaInfo();
                    // Subjects with no MetaInfo are dropped as well as those in the Category_Link
                    // meta category, so a selection made only of links yields an empty array.
                    if (objMetaInfo != null && objMetaInfo.TheMetaCategory != "Category_Link")
                    {
                        arrSubjects.Add(objSubject);
                    }
                }
            }

            Element[] arr = new Element[arrSubjects.Count];
            arrSubjects.CopyTo(arr);
            return arr;
        }
    }
}
