using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Resources;
using Entity=Elrevia.Together.OpenAPI3.Model.Elements.Entity;


namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    /// Defines base class for Create*() performers.
    /// </summary>
    public abstract class BasicCreatePerformer : IPerformer
    {
        /// <summary>
        /// Binds the newly created model element.
        /// </summary>
        protected abstract void bindModelElement(Entity entity);
        /// <summary>
        /// Handles the BeforeCommit performer action.
        /// </summary>
        /// <param name="nAction">The performerAction parameter performing performer action.</param>
        /// <param name="data">The data parameter passed from performer action.</param>
        /// <returns>The action result. Has Boolean type and it is true.</returns>
        public virtual object Perform(PerformerAction nAction, params object[] data)
        {
            // Only BeforeCommit is handled here. Every other action falls through and still
            // returns true, so subclasses that route unknown actions to this method get true back
            // for them.
            switch (nAction)
            {
                case PerformerAction.BeforeCommit:
                    // data[0] is the new entity and data[1] is the template. A cast that does not
                    // fit gives null instead of throwing, but fewer than two items throws
                    // IndexOutOfRangeException.
                    BeforeCommit(data[0] as Entity, data[1] as Entity);
                    break;
                // The model (085) hands a new child to its create performers under this name,
                // with the template when it has one.
                case PerformerAction.OnAfterPropertiesSet:
                    BeforeCommit(data[0] as Entity, data.Length > 1 ? data[1] as Entity : null);
                    break;
            }
            return true;
        }


        /// <summary>
        /// Calls methods: <link BasicCreatePerformer.bindModelElement() (bindModelElement()) and <link BasicCreatePerformer.setPropertiesFromTemplate() (setPropertiesFromTemplate()).
        /// </summary>
        /// <param name="newEntity">The newEntity parameter passes created entity.</param>
        /// <param name="template">The template parameter passes template element.</param>
        protected virtual void BeforeCommit(Entity newEntity, Entity template)
        {
            // Binding comes first so the template values below are written to an entity that is
            // already bound.
            bindModelElement(newEntity);
            setPropertiesFromTemplate(newEntity, template);
        }


        /// <summary>
        /// Checks if current element's parent element is readonly.
        /// </summary>
        /// <param name="parent">The parent parameter passes parent element.</param>
        /// <returns>true if current element's parent element is readonly, false otherwise.</returns>
        protected virtual bool isReadonly(Entity parent)
        {
            // The read-only flag only counts when the property text equals "True" exactly, so a
            // missing value or any other text means the parent is writable.
            String s = parent.getPropertyValue("$ReadOnly");
            return bool.TrueString.Equals(s);
        }


        /// <summary>
        /// This method can be called to determine whether the given parent entity accepts a large piece of elements to be added to it. Default implementation just returns !isReadonly() which means that if the parent entity is readonly no elements can be created within it. If the parent is not readonly it is to be assumed that a large piece of elements can be created within it.
        /// </summary>
        /// <param name="parent">The parent parameter passes parent element.</param>
        /// <returns>true if current element can be created.</returns>
        protected virtual bool CanCreate(Entity parent)
        {
            return !isReadonly(parent);
        }


        /// <summary>
        /// Sets properties for element from element template.
        /// Default implementation sets different kind of properties with handling of <link Elrevia.Together.OpenAPI3.Model.Elements.VetoException (VetoException) exceptions.
        /// </summary>
        /// <param name="entity">The entity parameter passes model entity which properties will be set.</param>
        /// <param name="template">The template parameter passes element template.</param>
        protected virtual void setPropertiesFromTemplate(Entity entity, Entity template)
        {
            // A null template, or a template without an ElementProperties hashtable, leaves the
            // entity as it is and skips the cache clear.
            if (template == null)
            {
                return;
            }
            Hashtable props = template.getObjectPropertyValue("ElementProperties") as Hashtable;
            if (props == null)
            {
                return;
            }

            // A string value sets a single property. A string array adds one property per item
            // under the same key. Any other value type is ignored.
            foreach (DictionaryEntry entry in props)
            {
                string key = entry.Key as string;
                string value = entry.Value as string;
                // Keys that are null, empty or whitespace only are skipped.
                if (key != null && key.Trim().Length > 0)
                {
                    if (value != null)
                    {
                        // A vetoed property is dropped quietly so the other template properties
                        // are still applied.
                        try
                        {
                            entity.setPropertyValue(key, value);
                        }
                        catch (VetoException)
                        {
                        }
                    }
                    else
                    {
                        string[] values = entry.Value as string[];
                        if (values != null)
                        {
                            // A veto on one item drops only that item. The rest of the array is
                            // still added.
                            foreach (string v in values)
                            {
                                try
                                {
                                    entity.addProperty(key, v);
                                }
                                catch (VetoException)
                                {
                                }
                            }
                        }
                    }
                }
            }
            ((PropertyCache)entity).ClearPropertyCache(null, true);
        }

        /// <summary>
        /// Gets localized name of the metaclass.
        /// </summary>
        /// <param name="regClass">The registration class of the metaclass.</param>
        /// <returns>The localized metaclass name.</returns>
        protected string getLocalizedMetaclassName(string regClass)
        {
            return ResourcesAccess.ResManager.GetStringResource("MetaclassName", regClass);
        }

        /// <summary>
        /// Gets property value from template element property.
        /// </summary>
        /// <param name="template">The template parameter passes template element.</param>
        /// <param name="propertyName">The propertyName parameter passes name of element property which value should be returned.</param>
        /// <returns>found property value from template element property, null - otherwise.</returns>
        protected string getTemplateElementProperty(Entity template, string propertyName)
        {
            return getTemplateElementProperty(template, propertyName, false);
        }


        /// <summary>
        /// Gets property value from template element property and removes property from element properties container if destructive is true.
        /// </summary>
        /// <param name="template">The template parameter passes template element.</param>
        /// <param name="propertyName">The propertyName parameter passes name of element property which value should be returned.</param>
        /// <param name="destructive">The destructive parameter is used to check if it is necessary to remove property from element properties container.</param>
        /// <returns>found property value from template element property, null - otherwise.</returns>
        protected string getTemplateElementProperty(Entity template, string propertyName, bool destructive)
        {
            String result = null;

            if (template != null && propertyName != null)
            {
                Hashtable props = template.getObjectPropertyValue("ElementProperties") as Hashtable;
                if (props != null)
                {
                    // A non-string entry, such as a string array, gives null here. With
                    // destructive set it is still removed.
                    result = props[propertyName] as string;
                    if (destructive)
                    {
                        // The key is removed from the template's own hashtable, so
                        // setPropertiesFromTemplate will no longer apply it if it runs later.
                        props.Remove(propertyName);
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Sets template element property.If properties container for templates element is null(it doesn't exist) container is created in this method.
        /// </summary>
        /// <param name="template">The template parameter passes template element which property should be set.</param>
        /// <param name="propertyName">The propertyName parameter passes name of template element property.</param>
        /// <param name="propertyValue">The propertyValue parameter passes template element property value.</param>
        protected void setTemplateElementProperty(Entity template, string propertyName, string propertyValue)
        {
            if (template != null && propertyName != null)
            {
                Hashtable props = template.getObjectPropertyValue("ElementProperties") as Hashtable;
                // The hashtable is created and stored on the template only when it is missing, so
                // later lookups find this same instance.
                if (props == null)
                {
                    props = new Hashtable();
                    template.setObjectPropertyValue("ElementProperties", props);
                }
                props[propertyName] = propertyValue;
            }
        }
    }
}
