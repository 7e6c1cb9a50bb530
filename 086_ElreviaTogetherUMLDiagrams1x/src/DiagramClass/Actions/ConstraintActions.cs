/*
 * Provides the diagram actions for constraints: renaming one, creating a constraint node, editing
 * every constraint attached to an element in a dialog, and rewriting the bodies of constraints
 * whose language is ocl. The edit action gathers the constraints the subject references into a
 * ConstraintPropertyHolder. There, each constraint becomes one ConstraintData shared by a name
 * item, a text item and a language item, grouped under a numbered category. The
 * EditConstraintsDialog adds and removes groups by changing or rebuilding that holder. After OK,
 * it compares the starting holder with the final one and sorts the ConstraintData objects into
 * deleted, added and changed sets, which Apply writes back to the model in that order.
 */
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.UI.Properties;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;
using System.Collections;
using System;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions
{
    /// <summary>
    /// Keeps the base rename behaviour and changes only the menu caption resource, according to
    /// where the action is shown.
    /// </summary>
    class ConstraintRenameAction : RenameAction
    {
        public ConstraintRenameAction(ActionInitializer initializer) : base(initializer)
        {
        }

        public override IActionUIDescriptor GetUIDescriptor(IActionContext context)
        {
            // The base descriptor is used only if it is an ActionUIDescriptor; otherwise the
            // as-cast yields null and that null is returned.
            ActionUIDescriptor descr = base.GetUIDescriptor(context) as ActionUIDescriptor;

            if (descr != null)
            {
                IResProvider resProv = ResourcesAccess.ResManager.CallerResourceProvider();
                // the inspector's title asks with no use area (023 names none for it)
                if (context.UseArea == ActionUseArea.Undefined)
                {
                    descr.SetUIResourceText(ActionUIResource.MenuCaption, CONSTRAINT_EDIT_TEXT, resProv);
                }
                else
                {
                    // Every defined use area, such as a menu, gets the plain rename caption.
                    descr.SetUIResourceText(ActionUIResource.MenuCaption, CONSTRAINT_TEXT, resProv);
                }
            }

            return descr;
        }

        /// <summary>
        /// These are resource keys, not display text; GetUIDescriptor resolves them through the
        /// caller's resource provider.
        /// </summary>
        private static readonly string CONSTRAINT_EDIT_TEXT = "rename_constraint.edit_text";
        private static readonly string CONSTRAINT_TEXT = "rename_constraint.rename";
    }

    /// <summary>
    /// Creates a node of metaclass Constraint through the base node action, then sets its body
    /// value explicitly.
    /// </summary>
    class CreateConstraintAction : BaseCreateNodeAction
    {
        public CreateConstraintAction(AbstractAction.ActionInitializer initializer) : base(initializer, "Constraint")
        {
        }

        public override bool Apply(IActionContext context)
        {
            // The base result is what the action returns; the body step below never changes it,
            // even when that step is vetoed.
            bool res = base.Apply(context);
            if (CreatedEntity != null)
            {
                try
                {
                    // Sets $body to an empty string on the new entity. A veto here is swallowed
                    // and the created constraint is kept.
                    CreatedEntity.setPropertyValue("$body", "");
                }
                catch (VetoException e)
                {
                }
            }

            return res;
        }
    }

	/// <summary>
	/// Opens a dialog listing the constraints the subject element references, and on OK applies the
	/// user's removals, additions and edits to the model.
	/// </summary>
	public class EditConstraintsAction : BaseDiagramAction
	{
        public EditConstraintsAction(AbstractAction.ActionInitializer initializer) : base(initializer)
        {
        }

        public override bool Apply (IActionContext objContext)
		{
            // GetEntity turns the context subject into the model entity whose constraint
            // references are read.
            Entity subject = GetEntity(objContext.Subject);

            ConstraintPropertyHolder propertyHolder = new ConstraintPropertyHolder();
            // Each @mod__constraintReferencedElement value is looked up as a model element. A
            // value that no longer resolves to an Entity has its property set to null. A
            // resolvable value becomes a group in the holder.
            PropertyEnumeration en = subject.properties("@mod__constraintReferencedElement");
            while (en.hasMoreElements())
            {
                Property prop = en.next();
                string name = prop.getName();
                string val = prop.getValue();

                Entity e = ModelAccess.getInstance().findElement(val) as Entity;
                if (e == null)
                {
                    try
                    {
                        prop.setValue(null);
                    }
                    catch (VetoException exc)
                    {
                    }
                }
                else
                {
                    propertyHolder.AddConstraintProperties(e);
                }
            }

            // The dialog takes this holder as its starting state. InitResults later compares it
            // with the edited holder by ConstraintData identity, so the same ConstraintData
            // objects must flow through both.
            EditConstraintsDialog dlg = new EditConstraintsDialog(propertyHolder, subject);
            // On Cancel nothing is written; the method returns true either way.
            if (dlg.ShowDialog(IdeService.Instance.MainIDEWindow) == DialogResult.OK)
            {
                //remove associations for deleted constraints
                foreach (ConstraintPropertyHolder.ConstraintData data in dlg.DeletedConstraints)
                {
                    // Walks the constraint's ConstraintLink children, counting them and
                    // remembering the one whose destination is the subject. The walk stops early
                    // once a second link has been counted and the subject's link has been found.
                    Entity constraintLink = null;
                    int count = 0;
                    EntityEnumeration childEntities = data.ConstraintEntity.childEntities();
                    while (childEntities.hasMoreElements())
                    {
                        Entity childEntity = childEntities.next();
                        if (childEntity.getUniqueName().getMetaclass() == "ConstraintLink")
                        {
                            count++;
                            if (((Link)childEntity).Destination != null && ((Link)childEntity).Destination == subject)
                            {
                                constraintLink = childEntity;
                            }
                            if (count > 1 && constraintLink != null) break;
                        }
                    }

                    try
                    {
                        // Example: a constraint linked to two classes gives count 2, so only the
                        // link to this subject is deleted and the constraint stays for the other
                        // class. With one link or none, count is at most 1 and the whole
                        // constraint entity is deleted.
                        if (count > 1)
                        {
                            //delete only association
                            if (constraintLink != null) constraintLink.delete();
                        }
                        else
                        {
                            //once the last association is removed, delete constraint            
                            data.ConstraintEntity.delete();
                        }
                    }
                    catch (VetoException e)
                    {
                    }
                }

                // New constraints become children of the subject's enclosing package, not of the
                // subject itself; the ConstraintLink created below ties each one back to the
                // subject.
                Entity parent = ModelSearchHelper.FindParentPackage(subject);

                //create new constraints
                foreach (ConstraintPropertyHolder.ConstraintData data in dlg.AddedConstraints)
                {
                    try
                    {
                        // If createChildEntity returns null, this added constraint is skipped
                        // without any message.
                        Entity constraint = parent.createChildEntity("Constraint", null);
                        if (constraint != null)
                        {
                            // The link is created from a template that points it at the subject,
                            // and this happens before the name, language and body are set.
                            Entity template = TemplateHelper.CreateTemplateForLink(constraint, subject);
                            constraint.createChildEntity("ConstraintLink", template);

                            constraint.setPropertyValue("$name", data.Name.Value);
                            constraint.setPropertyValue("@language", data.Language.Value);
                            constraint.setPropertyValue("$body", data.Text.Value);
                            // Without a diagram in the context, the constraint exists only in the
                            // model. If the subject is a Reference whose $imported value equals
                            // bool.TrueString, the constraint is added as a shortcut to that
                            // reference's collection; otherwise a plain reference is added to the
                            // diagram.
                            if (objContext.Diagram != null)
                            {
                                Reference reference = objContext.Subject as Reference;
                                if (reference != null && reference.getPropertyValue("$imported") == bool.TrueString)
                                {
                                    DMPerformerUtil.AddShortcut(reference.getReferenceCollection(), constraint);
                                }
                                else
                                {
                                    objContext.Diagram.addReference(constraint, null);
                                }
                            }
                        }
                    }
                    catch (VetoException e)
                    {
                    }
                }

                //update exist constraints
                foreach (ConstraintPropertyHolder.ConstraintData data in dlg.ChangedConstraints)
                {
                    try
                    {
                        Entity constraint = data.ConstraintEntity;
                        // Only fields whose ElementPropertyData reports a change are written. A
                        // veto on one field skips that constraint's remaining fields but not the
                        // other constraints.
                        if (data.Name.Changed) constraint.setPropertyValue("$name", data.Name.Value);
                        if (data.Language.Changed) constraint.setPropertyValue("@language", data.Language.Value);
                        if (data.Text.Changed) constraint.setPropertyValue("$body", data.Text.Value);
                    }
                    catch (VetoException e)
                    {
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Property grid model for the dialog. Each constraint adds three items (name, text,
        /// language) that share one ConstraintData and one category. The ConstraintData is what
        /// identifies the constraint when results are computed.
        /// </summary>
        class ConstraintPropertyHolder : PropertyHolder
        {
            public ConstraintPropertyHolder()
            {
            }

            public void AddConstraintProperties(Entity constraint)
            {
                AddConstraintProperties(constraint, null, null, null);
            }

            /// <summary>
            /// Adds a group for a constraint not yet in the model: a null entity, a generated
            /// default name, a null body and language ocl. The null entity is what makes
            /// InitResults classify it as added.
            /// </summary>
            public void AddNewConstraintProperties()
            {
                AddConstraintProperties(null, null, null, null);
            }


            /// <summary>
            /// Each of name, body and language comes from the argument when it is non-null,
            /// otherwise from the entity's properties, or from defaults when there is no entity.
            /// Both public overloads pass nulls, so values come only from the entity or the
            /// defaults.
            /// </summary>
            private void AddConstraintProperties(Entity constraint, string name, string body, string language)
            {
                if (name == null)
                {
                    name = constraint == null ? CreateDefaultName() : constraint.getPropertyValue("$name");
                }
                if (body == null)
                {
                    body = constraint == null ? null : constraint.getPropertyValue("$body");
                }
                if (language == null)
                {
                    language = constraint == null ? "ocl" : constraint.getPropertyValue("@language");
                }

                ConstraintData data = new ConstraintData(name, body, language, constraint);
                AddConstraintProperties(data);
            }

            public void AddConstraintProperties(ConstraintData data)
            {
                // The category must be computed before the three items are added, because
                // GetCategory numbers it from the categories already present.
                string category = GetCategory(data);
                IPropertyCategory cat = new Category(category, category, category);

                PropertyItem item = new NamePropertyItem(data);
                item.Category = cat;
                AddProperty(item);

                item = new TextPropertyItem(data);
                item.Category = cat;
                // Editors are fetched from the property manager by key; the text item gets the
                // textarea editor.
                item.Editor = PropertyManagerAccess.PropertyManager.GetEditor("$editor.textarea");
                AddProperty(item);

                item = new LanguagePropertyItem(data);
                item.Category = cat;
                // Language is read-only in the grid (023's attributes have no changed-callback flag).
                item.Attributes = PropertyAttributes.ReadOnly;
                item.Editor = PropertyManagerAccess.PropertyManager.GetEditor("$iproperty.common.editor.ocl.language");
                AddProperty(item);
            }

            /// <summary>
            /// Builds a set of the current name values, then formats NAME_FORMAT with a rising
            /// index until the result is not in that set.
            /// </summary>
            private string CreateDefaultName()
            {
                Hashset categories = new Hashset();
                foreach (IProperty prop in GetProperties())
                {
                    if (prop is NamePropertyItem)
                    {
                        categories.Add(((NamePropertyItem)prop).Value);
                    }
                }

                string format = NAME_FORMAT;
                // The starting index is the number of distinct names divided by 3, plus 1.
                // Example: with two names present, 2/3 is 0, so the index starts at 1 and rises
                // past any formatted name already taken.
                int i = categories.Count / 3 + 1;
                string name = string.Format(format, i);
                while (categories.Contains(name))
                {
                    name = string.Format(format, ++i);
                }
                return name;
            }

            /// <summary>
            /// Numbers the group one past the count of distinct category display names already in
            /// the holder, then formats CATEGORY_FORMAT with that number and the constraint's name.
            /// Example: with two constraints already present there are two categories, so the new
            /// group gets index 3.
            /// </summary>
            private string GetCategory(ConstraintData data)
            {
                Hashset categories = new Hashset();
                foreach (IProperty prop in GetProperties())
                {
                    categories.Add(prop.Category.DisplayName);
                }

                string format = CATEGORY_FORMAT;
                int i = categories.Count + 1;
                string category = string.Format(format, i, data.Name.Value);
                return category;
            }

            /// <summary>
            /// Builds a new holder by adding each of this holder's property items to it; no new
            /// items or ConstraintData objects are created here.
            /// </summary>
            public override object Copy()
            {
                ConstraintPropertyHolder res = new ConstraintPropertyHolder();
                foreach (IProperty prop in GetProperties())
                {
                    res.AddProperty(prop);
                }

                return res;
            }

            /// <summary>
            /// Returns each distinct ConstraintData once, in order of first appearance, even though
            /// three items point at it. Every property in the holder must be a
            /// ConstraintPropertyItem, or the cast throws InvalidCastException.
            /// </summary>
            public ConstraintData[] GetConstraintsData()
            {
                ArrayList list = new ArrayList();
                Hashset set = new Hashset();
                foreach (IProperty prop in GetProperties())
                {
                    ConstraintPropertyItem item = (ConstraintPropertyItem)prop;
                    if (!set.Contains(item.ConstraintData))
                    {
                        list.Add(item.ConstraintData);
                        set.Add(item.ConstraintData);
                    }
                }
                return (ConstraintData[])list.ToArray(typeof(ConstraintData));
            }

            /// <summary>
            /// Both format strings come from resources. CATEGORY_FORMAT receives a group index and
            /// the constraint name; NAME_FORMAT receives only an index.
            /// </summary>
            private static readonly string CATEGORY_FORMAT = ResourcesAccess.ResManager.CallerResourceProvider().GetString("constraint_category_name_format");
            private static readonly string NAME_FORMAT = ResourcesAccess.ResManager.CallerResourceProvider().GetString("constraint_name_format");


            /// <summary>
            /// Holds one constraint's editable name, body and language, plus the model entity it
            /// came from, which is null for a constraint added in the dialog. It defines no Equals
            /// or GetHashCode, so two instances are equal only when they are the same object.
            /// </summary>
            internal class ConstraintData
            {
                private ElementPropertyData name;
                private ElementPropertyData text;
                private ElementPropertyData lang;
                private Entity constraintEntity;

                public ConstraintData(string name, string text, string language, Entity constraintEntity)
                {
                    // Each field is keyed by the model property that Apply writes it back to.
                    this.name = new ElementPropertyData("$name", name);
                    this.text = new ElementPropertyData("$body", text);
                    this.lang = new ElementPropertyData("@language", language);
                    this.constraintEntity = constraintEntity;
                }

                public ElementPropertyData Name
                {
                    get
                    {
                        return name;
                    }
                }

                public ElementPropertyData Text
                {
                    get
                    {
                        return text;
                    }
                }

                public ElementPropertyData Language
                {
                    get
                    {
                        return lang;
                    }
                }

                public Entity ConstraintEntity
                {
                    get
                    {
                        return constraintEntity;
                    }
                }

                /// <summary>
                /// True when any of the three fields was edited. InitResults consults it only for
                /// constraints that already have an entity.
                /// </summary>
                internal bool Changed
                {
                    get
                    {
                        return Name.Changed || Text.Changed || Language.Changed;
                    }
                }
            }

            /// <summary>
            /// Base for the three grid items. The PropertyItem is built with the constraint's
            /// entity, which is null for new constraints, and the subclasses read and write values
            /// through the shared ConstraintData.
            /// </summary>
            internal abstract class ConstraintPropertyItem : PropertyItem
            {
                private ConstraintData cData;

                public ConstraintPropertyItem(ConstraintData constraintData) : base(constraintData.ConstraintEntity)
                {
                    this.cData = constraintData;
                }

                public ConstraintData ConstraintData
                {
                    get
                    {
                        return cData;
                    }
                }
            }

            /// <summary>
            /// CreateDefaultName finds existing names by scanning the holder for items of this
            /// type.
            /// </summary>
            class NamePropertyItem : ConstraintPropertyItem
            {
                public NamePropertyItem(ConstraintData constraintData) : base(constraintData)
                {
                    DisplayName = NAME;
                }

                protected override string GetValue()
                {
                    return ConstraintData.Name.Value;
                }

                protected override void SetValue(string val)
                {
                    ConstraintData.Name.Value = val;
                }

                private static readonly string NAME = ResourcesAccess.ResManager.CallerResourceProvider().GetString("constraint_name");
            }

            class TextPropertyItem : ConstraintPropertyItem
            {
                public TextPropertyItem(ConstraintData constraintData) : base(constraintData)
                {
                    DisplayName = TEXT;
                }

                protected override string GetValue()
                {
                    return ConstraintData.Text.Value;
                }

                protected override void SetValue(string val)
                {
                    ConstraintData.Text.Value = val;
                }

                private static readonly string TEXT = ResourcesAccess.ResManager.CallerResourceProvider().GetString("constraint_text");
            }

            /// <summary>
            /// Marked read-only when added to the holder, so its value stays the one taken from the
            /// entity or the ocl default.
            /// </summary>
            class LanguagePropertyItem : ConstraintPropertyItem
            {
                public LanguagePropertyItem(ConstraintData constraintData) : base(constraintData)
                {
                    DisplayName = LANGUAGE;
                }

                protected override string GetValue()
                {
                    return ConstraintData.Language.Value;
                }

                protected override void SetValue(string val)
                {
                    ConstraintData.Language.Value = val;
                }
                private static readonly string LANGUAGE = ResourcesAccess.ResManager.CallerResourceProvider().GetString("constraint_language");
            }
            }

        /// <summary>
        /// Properties dialog whose groups are constraints. Adding and removing groups edits or
        /// replaces its holder, and the three result properties describe how the final holder
        /// differs from the starting one.
        /// </summary>
        class EditConstraintsDialog : PropertiesDialog
        {
            internal EditConstraintsDialog(ConstraintPropertyHolder propertyHolder, Entity entity)
                : base(propertyHolder, entity)
            {
                this.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("EditConstraintsDialog.Title");
                this.HelpKeyword = "Help.Topic.EditConstraintsDialog";
            }

            protected ConstraintPropertyHolder ConstraintPropertyHolder
            {
                get
                {
                    return PropertyHolder as ConstraintPropertyHolder;
                }
                set
                {
                    PropertyHolder = value;
                }
            }

            /// <summary>
            /// Appends a fresh default constraint group to the current holder, then calls Reset.
            /// </summary>
            protected override void AddPropertyGroup()
            {
                ConstraintPropertyHolder.AddNewConstraintProperties();
                Reset();
            }

            /// <summary>
            /// Rebuilds the holder without the group whose category display name equals gropId.
            /// Survivors are re-added through AddConstraintProperties, so their categories are
            /// renumbered: removing group 1 of three leaves the others as groups 1 and 2. The set
            /// keeps each constraint from being added three times, once per item.
            /// </summary>
            protected override void RemovePropertyGroup(string gropId)
            {
                ConstraintPropertyHolder newHolder = new ConstraintPropertyHolder();
                Hashset set = new Hashset();
                foreach (IProperty prop in ConstraintPropertyHolder.GetProperties())
                {
                    ConstraintPropertyHolder.ConstraintPropertyItem item =
                        (ConstraintPropertyHolder.ConstraintPropertyItem)prop;
                    if (item.Category.DisplayName == gropId || set.Contains(item.ConstraintData)) continue;

                    set.Add(item.ConstraintData);
                    newHolder.AddConstraintProperties(item.ConstraintData);
                }
                // Replacing the holder drops the removed ConstraintData. If it was in
                // InitPropertyHolder, InitResults reports it as deleted; if it was added in the
                // dialog, it simply disappears.
                ConstraintPropertyHolder = newHolder;
            }

            /// <summary>
            /// The first read of any of the three result properties runs InitResults, which fills
            /// all three sets. Later reads build arrays from those same sets, so they reflect the
            /// holder as it was at that first read.
            /// </summary>
            public ConstraintPropertyHolder.ConstraintData[] DeletedConstraints
            {
                get
                {
                    if (deleted == null) InitResults();
                    return (ConstraintPropertyHolder.ConstraintData[])deleted.ToArray(typeof(ConstraintPropertyHolder.ConstraintData));
                }
            }

            public ConstraintPropertyHolder.ConstraintData[] ChangedConstraints
            {
                get
                {
                    if (changed == null) InitResults();
                    return (ConstraintPropertyHolder.ConstraintData[])changed.ToArray(typeof(ConstraintPropertyHolder.ConstraintData));
                }
            }

            public ConstraintPropertyHolder.ConstraintData[] AddedConstraints
            {
                get
                {
                    if (added == null) InitResults();
                    return (ConstraintPropertyHolder.ConstraintData[])added.ToArray(typeof(ConstraintPropertyHolder.ConstraintData));
                }
            }

            private void InitResults()
            {
                // InitPropertyHolder is cast to ConstraintPropertyHolder; the constructor accepts
                // only that type for the holder.
                Hashset oldHash = new Hashset(((ConstraintPropertyHolder)(InitPropertyHolder)).GetConstraintsData());
                Hashset newHash = new Hashset(ConstraintPropertyHolder.GetConstraintsData());

                // Example: starting with A and B, the user removes B, edits A's text and adds C.
                // Then deleted is {B}, changed is {A}, and added is {C} because C has no entity.
                // An unedited existing constraint lands in none of the sets.
                deleted = Hashset.Subtract(oldHash, newHash);
                changed = new Hashset();
                added = new Hashset();
                foreach (ConstraintPropertyHolder.ConstraintData data in newHash)
                {
                    if (data.ConstraintEntity == null)
                    {
                        added.Add(data);
                    }
                    else if (data.Changed)
                    {
                        changed.Add(data);
                    }
                }
            }

            private Hashset deleted;
            private Hashset changed;
            private Hashset added;
        }
	}

    /// <summary>
    /// Works on a multi-selection and rewrites the body of every selected constraint whose language
    /// is ocl.
    /// </summary>
    class UpdateConstraintAction : BaseDiagramAction
    {
        public UpdateConstraintAction(AbstractAction.ActionInitializer initializer) : base(initializer)
        {
        }

        public override bool CanProcessSeveralSubjects
        {
            get
            {
                return true;
            }
        }

        public override bool IsApplicable(IActionContext context)
        {
            bool res = false;
            if (base.IsApplicable(context))
            {
                IElementEnumerator enumerator = context.GetSubjects();
                while (enumerator.MoveNext())
                {
                    Entity subj = ModelSearchHelper.GetEntity(enumerator.CurrentElement);
                    // One subject with language ocl is enough to offer the action; the other
                    // subjects need not match.
                    if ("ocl" == subj.getPropertyValue("@language"))
                    {
                        res = true;
                        break;
                    }
                }
            }
            return res;
        }

        public override bool Apply(IActionContext context)
        {
            IElementEnumerator enumerator = context.GetSubjects();
            while (enumerator.MoveNext())
            {
                Entity subj = ModelSearchHelper.GetEntity(enumerator.CurrentElement);
                // Subjects with another language are skipped. The action returns true even if none
                // matched or every write was vetoed.
                if ("ocl" == subj.getPropertyValue("@language"))
                {
                    try
                    {
                        // Writes the current $body value back unchanged through setPropertyValue;
                        // a veto affects only this subject.
                        subj.setPropertyValue("$body", subj.getPropertyValue("$body"));
                    }
                    catch (VetoException e)
                    {
                    }
                }
            }
            return true;
        }
    }
}
