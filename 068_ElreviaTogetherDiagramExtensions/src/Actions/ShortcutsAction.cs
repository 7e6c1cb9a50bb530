/*
 * Lets the user edit which shortcuts a diagram contains through a modal dialog. IsApplicable and
 * CanApply both require the context subject to be a ReferenceCollection, and CanApply also rejects
 * diagrams whose $ReadOnly property is "True". Apply shows ShortcutsDlg and, only on OK, deletes
 * the removed shortcut references. It then pastes the added entities into the diagram through the
 * model's copy helper, using a template positioned at the context's $bounds location.
 */
using System;
using System.Drawing;

using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.DiagramExtensions.Actions
{
    internal class ShortcutsAction : BaseDiagramAction
    {
        /// <summary>
        /// Initializes the class.
        /// </summary>
        /// <param name="initializer"></param>
        public ShortcutsAction (AbstractAction.ActionInitializer initializer) : base (initializer)
        {

        }

        /// <summary>
        /// Determines whether the shortcuts of the diagram can be edited.
        /// </summary>
        /// <param name="context"></param>
        /// <returns>True if the diagram is not read-only.</returns>
        public override bool CanApply (IActionContext context)
        {
            bool result = false;
            ReferenceCollection diagram = context.Subject as ReferenceCollection;

            if (diagram != null)
            {
                // String comparison against bool.TrueString ("True"): only that exact string marks
                // the diagram read-only, so a null, missing or any other value leaves it editable.
                result = ! (bool.TrueString.Equals (diagram.getPropertyValue("$ReadOnly") ) );
            }

            return result;
        }

        /// <summary>
        /// Checks if the action is applicable to the specified context.
        /// </summary>
        /// <param name="objContext"></param>
        /// <returns>True if the subject is a diagram.</returns>
        public override bool IsApplicable (IActionContext objContext)
        {
            bool bIsApplicable = false;

            // The base check runs first; the subject type test is only reached if it passes.
            if (base.IsApplicable (objContext))
            {
                ReferenceCollection diagram = objContext.Subject as ReferenceCollection;

                bIsApplicable = (diagram != null);
            }

            return bIsApplicable;
        }

        /// <summary>
        /// Shows the shortcuts dialog and applies the removed and added shortcuts.
        /// </summary>
        /// <param name="context"></param>
        /// <returns>Always false.</returns>
        public override bool Apply (IActionContext context)
        {
            bool bApplied = false;
            ReferenceCollection diagram;
            object bndsObj;
            Rectangle bnds;
            Entity template;
            ShortcutsDlg dlg;

            diagram = context.Subject as ReferenceCollection;

            if (diagram == null)
            {
                // Non-diagram subjects are ignored without showing the dialog.
                return false;
            }

            bndsObj = context.GetParameter ("$bounds");
            // A missing or non-Rectangle $bounds parameter falls back to Rectangle.Empty, so
            // pasted shortcuts land at location (0,0).
            if (bndsObj is Rectangle)
            {
                bnds = (Rectangle) bndsObj;
            } else
            {
                bnds = Rectangle.Empty;
            }

            template = context.Template;
            if (template == null)
            {
                // Without a template from the context, a new reference collection template is
                // created so the Location below always has a target.
                template = ModelAccess.getInstance ().createReferenceCollectionTemplate ();
            }
            template.setObjectPropertyValue ("Location", bnds.Location);

            dlg = new ShortcutsDlg (diagram);
            if (dlg.ShowDialog () == System.Windows.Forms.DialogResult.OK)
            {                       
                ReferenceEnumeration removedShortcuts = dlg.RemovedShortcuts;
                Reference entry;
                // Entries already deleted are skipped, and each delete has its own try block, so
                // one failing entry is traced and the rest are still processed.
                while (removedShortcuts.hasMoreElements ())
                {
                    entry = removedShortcuts.next ();
                    if (! entry.isDeleted ())
                    {
                        try
                        {
                            if (entry.canDelete ())
                            {
                                entry.delete ();
                            }
                        } catch (Exception e)
                        {
                            DebugMonitor.TraceException (dlg, e);
                        }
                    }
                }
                // Added entities are collected here and then copied into an array of exactly Count
                // elements for PasteShortcut.
                Hashset removed = new Hashset ();
                EntityEnumeration addedShortcuts = dlg.AddedShortcuts;
                while (addedShortcuts.hasMoreElements ())
                {
                    removed.Add (addedShortcuts.next ());
                }

                Element[] elements = new Element [removed.Count];
                removed.CopyTo (elements, 0);

                try
                {
                    // A VetoException from the paste is swallowed, and the deletions made above
                    // are not undone.
                    ModelAccess.getInstance ().getCopyHelper ().PasteShortcut (elements, diagram, template);
                } catch (VetoException)
                {
                }
            }

            dlg.Dispose ();

            // bApplied is never set, so Apply returns false on every path.
            return bApplied;
        }
    }
}
