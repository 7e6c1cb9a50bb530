using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.OpenAPI3.Inspector.Basics
{
	/// <summary>
	/// Default implementation of IPropertyCategory
	/// </summary>
	/// <seealso cref="IPropertyCategory"/>
	public class Category : IPropertyCategory
	{
		/// <summary>
		/// Constructs new Category
		/// </summary>
		/// <param name="id">Category Identifier</param>
		/// <param name="name">Category Name</param>
		/// <param name="description">Category Description</param>
		public Category( string id, string name, string description )
		{
			_id = id;
			_name = name;
			_description = description;
		}
        
		/// <summary>
		/// Constructs new Category
		/// </summary>
		/// <param name="id">Category Identifier</param>
		/// <param name="nameKey">Category Name Key</param>
		/// <param name="descriptionKey">Category Description Key</param>
		/// <param name="resProvider">ResProvider for resolving name and description keys</param>
		public Category( string id, string nameKey, string descriptionKey, IResProvider resProvider )
		{
			_id = id;
			_nameKey = nameKey;
			_descriptionKey = descriptionKey;
			_resProvider = resProvider;
		}
        
		/// <summary>
		/// This property provides the id of a category.
		/// </summary>
		/// <value>
		/// String that is used to uniquely identify property category.
		/// This string must not be modified.
		/// </value>
		/// <preliminary/>
		public string Id
		{
			get
			{
				return _id; // unique id
			}
		}
       
		/// <summary>
		/// This peropery represents human-readable name of a category.
		/// This name will be shown in property view as name of localized category tab.
		/// </summary>
		/// <value>
		/// human-readable name of a property category
		/// </value>
		/// <preliminary/>
		public string DisplayName 
		{
			get 
			{
				if ( _name == null )
				{
					// The key is resolved on first read and cached. It is resolved again only
					// while the provider keeps returning null.
					_name = _resProvider.GetString( _nameKey );
				}
				return _name; // category name
			}
		}

		/// <summary>
		/// Tells category name for concrete property
		/// </summary>
		/// <param name="prop">property</param>
		/// <returns>category name for concrete property</returns>
		public virtual string DisplayNameForProperty( IProperty prop )
		{
			return DisplayName;
		}

		/// <summary>
		/// This property represents human-readable description of a property category.
		/// This description may be shown in help text area of property view 
		/// when user selects specific category.
		/// </summary>
		/// <value>
		/// human-readable description of a property category. 
		/// This text may describe copyright information or other things
		/// about property category. This text may be shown in help text area.
		/// </value>
		/// <preliminary/>
		public string Description 
		{
			get 
			{
				if ( _description == null )
				{
					_description = _resProvider.GetString( _descriptionKey );
				}
				return _description;
			}
		}
		// category id
		private string _id;
		private string _descriptionKey;
		private string _nameKey;
        
		// category displayable name
		private string _name;
        
		// category description
		private string _description;
        
		// resource provider
		private IResProvider _resProvider;
	}
}
