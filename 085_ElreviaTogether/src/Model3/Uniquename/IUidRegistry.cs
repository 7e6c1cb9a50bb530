/*
 * Declares the unique-name registry and the items it holds. The registry finds items by integer id
 * or by uin string, creates an item from descriptors under a parent, and rehashes an item whose
 * descriptors changed. Each item ties descriptors to a model element and keeps ordered children
 * that can be added, removed, reordered or deleted.
 */
using System.Collections;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Together.Model3.Uniquename
{
	internal interface IUINRegistry
	{

		IUINRegistryItem Find( int Id );
		IUINRegistryItem Find( string uin );
        IUINRegistryItem Create(IUINRegistryItem parent, UniqueNameDescriptor[] descriptors, Element objModelElement, IUINRegistryItem anchor, bool before);
		void Rehash( IUINRegistryItem item );
	}
	public interface IUINRegistryItem : UniqueName
	{
		Element getModelElement();
		void setModelElement( Element objElement );
		UniqueNameDescriptor [] getDescriptors();
		object getSourceCodeObject();
		IUINRegistryItem getParent();
		IUINRegistryItem getChildItem( UniqueNameDescriptor descriptor );
		IUINRegistryItem getChildItem( int nIndex );
		int ChildItemCount { get; }
		System.Collections.IEnumerator ChildrenEnumerator { get; }
        void orderChildren(System.Collections.IEnumerator uinOrder);

        void Delete();
		
		/// <summary>
		/// Places the child before or after the anchor when the anchor is one of the children;
		/// otherwise the child is appended, as with the single-argument overload.
		/// </summary>
		void AddChildItem(IUINRegistryItem childRegistryItem, IUINRegistryItem anchor, bool before);
		void AddChildItem(IUINRegistryItem childRegistryItem);
		void RemoveChildItem(IUINRegistryItem deadItem);

	}
}
