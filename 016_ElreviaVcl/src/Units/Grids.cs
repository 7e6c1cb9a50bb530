/*
 * Static helper routines for grid controls, value editors, bitmap buttons and extended dialogs,
 * each held in a sealed class whose static constructor forces the class constructors of the units
 * it depends on and then calls an empty InitializeUnit. The Grids helpers work on cell rectangles
 * with inclusive edges and on extent arrays whose slot 0 holds the entry count; they resize, move
 * and compare those arrays and report bad input through EInvalidGridOperation. XorRects splits the
 * union of two overlapping rectangles into up to four strips outside their intersection, using
 * BuildRect and Includes. Buttons paints a button face in one of two styles and lazily caches one
 * glyph bitmap per button kind, and ExtDlgs maps localized encoding names to .NET Encoding
 * objects.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Text;

namespace Elrevia.Vcl.Units
{
	public sealed class Grids
	{
		/// <summary>
		/// Equals sbyte.MaxValue, the largest value of the signed 8-bit type.
		/// </summary>
		public const sbyte MaxShortInt = 127;

		/// <summary>
		/// Paired by index with SPASecShift: each mask equals (1 &lt;&lt; shift) - 1, so 15 goes
		/// with 4 and 255 with 8.
		/// </summary>
		internal static readonly byte[] SPAIndexMask;

		internal static readonly byte[] SPASecShift;

		/// <summary>
		/// The dependent units' class constructors are run here so their static state exists before
		/// InitializeUnit and before any helper below is called.
		/// </summary>
		static Grids()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Grids).TypeHandle);
			Grids.SPAIndexMask = new byte[] { 15, 255 };
			Grids.SPASecShift = new byte[] { 4, 8 };
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Mask).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			Grids.InitializeUnit();
		}

		public Grids()
		{
		}

		/// <summary>
		/// Always throws, so code after a call to it in a caller never runs for that failing case.
		/// </summary>
		internal static void InvalidOp(string id)
		{
			throw new EInvalidGridOperation(id);
		}

		/// <summary>
		/// Normalizes two corner cells into a rectangle with Left &lt;= Right and Top &lt;= Bottom,
		/// whichever order they come in; for example (5,2) and (1,7) give Left 1, Top 2, Right 5,
		/// Bottom 7.
		/// </summary>
		internal static TRect GridRect(TGridCoord Coord1, TGridCoord Coord2)
		{
			TRect tRect;
			tRect.Left = Coord2.X;
			if (Coord1.X < Coord2.X)
			{
				tRect.Left = Coord1.X;
			}
			tRect.Right = Coord1.X;
			if (Coord1.X < Coord2.X)
			{
				tRect.Right = Coord2.X;
			}
			tRect.Top = Coord2.Y;
			if (Coord1.Y < Coord2.Y)
			{
				tRect.Top = Coord1.Y;
			}
			tRect.Bottom = Coord1.Y;
			if (Coord1.Y < Coord2.Y)
			{
				tRect.Bottom = Coord2.Y;
			}
			return tRect;
		}

		/// <summary>
		/// Edges are inclusive on all four sides, since Right and Bottom name the last cell in the
		/// range rather than one past it.
		/// </summary>
		internal static bool PointInGridRect(int Col, int Row, TRect Rect)
		{
			bool flag;
			if (Col < Rect.Left || Col > Rect.Right || Row < Rect.Top || Row > Rect.Bottom)
			{
				flag = false;
			}
			else
			{
				flag = true;
			}
			return flag;
		}

		/// <summary>
		/// Inclusive on every edge, like PointInGridRect, so a point lying on Right or Bottom still
		/// counts as inside.
		/// </summary>
		internal static bool PointInRect(int X, int Y, TRect Rect)
		{
			bool flag;
			if (X < Rect.Left || X > Rect.Right || Y < Rect.Top || Y > Rect.Bottom)
			{
				flag = false;
			}
			else
			{
				flag = true;
			}
			return flag;
		}

		/// <summary>
		/// Returns true when P1 lies inside R1 or R2 of the pair, edges included.
		/// </summary>
		internal static bool Includes(ref iz RectPair, TPoint P1, TPoint P2)
		{
			bool flag;
			if (!Grids.PointInRect(P1.X, P1.Y, RectPair.R1) && !Grids.PointInRect(P1.X, P1.Y, RectPair.R2))
			{
				flag = false;
			}
			else
			{
				flag = true;
			}
			return flag;
		}

		/// <summary>
		/// Fills R from a start corner and an end corner: if P1 lies in either rectangle it starts
		/// at P1 and ends at P3 when P3 is also covered, otherwise at P2; failing that, if P2 is
		/// covered, it spans P2 to P3. When neither P1 nor P2 is covered, R is left as it was and
		/// false is returned so the caller skips trimming that strip.
		/// </summary>
		internal static bool BuildRect(ref iz RectPair, ref TRect R, TPoint P1, TPoint P2, TPoint P3)
		{
			bool flag = true;
			if (Grids.Includes(ref RectPair, P1, R.TopLeft))
			{
				R.Left = P1.X;
				R.Top = P1.Y;
				if (Grids.Includes(ref RectPair, P3, R.BottomRight))
				{
					R.Right = P3.X;
					R.Bottom = P3.Y;
				}
				else
				{
					R.Right = P2.X;
					R.Bottom = P2.Y;
				}
			}
			else if (Grids.Includes(ref RectPair, P2, R.TopLeft))
			{
				R.Left = P2.X;
				R.Top = P2.Y;
				R.Bottom = P3.Y;
				R.Right = P3.X;
			}
			else
			{
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// The output array needs at least two slots when the rectangles do not meet and at least
		/// four when they do, because slots 0 to 3 are then written.
		/// </summary>
		internal static void XorRects(TRect R1, TRect R2, ref TRect[] XorRects)
		{
			iz rectPair = new iz();
			rectPair.R2 = R2;
			rectPair.R1 = R1;
			TRect tRect1;
			// With no overlap the symmetric difference is just both rectangles, so only slots 0
			// and 1 are set and slots 2 and 3 keep their earlier values.
			if (!Types.IntersectRect(out tRect1, rectPair.R1, rectPair.R2))
			{
				ref TRect rectPointer = ref XorRects[0];
				rectPointer = rectPair.R1;
				ref TRect tRectPointer1 = ref XorRects[1];
				tRectPointer1 = rectPair.R2;
				return;
			}
			TRect tRect;
			// The union gives the outer bounds and the intersection gives the hole; each strip
			// below is built from union corners and then trimmed against one intersection edge.
			Types.UnionRect(out tRect, rectPair.R1, rectPair.R2);
			// Left strip: it runs down the union's left edge and is cut off at the intersection's
			// left edge.
			if (Grids.BuildRect(ref rectPair, ref XorRects[0], Types.Point(tRect.Left, tRect.Top), Types.Point(tRect.Left, tRect1.Top), Types.Point(tRect.Left, tRect1.Bottom)))
			{
				XorRects[0].Right = tRect1.Left;
			}
			// Top strip: it runs along the union's top edge and is cut off at the intersection's
			// top edge.
			if (Grids.BuildRect(ref rectPair, ref XorRects[1], Types.Point(tRect1.Left, tRect.Top), Types.Point(tRect1.Right, tRect.Top), Types.Point(tRect.Right, tRect.Top)))
			{
				XorRects[1].Bottom = tRect1.Top;
			}
			// Right strip: it runs down the union's right edge and starts at the intersection's
			// right edge.
			if (Grids.BuildRect(ref rectPair, ref XorRects[2], Types.Point(tRect.Right, tRect1.Top), Types.Point(tRect.Right, tRect1.Bottom), Types.Point(tRect.Right, tRect.Bottom)))
			{
				XorRects[2].Left = tRect1.Right;
			}
			// Bottom strip: it runs along the union's bottom edge and starts at the intersection's
			// bottom edge.
			if (Grids.BuildRect(ref rectPair, ref XorRects[3], Types.Point(tRect.Left, tRect.Bottom), Types.Point(tRect1.Left, tRect.Bottom), Types.Point(tRect1.Right, tRect.Bottom)))
			{
				XorRects[3].Top = tRect1.Bottom;
			}
		}

		/// <summary>
		/// Extents holds the count in slot 0 and one value per entry after it, so an array for n
		/// entries is n + 1 long, while null or empty means zero entries. A zero Amount returns at
		/// once and leaves the array untouched.
		/// </summary>
		internal static void ModifyExtents(ref int[] Extents, int Index, int Amount, int Default)
		{
			if (Amount != 0)
			{
				int num = 0;
				if (Extents != null && Extents.Length != 0)
				{
					num = Extents[0];
				}
				// Index may range from 0 up to the current count inclusive, so inserting at the
				// end is allowed.
				if (Index < 0 || num < Index)
				{
					Grids.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SIndexOutOfRange"));
				}
				// The new count must stay between 0 and 134217725, or the matching grid error is
				// thrown.
				int num1 = num + Amount;
				if (num1 < 0)
				{
					Grids.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:STooManyDeleted"));
				}
				else if (num1 >= 134217726)
				{
					Grids.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SGridTooLarge"));
				}
				// One extra slot is reserved for the stored count, except that a count of zero
				// yields an empty array with no count slot.
				int num2 = num1;
				if (num2 > 0)
				{
					num2++;
				}
				ref int[] numArray = ref Extents;
				int[] extentsPointer = numArray;
				int num3 = num2;
				if (num2 < 0)
				{
					num3 = 0;
				}
				// A new array is always allocated and the old values are copied up to the shorter
				// of the two lengths, so shrinking truncates and growing leaves zeros at the tail.
				// For example, a count of 2 grown to 5 copies 3 slots into a 6-slot array.
				int[] numArray1 = new int[num3];
				int[] numArray2 = numArray1;
				if (num2 > 0 && extentsPointer != null)
				{
					int num4 = extentsPointer.Length;
					if (num4 > num2)
					{
						num4 = num2;
					}
					if (num4 > 0)
					{
						Array.Copy(extentsPointer, numArray2, num4);
					}
				}
				numArray = numArray1;
				// An empty result has no count slot to write, so the fill and the count update are
				// skipped.
				if ((int)Extents.Length != 0)
				{
					// Every slot after Index up to the new count is set to Default; in the 2-to-5
					// example, slots 3 to 5 get Default and slot 0 becomes 5.
					for (int i = Index + 1; i < num2; i++)
					{
						Extents[i] = Default;
					}
					Extents[0] = num2 - 1;
				}
			}
		}

		/// <summary>
		/// Resizes to NewSize entries by adding or removing at the current end; for example, a
		/// count of 4 with NewSize 2 calls ModifyExtents with Index 4 and Amount -2.
		/// </summary>
		internal static void UpdateExtents(ref int[] Extents, int NewSize, int Default)
		{
			int num = 0;
			if (Extents != null && Extents.Length != 0)
			{
				num = Extents[0];
			}
			Grids.ModifyExtents(ref Extents, num, NewSize - num, Default);
		}

		/// <summary>
		/// Indices are raw array positions, so slot 0 is the count; a null or empty array makes
		/// this do nothing.
		/// </summary>
		internal static void MoveExtent(ref int[] Extents, int FromIndex, int ToIndex)
		{
			if (Extents != null && Extents.Length != 0)
			{
				int num = Extents[FromIndex];
				// Moving forward shifts the entries between the two positions down by one; for
				// example, [3,a,b,c] moved from 1 to 3 becomes [3,b,c,a].
				if (FromIndex < ToIndex)
				{
					int num1 = FromIndex + 1;
					int num2 = ToIndex;
					int num3 = num1;
					if (num2 >= num3)
					{
						num2++;
						do
						{
							Extents[num3 - 1] = Extents[num3];
							num3++;
						}
						while (num3 != num2);
					}
				}
				else if (FromIndex > ToIndex)
				{
					// Moving backward shifts the entries between the two positions up by one,
					// opening a gap at ToIndex.
					int num4 = FromIndex - 1;
					int num5 = ToIndex;
					int num6 = num4;
					if (num5 <= num6)
					{
						num5--;
						do
						{
							Extents[num6 + 1] = Extents[num6];
							num6--;
						}
						while (num6 != num5);
					}
				}
				// The saved value is placed last, after the shift has freed its target slot.
				Extents[ToIndex] = num;
			}
		}

		/// <summary>
		/// Two null or empty arrays count as equal, and an empty array never equals a non-empty
		/// one.
		/// </summary>
		internal static bool CompareExtents(int[] E1, int[] E2)
		{
			bool flag = false;
			if (E1 != null && E1.Length != 0)
			{
				if (E2 != null && E2.Length != 0)
				{
					int num = 0;
					// Slots 0 to E1[0] are compared, and since slot 0 is the count, arrays of
					// different counts return false at the first step.
					int num1 = E1[0];
					int num2 = num;
					if (num1 >= num2)
					{
						num1++;
						do
						{
							if (E1[num2] != E2[num2])
							{
								return flag;
							}
							num2++;
						}
						while (num2 != num1);
					}
					flag = true;
				}
			}
			else
			{
				flag = E2 == null || E2.Length == 0;
			}
			return flag;
		}

		/// <summary>
		/// Removes one pending message of the given type from the queue.
		/// </summary>
		internal static void KillMessage(IntPtr Wnd, int Msg)
		{
			tagMSG tagMSG = new tagMSG();
			tagMSG.message = 0;
			// When the removed message has code 18, a quit message carrying its wParam is posted
			// again so the exit request is not lost along with it.
			if (Windows.PeekMessage(out tagMSG, Wnd, (uint)Msg, (uint)Msg, 1) != 0 && tagMSG.message == 18)
			{
				Windows.PostQuitMessage((int)tagMSG.wParam);
			}
		}

		/// <summary>
		/// Returns a new jl whose FString and FObject hold the two arguments.
		/// </summary>
		internal static jl NewStrItem(string AString, object AObject)
		{
			return new jl()
			{
				FObject = AObject,
				FString = AString
			};
		}

		/// <summary>
		/// Also sets the caller's reference to null, so the freed instance cannot be reached
		/// through it afterwards.
		/// </summary>
		internal static void DisposeStrItem(ref jl P)
		{
			P.Free();
			P = null;
		}

		/// <summary>
		/// Returns a new directory of newSlots entries with the old entries copied in order and
		/// truncated if needed; for example, 3 slots grown to 5 copies 3 entries and leaves the
		/// last 2 null. slotsInDir is updated to match the new length.
		/// </summary>
		internal static object[][] ExpandDir(object[][] secDir, ref ushort slotsInDir, ushort newSlots)
		{
			object[][] objArrayArray = secDir;
			object[][] objArrayArray1 = objArrayArray;
			int num = newSlots;
			object[][] objArrayArray2 = objArrayArray1;
			int num1 = num;
			if (num < 0)
			{
				num1 = 0;
			}
			object[][] objArrayArray3 = new object[num1][];
			object[][] objArrayArray4 = objArrayArray3;
			if (num > 0 && objArrayArray2 != null)
			{
				int length = (int)objArrayArray2.Length;
				if (length > num)
				{
					length = num;
				}
				if (length > 0)
				{
					Array.Copy(objArrayArray2, objArrayArray4, length);
				}
			}
			objArrayArray = objArrayArray3;
			slotsInDir = newSlots;
			return objArrayArray;
		}

		/// <summary>
		/// Frees the item and returns 0; the index argument is not consulted.
		/// </summary>
		internal static int ClearItem(int TheIndex, object TheItem)
		{
			TObjectHelper.Free(TheItem);
			int num = 0;
			return num;
		}

		/// <summary>
		/// Frees the item and returns 0, just as ClearItem does.
		/// </summary>
		internal static int FreeItem(int TheIndex, object TheItem)
		{
			TObjectHelper.Free(TheItem);
			int num = 0;
			return num;
		}

		public static void InitializeUnit()
		{
		}
	}

	public sealed class ValEdit
	{
		static ValEdit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ValEdit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Grids).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Mask).TypeHandle);
			ValEdit.InitializeUnit();
		}

		public ValEdit()
		{
		}

		/// <summary>
		/// Builds a Key=Value line; for example, "Width" and "10" give "Width=10".
		/// </summary>
		internal static string FormatLine(string Key, string Value)
		{
			return SysUtils.Format("%s=%s", new object[] { Key, Value });
		}

		public static void InitializeUnit()
		{
		}
	}

	public sealed partial class Buttons
	{
		/// <summary>
		/// Indexed by button kind and parallel to BitBtnModalResults and BitBtnGlyphs, all eleven
		/// entries long; entry 0 has no resource name.
		/// </summary>
		internal static string[] BitBtnResNames;

		internal static TModalResult[] BitBtnModalResults;

		internal static jn GlyphCache;

		/// <summary>
		/// Starts at zero when the type is initialized.
		/// </summary>
		internal static int ButtonCount;

		internal static readonly int[] DownStyles;

		internal static readonly int[] FillStyles;

		static Buttons()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			Buttons.BitBtnResNames = new string[] { "", "BBOK", "BBCANCEL", "BBHELP", "BBYES", "BBNO", "BBCLOSE", "BBABORT", "BBRETRY", "BBIGNORE", "BBALL" };
			Buttons.BitBtnModalResults = new TModalResult[] { TModalResult.mrNone, TModalResult.mrOk, TModalResult.mrCancel, TModalResult.mrNone, TModalResult.mrYes, TModalResult.mrNo, TModalResult.mrNone, TModalResult.mrAbort, TModalResult.mrRetry, TModalResult.mrIgnore, TModalResult.mrAll };
			Buttons.BitBtnGlyphs = new TBitmap[11];
			Buttons.GlyphCache = null;
			Buttons.ButtonCount = 0;
			Buttons.DownStyles = new int[] { 4, 2 };
			Buttons.FillStyles = new int[] { 2048, 0 };
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(UxTheme).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DwmApi).TypeHandle);
			Buttons.InitializeUnit();
		}

		public Buttons()
		{
		}

		/// <summary>
		/// The returned rectangle is computed from the incoming Client before any drawing changes
		/// it, so it is always inset 1 pixel on the left and top and 2 on the right and bottom,
		/// whatever the bevel width or focus state.
		/// </summary>
		public static TRect DrawButtonFace(TCanvas Canvas, TRect Client, int BevelWidth, TButtonStyle Style, bool IsRounded, bool IsDown, bool IsFocused)
		{
			bool flag;
			// The flat, framed style is chosen for bsWin31, or when new-style controls are off,
			// unless bsNew forces the edged style.
			if ((Style == TButtonStyle.bsWin31 || !Controls.NewStyleControls) && Style != TButtonStyle.bsNew)
			{
				flag = false;
			}
			else
			{
				flag = true;
			}
			bool flag1 = flag;
			// For example, Client (0,0,75,25) gives (1,1,73,23), and a pressed button shifts it to
			// (2,2,74,24).
			TRect tRect = Types.Rect(Client.Left + 1, Client.Top + 1, Client.Right - 2, Client.Bottom - 2);
			if (!flag1)
			{
				Canvas.Pen.Color = TColor.clWindowFrame;
				Canvas.Brush.Color = TColor.clBtnFace;
				Canvas.Brush.Style = TBrushStyle.bsSolid;
				Canvas.Rectangle(Client.Left, Client.Top, Client.Right, Client.Bottom);
				// Repaints the four corner pixels with the face color so the black frame looks
				// rounded.
				if (IsRounded)
				{
					Canvas[Client.Left, Client.Top] = TColor.clBtnFace;
					Canvas[Client.Left, Client.Bottom - 1] = TColor.clBtnFace;
					Canvas[Client.Right - 1, Client.Top] = TColor.clBtnFace;
					Canvas[Client.Right - 1, Client.Bottom - 1] = TColor.clBtnFace;
				}
				// Client is a copy, so each InflateRect here narrows only the local drawing area,
				// one pixel per step.
				if (IsFocused)
				{
					Windows.InflateRect(ref Client, -1, -1);
					Canvas.Brush.Style = TBrushStyle.bsClear;
					Canvas.Rectangle(Client.Left, Client.Top, Client.Right, Client.Bottom);
				}
				Windows.InflateRect(ref Client, -1, -1);
				if (!IsDown)
				{
					ExtCtrls.Frame3D(Canvas, ref Client, TColor.clBtnHighlight, TColor.clBtnShadow, BevelWidth);
				}
				else
				{
					Canvas.Pen.Color = TColor.clBtnShadow;
					Canvas.Polyline(new TPoint[] { Types.Point(Client.Left, Client.Bottom - 1), Client.TopLeft, Types.Point(Client.Right, Client.Top) });
				}
			}
			else
			{
				// Three DrawEdge passes paint successive rings, and each pass shrinks the
				// rectangle so the next ring sits inside the last.
				Canvas.Brush.Color = TColor.clBtnFace;
				Canvas.Brush.Style = TBrushStyle.bsSolid;
				IntPtr handle = Canvas.Handle;
				TRect tRect1 = Client;
				if (!IsDown)
				{
					Windows.DrawEdge(handle, ref tRect1, 1, 12);
					tRect1.Bottom = tRect1.Bottom - 1;
					tRect1.Right = tRect1.Right - 1;
					Windows.DrawEdge(handle, ref tRect1, 4, 3);
					tRect1.Top = tRect1.Top + 1;
					tRect1.Left = tRect1.Left + 1;
					Windows.DrawEdge(handle, ref tRect1, 4, 2060);
				}
				else
				{
					Windows.DrawEdge(handle, ref tRect1, 8, 3);
					Windows.DrawEdge(handle, ref tRect1, 2, 12);
					tRect1.Bottom = tRect1.Bottom - 1;
					tRect1.Right = tRect1.Right - 1;
					tRect1.Top = tRect1.Top + 1;
					tRect1.Left = tRect1.Left + 1;
					Windows.DrawEdge(handle, ref tRect1, 2, 2051);
				}
			}
			// The content area is moved one pixel down and right so the caption appears pressed.
			if (IsDown)
			{
				Types.OffsetRect(ref tRect, 1, 1);
			}
			return tRect;
		}

		/// <summary>
		/// Asserts unmanaged-code permission for the duration of the call so that the bitmap can be
		/// loaded from the assembly resources.
		/// </summary>
		[SecurityPermission(SecurityAction.Assert, UnmanagedCode=true)]
		internal static TBitmap GetBitBtnGlyph(TBitBtnKind Kind)
		{
			// The glyph is created on first request and kept, so later calls for the same kind
			// return the same bitmap instance.
			if (Buttons.BitBtnGlyphs[(int)Kind] == null)
			{
				Buttons.BitBtnGlyphs[(int)Kind] = new TBitmap();
				// The custom kind gets an empty bitmap, while every other kind loads its image by
				// the matching resource name.
				if (Kind != TBitBtnKind.bkCustom)
				{
					Buttons.BitBtnGlyphs[(int)Kind].LoadFromResourceName(Buttons.BitBtnResNames[(int)Kind], "Elrevia.Vcl.Buttons", Assembly.GetExecutingAssembly(), (CultureInfo)null);
				}
			}
			return Buttons.BitBtnGlyphs[(int)Kind];
		}

		public static void InitializeUnit()
		{
		}
	}

	public sealed class ExtDlgs
	{
		/// <summary>
		/// Loaded from resource strings at type initialization, in the order ANSI, ASCII, Unicode,
		/// big-endian, UTF-8, UTF-7.
		/// </summary>
		public static readonly string[] DefaultEncodingNames;

		static ExtDlgs()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ExtDlgs).TypeHandle);
			ExtDlgs.DefaultEncodingNames = new string[] { Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SANSIEncoding"), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SASCIIEncoding"), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SUnicodeEncoding"), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SBigEndianEncoding"), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SUTF8Encoding"), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SUTF7Encoding") };
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CommDlg).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dlgs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			ExtDlgs.InitializeUnit();
		}

		public ExtDlgs()
		{
		}

		/// <summary>
		/// Matches Name against the same resource strings that fill DefaultEncodingNames, with ANSI
		/// mapping to Encoding.Default.
		/// </summary>
		public static Encoding StandardEncodingFromName(string Name)
		{
			Encoding encoding = null;
			if (Elrevia.Delphi.Units.System.CompareStr(Name, Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SANSIEncoding")) == 0)
			{
				encoding = Encoding.Default;
			}
			else if (Elrevia.Delphi.Units.System.CompareStr(Name, Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SASCIIEncoding")) == 0)
			{
				encoding = Encoding.ASCII;
			}
			else if (Elrevia.Delphi.Units.System.CompareStr(Name, Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SUnicodeEncoding")) == 0)
			{
				encoding = Encoding.Unicode;
			}
			else if (Elrevia.Delphi.Units.System.CompareStr(Name, Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SBigEndianEncoding")) == 0)
			{
				encoding = Encoding.BigEndianUnicode;
			}
			else if (Elrevia.Delphi.Units.System.CompareStr(Name, Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SUTF7Encoding")) == 0)
			{
				encoding = Encoding.UTF7;
			}
			else if (Elrevia.Delphi.Units.System.CompareStr(Name, Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SUTF8Encoding")) == 0)
			{
				encoding = Encoding.UTF8;
			}
			// Stays null when Name matches none of the six names.
			return encoding;
		}

		public static void InitializeUnit()
		{
		}
	}
}
