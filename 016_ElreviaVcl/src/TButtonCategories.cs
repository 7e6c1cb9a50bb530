/*
 * Keeps the ordered categories of a TCategoryButtons control and maps them onto the flat list of
 * visible rows the control draws. Each category adds one header row, plus its buttons unless it is
 * collapsed; GetVisibleCount, CountItemsBefore and ItemAt all follow that rule, and ItemIndex
 * builds on ItemAt. Changes go back to the owning control through Update. BeginUpdate notes the
 * selected item's ID when the outermost batch starts.
 */
namespace Elrevia.Vcl
{
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	[TUnitNameAttribute("Elrevia.Vcl.CategoryButtons")]
	public partial class TButtonCategories : TItemCollection
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class ButtonCategoriesFactory : TItemCollection.ItemCollectionFactory
		{
			public ButtonCategoriesFactory()
			{
				FInstanceTypeHandle = typeof(TButtonCategories).TypeHandle;
				FClassParent = TItemCollection.ItemCollectionFactory.bbt;
			}
			static ButtonCategoriesFactory()
			{
				bbs = new TButtonCategories.ButtonCategoriesFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TButtonCategories).TypeHandle);
			}
			public override System.Object CreateButtonCategories([In] TCategoryButtons ButtonGroup)
			{
				object a = new TButtonCategories(ButtonGroup);
				return a;
			}
		}
		internal TButtonCategory GetItem(int Index)
		{
			TButtonCategory a = (base.GetItem(Index) as TButtonCategory);
			return a;
		}
		internal void SetItem(int Index, [In] TButtonCategory Value)
		{
			base.SetItem(Index, Value);
		}
		internal int GetUpdateCount()
		{
			int a = base.UpdateCount;
			return a;
		}
		/// <summary>
		/// Counts visible rows as one header per category plus its buttons when expanded. For
		/// example, a category with 3 expanded buttons followed by one with 2 collapsed buttons
		/// gives 1 + 3 + 1 = 5.
		/// </summary>
		internal int GetVisibleCount()
		{
			int a, b;
			int d = 0;
			int g = 0;
			b = this.Count - 1;
			a = g;
			if (b >= a)
			{
				b++;
				do
				{
					d++;
					if (!(this[a].Collapsed))
					{
						d = d + this[a].Items.Count;
					}
					a++;
				}
				while (a != b);
			}
			return d;
		}
		/// <summary>
		/// Returns the flat row of Category's header by adding, for every earlier category, one
		/// header row plus its buttons when not collapsed. The first category gives 0, and after an
		/// expanded category of 3 buttons the next header sits at row 4.
		/// </summary>
		static int CountItemsBefore([In] TButtonCategories Self, [In] TButtonCategory Category)
		{
			int a;
			int b = 0;
			a = Category.Index - 1;
			if (a >= 0)
			{
				do
				{
					if (!Self[a].Collapsed)
					{
						b = b + Self[a].Items.Count;
					}
					b++;
					a--;
				}
				while (a != -1);
			}
			return b;
		}
		protected internal override System.MarshalByRefObject GetOwner()
		{
			System.MarshalByRefObject a = this.FButtonGroup;
			return a;
		}
		protected internal override void Update(TCollectionItem Item)
		{
			base.Update(Item);
			// Resizing and redrawing wait until no BeginUpdate batch is open and the control is
			// not ignoring updates, so a batch of edits redraws once.
			if (this.UpdateCount == 0 && !(this.FButtonGroup.FIgnoreUpdate))
			{
				this.FButtonGroup.Resize();
				this.FButtonGroup.UpdateAllButtons();
			}
		}
		protected internal int UpdateCount
		{
			get
			{
				int a = this.GetUpdateCount();
				return a;
			}
		}
		public TButtonCategories([In] TCategoryButtons ButtonGroup) : base(ButtonGroup.GetButtonCategoryClass())
		{
			FButtonGroup = ButtonGroup;
			FOriginalID = -1;
		}
		public TButtonCategory Add()
		{
			TButtonCategory a = (base.Add() as TButtonCategory);
			return a;
		}
		public TButtonCategory AddItem(TButtonCategory Item, int Index)
		{
			TButtonCategory a;
			if (Item == null)
			{
				a = (FButtonGroup.GetButtonCategoryClass().__n44d8890f883820620ec58307(this) as TButtonCategory);
			}
			else
			{
				a = Item;
			}
			if (a != null)
			{
				a.Collection = this;
				// A negative Index puts the item last; Count already includes the item because it
				// was just assigned to this collection.
				if (Index < 0)
				{
					Index = base.Count - 1;
				}
				a.Index = Index;
			}
			return a;
		}
		public override void BeginUpdate()
		{
			// Only the outermost BeginUpdate records the selected item's ID, or -1 when nothing is
			// selected, so nested calls keep the first value.
			if (this.UpdateCount == 0)
			{
				if (FButtonGroup.SelectedItem != null)
				{
					FOriginalID = FButtonGroup.SelectedItem.ID;
				}
				else
				{
					FOriginalID = -1;
				}
			}
			base.BeginUpdate();
		}
		/// <summary>
		/// Walks the headers in order: a header whose row equals Index is returned itself. The
		/// first header past Index means Index lies among the previous category's buttons, counted
		/// from that category's header row h. With 3 expanded buttons first, headers sit at rows 0
		/// and 4, so Index 2 yields Items[1] of the first category.
		/// </summary>
		public TBaseItem ItemAt([In] int Index)
		{
			int a = default(int), b, d;
			TBaseItem g = null;
			int i = 0;
			d = this.Count - 1;
			b = i;
			int h = default(int);
			if (d >= b)
			{
				d++;
				do
				{
					a = CountItemsBefore(this, this[b]);
					if (a == Index)
					{
						g = this[b];
						break;
					}
					if (a > Index)
					{
						g = this[b - 1].Items[Index - (h + 1)];
						break;
					}
					h = a;
					b++;
				}
				while (b != d);
			}
			// Index lies after the last header, so it falls among the last category's buttons.
			// With no categories, or when the last category is collapsed, no button is visible
			// there.
			if (g == null && this.Count > 0 && !this[this.Count - 1].Collapsed && Index < a + this[this.Count - 1].Items.Count + 1)
			{
				g = this[this.Count - 1].Items[Index - (a + 1)];
			}
			return g;
		}
		/// <summary>
		/// Returns the first visible row whose caption matches ignoring case, or -1; each row is
		/// looked up through ItemAt, which rescans the headers every time.
		/// </summary>
		public int ItemIndex([In] System.String Caption)
		{
			int a, b;
			TBaseItem d;
			int g = -1;
			int h = 0;
			b = VisibleCount - 1;
			a = h;
			if (b >= a)
			{
				b++;
				do
				{
					d = ItemAt(a);
					if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(d.Caption, Caption))
					{
						g = a;
						break;
					}
					a++;
				}
				while (a != b);
			}
			return g;
		}
		public TButtonCategory Insert(int Index)
		{
			TButtonCategory a = AddItem(null, Index);
			return a;
		}
		/// <summary>
		/// Searches categories only, not buttons, comparing captions ignoring case and returning
		/// the category index or -1.
		/// </summary>
		public int IndexOf([In] System.String Caption)
		{
			int a, b;
			int d = -1;
			int g = 0;
			b = this.Count - 1;
			a = g;
			if (b >= a)
			{
				b++;
				do
				{
					if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(this[a].Caption, Caption))
					{
						d = a;
						break;
					}
					a++;
				}
				while (a != b);
			}
			return d;
		}
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TButtonCategory this[int Index]
		{
			get
			{
				TButtonCategory a = GetItem(Index);
				return a;
			}
			[param: In]
			set
			{
				SetItem(Index, value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TCategoryButtons ButtonGroup
		{
			get
			{
				TCategoryButtons a = FButtonGroup;
				return a;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int VisibleCount
		{
			get
			{
				int a = GetVisibleCount();
				return a;
			}
		}
		static TButtonCategories()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
		}
	}
}
