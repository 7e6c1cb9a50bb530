/*
 * Declares the category-button collection types: button items and categories as collection items,
 * an action link for items, and a collection holding button items.
 */
using System;

namespace Elrevia.Vcl
{
    // TBaseButtonItem

    public abstract class TBaseButtonItem : TCollectionItem
    {
        public TBaseButtonItem(TCollection Collection) : base(Collection)
        {
        }
    }

    // TButtonItemActionLink

    public class TButtonItemActionLink : TActionLink
    {
        public TButtonItemActionLink(object AClient) : base(AClient)
        {
        }
    }

    // TButtonItem

    public class TButtonItem : TBaseButtonItem
    {
        public TButtonItem(TCollection Collection) : base(Collection)
        {
        }
    }

    // TButtonCategory

    public class TButtonCategory : TCollectionItem
    {
        public TButtonCategory(TCollection Collection) : base(Collection)
        {
        }
    }

    // TButtonCollection

    public class TButtonCollection : TCollection
    {
        /// <summary>
        /// Fixes the collection's item class to TButtonItem, so the items it creates are of that
        /// type.
        /// </summary>
        public TButtonCollection(TButtonCategory ACategory) : base(typeof(TButtonItem))
        {
        }
    }

    internal partial class TCategoryButtonsResources : IDisposable
    {
    }
}
