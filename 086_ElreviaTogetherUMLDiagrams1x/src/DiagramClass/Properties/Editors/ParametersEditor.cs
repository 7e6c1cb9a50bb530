/*
 * Lets the user edit an operation's parameters in a modal property dialog and writes the result
 * back to the model. EditValue collects the operation's Parameter children into a
 * ParameterPropertyHolder, where each parameter becomes one ParameterData shared by five property
 * items in its own category. The dialog edits this holder. On OK it compares the starting holder
 * with the final one by ParameterData identity to find deleted, added and changed parameters.
 * EditValue applies these in that order and then returns the operation's freshly read parameter
 * text.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.InternalAPI.UI.Properties;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;


namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors
{
	/// <summary>
	/// Summary description for Editor : ParametersEditor
	/// </summary>
	internal class ParametersEditor : PropertyEditor, IExternalPropertyEditor
	{
		public ParametersEditor( Element operation ) :
			base("$property.editor.design.parameters_editor", PropertyEditorType.Modal)
		{
			// EditValue needs an element that is both an Entity and a Container; any other element
			// leaves this null.
			m_Operation = operation as Entity;
		}

		/// <summary>
		/// Returns the input unchanged when the dialog does not close with OK. After OK it returns
		/// the operation's "$UmlTextParams" value, read after all model edits.
		/// </summary>
		public string EditValue(string sValue)
		{
	        string _result = sValue;
			
			ParameterPropertyHolder _holder = new ParameterPropertyHolder(Operation);
            EntityEnumeration _entities = ((Container) Operation).childEntities();
            while (_entities.hasMoreElements())
            {
                Entity entity = _entities.next();
                // Only children with the Parameter metaclass become editable groups; other
                // children of the operation are left alone.
                if (entity.getUniqueName().getMetaclass() == "Parameter")
                {
                    _holder.AddParameterProperties(entity);
                }
            }

            EditParametersDialog _dialog = new EditParametersDialog(_holder, Operation);
            // Nothing is written to the model unless the dialog result is OK.
            if (_dialog.ShowDialog() == DialogResult.OK)
            {
                // Each model call sits in its own try, so a vetoed delete or add skips only that
                // parameter and the loop goes on with the rest.
                foreach (ParameterPropertyHolder.ParameterData param in _dialog.DeletedParameters)
                { 
                    try
                    {
                        // Only parameters that existed when the dialog opened carry an entity, so
                        // only those can be deleted here.
                        param.ParameterEntity.delete();
                    }
                    catch (VetoException)
                    { }
                }

                foreach (ParameterPropertyHolder.ParameterData param in _dialog.AddedParameters)
                {
                    try
                    {
                        // New parameters are created as children of the operation and get all five
                        // values from the dialog, including a null multiplicity or default when
                        // the user never set them.
                        Entity _newParam = ((Container) Operation).createChildEntity("Parameter", null);
                        if (_newParam == null) continue;
                        _newParam.setPropertyValue("$name", param.Name.Value);
                        _newParam.setPropertyValue("$typeName", param.Type.Value);
                        _newParam.setPropertyValue("@multiplicity", param.Multiplicity.Value);
                        _newParam.setPropertyValue("defaultValue", param.Default.Value);
                        _newParam.setPropertyValue("@direction", param.Direction.Value);
                    }
                    catch (VetoException)
                    { }
                }

				// Only properties flagged Changed are written. All five share one try, so a veto
				// on one property leaves the later properties of that parameter unwritten.
				foreach (ParameterPropertyHolder.ParameterData param in _dialog.ChangedParameters)
				{
                    Entity _parameterEntity = param.ParameterEntity;
                    try
                    {
                        if (param.Name.Changed)
                        {
                            _parameterEntity.setPropertyValue("$name", param.Name.Value);
                        }
                        if (param.Type.Changed)
                        {
                            _parameterEntity.setPropertyValue("$typeName", param.Type.Value);
                        }
                        if (param.Multiplicity.Changed)
                        {
                            _parameterEntity.setPropertyValue("@multiplicity", param.Multiplicity.Value);
                        }
						if (param.Default.Changed)
						{
							_parameterEntity.setPropertyValue("defaultValue", param.Default.Value);
						}
						if (param.Direction.Changed)
						{
							_parameterEntity.setPropertyValue("@direction", param.Direction.Value);
						}
                    }
                    catch (VetoException)
                    { }
                }

                ((PropertyCache) Operation).ClearPropertyCache(null, true);
                // The operation's property cache is cleared just before this, so the text reflects
                // the deletes, adds and changes above rather than values cached before them.
                _result = Operation.getPropertyValue("$UmlTextParams");
            }

            return _result;
        }

		protected Entity Operation
        {
			get { return m_Operation; }
		}

        #region Parameter Property Holder

        private class ParameterPropertyHolder : PropertyHolder
        {
            /// <summary>
            /// Format strings that take a parameter count, used for the default name of a new
            /// parameter and for the category title of each parameter group.
            /// </summary>
            private static readonly string m_ParameterNameFormat = ResourcesAccess.ResManager.CallerResourceProvider().GetString("parameter_name_format");
            private static readonly string m_ParameterCategoryFormat = ResourcesAccess.ResManager.CallerResourceProvider().GetString("parameter_category_format");

	        /// <summary>
	        /// The operation whose parameters are edited; it is passed to TypeExternalEditor when
	        /// the user browses for a type.
	        /// </summary>
	        private Entity m_Element;

            public ParameterPropertyHolder(Entity entity) : base()
            {
                m_Element = entity;
            }

			/// <summary>
			/// Adds a group for an existing parameter entity, taking every value from that entity.
			/// </summary>
			public void AddParameterProperties(Entity parameter)
			{
				AddParameterProperties(parameter, null, null, null, null, null);
			}

			/// <summary>
			/// Adds a group for a parameter that does not exist yet. Its ParameterData has a null
			/// entity, which GenerateData later treats as an added parameter.
			/// </summary>
			public void AddNewParametersProperties()
			{
				AddParameterProperties(null, null, null, null, null, null);
			}

			/// <summary>
			/// Null arguments are filled in from the entity when one is given. Otherwise they get
			/// defaults: a suggested name, type "Integer", no multiplicity or default, and
			/// direction "undefined". Both public overloads pass null for every value, so the
			/// string arguments are never used as given.
			/// </summary>
			private void AddParameterProperties(
				Entity parameter, 
				string name, 
				string type, 
				string multip, 
				string def, 
				string dir)
			{
				if (name == null)
				{
					// SuggestNewName runs before this parameter's items are added, so it counts
					// only the items already in the holder.
					name = (parameter == null)
						   ? SuggestNewName() 
						   : parameter.getPropertyValue("$name");
				}

				if (type == null)
				{
					type = (parameter == null) 
						   ? "Integer" 
						   : parameter.getPropertyValue("$typeName");
				}
               
                if (multip == null)
                {
					multip = (parameter == null) 
							? null
							: parameter.getPropertyValue("@multiplicity");
                }

				if (def == null)
				{
					def = (parameter == null) 
						  ? null
						  : parameter.getPropertyValue("defaultValue");
				}

				if (dir == null)
				{
					dir = (parameter == null) 
						  ? "undefined" 
						  : parameter.getPropertyValue("@direction");
				}

				ParameterData data = 
					new ParameterData(name, type, multip, def, dir, parameter);

				AddParameterProperties(data);
			}

			/// <summary>
			/// Builds the five items for one parameter, all bound to the same ParameterData and
			/// placed in a new category. The category display name doubles as the group id that
			/// RemovePropertyGroup matches against.
			/// </summary>
			public void AddParameterProperties(ParameterData data)
			{
                // Computed before the items are added, so the number reflects earlier parameters:
                // with none the count is 0, and after one parameter's five items 5 / 4 gives 1.
                string categoryDisplayName = SuggestCategoryDisplayName(data);

                IPropertyCategory category = new Category(categoryDisplayName, categoryDisplayName, categoryDisplayName);

                PropertyItem nameItem = new NamePropertyItem(data);
                nameItem.Category = category;
                AddProperty(nameItem);

                PropertyItem typeItem = new TypePropertyItem(m_Element, data);
                typeItem.Category = category;
                // Type, multiplicity and direction get dedicated editors from the property
                // manager, and only these three items are marked Hidden.
                typeItem.Attributes = PropertyAttributes.Hidden;
				typeItem.Editor = PropertyManagerAccess.PropertyManager.GetEditor("$property.editor.design.type_editor");
                AddProperty(typeItem);

                PropertyItem multiplicityItem = new MultiplicityPropertyItem(data);
                multiplicityItem.Category = category;
                multiplicityItem.Attributes = PropertyAttributes.Hidden;
				multiplicityItem.Editor = PropertyManagerAccess.PropertyManager.GetEditor("$property.editor.common.multiplicity");
                AddProperty(multiplicityItem);

                PropertyItem defaultItem = new DefaultPropertyItem(data);
                defaultItem.Category = category;
                AddProperty(defaultItem);                
 
                PropertyItem directionItem = new DirectionPropertyItem(data);
                directionItem.Category = category;
                directionItem.Attributes = PropertyAttributes.Hidden | PropertyAttributes.ExclusiveValues;
				directionItem.Editor = PropertyManagerAccess.PropertyManager.GetEditor("$property.common.parameter_direction_editor");
                AddProperty(directionItem);
			}

            private string SuggestNewName()
            {
                int paramsCount = GetProperties().Length / 4;
                string _newName = String.Format(m_ParameterNameFormat, paramsCount);
                return _newName;
            }

            private string SuggestCategoryDisplayName(ParameterData data)
            {
                int paramsCount = GetProperties().Length / 4;
                string categoryName = String.Format(m_ParameterCategoryFormat, paramsCount);
                return categoryName;
            }
            
			/// <summary>
			/// The copy holds the same property item objects, not clones, so both holders share
			/// each ParameterData. GenerateData relies on this to match parameters by identity.
			/// </summary>
			public override Object Copy()
			{
				ParameterPropertyHolder copy = new ParameterPropertyHolder(m_Element);
				foreach( IProperty property in GetProperties() )
				{
					copy.AddProperty(property);
				}
				return copy;
			}

            /// <summary>
            /// Returns one ParameterData per parameter, in order of first appearance, collapsing
            /// the five items that share it. Every property must be a ParameterPropertyItem or the
            /// cast throws.
            /// </summary>
            public ParameterData[] GetParametersData()
            {
                ArrayList _result = new ArrayList();
                Hashset _addedParameters = new Hashset();
                foreach (IProperty _property in GetProperties())
                {
                    ParameterPropertyItem _parameterItem = (ParameterPropertyItem)_property;
                    if (!_addedParameters.Contains(_parameterItem.ParameterData))
                    {
                        _result.Add(_parameterItem.ParameterData);
                        _addedParameters.Add(_parameterItem.ParameterData);
                    }
                }
                return (ParameterData[])_result.ToArray(typeof(ParameterData));
            }

            #region Util classes

            /// <summary>
            /// Holds the five editable values of one parameter and the model entity they came from,
            /// or null for a parameter added in the dialog.
            /// </summary>
            internal class ParameterData
            {
                private ElementPropertyData m_Name;
                private ElementPropertyData m_Type;
                private ElementPropertyData m_Multiplicity;
                private ElementPropertyData m_Default;
                private ElementPropertyData m_Direction;

                private Entity m_ParameterEntity;

                public ParameterData(string name, string type, string multiplicity, string defValue, string direction, Entity parameterEntity)
                {
                    m_Name = new ElementPropertyData("$name", name);
                    m_Type = new ElementPropertyData("$typeName", type);
                    m_Multiplicity = new ElementPropertyData("@multiplicity", multiplicity);
                    m_Default = new ElementPropertyData("defaultValue", defValue);
                    m_Direction = new ElementPropertyData("@direction", direction);
                    m_ParameterEntity = parameterEntity;
                }

                public ElementPropertyData Name
                {
                    get { return m_Name; }
                }

                public ElementPropertyData Type
                {
                    get { return m_Type; }
                }

                public ElementPropertyData Multiplicity
                {
                    get { return m_Multiplicity; }
                }

                public ElementPropertyData Default
                {
                    get { return m_Default; }
                }

                public ElementPropertyData Direction
                {
                    get { return m_Direction; }
                }

                public Entity ParameterEntity
                {
                    get { return m_ParameterEntity; }
                }

                /// <summary>
                /// True if any of the five values reports a change; GenerateData uses it to choose
                /// which existing parameters to update.
                /// </summary>
                internal bool Changed
                {
                    get
                    {
                        return Name.Changed ||
                            Type.Changed ||
                            Multiplicity.Changed ||
                            Direction.Changed ||
                            Default.Changed;
                    }
                }
            }

            /// <summary>
            /// Base for the five item kinds. It passes the parameter entity (null for new ones) to
            /// PropertyItem and keeps the shared ParameterData through which each subclass reads
            /// and writes its value.
            /// </summary>
            internal abstract class ParameterPropertyItem : PropertyItem
            {
                private ParameterData m_ParameterData;

                public ParameterPropertyItem(ParameterData parameterData)
                    : base(parameterData.ParameterEntity)
                {
                    m_ParameterData = parameterData;
                }

                public ParameterData ParameterData
                {
                    get { return m_ParameterData; }
                }
            }

            #region Parameter Properties

            private class NamePropertyItem : ParameterPropertyItem
            {
                private static readonly string m_DisplayName = ResourcesAccess.ResManager.CallerResourceProvider().GetString("parameter_name");

                public NamePropertyItem(ParameterData parameterData) : base(parameterData)
                {
                    base.DisplayName = m_DisplayName;
                }

                protected override string GetValue()
                {
                    return ParameterData.Name.Value;
                }

                /// <summary>
                /// Changes stay in ParameterData; the model entity is updated only when EditValue
                /// applies the dialog result.
                /// </summary>
                protected override void SetValue(string val)
                {
                    ParameterData.Name.Value = val;
                }
            }

            private class TypePropertyItem : ParameterPropertyItem
            {
                private static readonly string m_DisplayName = ResourcesAccess.ResManager.CallerResourceProvider().GetString("parameter_type");
                private Entity m_Entity;

                public TypePropertyItem(Entity entity, ParameterData parameterData)
					: base( parameterData )
                {
                    base.DisplayName = m_DisplayName;
                    m_Entity = entity;
                }

                protected override string GetValue()
                {
                    return ParameterData.Type.Value;
                }

                protected override void SetValue(string val)
                {
					// The type editor's browse choice opens the model type picker on the
					// operation; a null result leaves the previous type in place.
					if (val == TypeEditor.BROWSE_MODEL)
                    {
                        TypeExternalEditor _editor = new TypeExternalEditor(m_Entity, null);
                        val = _editor.EditValue(null);
                        if (val == null) return;
                    }
                    ParameterData.Type.Value = val;
                }
            }

            private class MultiplicityPropertyItem : ParameterPropertyItem
            {
                private static readonly string m_DisplayName = ResourcesAccess.ResManager.CallerResourceProvider().GetString("parameter_multiplicity");

                public MultiplicityPropertyItem(ParameterData parameterData)
                    : base(parameterData)
                {
                    base.DisplayName = m_DisplayName;
                }

                protected override string GetValue()
                {
                    return this.ParameterData.Multiplicity.Value;
                }

                protected override void SetValue(string val)
                {
                    this.ParameterData.Multiplicity.Value = val;
                }
            }

            private class DefaultPropertyItem : ParameterPropertyItem
            {
				private static readonly string m_DisplayName = ResourcesAccess.ResManager.CallerResourceProvider().GetString("parameter_default");

				public DefaultPropertyItem(ParameterData parameterData)
					: base( parameterData )
				{
					base.DisplayName = m_DisplayName;
				}

				protected override string GetValue()
				{
					return this.ParameterData.Default.Value;
				}

				protected override void SetValue(string val)
				{
					this.ParameterData.Default.Value = val;
				}
			}

            private class DirectionPropertyItem : ParameterPropertyItem
            {
                private static readonly string m_DisplayName = ResourcesAccess.ResManager.CallerResourceProvider().GetString("parameter_direction");

                public DirectionPropertyItem(ParameterData parameterData)
					: base( parameterData )
                {
                    base.DisplayName = m_DisplayName;
                }

                protected override string GetValue()
                {
                    return this.ParameterData.Direction.Value;
                }

                protected override void SetValue(string val)
                {
                    this.ParameterData.Direction.Value = val;
                }
            }

            #endregion

            #endregion
        }
            
            
        /// <summary>
        /// Modal dialog over a ParameterPropertyHolder. Adding and removing groups changes only the
        /// holder, and the added, deleted and changed lists are derived from it once, when first
        /// asked for.
        /// </summary>
        private class EditParametersDialog : PropertiesDialog
        {
            private Hashset m_DeletedParameters;
            private Hashset m_ChangedParameters;
            private ArrayList m_AddedParameters;

            internal EditParametersDialog(ParameterPropertyHolder propertyHolder, Entity entity)
                : base(propertyHolder, entity)
            {
                this.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("EditParametersDialog.Title");
                this.HelpKeyword = "Help.Topic.EditParametersDialog";
            }

            protected ParameterPropertyHolder ParameterPropertyHolder
            {
                get { return base.PropertyHolder as ParameterPropertyHolder; }
                set { base.PropertyHolder = value; }
            }

			/// <summary>
			/// Appends a parameter group with default values and no entity, then resets the dialog.
			/// </summary>
			protected override void AddPropertyGroup()
            {
                ParameterPropertyHolder.AddNewParametersProperties();
                Reset();
            }

			/// <summary>
			/// Rebuilds the holder without every item whose category display name equals the given
			/// id, reusing the surviving ParameterData objects. Categories are recomputed from the
			/// current count during the rebuild, so the remaining groups can get new display names.
			/// </summary>
			protected override void RemovePropertyGroup(string gropId)
            {
                ParameterPropertyHolder _newPropertyHolder = new ParameterPropertyHolder(InspectableElement);
                Hashset _addedProperties = new Hashset();
                foreach (IProperty _property in ParameterPropertyHolder.GetProperties())
                {
                    ParameterPropertyHolder.ParameterPropertyItem _parameterPropertyItem = (ParameterPropertyHolder.ParameterPropertyItem)_property;
                    // Each surviving parameter is added once, on the first of its five items.
                    if (_parameterPropertyItem.Category.DisplayName != gropId && !_addedProperties.Contains(_parameterPropertyItem.ParameterData))
                    {
                        _addedProperties.Add(_parameterPropertyItem.ParameterData);
                        _newPropertyHolder.AddParameterProperties(_parameterPropertyItem.ParameterData);
                    }
                }
                ParameterPropertyHolder = _newPropertyHolder;
            }

            /// <summary>
            /// The first read of any of these three lists computes all three; later edits in the
            /// dialog do not refresh them.
            /// </summary>
            public ParameterPropertyHolder.ParameterData[] DeletedParameters
            {
				get 
				{ 
					if( m_DeletedParameters == null )
					{
						GenerateData();
					}
					return (ParameterPropertyHolder.ParameterData[])m_DeletedParameters.ToArray( typeof( ParameterPropertyHolder.ParameterData ) ); 
				}
            }

            public ParameterPropertyHolder.ParameterData[] ChangedParameters
            {
				get 
				{ 
					if( m_ChangedParameters == null )
					{
						GenerateData();
					}
					return (ParameterPropertyHolder.ParameterData[])m_ChangedParameters.ToArray( typeof( ParameterPropertyHolder.ParameterData ) ); 
				}
            }

            public ParameterPropertyHolder.ParameterData[] AddedParameters
            {
				get 
				{ 
					if( m_AddedParameters == null )
					{
						GenerateData();
					}
					return (ParameterPropertyHolder.ParameterData[])m_AddedParameters.ToArray( typeof( ParameterPropertyHolder.ParameterData ) ); 
				}
			}

            private void GenerateData()
            {
                // The holder from InitPropertyHolder is compared with the current one by
                // ParameterData reference. This works because Copy and RemovePropertyGroup keep
                // the same ParameterData objects.
                ParameterPropertyHolder.ParameterData[] _initialData =
					((ParameterPropertyHolder)InitPropertyHolder).GetParametersData();
                
                Hashset _initialParameters = new Hashset(_initialData);
                ArrayList _finalParameters = new ArrayList(ParameterPropertyHolder.GetParametersData());

                // Parameters from the initial holder that no longer appear in the final one make
                // up the deleted set.
                m_DeletedParameters = Hashset.Subtract(_initialParameters, new Hashset(_finalParameters));
                m_ChangedParameters = new Hashset();
                m_AddedParameters = new ArrayList();

                // A parameter added and then removed inside the dialog is in neither holder, so it
                // appears in no list and nothing is created for it.
                foreach (ParameterPropertyHolder.ParameterData _finalParameter in _finalParameters)
                {
                    // A null entity marks a parameter created in the dialog; it goes only to the
                    // added list and is never checked for changes.
                    if (_finalParameter.ParameterEntity == null)
                    {
                        m_AddedParameters.Add(_finalParameter);
                        continue;
                    }
                    if (_finalParameter.Changed)
                    {
                        m_ChangedParameters.Add(_finalParameter);
                    }
                }
            }
        }
        #endregion

        #region Private data
		/// <summary>
		/// The element passed to the constructor, cast to Entity.
		/// </summary>
		private Entity m_Operation;
		#endregion
	}

}
