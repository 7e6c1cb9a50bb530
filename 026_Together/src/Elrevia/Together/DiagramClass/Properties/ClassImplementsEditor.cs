/*
 * Edits comma-separated type lists for implements or extends values through a multi-select
 * chooser. EditValue splits the current text, resolves each name to a class, and opens
 * InterfacesChooser with those classes preselected. On OK it joins the fully qualified names of
 * the selection with commas; otherwise it returns the input unchanged. The chooser admits only
 * classes or interfaces, other than the edited entity itself, that the edited element accepts for
 * the configured property name. ClassImplementsEditor binds all this to "$ImplementsText".
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Collections;

namespace Elrevia.Together.DiagramClass.Properties
{

	using Elrevia.SCI;
	using Elrevia.Together.InternalAPI.UI.Choosers;
	using Elrevia.Together.InternalAPI.Util.Persistence;
	using Elrevia.Together.ModelPerformers.Basics;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.OpenAPI3.Resources;
	using Elrevia.Together.OpenAPI3.SCI;
	using System;
	using System.Windows.Forms;
	using Elrevia.Together.OpenAPI3.Model.Enums;
	using System.Text;

	/// <summary>
	/// Subclasses fix the editor id, the resource title key, the help topic and the property name
	/// that candidate names are checked against.
	/// </summary>
	internal abstract class AbstractImplementsEditor : PropertyEditor, IExternalPropertyEditor
	{
		private string _titleKey;
		private string _helpKeyWord;
		private Element _element;
		private string _propertyName;

		public AbstractImplementsEditor(string editorId, Element element, string sTitleKey, string helpKeyWord, string propertyName)
			: base(editorId, PropertyEditorType.Modal)
		{
			_titleKey = sTitleKey;
			_helpKeyWord = helpKeyWord;
			_element = element;
			_propertyName = propertyName;
		}

		public string EditValue(string sValue)
		{
			string result = sValue;
			string str = (sValue != null)?sValue:"";
			InterfacesChooser dialog = new InterfacesChooser(
				this, 
				GetTitle(),
				GetElements(str, _element),
				_helpKeyWord, _propertyName, _element );
			// Disposed right after its selection is read, so SelectedElements must be consumed
			// before the Dispose call.
			if (DialogResult.OK == dialog.ShowDialog() )
			{
				result = ConvertToString( dialog.SelectedElements );
			}
			dialog.Dispose();
			return result;
		}

		protected string GetTitle()
		{
			return ResourcesAccess.ResManager.CoreResourceProvider().GetString( _titleKey );
		}

		protected IElementCollection GetElements(string sVal, Element element)
		{
			ArrayList array = new ArrayList();
			// Null, empty or whitespace-only text gives an empty collection, so the chooser opens
			// with nothing preselected.
			if (sVal != null && sVal.Trim().Length > 0)
			{
				string[] exElts = UniqueNameUtil.splitExtendsList(sVal);
				foreach (string str in exElts)
				{
					string typeParams;
					// The type parameters are split off and not used further. Only the
					// nonspecialized name is looked up.
					string shortName = UniqueNameUtil.getNonspecializedQualifiedName(str, out typeParams );

					Element findItem = SciHelperAccess.SciHelper.FindClassByFQName(shortName, element);
					// Names that resolve to no class are dropped silently. Such a name disappears
					// from the text if the user confirms the dialog.
					if (null != findItem)
					{
						array.Add(findItem);
					}
					
				}
			}
			return new ElementCollection(array) ;
		}

		protected string ConvertToString(ElementEnumeration elements)
		{
			StringBuilder strBuff = new StringBuilder();
			if (elements != null)
			{
				while (elements.hasMoreElements())
				{
					Element element = elements.next();
					strBuff.Append( SciHelperAccess.SciHelper.GetElementFQN( element ) );
					strBuff.Append(',');
				}
				// Strips the trailing separator. For example, selecting A and B builds "A,B," and
				// returns "A,B". An empty selection returns "".
				if ( strBuff.Length > 0 )
				{
					strBuff.Remove( strBuff.Length - 1, 1 );
				}
			}
			return strBuff.ToString();
		}

		protected class InterfacesChooser : AdvancedElementChooser
		{
			private AbstractImplementsEditor _editor;
			private string _propertyName;
			
			public InterfacesChooser( AbstractImplementsEditor editor, 
				string title, IElementCollection selected, 
				string help, string propertyName, Element element)
				: base(title, selected, help, element )
			{
				_editor = editor;
				_propertyName = propertyName;
			}

			protected override IAdvancedListBoxItem CreateListBoxItem(Element element)
			{
				return new InterfaceListItem( ModelSearchHelper.GetEntity( element ) );
			}

			protected override bool CanAddToSelected(Element element)
			{
				bool retval = false;
				Entity entity = ModelSearchHelper.GetEntity( element );
				// Excludes the edited entity itself, so a type cannot be added to its own list,
				// and also applies the base chooser's own check.
				if( entity != ModelSearchHelper.GetEntity( _editor._element ) && base.CanAddToSelected( element ) )
				{
					MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo( entity.getPropertyValue( "$registrationClass" ) );
					// The meta-type comes from the registration class of the candidate's entity.
					// Anything other than "mt:Interface" or "mt:Class" is refused.
					if ( "mt:Interface".Equals( metaInfo.TheMetaType ) || "mt:Class".Equals( metaInfo.TheMetaType ) )
					{
						string name = SciHelperAccess.SciHelper.GetElementFQN( element );
						try
						{
							// A VetoException from the model counts as a refusal, leaving retval
							// false.
							retval = _editor._element.canSetPropertyValue( _propertyName, name );
						}
						catch ( VetoException )
						{
						}
					}
				}

				return retval;
			}

			protected class InterfaceListItem : ElementListItem
			{
				public InterfaceListItem( Element element ) : base (element)
				{
				}

				public override string Text
				{
					get
					{
						// Shows the presentable qualified name produced by SciUtils.Generics for
						// the entity's SCI element, instead of the default item text.
						SciElement sci = SciHelperAccess.SciHelper.FindSciElement( ModelElementAsEntity );
						return SciUtils.Generics.getPresentableQualifiedName( sci );
					}
				}
			}
		}
	}

	internal class ClassImplementsEditor : AbstractImplementsEditor
	{
		public ClassImplementsEditor(Element element) : base( "$editor.class.implements", element, "property.editor.implementsdlg.title", "Help.Topic.ClassImplementsDialog", "$ImplementsText")
		{
		}
	}
}
