/*
 * Acts as a modal property-grid editor for data collections. EditValue records the context and
 * provider, casts the incoming value to InternalDataCollectionBase, and opens a
 * BaseDataCollectionEditorForm that receives this editor. When the dialog closes, EditValue
 * returns whatever Collection then holds. The virtual members are hooks that a subclass supplies.
 * Five of them (ItemNameProperty, CreateInstance, DestroyInstance, HelpKeyword and
 * OnEditButtonClicked) throw NotImplementedException unless they are overridden.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Microsoft.VSDesigner.Data.Design
{
    using System;
    using System.Data;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Collections;
    using System.Windows.Forms.Design;
    using System.Drawing.Design;
    using Elrevia.Studio.TypeMappings;

    public class BaseDataCollectionEditor : UITypeEditor
    {
        private object collection;
        private ITypeDescriptorContext context;
        private IWindowsFormsEditorService edSvc;
        /// <summary>
        /// The shown code assigns this only here, so EditorOptions returns EditFormEnabled unless a
        /// subclass overrides the property.
        /// </summary>
        private OptionFlags editorOptions = OptionFlags.EditFormEnabled;
        private IServiceProvider _provider;
        private Type collectionItemType;
        /// <summary>
        /// Cache for NewItemTypes; stays null until that property is first read.
        /// </summary>
        private Type[] _newItemTypes;

        public BaseDataCollectionEditor(Type type)
        {
            collectionItemType = type;
        }

        #region Properties
        protected Object Collection
        {
            get
            {
                return collection;
            }
            set
            {
                collection = value;
            }
        }

        public Type CollectionItemType
        {
            get
            {
                return collectionItemType;
            }
        }

        public ITypeDescriptorContext Context
        {
            get
            {
                return context;
            }
        }

        /// <summary> 
        /// Gets the <see cref="OptionFlags"/> that descripe the editor.
        /// This property can be overridden for customization, and is OptionFlags.EditFormEnabled by
        /// default.
        /// </summary>
        protected internal virtual OptionFlags EditorOptions
        {
            get
            {
                return editorOptions;
            }
        }

        protected IWindowsFormsEditorService EditorService
        {
            get
            {
                return edSvc;
            }
        }

        /// <summary>
        /// Gets the string title of the editor form. This property can be overridden for
        /// customization, and in the base class is: {CollectionTypeName}Collection Editor
        /// </summary>
        protected internal virtual string FormCaption
        {
            get
            {
                // The resource text is appended directly with no separator, so an item type named
                // Column yields "Column" followed by the caption resource.
                return this.CollectionItemType.Name + RM.GetString("BCE_FormCaption");
            }
        }

        protected internal virtual string ItemNameProperty
        {
            get
            {
                throw new NotImplementedException(RM.GetString("BCE_MustImplement", "ItemNameProperty"));
            }
        }

        protected internal virtual object CreateInstance(Type type)
        {
            throw new NotImplementedException(RM.GetString("BCE_MustImplement", "CreateInstance"));
        }

        protected internal virtual bool CanRemoveInstance(object item)
        {
            return true;
        }

        protected internal virtual void DestroyInstance(object item)
        {
            throw new NotImplementedException(RM.GetString("BCE_MustImplement", "DestroyInstance"));
        }

        /// <summary>
        /// Gets the string array of New item names. This is a single name item array, of item type in the base
        /// class.
        /// </summary>
        protected internal virtual string[] NewItemNames
        {
            get
            {
                return new string[] { this.CollectionItemType.Name };
            }
        }

        /// <summary>
        /// Default is a one-element array holding the item type given to the constructor; override
        /// to offer several creatable types.
        /// </summary>
        protected internal virtual Type[] CreateNewItemTypes()
        {
            return new Type[] { CollectionItemType };
        }

        /// <summary>
        /// Gets the array of new items events.
        /// </summary>
        protected internal virtual Type[] NewItemTypes
        {
            get
            {
                // Because the result is cached, an override of CreateNewItemTypes runs at most
                // once per editor instance, and later reads reuse that same array.
                if (_newItemTypes == null)
                {
                    _newItemTypes = CreateNewItemTypes();
                }
                return _newItemTypes;
            }
        }

        protected IServiceProvider Provider
        {
            get
            {
                return _provider;
            }
        }

        // Implement this to provide help support
        protected internal virtual string HelpKeyword
        {
            get
            {
                throw new NotImplementedException(RM.GetString("BCE_MustImplement", "HelpTopic"));
            }
        }
        #endregion

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Cleared on every call so a service from an earlier edit is not reused when the new
            // provider lacks one.
            edSvc = null;
            // If context, its Instance or provider is null, no dialog opens and the value comes
            // back unchanged.
            if (context != null && context.Instance != null && provider != null)
            {
                _provider = provider;
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (context.PropertyDescriptor != null)
                {
                    this.context = context;
                    Type type = context.PropertyDescriptor.PropertyType;
                    if (value != null)
                    {
                        // A non-null value of any other type makes this cast throw
                        // InvalidCastException before the dialog is created.
                        collection = (InternalDataCollectionBase)value;
                    }
                    else
                    {
                        throw new ArgumentNullException(RM.GetString("BCE_PleaseSpecifyCollection"));
                    }

                    // The dialog's result is not checked, so Collection is returned after both OK
                    // and Cancel; the form can replace it through the setter. The using block
                    // disposes the form on return.
                    using (BaseDataCollectionEditorForm dlg = new BaseDataCollectionEditorForm(provider, this))
                    {
                        if (edSvc != null)
                        {
                            // Prefer the host's editor service so the dialog is parented by the
                            // designer; otherwise fall back to a plain modal dialog.
                            edSvc.ShowDialog(dlg);
                        }
                        else
                        {
                            dlg.ShowDialog();
                        }

                        return Collection;
                    }
                }
                // Reached only when PropertyDescriptor is null; on the dialog path the provider
                // and service stay set after return.
                edSvc = null;
                _provider = null;
            }
            return value;
        }
        
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                // Modal makes the property grid show an ellipsis button that calls EditValue.
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        protected internal virtual ArrayList GetItems()
        {
            ArrayList al = new ArrayList();
            // A null collection gives an empty list. The list is a new ArrayList, so adding to or
            // removing from it leaves the collection itself unchanged, though the items are the
            // same objects.
            if (collection != null)
            {
                ICollection cl = (ICollection)collection;
                foreach (object o in cl)
                    al.Add(o);
            }
            return al;
        }

        protected internal virtual void OnEditButtonClicked(object selectedObject)
        {
            throw new NotImplementedException(RM.GetString("BCE_MustImplement", "OnEditButtonClicked"));
        }
    }
}
