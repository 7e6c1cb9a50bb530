/*
 * Keeps the name=value lines of a value list editor together with a parallel array bxk that holds
 * one TItemProp slot per line. Insert, delete, exchange, sort and clear move, resize or free the
 * slots alongside the lines, so slot i always describes line i. Changing and Changed notify the
 * owning editor bxl only when no BeginUpdate block is open. FindItemProp resolves either a line
 * index or a key to its slot and can create the TItemProp on demand. KeyIsValid rejects keys
 * containing '=' and, when the editor asks for unique keys, keys already present.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.ValEdit
{
	public partial class TValueListStrings: Elrevia.Vcl.Classes.TStringList
	{
		/// <summary>
		/// Passes Create as true, so reading an empty slot allocates its TItemProp and reading an
		/// unknown key raises an exception.
		/// </summary>
		internal TItemProp GetItemProp([In][Elrevia.Vcl.Variant] object KeyOrIndex) => this.FindItemProp(KeyOrIndex, true);
		
		/// <summary>
		/// Copies Value into the slot's own TItemProp through Assign instead of storing the passed
		/// object.
		/// </summary>
		internal void SetItemProp([In][Elrevia.Vcl.Variant] object KeyOrIndex, [In] TItemProp Value) => this.FindItemProp(KeyOrIndex, true).Assign(Value);
		
		protected override void Changed()
		{
			base.Changed();
			// Refreshes the editor only after the outermost update has ended and only if an editor
			// is attached.
			if (this.UpdateCount == 0 && this.bxl != null) this.bxl.Refresh();
		}

		protected override void Changing()
		{
			base.Changing();
			if (this.UpdateCount == 0 && this.bxl != null && this.bxl.bxe == 0) this.bxl.StringsChanging();
		}

		protected internal TItemProp FindItemProp([In][Elrevia.Vcl.Variant] object KeyOrIndex, [DefaultParameterValue(false)] bool Create)
		{
			TItemProp prop;
			// With no lines or no slot array the result is null, even when Create is true.
			if (this.Count > 0 && this.bxk != null)
			{
				int index;
				// Ordinal values are taken as the line index directly, e.g. 2 selects slot 2; any
				// other value is turned into a string and looked up as a key with IndexOfName.
				if (Elrevia.Vcl.Variants.Unit.VarIsOrdinal(KeyOrIndex)) {
					index = global::System.Convert.ToInt32(KeyOrIndex);
				} else {
					index = this.IndexOfName(Elrevia.Vcl.Variants.Unit.VarToStr(KeyOrIndex));
					if (Create && index == -1)
					{
						Elrevia.Delphi.ClassReference exceptionClass = Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle);
						string message = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SKeyNotFound");
						object[] args = new object[1];
						args[0] = KeyOrIndex;
						throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(exceptionClass, message, args);
					}
				}
				prop = this.bxk[index];
				// Empty slots get a TItemProp owned by the editor, created only on request.
				if (Create && prop == null)
				{
					prop = new TItemProp(this.bxl);
					this.bxk[index] = prop;
				}
			} else {
				prop = null;
			}
			return prop;
		}

		protected override void InsertItem(int Index, [In] string S, object AObject)
		{
			// The key is checked before Changing, so a rejected key raises before any notification
			// or change.
			this.KeyIsValid(this.ExtractName(S), true);
			this.Changing();
			int i, stop;
			// Captured before the base insert, because only lines that existed before must shift.
			int oldCount = this.Count;
			base.InsertItem(Index, S, AObject);
			TValueListStrings owner = this;
			TItemProp[] current = this.bxk;
			int newCount = this.Count;
			TItemProp[] source = current;
			int newLength = newCount;
			if (newCount < 0)
			{
				newLength = 0;
			}
			// Grows the slot array to the new Count, keeping the old slots; e.g. 3 lines with an
			// insert at index 1 give 4 slots, old slots 1 and 2 move to 2 and 3.
			TItemProp[] resized = new TItemProp[newLength];
			TItemProp[] target = resized;
			if (newCount > 0)
			{
				if (source != null)
				{
					int copyCount;
					if ((copyCount = source.Length) > newCount) copyCount = newCount;
					if (copyCount > 0) System.Array.Copy((System.Array)source, (System.Array)target, copyCount);
				}
			}
			owner.bxk = resized;
			if (Index < oldCount)
			{
				// From the last slot down, so each slot is copied before it is overwritten.
				for (i = oldCount - 1; i >= Index; i--)
					this.bxk[i + 1] = this.bxk[i];
			}
			// The new line starts with no item properties.
			this.bxk[Index] = null;
			this.Changed();
		}

		public override void Put(int Index, [In] string S)
		{
			string key = this.ExtractName(S);
			// A duplicate key raises only when it belongs to another line, so rewriting a line
			// with its own key is accepted.
			this.KeyIsValid(key, !(this.IndexOfName(key) == Index));
			base.Put(Index, S);
		}

		protected internal int UpdateCount
		{
			get { return base.UpdateCount; }
		}
		
		public TValueListStrings(TValueListEditor AEditor)
		{
			this.bxl = AEditor;
		}

		public override void Assign(Elrevia.Vcl.Classes.TStrings Source)
		{
			// The base copies the lines first, so Count is already the source's count when the
			// slots are filled below.
			base.Assign(Source);
			int i;
			TItemProp prop;
			int stop;
			Elrevia.Vcl.Classes.TStrings strings;
			// From another TValueListStrings, existing slots are read without creating new ones
			// and stored through the indexer, which copies each into this list's own TItemProp.
			if ((object)Source is TValueListStrings) {
				TValueListStrings other = (TValueListStrings)Source;
				int first = 0;
				stop = this.Count - 1;
				i = first;
				if (stop >= i)
				{
					stop = stop + 1;
					do {
						prop = other.FindItemProp((object)Elrevia.Vcl.Variants.VariantHelper.op_Implicit(i), false);
						if (prop != null)
						{
							this[(object)Elrevia.Vcl.Variants.VariantHelper.op_Implicit(i)] = prop;
						}
						i = i + 1;
					} while (i != stop);
				}
			} else if ((object)Source is Elrevia.Vcl.Classes.TStrings) {
				strings = (Elrevia.Vcl.Classes.TStrings)Source;
				int first = 0;
				int last = this.Count - 1;
				i = first;
				if (last >= i)
				{
					last = last + 1;
					do {
						// From any other TStrings, line objects that are TItemProp are copied in
						// as item properties.
						if (strings.get_Objects(i) != null && strings.get_Objects(i) is TItemProp)
						{
							this[(object)Elrevia.Vcl.Variants.VariantHelper.op_Implicit(i)] = strings.get_Objects(i) as TItemProp;
						}
						i = i + 1;
					} while (i != last);
				}
			}
		}

		public bool KeyIsValid([In] string Key, [DefaultParameterValue(true)] bool RaiseError)
		{
			bool valid = true;
			// A key containing '=' always raises, whatever RaiseError says, since '=' separates
			// name from value.
			if (Elrevia.Delphi.Units.System.Pos("=", Key) != 0) throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SNoEqualsInKey"));
			// Uniqueness is checked only when the editor sets keyUnique and the key is non-empty,
			// so blank keys may repeat.
			if (this.bxl != null && (this.bxl.KeyOptions & TKeyOptions.keyUnique) != 0 && Elrevia.Delphi.Units.System.CompareStr(Key, "") != 0)
			{
				int index = this.IndexOfName(Key);
				valid = (index == -1);
				if (!valid & RaiseError)
				{
					Elrevia.Delphi.ClassReference exceptionClass = Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle);
					string message = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SKeyConflict");
					object[] args = new object[1];
					args[0] = Key;
					throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(exceptionClass, message, args);
				}
			}
			return valid;
		}

		public override void Clear()
		{
			base.Clear();
			int first = 0;
			int stop, i;
			TItemProp[] props = this.bxk;
			// Frees every TItemProp after the base clears the lines, then swaps in an empty slot
			// array.
			stop = ((props != null ? props.Length : 0)) - 1;
			i = first;
			if (stop >= i)
			{
				stop++;
				do {
					TObjectHelper.Free(this.bxk[i]);
					i++;
				} while (i != stop);
			}
			TValueListStrings owner = this;
			TItemProp[] source = owner.bxk;
			TItemProp[] resized = new TItemProp[0];
			TItemProp[] target = resized;
			if (source != null)
			{
				int copyCount;
				if ((copyCount = source.Length) > 0) copyCount = 0;
				if (copyCount > 0) System.Array.Copy((System.Array)source, (System.Array)target, copyCount);
			}
			owner.bxk = resized;
		}

		public override void CustomSort(Elrevia.Vcl.Classes.TStringListSortCompare Compare)
		{
			int i;
			Elrevia.Vcl.Classes.TList order = new Elrevia.Vcl.Classes.TList();
			try {
				// Saves the first Count slots and each line's text in order; after the base sort
				// each line is found again in order and gets the slot from its old position, e.g.
				// lines b,a with props P,Q sort to a,b with Q,P.
				order.Count = this.Count;
				int stop, last, position;
				TItemProp[] saved = (TItemProp[])Elrevia.Delphi.Units.System.__n3a8482493ccbe8810db9bb43((System.Array)this.bxk, typeof(TItemProp).TypeHandle, 0, this.Count);
				int first = 0;
				stop = this.Count - 1;
				i = first;
				if (stop >= i)
				{
					stop++;
					do {
						order[i] = (object)this.Get(i);
						i++;
					} while (i != stop);
				}
				base.CustomSort(Compare);
				int start = 0;
				last = this.Count - 1;
				i = start;
				if (last >= i)
				{
					last++;
					do {
						position = order.IndexOf((object)this.Get(i));
						this.bxk[i] = saved[position];
						i++;
					} while (i != last);
				}
			} finally {
				// Releases the temporary list even if the comparer throws.
				order.Free();
			}
			// Item properties moved, so the editor's cell editor is invalidated.
			this.bxl.InvalidateEditor();
		}

		public override void Delete(int Index)
		{
			this.Changing();
			base.Delete(Index);
			// Frees the deleted line's TItemProp while its slot still holds the old index.
			TObjectHelper.Free(this.bxk[Index]);
			int i, stop;
			// Moves later slots down one place and then truncates the array to Count; e.g.
			// deleting index 1 of 4 lines moves slots 2 and 3 to 1 and 2 and leaves 3 slots.
			if (Index < this.Count)
			{
				int first = Index;
				stop = this.Count - 1;
				i = first;
				if (stop >= i)
				{
					stop++;
					do {
						this.bxk[i] = this.bxk[i + 1];
						i++;
					} while (i != stop);
				}
			}
			TValueListStrings owner = this;
			TItemProp[] current = this.bxk;
			int newCount = this.Count;
			TItemProp[] source = current;
			int newLength = newCount;
			if (newCount < 0)
			{
				newLength = 0;
			}
			TItemProp[] resized = new TItemProp[newLength];
			TItemProp[] target = resized;
			if (newCount > 0)
			{
				if (source != null)
				{
					int copyCount;
					if ((copyCount = source.Length) > newCount) copyCount = newCount;
					if (copyCount > 0) System.Array.Copy((System.Array)source, (System.Array)target, copyCount);
				}
			}
			owner.bxk = resized;
			this.Changed();
		}

		public override void Exchange(int Index1, int Index2)
		{
			this.Changing();
			base.Exchange(Index1, Index2);
			// Swaps the slots to match the swapped lines.
			TItemProp temp = this.bxk[Index1];
			this.bxk[Index1] = this.bxk[Index2];
			this.bxk[Index2] = temp;
			this.Changed();
		}

		[IndexerName("ItemProps")]
		[Browsable(false)]
		public TItemProp this[[In][Elrevia.Vcl.Variant] object KeyOrIndex]
		{
			get { return GetItemProp(KeyOrIndex); }
			[param: In] set { SetItemProp(KeyOrIndex, value); }
		}

		static TValueListStrings()
		{
			// Ensures the unit's static state is initialised before any member of this class runs.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
