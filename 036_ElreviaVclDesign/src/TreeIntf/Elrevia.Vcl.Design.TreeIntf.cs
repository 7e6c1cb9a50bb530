/*
 * Tree-node (sprig) classes for the design tree. TCollectionSprig stands for a collection
 * property. It builds a TCollectionItemSprig child for each collection item that doesn't have one
 * yet, adds new items and clears the collection on delete. Item sprigs defer their add actions to
 * their parent and allow reordering by dragging onto a sibling. The rest are small variants that
 * fix image index, ghosting or transience, two alias types that map to sprig metaclasses, and
 * TDragSprigs, which holds the sprigs being dragged. Each static constructor makes the TreeIntf
 * unit initialize first.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.SysUtils;
namespace Elrevia.Vcl.Design.TreeIntf
{
  	public partial class TCollectionSprig : TPropertySprig
	{
        /// <summary>
        /// Property name shown by Name and Caption.
        /// </summary>
        internal string FPropertyName;
		/// <summary>
		/// Sprig whose item this collection sprig looks for as its parent. It is also returned by
		/// Owner.
		/// </summary>
		internal TSprig FOwner;
		protected internal override string GetAddType(int Index)
		{
			string result = default;
            // Only index 0 has a caption, the add caption. Any other index returns null.
            if ((int)Index == 0)
            {
                result = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Design.TreeIntf.Unit), "Elrevia.Vcl.Design.TreeIntf:sAddCaption");
            }
			return result;
		}
		public TCollectionSprig(global::System.MarshalByRefObject AItem) : base(AItem)
		{
            ImageIndex = (int)3;
		}
		public override string Name()
		{
			// For a property named Items, the name is "<Collection.Items>".
			string format = (string)"<Collection.%s>";
			object[] args = new object[1];
			args[0] = (object)FPropertyName;
			return Elrevia.Vcl.Units.SysUtils.Format(format, args);
		}
		public override string Caption()
		{
			return CaptionFor(FPropertyName, (string)"", (string)"");
		}
		public override void FigureParent()
		{
			SeekParent(FOwner.Item, true);
		}
		public override void FigureChildren()
		{
			// After the base step, each collection item that has no child sprig yet gets one.
			// Existing children are left as they are. An item for which FindBestSprigClass finds
			// no class gets no child.
			base.FigureChildren();
			TSprig child = default;
			global::Elrevia.Vcl.Classes.TCollectionItem collectionItem = default;
			int lastIndex = ((Item as global::Elrevia.Vcl.Classes.TCollection).Count - 1);
			for (int index = 0; index <= lastIndex; index++)
			{
				collectionItem = (Item as global::Elrevia.Vcl.Classes.TCollection)[index];
				child = Find(collectionItem, false);
				if (child == null)
				{
                    // Looks for the best sprig class for the item's class, starting from
                    // TCollectionItemSprig.
                    TSprig.MetaClass sprigClass = Unit.FindBestSprigClass(collectionItem.ClassType(), (TSprig.MetaClass)TCollectionItemSprig.MetaClass.Instance);
					if ((object)sprigClass != null)
					{
						// The new child's FOwner is pointed back here, so its FigureParent and
						// Owner resolve to this collection sprig.
						child = sprigClass.__n44d8890f883820620ec58307(collectionItem) as TSprig;
						(child as TCollectionItemSprig).FOwner = this;
						Add(child);
					}
				}
			}
		}
		public override TSprig Owner()
		{
			return FOwner;
		}
		public override bool SortByIndex()
		{
			return true;
		}
		public override void AddType(int Index)
		{
			global::System.MarshalByRefObject[] items = new global::System.MarshalByRefObject[1];
			// Ignores Index, appends one new collection item and selects it.
			items[0] = (Item as global::Elrevia.Vcl.Classes.TCollection).Add();
			SelectItems(items, true);
		}
		public override int AddTypeCount()
		{
			return 1;
		}
		public override global::Elrevia.Vcl.Design.TreeIntf.TSprigDeleteStyle DeleteStyle()
		{
            return Elrevia.Vcl.Design.TreeIntf.TSprigDeleteStyle.dsCustom;
		}
		public override bool CustomDelete()
		{
			// Clears the collection only when it has items. The return value says whether anything
			// was removed, so an empty collection returns false.
			bool hasItems = (Item as global::Elrevia.Vcl.Classes.TCollection).Count > 0;
			if (hasItems) (Item as global::Elrevia.Vcl.Classes.TCollection).Clear();
			return hasItems;
		}
        static TCollectionSprig()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.TreeIntf.Unit).TypeHandle);
        }
        public TCollectionSprig()
	    {
        }
	}
	public partial class TPropertySprig : TPersistentSprig
	{
        public override bool Ghosted()
		{
			return false;
		}
		public override global::Elrevia.Vcl.Design.TreeIntf.TSprigDeleteStyle DeleteStyle()
		{
			// Property sprigs are never ghosted and report the abort delete style.
			return Elrevia.Vcl.Design.TreeIntf.TSprigDeleteStyle.dsAbort;
		}
        static TPropertySprig()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.TreeIntf.Unit).TypeHandle);
        }
        public TPropertySprig(global::System.MarshalByRefObject AItem) : base(AItem)
	    {
        }
        public TPropertySprig()
	    {
        }
    }
	public partial class TCollectionItemSprig : TPersistentSprig
	{
        /// <summary>
        /// Collection sprig that created this item sprig. It is set by
        /// TCollectionSprig.FigureChildren.
        /// </summary>
        internal TSprig FOwner;
        protected internal override string GetAddType(int Index)
		{
			// The add caption, AddType and AddTypeCount all defer to the parent sprig, so an item
			// offers the same add actions as its collection.
			return Parent[Index];
		}
		public override string Name()
		{
			// Uses the collection item's DisplayName.
			return (Item as global::Elrevia.Vcl.Classes.TCollectionItem).DisplayName;
		}
		public override void FigureParent()
		{
			SeekParent(FOwner.Item, true);
		}
		public override TSprig Owner()
		{
			return FOwner;
		}
		public override bool Ghosted()
		{
			return false;
		}
		public override int ItemIndex()
		{
			// The item's current position in its collection.
			return (Item as global::Elrevia.Vcl.Classes.TCollectionItem).Index;
		}
		public override bool IncludeIndexInCaption()
		{
			return true;
		}
		public override bool DragOverTo(TSprig AParent)
		{
			// A drop is accepted only onto a sprig with the same parent, that is, a sibling in the
			// same collection.
			return object.Equals((object)AParent.Parent, (object)Parent);
		}
		public override bool DragDropTo(TSprig AParent)
		{
			int oldIndex = ItemIndex();
			// Moves the item to the target's index. For example, an item at 4 dropped on a sibling
			// at 1 becomes index 1 and returns true. A drop onto itself, or onto a sprig with
			// another parent, changes nothing and returns false.
			if (object.Equals((object)AParent.Parent, (object)Parent)) (Item as global::Elrevia.Vcl.Classes.TCollectionItem).Index = (AParent.Item as global::Elrevia.Vcl.Classes.TCollectionItem).Index;
			return !((int)oldIndex == (int)ItemIndex());
		}
		public override void AddType(int Index)
		{
			Parent.AddType((int)Index);
		}
		public override int AddTypeCount()
		{
			return Parent.AddTypeCount();
		}
        static TCollectionItemSprig()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.TreeIntf.Unit).TypeHandle);
        }
        public TCollectionItemSprig(global::System.MarshalByRefObject AItem) : base(AItem)
	    {
        }
        public TCollectionItemSprig()
	    {
        }
    }
	/// <summary>
	/// Alias type whose GetOriginalType maps to TSprig's metaclass.
	/// </summary>
	public class TSprigClass : TAliasTypeBase
	{
        public TSprigClass()
	    {
        }
        public global::System.Type GetOriginalType()
        {
            return typeof(global::Elrevia.Vcl.Design.TreeIntf.TSprig.MetaClass);
        }
    }
	public partial class TAbstractSprig : TSprig
	{
        public override bool Ghosted()
		{
			return false;
		}
        static TAbstractSprig()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.TreeIntf.Unit).TypeHandle);
        }
        public TAbstractSprig(global::System.MarshalByRefObject AItem) : base(AItem)
	    {
        }
        public TAbstractSprig()
	    {
        }
    }
	public partial class TTransientSprig : TAbstractSprig
	{
        /// <summary>
        /// Transient sprigs always report true.
        /// </summary>
        public override bool Transient()
		{
			return true;
		}
        static TTransientSprig()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.TreeIntf.Unit).TypeHandle);
        }
        public TTransientSprig(global::System.MarshalByRefObject AItem) : base(AItem)
	    {
        }
        public TTransientSprig()
	    {
        }
    }
	public partial class TAbstractCollectionSprig : TAbstractSprig
	{
		public TAbstractCollectionSprig(global::System.MarshalByRefObject AItem) : base(AItem)
		{
            // Abstract collection sprigs use image index 1, the same as transient collection
            // sprigs.
            ImageIndex = (int)1;
		}
        static TAbstractCollectionSprig()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.TreeIntf.Unit).TypeHandle);
        }
        public TAbstractCollectionSprig()
	    {
        }
    }
	public partial class TTransientCollectionSprig : TTransientSprig
	{
		public TTransientCollectionSprig(global::System.MarshalByRefObject AItem) : base(AItem)
		{
            ImageIndex = (int)1;
		}
        static TTransientCollectionSprig()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.TreeIntf.Unit).TypeHandle);
        }
        public TTransientCollectionSprig()
	    {
        }
    }
	/// <summary>
	/// Alias type whose GetOriginalType maps to TComponentSprig's metaclass.
	/// </summary>
	public class TComponentSprigClass : TAliasTypeBase
	{
        public TComponentSprigClass()
	    {
        }
        public global::System.Type GetOriginalType()
        {
            return typeof(global::Elrevia.Vcl.Design.TreeIntf.TComponentSprig.MetaClass);
        }
    }
	public partial class TDragSprigs : TDragControlObject, global::System.IDisposable
	{
        /// <summary>
        /// Sprigs carried by the drag. The list is created in the constructor and freed once in
        /// Dispose, guarded by Disposed_.
        /// </summary>
        internal TList FSprigs;
		protected internal bool Disposed_;
		internal TSprig GetSprig(int Index)
		{
			// Casts the list entry at Index. An entry that isn't a TSprig comes back as null.
			return (FSprigs[(int)Index] as TSprig);
		}
		public TDragSprigs(TControl AControl) : base(AControl)
		{
			FSprigs = new Elrevia.Vcl.Classes.TList();
		}
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FSprigs.Free();
				Disposed_ = true;
			}
		}
		public void Add(TSprig ASprig)
		{
			FSprigs.Add(ASprig);
		}
		public int Count()
		{
			return FSprigs.Count;
		}
		[System.Runtime.CompilerServices.IndexerName("Sprigs")]
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public TSprig this[int Index]
		{
			get
			{
				return GetSprig((int)Index);
			}
		}
        static TDragSprigs()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.TreeIntf.Unit).TypeHandle);
        }
    }
}
