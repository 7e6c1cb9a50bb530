/*
 * Lets the user edit an entity's non-model properties in a dialog and writes the result back to
 * the entity. The file also supplies a note action whose captions depend on where it is shown, and
 * an action that sets an element's "@link" value. Apply copies each property into a
 * CustomPropertyHolder, where every property becomes a pair of grid items, one for the name and
 * one for the value, sharing one PropertyData and one numbered category. After the dialog closes,
 * it compares the starting holder with the edited one to find deleted entries and changed or added
 * ones. Apply then clears the deleted properties and sets or adds the rest, skipping any the model
 * vetoes.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.UI.Properties;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
	/// <summary>
	/// An action to view and edit custom properties for diagrams, nodes, edges, etc.
	/// </summary>
	public class EditCustomPropertiesAction : BaseDiagramAction 
	{
		/// <summary>
		/// Creates a new instance of EditCustomPropertiesAction.
		/// </summary>
		/// <param name="initializer">provides required data to fill action's properties</param>
		public EditCustomPropertiesAction(AbstractAction.ActionInitializer initializer) : base(initializer)
		{
		}

		/// <summary>
		/// Applies the action.
		/// </summary>
		/// <param name="objContext">provides information about the context in which an action is to be performed</param>
		/// <returns>true if the action was executed successfuly, otherwise false</returns>
		public override bool Apply(IActionContext objContext)
		{
			Entity entity = GetEntity(objContext.Subject);
			CustomPropertyHolder cp = new CustomPropertyHolder(entity);

			PropertyEnumeration enumeration = entity.properties();
			while (enumeration.hasMoreElements())
			{
			   Property p = enumeration.next();
			   String name = p.getName();
			   String val = p.getValue();
			   // Properties for which IsModelProperty is true are skipped, so they never reach the
			   // dialog. Each loaded entry starts unchanged and keeps its source Property as the
			   // target, so later edits can be written back to it.
			   if (!PropertyUtils.IsModelProperty(name))
			   {
				  cp.AddCustomProperty(name, val, false, p);
			   }
			}

			CustomPropertiesDialog dialog = new CustomPropertiesDialog(cp, entity);
			// Nothing is written unless the dialog returns OK.
			if (dialog.ShowDialog(IdeService.Instance.MainIDEWindow) == DialogResult.OK)
			{
			   // Deletions run before changes and additions, so a name removed and then re-added
			   // in the dialog is cleared first and then added with its new value.
			   foreach (CustomPropertyHolder.PropertyData pd in dialog.DeletedProperties)
			   {
				  try
				  {
					 Property p = pd.TargetProperty;
					 // A deleted property is cleared by setting its value to null. A veto skips
					 // only that property and the loop goes on.
					 p.setValue(null);
				  }
				  catch (OpenAPI3.Model.Elements.VetoException)
				  {
				  }
			   }
			   foreach (CustomPropertyHolder.PropertyData pd in dialog.ChangedOrAddedProperties)
			   {
				  try
				  {
					 Property p = pd.TargetProperty;
					 // An entry still bound to a property of the same name updates that property
					 // in place. An entry with no target, or one renamed in the dialog, is added
					 // as a new property under its current name.
					 if (p != null && p.getName() == pd.Name)
					 {
						p.setValue(pd.Value);
					 }
					 else
					 {
						entity.addProperty(pd.Name, pd.Value);
					 }
				  }
				  catch (OpenAPI3.Model.Elements.VetoException)
				  {
				  }
			   }
			}
			// Returns true whether the dialog was cancelled or any write was vetoed.
			return true;
		}

		/// <summary>
		/// Each custom property is held as two grid items, a NameProperty and a CustomProperty.
		/// Both point at the same PropertyData and share one category, so the grid shows one group
		/// per property.
		/// </summary>
		private class CustomPropertyHolder : PropertyHolder
		{
			private static readonly string DEFAULT_PROPERTY_NAME = ResourcesAccess.ResManager.CallerResourceProvider().GetString("custom_property.default_property_name");

			private Entity m_entity;

			public CustomPropertyHolder(Entity entity)
			{
				m_entity = entity;
			}

			public PropertyData AddCustomProperty(string propName, string propValue, bool changed, Property Target)
			{
				// The category number is taken before this entry's two items are added, so it
				// counts only the pairs that already exist.
				string category = GetFreeCategoryName();
				IPropertyCategory cat = new Category(category, category, category);

				PropertyData data = new PropertyData(propName, propValue, Target);
				if (changed) data.SetChanged();

				PropertyItem nameProperty = new NameProperty(m_entity, data);
				nameProperty.DisplayName = ResourcesAccess.ResManager.CallerResourceProvider().GetString("custom_property_name");
				// A null name, as passed when a group is added in the dialog, is replaced with the
				// first free default name.
				nameProperty.Value =  (propName == null) ? GetFreeNodeName() : propName;
				nameProperty.Category = cat;
				AddProperty(nameProperty);

				PropertyItem item = new CustomProperty(m_entity, data);
				item.DisplayName = ResourcesAccess.ResManager.CallerResourceProvider().GetString("custom_property_value");
				item.Value = propValue;
				item.Category = cat;
				item.Editor = PropertyManagerAccess.PropertyManager.GetEditor("$editor.textarea");
				AddProperty(item);

				return data;
			}

			/// <summary>
			/// Starts at the number of existing names plus one and counts upward until the name is
			/// unused. With names default1 and default3, it tries default3, finds it taken, and
			/// returns default4.
			/// </summary>
			private string GetFreeNodeName()
			{
				Hashset allNames = new Hashset();
				foreach (IProperty prop in this.GetProperties())
				{
					if (prop is NameProperty)
					{
						allNames.Add(((NameProperty)prop).Value);
					}
				}

				string name = DEFAULT_PROPERTY_NAME;
				int i = allNames.Count + 1;
				string tempName = name + i;
				while (allNames.Contains(tempName))
				{
					i++;
					tempName = name + i;
				}
				return tempName;
			}

			private string GetFreeCategoryName()
			{
				IResProvider mgr = ResourcesAccess.ResManager.CallerResourceProvider();
				string category = mgr.GetString("custom_property_category_name");
				// The item count is halved because each entry adds two items. With four items (two
				// entries), the next category is the category name plus 3.
				int i = (this.GetProperties().Length / 2) + 1;
				string newCategory = category + i;
				return newCategory;
			}

			public override object Copy()
			{
				CustomPropertyHolder result = new CustomPropertyHolder(m_entity);
				Hashset oldData = new Hashset();
				// Both items of a pair carry the same Data, so the set lets only the first item of
				// each pair create an entry in the copy. The Changed flag and target are carried
				// over.
				foreach (IProperty prop in this.GetProperties())
				{
					// The cast holds because every item added is a CustomProperty or a
					// NameProperty derived from it.
					CustomProperty cprop = (CustomProperty)prop;
					if (!oldData.Contains(cprop.Data))
					{
						oldData.Add(cprop.Data);
						result.AddCustomProperty(cprop.Data.Name, cprop.Data.Value, cprop.Data.Changed, cprop.Data.TargetProperty);
					}
				}
				return result;
			}

			/// <summary>
			/// Gets an array of <see cref="PropertyData"/> objects.
			/// PropertyData object contains name-value collection.
			/// </summary>
			/// <returns>an array of <see cref="PropertyData"/> objects</returns>
			public PropertyData[] GetPropertiesData()
			{
				// Gives one PropertyData per entry, deduplicated the same way as Copy, in the
				// order the entries' items first appear.
				ArrayList result = new ArrayList();
				Hashset oldData = new Hashset();
				foreach (IProperty prop in this.GetProperties())
				{
					CustomProperty cprop = (CustomProperty)prop;
					if (!oldData.Contains(cprop.Data))
					{
						result.Add(cprop.Data);
						oldData.Add(cprop.Data);
					}
				}

				return (PropertyData[])result.ToArray(typeof(PropertyData));
			}


			internal class CustomProperty : PropertyItem
			{
				private PropertyData data;

				public CustomProperty(Entity entity, PropertyData propData) : base(entity, propData.Name)
				{
					data = propData;
				}

				/// <summary>
				/// The value item reads and writes the shared PropertyData rather than the entity,
				/// so edits stay in the dialog until Apply writes them back.
				/// </summary>
				protected override string GetValue()
				{
					return data.Value;
				}

				protected override void SetValue(string val)
				{
					data.Value = val;
				}

				public PropertyData Data
				{
					get
					{
						return data;
					}
				}
			}

			/// <summary>
			/// Shows and edits the entry's name instead of its value.
			/// </summary>
			private class NameProperty : CustomProperty
			{
				private static string s_reservedErrMsg = ResourcesAccess.ResManager.CallerResourceProvider().GetString("reserved_property_name_format");
				private static string s_invalidNameTitle = ResourcesAccess.ResManager.CallerResourceProvider().GetString("invalid_property_name");

				public NameProperty(Entity entity, PropertyData propData) : base(entity, propData)
				{
				}

				protected override string GetValue()
				{
					return Data.Name;
				}

				protected override void SetValue(string val)
				{
					// A name reserved for a model property is refused with a message box, and the
					// previous name is kept.
					if (PropertyUtils.IsModelProperty(val))
					{
						MessageBox.Show(String.Format(s_reservedErrMsg, val), s_invalidNameTitle);
					}
					else
					{
						Data.Name = val;
					}
				}
			}

			internal class PropertyData : ElementPropertyData
			{
				private Property m_targetProperty;

				public PropertyData(string name, string val, Property target) : base(name, val)
				{
					m_targetProperty = target;
				}

				/// <summary>
				/// Keeps the target and the Changed flag of the source.
				/// </summary>
				public PropertyData(PropertyData data) : base(data.Name, data.Value)
				{
					m_targetProperty = data.m_targetProperty;
					if (data.Changed) base.SetChanged(true);
				}

				public Property TargetProperty
				{
					get
					{
						return m_targetProperty;
					}
				}

				/// <summary>
				/// Adds the name's hash to the target's hash, or to the value's hash when there is
				/// no target.
				/// </summary>
				public override int GetHashCode()
				{
					int hash = 0;
					if (Name != null)
						hash += Name.GetHashCode();
					if (m_targetProperty != null)
						hash += m_targetProperty.GetHashCode();
					else if (Value != null)
						hash += Value.GetHashCode();
					return hash;
				}

				/// <summary>
				/// Equality looks only at the name and the target, so an entry whose value was
				/// edited still matches its original when deletions are computed.
				/// </summary>
				public override bool Equals(Object obj)
				{
					if (obj is PropertyData)
					{
						PropertyData obj_prop_data = (PropertyData)obj;
						return obj_prop_data.Name == Name &&
							   obj_prop_data.m_targetProperty == m_targetProperty;
					}
					return false;
				}

				internal void SetChanged()
				{
					SetChanged(true);
				}
			}
		}

		private class CustomPropertiesDialog : PropertiesDialog
		{
			private Hashset m_deletedProperties;
			private Hashset m_changedOrAddedProperties;

			internal CustomPropertiesDialog(CustomPropertyHolder propertyHolder, Entity entity) 
				: base(propertyHolder, entity)
			{
				Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("CustomPropertiesDialog.Title");
				HelpKeyword = "Help.Topic.EditCustomPropertiesDialog";
			}

			protected CustomPropertyHolder CustomPropertyHolder
			{
				get 
				{
					return PropertyHolder as CustomPropertyHolder;
				}
				set 
				{
					PropertyHolder = value;
				}
			}

			protected override void AddPropertyGroup()
			{ 
				// Adds an entry with a generated name, an empty value, no target and Changed
				// already set, so Apply will add it to the entity. Reset is called after it.
				CustomPropertyHolder.AddCustomProperty(null, "", true, null);
				Reset();
			}

			/// <summary>
			/// Rebuilds the holder without the entries in the named category. The new holder
			/// numbers categories afresh, so removing group 2 of groups 1, 2 and 3 leaves the
			/// former groups 1 and 3 as groups 1 and 2.
			/// </summary>
			protected override void RemovePropertyGroup(string gropId)
			{ 
				CustomPropertyHolder newdata = new CustomPropertyHolder(InspectableElement);
				Hashset oldData = new Hashset();
				foreach (IProperty prop in CustomPropertyHolder.GetProperties())
				{
					CustomPropertyHolder.CustomProperty cprop = (CustomPropertyHolder.CustomProperty)prop;
					if (cprop.Category.DisplayName == gropId)
						continue;
					if (!oldData.Contains(cprop.Data))
					{
						oldData.Add(cprop.Data);
						newdata.AddCustomProperty(cprop.Data.Name, cprop.Data.Value, cprop.Data.Changed, cprop.Data.TargetProperty);
					}
				}
				CustomPropertyHolder = newdata;
			}
			public CustomPropertyHolder.PropertyData[] DeletedProperties
			{
				get
				{
					// Computed once, on first access to either list. Edits made after that are not
					// reflected in either list.
					if (m_deletedProperties == null) Calculate();
					return (CustomPropertyHolder.PropertyData[])m_deletedProperties.
						ToArray(typeof(CustomPropertyHolder.PropertyData));
				}
			}

			public CustomPropertyHolder.PropertyData[] ChangedOrAddedProperties
			{
				get
				{
					if (m_changedOrAddedProperties == null) Calculate();
					return (CustomPropertyHolder.PropertyData[])m_changedOrAddedProperties.
						ToArray(typeof(CustomPropertyHolder.PropertyData));
				}
			}

			private void Calculate()
			{
				// Compares the entries of the holder the dialog started with against those of the
				// current holder.
				Hashset oldData = new Hashset(((CustomPropertyHolder)this.InitPropertyHolder).GetPropertiesData());
				Hashset newData = new Hashset(this.CustomPropertyHolder.GetPropertiesData());

				// Any starting entry with no current entry of the same name and target counts as
				// deleted. This includes a renamed entry.
				m_deletedProperties = Hashset.Subtract(oldData, newData);
				m_changedOrAddedProperties = new Hashset();
				foreach (CustomPropertyHolder.PropertyData pd in newData)
				{
					// Only entries flagged Changed are reported, so untouched entries are not
					// written back.
					if (pd.Changed)
					{
						m_changedOrAddedProperties.Add(pd);
					}
				}
			}
		}
	}

	class NoteRenameAction : RenameAction
	{
		private static readonly string NOTE_EDIT_TEXT_TEXT = "rename_note.edit_text";
		private static readonly string NOTE_RENAME_TEXT = "rename_note.rename";
		private static readonly string NOTE_EDIT_TEXT_DESCRIPTION = "action_description.note.edit_text";
		private static readonly string NOTE_RENAME_DESCRIPTION = "action_description.note.rename";

		public NoteRenameAction(AbstractAction.ActionInitializer initializer) : base(initializer)
		{
		}
		
		public override IActionUIDescriptor GetUIDescriptor(IActionContext context) 
		{
			// If the base descriptor is not an ActionUIDescriptor, the cast gives null and null is
			// returned unchanged.
			ActionUIDescriptor result = base.GetUIDescriptor(context) as ActionUIDescriptor;

			if (result != null) 
			{
				IResProvider res_provider = ResourcesAccess.ResManager.CallerResourceProvider(); 

				// On the diagram a note's action is labelled as editing its text, and
				// everywhere else as a rename.
				if (context.UseArea == ActionUseArea.InDiagramContextMenu)
				{
					result.SetUIResourceText(ActionUIResource.MenuCaption, NOTE_EDIT_TEXT_TEXT, res_provider);
					result.SetUIResourceText(ActionUIResource.Description, NOTE_EDIT_TEXT_DESCRIPTION, res_provider);
				}
				else
				{
					result.SetUIResourceText(ActionUIResource.MenuCaption, NOTE_RENAME_TEXT, res_provider);
					result.SetUIResourceText(ActionUIResource.Description, NOTE_RENAME_DESCRIPTION, res_provider);
				}
			}
			return result;
		}
	}

	class SetLinkTypeAction : BaseDiagramAction
	{
		/// <summary>
		/// The link type this instance sets, fixed when the action is constructed.
		/// </summary>
		private string m_Type;

		public SetLinkTypeAction(AbstractAction.ActionInitializer initializer, string type) : base(initializer)
		{
			m_Type = type;
		}
		
		protected override bool IsCheckedState(IActionContext context)
		{
			bool result = false;
			Entity element = base.GetRealSubject(context);

			if( element != null )
			{
				// The action shows as checked when the element's "@link" value already equals this
				// action's type.
				result = LinkType.Equals(element.getPropertyValue("@link"));
			}
			return result;
		}

		public override bool CanApply(IActionContext context)
		{
			bool result = false;
			Entity element = base.GetRealSubject(context);

			if( element != null )
			{
				try
				{	
					// The model decides whether the value may be set. A veto, or having no
					// subject, leaves the result false.
					result =  element.canSetPropertyValue("@link", LinkType);
				}
				catch( VetoException)
				{
				}
			}
			return result;
		}

		public override bool Apply(IActionContext context)
		{
			bool result = false;
			Entity element = base.GetRealSubject(context);

			if( element != null )
			{
				try
				{	
					// Returns true only when the set succeeds without a veto.
					element.setPropertyValue("@link", LinkType);
					result = true;
				}
				catch( VetoException)
				{
				}
			}
			return result;
		}

		protected string LinkType
		{
			get
			{
				return m_Type;
			}
		}
	}
}
