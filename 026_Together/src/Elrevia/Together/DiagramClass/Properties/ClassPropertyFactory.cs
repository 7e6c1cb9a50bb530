/*
 * Property factories and property classes used by the inspector for class-diagram elements. Each
 * factory's CreateProperty wraps the entity found for the element in its matching property type.
 * The constructor overloads differ only in which base arguments they pass as null or zero.
 * ClassProperty makes a property read-only on elements whose "$language" is "msil", and its
 * ParentEntity looks through references. ClassDotNetProperty and GenericProperty add rules for
 * hiding themselves.
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
	
	public class ClassPropertyFactory : PropertyFactory
	{
		public ClassPropertyFactory( string id, string propertyName,
			string editorId, PropertyAttributes attributes,
			string categoryId, string displayName, string description,
			IResProvider resProvider, string defaultValue, string[] values)
			: base( id, propertyName, editorId, attributes,
			categoryId, displayName, description, resProvider,
			defaultValue, values )
		{
		}

		public ClassPropertyFactory( string id, string propertyName,
			string editorId, PropertyAttributes attributes,
			string categoryId, string displayName, string description,
			IResProvider resProvider, string defaultValue)
			: base( id, propertyName, editorId, attributes,
			categoryId, displayName, description, resProvider,
			defaultValue, null)
		{
		}

		public ClassPropertyFactory( string id, string propertyName,
			string editorId, PropertyAttributes attributes,
			string categoryId, string displayName, string description,
			IResProvider resProvider)
			: base( id, propertyName, editorId, attributes,
			categoryId, displayName, description, resProvider,
			null, null)
		{
		}


		/// <summary>
		/// Passes 0 for the attributes, meaning no attribute flags are set; the default value and
		/// the value list are null.
		/// </summary>
		public ClassPropertyFactory( string id, string propertyName,
			string editorId,
			string categoryId, string displayName, string description,
			IResProvider resProvider )
			: base( id, propertyName, editorId, 0,
			categoryId, displayName, description, resProvider,
			null, null )
		{
		}

		/// <summary>
		/// Passes no editor id as well as no attributes.
		/// </summary>
		public ClassPropertyFactory( string id, string propertyName,
			string categoryId, string displayName, string description,
			IResProvider resProvider )
			: base( id, propertyName, null, 0,
			categoryId, displayName, description, resProvider,
			null, null )
		{
		}

		public override IProperty CreateProperty(Element element)
		{
			return new ClassProperty( this, ModelSearchHelper.GetEntity( element ), PropertyName );
		}
	}

	public class ClassDotNetPropertyFactory : ClassPropertyFactory
	{
		public ClassDotNetPropertyFactory( string id, string propertyName,
			string categoryId, string displayName, string description,
			IResProvider resProvider )
			: base( id, propertyName, null, 0,
			categoryId, displayName, description, resProvider,
			null, null )
		{
		}

		public override IProperty CreateProperty(Element element)
		{
			return new ClassDotNetProperty( this, ModelSearchHelper.GetEntity( element ), PropertyName );
		}
	}

	public class GenericPropertyFactory : ClassPropertyFactory
	{
		public GenericPropertyFactory( string id, string propertyName,
			string categoryId, string displayName, string description,
			IResProvider resProvider )
			: base( id, propertyName, null, 0,
			categoryId, displayName, description, resProvider,
			null, null )
		{
		}

		public override IProperty CreateProperty( Element element )
		{
			return new GenericProperty( this, ModelSearchHelper.GetEntity( element ), PropertyName );
		}
	}
	public class ClassProperty : InspectorProperty
	{
		public ClassProperty( IPropertyDescriptor descriptor, Element element, string propertyName)
			: base( descriptor, element, propertyName )
		{
		}

		protected Entity ParentEntity
		{
			get
			{
				Entity parent = null;
				// For a reference, the parent is taken from the referenced entity, not from the
				// reference's own place in the model.
				if ( ModelElement is Reference )
				{
					Reference reference = ModelElement as Reference;
					if (reference != null)
	                    parent = reference.getEntity().getParent();
				}
				else
				{
					parent = ModelElement.getParent();
				}
				return parent;
			}
		}

		protected override bool IsReadOnly()
		{
            // The base rule is checked first. Elements whose "$language" is exactly "msil" are
            // always read-only on top of it.
            return base.IsReadOnly() || ModelElement.getPropertyValue("$language") == "msil";
		}

	}

	public class ClassDotNetProperty : ClassProperty
	{
		public ClassDotNetProperty( IPropertyDescriptor descriptor, Element element, string propertyName)
			: base( descriptor, element, propertyName )
		{
		}

		protected override bool IsHidden()
		{
			if ( !base.IsHidden() )
			{
				// Walks up to the enclosing Project entity. The property is hidden when that
				// project has a "$native_project" property.
				Entity project = ModelSearchHelper.FindParentByMetaclass( ModelSearchHelper.GetEntity( ModelElement ), "Project" );
				return project.hasProperty( "$native_project" );
			}
			else
			{
				return true;
			}
		}
	}

	public class GenericProperty : ClassProperty
	{
		public GenericProperty( IPropertyDescriptor descriptor, Element element, string propertyName)
			: base( descriptor, element, propertyName )
		{
		}

		protected override bool IsHidden()
		{
			bool isHidden = false;
			// The model element is taken to be either an Entity or a Reference; a reference is
			// replaced by its entity.
			Entity entity = ModelElement is Entity ? (Entity)ModelElement : ( (Reference)ModelElement ).getEntity();
			if( entity.getMetaInfo().TheMetaCategory == "Category_Link" )
			{
				Link link = entity;
				if( link.Destination == null 
					|| !link.Destination.properties("$generic_parameters").hasMoreElements() )
				{
					isHidden = true;
				}
			}

			if ( !isHidden )
			{
				// The Delphi rule is checked only when the link rule has not already hidden the
				// property.
				isHidden = isDelphiWin32( entity );
			}

			return isHidden ;
		}

		protected bool isDelphiWin32( Entity e )
		{
			Entity project = ModelSearchHelper.FindParentByMetaclass( e, "Project" );
			// Hidden for elements whose "$language" is "delphi" inside a project marked
			// "$native_project".
			return ( "delphi" == e.getPropertyValue( "$language" ) && project.hasProperty( "$native_project" ) ); 
		}
	}
	
}
