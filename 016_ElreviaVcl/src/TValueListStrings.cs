/*
 * Keeps a TValueListEditor's name=value lines together with a parallel FItemProps array holding an
 * optional TItemProp per line. Insert, delete, exchange and sort each move the matching FItemProps
 * entries, so index i in both refers to the same line. Props are created lazily by FindItemProp
 * when asked with Create. Key validation rejects '=' in names and, when the editor asks for unique
 * keys, duplicates. Changing and Changed reach the editor only while UpdateCount is zero.
 */
using System;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	using Elrevia.Vcl.Units;
	[TUnitName("Elrevia.Vcl.ValEdit")]
	public partial class TValueListStrings : TStringList
	{
		/// <summary>
		/// Passes Create as true, so reading the prop of an existing line creates it if absent.
		/// </summary>
		internal TItemProp GetItemProp([In, Variant] Object KeyOrIndex)
		{
			TItemProp result;
			result = FindItemProp(KeyOrIndex, true);
			return result;
		}
		
		internal void PutItemProp([In, Variant] Object KeyOrIndex, [In] TItemProp Value)
		{
			// Copies Value's state into this list's own prop rather than storing the reference.
			FindItemProp(KeyOrIndex, true).Assign(Value);
		}
		
		/// <summary>
		/// Frees each prop, then replaces the array with an empty one.
		/// </summary>
		internal void FreeItemProps()
		{
			Int32 last;
			Int32 index;
			TItemProp[] props = FItemProps;
			last = (props == null ? 0 : props.Length) - 1;
			index = 0;
			if (last >= index)
			{
				last++;
				do
				{
					TObjectHelper.Free(FItemProps[index]);
					index++;
				} while (index != last);
			}
			TItemProp[] oldProps = FItemProps;
			TItemProp[] emptyProps = new TItemProp[0];
			if (oldProps != null)
			{
				Int32 copyCount;
				if ((copyCount = oldProps.Length) > 0)
				{
					copyCount = 0;
				}
				if (copyCount > 0)
				{
					System.Array.Copy(oldProps, emptyProps, copyCount);
				}
			}
			FItemProps = emptyProps;
		}
		
		protected internal override void Changed()
		{
			base.Changed();
			// The editor is refreshed only when no update batch is open.
			if (UpdateCount == 0 && FEditor != null)
			{
				FEditor.Refresh();
			}
		}
		
		protected internal override void Changing()
		{
			base.Changing();
			// StringsChanging is also skipped while the editor's own FEditUpdate count is nonzero.
			if (UpdateCount == 0 && FEditor != null && FEditor.FEditUpdate == 0)
			{
				FEditor.StringsChanging();
			}
		}
		
		protected internal TItemProp FindItemProp([In, Variant] Object KeyOrIndex, [DefaultParameterValue(false), In] Boolean Create)
		{
			TItemProp result;
			// Returns null when the list has no lines or no props array exists yet.
			if (base.Count > 0 && FItemProps != null)
			{
				Int32 index;
				// An ordinal value is used directly as a line index. Anything else is turned into
				// text and looked up as a key name, and an unknown name raises SKeyNotFound only
				// when Create is set.
				if (Elrevia.Vcl.Units.Variants.VarIsOrdinal(KeyOrIndex))
				{
					index = VariantHelper.op_Implicit(KeyOrIndex);
				}
				else
				{
					index = this.IndexOfName(Elrevia.Vcl.Units.Variants.VarToStr(KeyOrIndex));
					if (Create && index == -1)
					{
						TTypeInfo exceptionClass = typeof(System.Exception).TypeHandle;
						String message = Elrevia.Vcl.Units.Consts.SKeyNotFound;
						Object[] args = new Object[1];
						args[0] = KeyOrIndex;
						throw ExceptionHelper.CreateResFmt(exceptionClass, message, args);
					}
				}
				result = FItemProps[index];
				if (Create && result == null)
				{
					result = new TItemProp(FEditor);
					FItemProps[index] = result;
				}
			}
			else
			{
				result = null;
			}
			return result;
		}
		
		protected internal override void InsertItem(Int32 Index, [In] String S, Object AObject)
		{
			// Validation runs before anything changes, so a rejected key leaves both arrays
			// untouched.
			KeyIsValid(base.ExtractName(S), true);
			Changing();
			Int32 index;
			Int32 last;
			Int32 oldCount = base.Count;
			base.InsertItem(Index, S, AObject);
			TItemProp[] oldProps = FItemProps;
			Int32 newLength = base.Count;
			Int32 allocLength = newLength;
			if (newLength < 0)
			{
				allocLength = 0;
			}
			TItemProp[] newProps = new TItemProp[allocLength];
			if (newLength > 0 && oldProps != null)
			{
				Int32 copyCount;
				if ((copyCount = oldProps.Length) > newLength)
				{
					copyCount = newLength;
				}
				if (copyCount > 0)
				{
					System.Array.Copy(oldProps, newProps, copyCount);
				}
			}
			FItemProps = newProps;
			// Shifts props at Index and above up one place. Example: with 3 lines and an insert at
			// 1, the array grows to 4, props[3] = props[2], props[2] = props[1], and props[1] is
			// cleared for the new line.
			if (Index < oldCount)
			{
				index = oldCount - 1;
				last = Index;
				if (index >= last)
				{
					last--;
					do
					{
						FItemProps[index + 1] = FItemProps[index];
						index--;
					} while (index != last);
				}
			}
			FItemProps[Index] = null;
			Changed();
		}
		
		protected internal override void Put(Int32 Index, [In] String S)
		{
			String name = base.ExtractName(S);
			// Raises only when the name belongs to another line. If the name already sits at this
			// same index, RaiseError is false and the edit passes.
			KeyIsValid(name, !(this.IndexOfName(name) == Index));
			base.Put(Index, S);
		}
		
		protected internal Int32 UpdateCount
		{
			get
			{
				Int32 result;
				result = base.UpdateCount;
				return result;
			}
		}
		
		public TValueListStrings(TValueListEditor AEditor) : base()
		{
			FEditor = AEditor;
		}
		
		public override void Destroy()
		{
			if (!Disposed_)
			{
				FreeItemProps();
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		public override void Assign([In] MarshalByRefObject Source)
		{
			base.Assign(Source);
			// After base.Assign copies the lines, each existing source prop is assigned through
			// the indexer. That creates a prop for this editor and copies the source prop's state
			// into it.
			if (Source as TValueListStrings != null)
			{
				Int32 index;
				TItemProp prop;
				Int32 last;
				TValueListStrings source = (Source as TValueListStrings);
				last = base.Count - 1;
				index = 0;
				if (last >= index)
				{
					last = last + 1;
					do
					{
						prop = source.FindItemProp(VariantHelper.op_Implicit(index), false);
						if (prop != null)
						{
							this[VariantHelper.op_Implicit(index)] = prop;
						}
						index = index + 1;
					} while (index != last);
				}
			}
		}
		
		public Boolean KeyIsValid([In] String Key, [DefaultParameterValue(true), In] Boolean RaiseError)
		{
			Boolean result;
			result = true;
			// A key containing '=' raises whatever RaiseError says.
			if (Key != null && Key.IndexOf('=') >= 0)
			{
				throw ExceptionHelper.CreateRes(typeof(System.Exception).TypeHandle, Elrevia.Vcl.Units.Consts.SNoEqualsInKey);
			}
			// The duplicate check applies only when the editor's KeyOptions include keyUnique and
			// the key is non-empty. With RaiseError false, a duplicate just returns false.
			if (FEditor != null && (FEditor.KeyOptions & TKeyOptions.keyUnique) != 0 && System.String.Compare(Key, "") != 0)
			{
				Int32 index = this.IndexOfName(Key);
				result = index == -1;
				if (!result && RaiseError)
				{
					TTypeInfo exceptionClass = typeof(System.Exception).TypeHandle;
					String message = Elrevia.Vcl.Units.Consts.SKeyConflict;
					Object[] args = new Object[1];
					args[0] = Key;
					throw ExceptionHelper.CreateResFmt(exceptionClass, message, args);
				}
			}
			return result;
		}
		
		public override void Clear()
		{
			base.Clear();
			FreeItemProps();
		}
		
		public override void CustomSort(TStringListSortCompare Compare)
		{
			Int32 index;
			TList strings = new TList();
			try
			{
				strings.Count = base.Count;
				Int32 last;
				Int32 oldIndex;
				// Snapshots the props here, and each line in pre-sort order in strings, so props
				// can be matched back to lines after base.CustomSort reorders them.
				TItemProp[] oldProps = new TItemProp[base.Count];
				Int32 copyCount = FItemProps == null ? 0 : FItemProps.Length;
				if (copyCount > base.Count)
				{
					copyCount = base.Count;
				}
				if (copyCount > 0)
				{
					System.Array.Copy(FItemProps, oldProps, copyCount);
				}
				last = base.Count - 1;
				index = 0;
				if (last >= index)
				{
					last++;
					do
					{
						strings.set_Items(index, Get(index));
						index++;
					} while (index != last);
				}
				base.CustomSort(Compare);
				last = base.Count - 1;
				index = 0;
				if (last >= index)
				{
					last++;
					do
					{
						// Looks up each sorted line in the snapshot with IndexOf and moves the
						// prop from that old position to the new one.
						oldIndex = strings.IndexOf(Get(index));
						FItemProps[index] = oldProps[oldIndex];
						index++;
					} while (index != last);
				}
			}
			finally
			{
				strings.Free();
			}
			FEditor.InvalidateEditor();
		}
		
		public override void Delete(Int32 Index)
		{
			Changing();
			base.Delete(Index);
			// Frees the removed line's prop, shifts later props down, and trims the array to
			// Count. Example: with 4 lines and a delete at 1, props[1] = props[2], props[2] =
			// props[3], and the length becomes 3.
			TObjectHelper.Free(FItemProps[Index]);
			Int32 index;
			Int32 last;
			if (Index < base.Count)
			{
				last = base.Count - 1;
				index = Index;
				if (last >= index)
				{
					last++;
					do
					{
						FItemProps[index] = FItemProps[index + 1];
						index++;
					} while (index != last);
				}
			}
			TItemProp[] oldProps = FItemProps;
			Int32 newLength = base.Count;
			Int32 allocLength = newLength;
			if (newLength < 0)
			{
				allocLength = 0;
			}
			TItemProp[] newProps = new TItemProp[allocLength];
			if (newLength > 0 && oldProps != null)
			{
				Int32 copyCount;
				if ((copyCount = oldProps.Length) > newLength)
				{
					copyCount = newLength;
				}
				if (copyCount > 0)
				{
					System.Array.Copy(oldProps, newProps, copyCount);
				}
			}
			FItemProps = newProps;
			Changed();
		}
		
		public override void Exchange(Int32 Index1, Int32 Index2)
		{
			Changing();
			base.Exchange(Index1, Index2);
			// Swaps the props so they stay with their lines.
			TItemProp temp = FItemProps[Index1];
			FItemProps[Index1] = FItemProps[Index2];
			FItemProps[Index2] = temp;
			Changed();
		}
		
		[Browsable(false), IndexerName("ItemProps")]
		public TItemProp this[[In, Variant] Object KeyOrIndex]
		{
			get
			{
				TItemProp result;
				result = GetItemProp(KeyOrIndex);
				return result;
			}
			[param: In]
			set
			{
				PutItemProp(KeyOrIndex, value);
			}
		}
		
		static TValueListStrings()
		{
			// Ensures the ValEdit unit's static initialization runs before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ValEdit).TypeHandle);
		}
	}
}
