/*
 * Fills thirty-one static arrays stored on TDBXJSonStreamWriter with fixed numeric contents. The
 * work starts in the static constructor of DBXJSonStreamWriter, which first forces the class
 * constructors of a list of related types to finish and then calls cw. cw handles every array the
 * same way: it copies the field into a local, resizes the local to a fixed length, stores it back
 * into the field and then writes every element from index zero up. No element therefore keeps an
 * earlier or default value, and cw can run more than once with the same final contents.
 */
using System;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	/// <summary>
	/// Holds no instance state; all of its work goes through the static constructor and the public
	/// static cw. The first use of the type, including an outside call to cw, runs the static
	/// constructor first, and that constructor calls cw itself, so that first outside call fills
	/// the arrays twice with the same values.
	/// </summary>
	public sealed class DBXJSonStreamWriter
	{
		
		/// <summary>
		/// Runs each listed type's class constructor in this order, so every one of them has
		/// completed before cw touches any array. The runtime runs a class constructor at most
		/// once, so types that are already initialized make these calls no-ops. If one of them
		/// throws, the failure surfaces as a TypeInitializationException, cw is never reached, and
		/// this type stays unusable for the rest of the process.
		/// </summary>
		static DBXJSonStreamWriter()
		{
			// This call is made from inside this type's own static constructor, so the runtime
			// finds its initialization already under way on the current thread and returns without
			// starting it again.
			RuntimeHelpers.RunClassConstructor(typeof(DBXJSonStreamWriter).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXChannel).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXErrorHandler).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatformUtil).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXTraceHandler).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
			
			// Comes last so that the arrays are written only after every type listed above has
			// finished initializing; moving it earlier would run cw ahead of those class
			// constructors.
			cw();
		}
		
		/// <summary>
		/// Public and without guards, so it can be called again after type initialization. Each
		/// call resizes and overwrites every array, so repeated calls leave identical contents.
		/// Reading TDBXJSonStreamWriter's fields here also makes that type's own initialization run
		/// first if it has not run yet.
		/// </summary>
		public static void cw()
		{
			// The field is read into a local because Array.Resize takes its array by reference and
			// works on that local; the same pattern repeats for every array below.
			var arr1 = TDBXJSonStreamWriter.Hex;
			// When the local is null, Resize creates an array of length 16. When its length
			// differs, Resize allocates a new array and copies the old elements that fit, so the
			// field may afterwards point at a stale array until the next line.
			Array.Resize(ref arr1, 16);
			// Must come before the element writes, which go through the field: in the other order
			// they would land in the array that Resize replaced, and the field would end up
			// holding an unfilled one.
			TDBXJSonStreamWriter.Hex = arr1;
			// Indices 0 to 9 receive 48 through 57 and indices 10 to 15 receive 65 through 70, so
			// element i equals 48 + i below ten and 55 + i from ten up; for example, index 11 gets
			// 55 + 11 = 66.
			TDBXJSonStreamWriter.Hex[0] = 48;
			TDBXJSonStreamWriter.Hex[1] = 49;
			TDBXJSonStreamWriter.Hex[2] = 50;
			TDBXJSonStreamWriter.Hex[3] = 51;
			TDBXJSonStreamWriter.Hex[4] = 52;
			TDBXJSonStreamWriter.Hex[5] = 53;
			TDBXJSonStreamWriter.Hex[6] = 54;
			TDBXJSonStreamWriter.Hex[7] = 55;
			TDBXJSonStreamWriter.Hex[8] = 56;
			TDBXJSonStreamWriter.Hex[9] = 57;
			TDBXJSonStreamWriter.Hex[10] = 65;
			TDBXJSonStreamWriter.Hex[11] = 66;
			TDBXJSonStreamWriter.Hex[12] = 67;
			TDBXJSonStreamWriter.Hex[13] = 68;
			TDBXJSonStreamWriter.Hex[14] = 69;
			TDBXJSonStreamWriter.Hex[15] = 70;
			// Ten elements, opening with 123 and closing with 34 then 58, the same closing pair
			// that ErrorStart, CodeLabel and MessageLabel end with.
			var arr2 = TDBXJSonStreamWriter.MethodStart;
			Array.Resize(ref arr2, 10);
			TDBXJSonStreamWriter.MethodStart = arr2;
			TDBXJSonStreamWriter.MethodStart[0] = 123;
			TDBXJSonStreamWriter.MethodStart[1] = 34;
			TDBXJSonStreamWriter.MethodStart[2] = 109;
			TDBXJSonStreamWriter.MethodStart[3] = 101;
			TDBXJSonStreamWriter.MethodStart[4] = 116;
			TDBXJSonStreamWriter.MethodStart[5] = 104;
			TDBXJSonStreamWriter.MethodStart[6] = 111;
			TDBXJSonStreamWriter.MethodStart[7] = 100;
			TDBXJSonStreamWriter.MethodStart[8] = 34;
			TDBXJSonStreamWriter.MethodStart[9] = 58;
			// Ten elements opening with 34; Parameters further down opens with 123 instead, yet
			// both end with the values 34, 58, 91.
			var arr3 = TDBXJSonStreamWriter.ParamsStart;
			Array.Resize(ref arr3, 10);
			TDBXJSonStreamWriter.ParamsStart = arr3;
			TDBXJSonStreamWriter.ParamsStart[0] = 34;
			TDBXJSonStreamWriter.ParamsStart[1] = 112;
			TDBXJSonStreamWriter.ParamsStart[2] = 97;
			TDBXJSonStreamWriter.ParamsStart[3] = 114;
			TDBXJSonStreamWriter.ParamsStart[4] = 97;
			TDBXJSonStreamWriter.ParamsStart[5] = 109;
			TDBXJSonStreamWriter.ParamsStart[6] = 115;
			TDBXJSonStreamWriter.ParamsStart[7] = 34;
			TDBXJSonStreamWriter.ParamsStart[8] = 58;
			TDBXJSonStreamWriter.ParamsStart[9] = 91;
			// Ten elements, starting with 34 and ending with 34, 44; twelve of the arrays filled
			// here share that shape, and this is the first of them.
			var arr4 = TDBXJSonStreamWriter.Connect;
			Array.Resize(ref arr4, 10);
			TDBXJSonStreamWriter.Connect = arr4;
			TDBXJSonStreamWriter.Connect[0] = 34;
			TDBXJSonStreamWriter.Connect[1] = 99;
			TDBXJSonStreamWriter.Connect[2] = 111;
			TDBXJSonStreamWriter.Connect[3] = 110;
			TDBXJSonStreamWriter.Connect[4] = 110;
			TDBXJSonStreamWriter.Connect[5] = 101;
			TDBXJSonStreamWriter.Connect[6] = 99;
			TDBXJSonStreamWriter.Connect[7] = 116;
			TDBXJSonStreamWriter.Connect[8] = 34;
			TDBXJSonStreamWriter.Connect[9] = 44;
			// Thirteen elements; its values at indices 5 through 10 repeat Connect's values at
			// indices 2 through 7, and the shared 34, 44 ending follows.
			var arr5 = TDBXJSonStreamWriter.Disconnect;
			Array.Resize(ref arr5, 13);
			TDBXJSonStreamWriter.Disconnect = arr5;
			TDBXJSonStreamWriter.Disconnect[0] = 34;
			TDBXJSonStreamWriter.Disconnect[1] = 100;
			TDBXJSonStreamWriter.Disconnect[2] = 105;
			TDBXJSonStreamWriter.Disconnect[3] = 115;
			TDBXJSonStreamWriter.Disconnect[4] = 99;
			TDBXJSonStreamWriter.Disconnect[5] = 111;
			TDBXJSonStreamWriter.Disconnect[6] = 110;
			TDBXJSonStreamWriter.Disconnect[7] = 110;
			TDBXJSonStreamWriter.Disconnect[8] = 101;
			TDBXJSonStreamWriter.Disconnect[9] = 99;
			TDBXJSonStreamWriter.Disconnect[10] = 116;
			TDBXJSonStreamWriter.Disconnect[11] = 34;
			TDBXJSonStreamWriter.Disconnect[12] = 44;
			// Ten elements in the 34 … 34, 44 shape; its length matches Connect and Execute, so
			// the three differ only within indices 1 to 7.
			var arr6 = TDBXJSonStreamWriter.Prepare;
			Array.Resize(ref arr6, 10);
			TDBXJSonStreamWriter.Prepare = arr6;
			TDBXJSonStreamWriter.Prepare[0] = 34;
			TDBXJSonStreamWriter.Prepare[1] = 112;
			TDBXJSonStreamWriter.Prepare[2] = 114;
			TDBXJSonStreamWriter.Prepare[3] = 101;
			TDBXJSonStreamWriter.Prepare[4] = 112;
			TDBXJSonStreamWriter.Prepare[5] = 97;
			TDBXJSonStreamWriter.Prepare[6] = 114;
			TDBXJSonStreamWriter.Prepare[7] = 101;
			TDBXJSonStreamWriter.Prepare[8] = 34;
			TDBXJSonStreamWriter.Prepare[9] = 44;
			// Fifteen elements; indices 1 to 6 equal ParamsStart's indices 0 to 5, and its last
			// three values, 34, 58, 91, equal ParamsStart's last three.
			var arr7 = TDBXJSonStreamWriter.Parameters;
			Array.Resize(ref arr7, 15);
			TDBXJSonStreamWriter.Parameters = arr7;
			TDBXJSonStreamWriter.Parameters[0] = 123;
			TDBXJSonStreamWriter.Parameters[1] = 34;
			TDBXJSonStreamWriter.Parameters[2] = 112;
			TDBXJSonStreamWriter.Parameters[3] = 97;
			TDBXJSonStreamWriter.Parameters[4] = 114;
			TDBXJSonStreamWriter.Parameters[5] = 97;
			TDBXJSonStreamWriter.Parameters[6] = 109;
			TDBXJSonStreamWriter.Parameters[7] = 101;
			TDBXJSonStreamWriter.Parameters[8] = 116;
			TDBXJSonStreamWriter.Parameters[9] = 101;
			TDBXJSonStreamWriter.Parameters[10] = 114;
			TDBXJSonStreamWriter.Parameters[11] = 115;
			TDBXJSonStreamWriter.Parameters[12] = 34;
			TDBXJSonStreamWriter.Parameters[13] = 58;
			TDBXJSonStreamWriter.Parameters[14] = 91;
			// Ten elements in the same 34 … 34, 44 shape as Connect and Prepare.
			var arr8 = TDBXJSonStreamWriter.Execute;
			Array.Resize(ref arr8, 10);
			TDBXJSonStreamWriter.Execute = arr8;
			TDBXJSonStreamWriter.Execute[0] = 34;
			TDBXJSonStreamWriter.Execute[1] = 101;
			TDBXJSonStreamWriter.Execute[2] = 120;
			TDBXJSonStreamWriter.Execute[3] = 101;
			TDBXJSonStreamWriter.Execute[4] = 99;
			TDBXJSonStreamWriter.Execute[5] = 117;
			TDBXJSonStreamWriter.Execute[6] = 116;
			TDBXJSonStreamWriter.Execute[7] = 101;
			TDBXJSonStreamWriter.Execute[8] = 34;
			TDBXJSonStreamWriter.Execute[9] = 44;
			// Sixteen elements; the value 95 at index 8 recurs in ReaderClose, MoreBlob,
			// MoreBlobStart, NextResult and VendorProperty, but in none of the arrays that open
			// with 123.
			var arr9 = TDBXJSonStreamWriter.CommandClose;
			Array.Resize(ref arr9, 16);
			TDBXJSonStreamWriter.CommandClose = arr9;
			TDBXJSonStreamWriter.CommandClose[0] = 34;
			TDBXJSonStreamWriter.CommandClose[1] = 99;
			TDBXJSonStreamWriter.CommandClose[2] = 111;
			TDBXJSonStreamWriter.CommandClose[3] = 109;
			TDBXJSonStreamWriter.CommandClose[4] = 109;
			TDBXJSonStreamWriter.CommandClose[5] = 97;
			TDBXJSonStreamWriter.CommandClose[6] = 110;
			TDBXJSonStreamWriter.CommandClose[7] = 100;
			TDBXJSonStreamWriter.CommandClose[8] = 95;
			TDBXJSonStreamWriter.CommandClose[9] = 99;
			TDBXJSonStreamWriter.CommandClose[10] = 108;
			TDBXJSonStreamWriter.CommandClose[11] = 111;
			TDBXJSonStreamWriter.CommandClose[12] = 115;
			TDBXJSonStreamWriter.CommandClose[13] = 101;
			TDBXJSonStreamWriter.CommandClose[14] = 34;
			TDBXJSonStreamWriter.CommandClose[15] = 44;
			// Fifteen elements; its last eight values, from 95 to 44, match CommandClose's last
			// eight exactly.
			var arr10 = TDBXJSonStreamWriter.ReaderClose;
			Array.Resize(ref arr10, 15);
			TDBXJSonStreamWriter.ReaderClose = arr10;
			TDBXJSonStreamWriter.ReaderClose[0] = 34;
			TDBXJSonStreamWriter.ReaderClose[1] = 114;
			TDBXJSonStreamWriter.ReaderClose[2] = 101;
			TDBXJSonStreamWriter.ReaderClose[3] = 97;
			TDBXJSonStreamWriter.ReaderClose[4] = 100;
			TDBXJSonStreamWriter.ReaderClose[5] = 101;
			TDBXJSonStreamWriter.ReaderClose[6] = 114;
			TDBXJSonStreamWriter.ReaderClose[7] = 95;
			TDBXJSonStreamWriter.ReaderClose[8] = 99;
			TDBXJSonStreamWriter.ReaderClose[9] = 108;
			TDBXJSonStreamWriter.ReaderClose[10] = 111;
			TDBXJSonStreamWriter.ReaderClose[11] = 115;
			TDBXJSonStreamWriter.ReaderClose[12] = 101;
			TDBXJSonStreamWriter.ReaderClose[13] = 34;
			TDBXJSonStreamWriter.ReaderClose[14] = 44;
			// Eleven elements, opening with 123, 34 and closing with 34, 58, 91. Parameters,
			// ColumnsStart, TableStart, SessionStart, RowsStart, DataStart, HandleStart and
			// FieldsStart share that opening and closing and differ only in between.
			var arr11 = TDBXJSonStreamWriter.ResultStart;
			Array.Resize(ref arr11, 11);
			TDBXJSonStreamWriter.ResultStart = arr11;
			TDBXJSonStreamWriter.ResultStart[0] = 123;
			TDBXJSonStreamWriter.ResultStart[1] = 34;
			TDBXJSonStreamWriter.ResultStart[2] = 114;
			TDBXJSonStreamWriter.ResultStart[3] = 101;
			TDBXJSonStreamWriter.ResultStart[4] = 115;
			TDBXJSonStreamWriter.ResultStart[5] = 117;
			TDBXJSonStreamWriter.ResultStart[6] = 108;
			TDBXJSonStreamWriter.ResultStart[7] = 116;
			TDBXJSonStreamWriter.ResultStart[8] = 34;
			TDBXJSonStreamWriter.ResultStart[9] = 58;
			TDBXJSonStreamWriter.ResultStart[10] = 91;
			// Seventeen elements, second in length only to VendorProperty; 123 appears at indices
			// 0 and 9, and the pair 34, 58 appears twice, at indices 7–8 and 15–16.
			var arr12 = TDBXJSonStreamWriter.ErrorStart;
			Array.Resize(ref arr12, 17);
			TDBXJSonStreamWriter.ErrorStart = arr12;
			TDBXJSonStreamWriter.ErrorStart[0] = 123;
			TDBXJSonStreamWriter.ErrorStart[1] = 34;
			TDBXJSonStreamWriter.ErrorStart[2] = 101;
			TDBXJSonStreamWriter.ErrorStart[3] = 114;
			TDBXJSonStreamWriter.ErrorStart[4] = 114;
			TDBXJSonStreamWriter.ErrorStart[5] = 111;
			TDBXJSonStreamWriter.ErrorStart[6] = 114;
			TDBXJSonStreamWriter.ErrorStart[7] = 34;
			TDBXJSonStreamWriter.ErrorStart[8] = 58;
			TDBXJSonStreamWriter.ErrorStart[9] = 123;
			TDBXJSonStreamWriter.ErrorStart[10] = 34;
			TDBXJSonStreamWriter.ErrorStart[11] = 110;
			TDBXJSonStreamWriter.ErrorStart[12] = 97;
			TDBXJSonStreamWriter.ErrorStart[13] = 109;
			TDBXJSonStreamWriter.ErrorStart[14] = 101;
			TDBXJSonStreamWriter.ErrorStart[15] = 34;
			TDBXJSonStreamWriter.ErrorStart[16] = 58;
			// Seven elements, opening with 34 and ending with 34, 58, the same pair that ends
			// ErrorStart.
			var arr13 = TDBXJSonStreamWriter.CodeLabel;
			Array.Resize(ref arr13, 7);
			TDBXJSonStreamWriter.CodeLabel = arr13;
			TDBXJSonStreamWriter.CodeLabel[0] = 34;
			TDBXJSonStreamWriter.CodeLabel[1] = 99;
			TDBXJSonStreamWriter.CodeLabel[2] = 111;
			TDBXJSonStreamWriter.CodeLabel[3] = 100;
			TDBXJSonStreamWriter.CodeLabel[4] = 101;
			TDBXJSonStreamWriter.CodeLabel[5] = 34;
			TDBXJSonStreamWriter.CodeLabel[6] = 58;
			// Ten elements, shaped like CodeLabel, with 34 first and 34, 58 last and indices 1
			// through 7 between.
			var arr14 = TDBXJSonStreamWriter.MessageLabel;
			Array.Resize(ref arr14, 10);
			TDBXJSonStreamWriter.MessageLabel = arr14;
			TDBXJSonStreamWriter.MessageLabel[0] = 34;
			TDBXJSonStreamWriter.MessageLabel[1] = 109;
			TDBXJSonStreamWriter.MessageLabel[2] = 101;
			TDBXJSonStreamWriter.MessageLabel[3] = 115;
			TDBXJSonStreamWriter.MessageLabel[4] = 115;
			TDBXJSonStreamWriter.MessageLabel[5] = 97;
			TDBXJSonStreamWriter.MessageLabel[6] = 103;
			TDBXJSonStreamWriter.MessageLabel[7] = 101;
			TDBXJSonStreamWriter.MessageLabel[8] = 34;
			TDBXJSonStreamWriter.MessageLabel[9] = 58;
			// Four elements with no 34 or 123 at either end, unlike most arrays here; TrueValue
			// has the same length.
			var arr15 = TDBXJSonStreamWriter.NullValue;
			Array.Resize(ref arr15, 4);
			TDBXJSonStreamWriter.NullValue = arr15;
			TDBXJSonStreamWriter.NullValue[0] = 110;
			TDBXJSonStreamWriter.NullValue[1] = 117;
			TDBXJSonStreamWriter.NullValue[2] = 108;
			TDBXJSonStreamWriter.NullValue[3] = 108;
			// Four elements; its last value, 101, equals the last value of FalseValue.
			var arr16 = TDBXJSonStreamWriter.TrueValue;
			Array.Resize(ref arr16, 4);
			TDBXJSonStreamWriter.TrueValue = arr16;
			TDBXJSonStreamWriter.TrueValue[0] = 116;
			TDBXJSonStreamWriter.TrueValue[1] = 114;
			TDBXJSonStreamWriter.TrueValue[2] = 117;
			TDBXJSonStreamWriter.TrueValue[3] = 101;
			// Five elements, one more than NullValue and TrueValue; index 2 holds 108, as
			// NullValue does at indices 2 and 3.
			var arr17 = TDBXJSonStreamWriter.FalseValue;
			Array.Resize(ref arr17, 5);
			TDBXJSonStreamWriter.FalseValue = arr17;
			TDBXJSonStreamWriter.FalseValue[0] = 102;
			TDBXJSonStreamWriter.FalseValue[1] = 97;
			TDBXJSonStreamWriter.FalseValue[2] = 108;
			TDBXJSonStreamWriter.FalseValue[3] = 115;
			TDBXJSonStreamWriter.FalseValue[4] = 101;
			// Twelve elements with the 123, 34 opening and the 34, 58, 91 closing.
			var arr18 = TDBXJSonStreamWriter.ColumnsStart;
			Array.Resize(ref arr18, 12);
			TDBXJSonStreamWriter.ColumnsStart = arr18;
			TDBXJSonStreamWriter.ColumnsStart[0] = 123;
			TDBXJSonStreamWriter.ColumnsStart[1] = 34;
			TDBXJSonStreamWriter.ColumnsStart[2] = 99;
			TDBXJSonStreamWriter.ColumnsStart[3] = 111;
			TDBXJSonStreamWriter.ColumnsStart[4] = 108;
			TDBXJSonStreamWriter.ColumnsStart[5] = 117;
			TDBXJSonStreamWriter.ColumnsStart[6] = 109;
			TDBXJSonStreamWriter.ColumnsStart[7] = 110;
			TDBXJSonStreamWriter.ColumnsStart[8] = 115;
			TDBXJSonStreamWriter.ColumnsStart[9] = 34;
			TDBXJSonStreamWriter.ColumnsStart[10] = 58;
			TDBXJSonStreamWriter.ColumnsStart[11] = 91;
			// Ten elements in the same opening and closing form, two shorter than ColumnsStart.
			var arr19 = TDBXJSonStreamWriter.TableStart;
			Array.Resize(ref arr19, 10);
			TDBXJSonStreamWriter.TableStart = arr19;
			TDBXJSonStreamWriter.TableStart[0] = 123;
			TDBXJSonStreamWriter.TableStart[1] = 34;
			TDBXJSonStreamWriter.TableStart[2] = 116;
			TDBXJSonStreamWriter.TableStart[3] = 97;
			TDBXJSonStreamWriter.TableStart[4] = 98;
			TDBXJSonStreamWriter.TableStart[5] = 108;
			TDBXJSonStreamWriter.TableStart[6] = 101;
			TDBXJSonStreamWriter.TableStart[7] = 34;
			TDBXJSonStreamWriter.TableStart[8] = 58;
			TDBXJSonStreamWriter.TableStart[9] = 91;
			// Twelve elements; its length and its ends equal ColumnsStart's, so only indices 2
			// through 8 tell the two apart.
			var arr20 = TDBXJSonStreamWriter.SessionStart;
			Array.Resize(ref arr20, 12);
			TDBXJSonStreamWriter.SessionStart = arr20;
			TDBXJSonStreamWriter.SessionStart[0] = 123;
			TDBXJSonStreamWriter.SessionStart[1] = 34;
			TDBXJSonStreamWriter.SessionStart[2] = 115;
			TDBXJSonStreamWriter.SessionStart[3] = 101;
			TDBXJSonStreamWriter.SessionStart[4] = 115;
			TDBXJSonStreamWriter.SessionStart[5] = 115;
			TDBXJSonStreamWriter.SessionStart[6] = 105;
			TDBXJSonStreamWriter.SessionStart[7] = 111;
			TDBXJSonStreamWriter.SessionStart[8] = 110;
			TDBXJSonStreamWriter.SessionStart[9] = 34;
			TDBXJSonStreamWriter.SessionStart[10] = 58;
			TDBXJSonStreamWriter.SessionStart[11] = 91;
			// Nine elements, the shortest of the arrays with the 123 opening and the 58, 91
			// closing, tied with DataStart.
			var arr21 = TDBXJSonStreamWriter.RowsStart;
			Array.Resize(ref arr21, 9);
			TDBXJSonStreamWriter.RowsStart = arr21;
			TDBXJSonStreamWriter.RowsStart[0] = 123;
			TDBXJSonStreamWriter.RowsStart[1] = 34;
			TDBXJSonStreamWriter.RowsStart[2] = 114;
			TDBXJSonStreamWriter.RowsStart[3] = 111;
			TDBXJSonStreamWriter.RowsStart[4] = 119;
			TDBXJSonStreamWriter.RowsStart[5] = 115;
			TDBXJSonStreamWriter.RowsStart[6] = 34;
			TDBXJSonStreamWriter.RowsStart[7] = 58;
			TDBXJSonStreamWriter.RowsStart[8] = 91;
			// Nine elements; it shares its length, its first two values and its last three values
			// with RowsStart.
			var arr22 = TDBXJSonStreamWriter.DataStart;
			Array.Resize(ref arr22, 9);
			TDBXJSonStreamWriter.DataStart = arr22;
			TDBXJSonStreamWriter.DataStart[0] = 123;
			TDBXJSonStreamWriter.DataStart[1] = 34;
			TDBXJSonStreamWriter.DataStart[2] = 100;
			TDBXJSonStreamWriter.DataStart[3] = 97;
			TDBXJSonStreamWriter.DataStart[4] = 116;
			TDBXJSonStreamWriter.DataStart[5] = 97;
			TDBXJSonStreamWriter.DataStart[6] = 34;
			TDBXJSonStreamWriter.DataStart[7] = 58;
			TDBXJSonStreamWriter.DataStart[8] = 91;
			// Seven elements; indices 0 through 4 match NextResult's, after which this array ends
			// with 34, 44 while NextResult continues with 95.
			var arr23 = TDBXJSonStreamWriter.Next;
			Array.Resize(ref arr23, 7);
			TDBXJSonStreamWriter.Next = arr23;
			TDBXJSonStreamWriter.Next[0] = 34;
			TDBXJSonStreamWriter.Next[1] = 110;
			TDBXJSonStreamWriter.Next[2] = 101;
			TDBXJSonStreamWriter.Next[3] = 120;
			TDBXJSonStreamWriter.Next[4] = 116;
			TDBXJSonStreamWriter.Next[5] = 34;
			TDBXJSonStreamWriter.Next[6] = 44;
			// Eleven elements, the same length as ResultStart and FieldsStart, with the 123, 34
			// opening and the 34, 58, 91 closing.
			var arr24 = TDBXJSonStreamWriter.HandleStart;
			Array.Resize(ref arr24, 11);
			TDBXJSonStreamWriter.HandleStart = arr24;
			TDBXJSonStreamWriter.HandleStart[0] = 123;
			TDBXJSonStreamWriter.HandleStart[1] = 34;
			TDBXJSonStreamWriter.HandleStart[2] = 104;
			TDBXJSonStreamWriter.HandleStart[3] = 97;
			TDBXJSonStreamWriter.HandleStart[4] = 110;
			TDBXJSonStreamWriter.HandleStart[5] = 100;
			TDBXJSonStreamWriter.HandleStart[6] = 108;
			TDBXJSonStreamWriter.HandleStart[7] = 101;
			TDBXJSonStreamWriter.HandleStart[8] = 34;
			TDBXJSonStreamWriter.HandleStart[9] = 58;
			TDBXJSonStreamWriter.HandleStart[10] = 91;
			// Eleven elements; like HandleStart, it keeps 123, 34 in front and 34, 58, 91 at the
			// end.
			var arr25 = TDBXJSonStreamWriter.FieldsStart;
			Array.Resize(ref arr25, 11);
			TDBXJSonStreamWriter.FieldsStart = arr25;
			TDBXJSonStreamWriter.FieldsStart[0] = 123;
			TDBXJSonStreamWriter.FieldsStart[1] = 34;
			TDBXJSonStreamWriter.FieldsStart[2] = 102;
			TDBXJSonStreamWriter.FieldsStart[3] = 105;
			TDBXJSonStreamWriter.FieldsStart[4] = 101;
			TDBXJSonStreamWriter.FieldsStart[5] = 108;
			TDBXJSonStreamWriter.FieldsStart[6] = 100;
			TDBXJSonStreamWriter.FieldsStart[7] = 115;
			TDBXJSonStreamWriter.FieldsStart[8] = 34;
			TDBXJSonStreamWriter.FieldsStart[9] = 58;
			TDBXJSonStreamWriter.FieldsStart[10] = 91;
			// Ten elements; indices 0 to 2 equal Txend's indices 0 to 2, and both arrays end with
			// 34, 44.
			var arr26 = TDBXJSonStreamWriter.Txbegin;
			Array.Resize(ref arr26, 10);
			TDBXJSonStreamWriter.Txbegin = arr26;
			TDBXJSonStreamWriter.Txbegin[0] = 34;
			TDBXJSonStreamWriter.Txbegin[1] = 116;
			TDBXJSonStreamWriter.Txbegin[2] = 120;
			TDBXJSonStreamWriter.Txbegin[3] = 98;
			TDBXJSonStreamWriter.Txbegin[4] = 101;
			TDBXJSonStreamWriter.Txbegin[5] = 103;
			TDBXJSonStreamWriter.Txbegin[6] = 105;
			TDBXJSonStreamWriter.Txbegin[7] = 110;
			TDBXJSonStreamWriter.Txbegin[8] = 34;
			TDBXJSonStreamWriter.Txbegin[9] = 44;
			// Eight elements, two fewer than Txbegin, ending with the same 34, 44 pair.
			var arr27 = TDBXJSonStreamWriter.Txend;
			Array.Resize(ref arr27, 8);
			TDBXJSonStreamWriter.Txend = arr27;
			TDBXJSonStreamWriter.Txend[0] = 34;
			TDBXJSonStreamWriter.Txend[1] = 116;
			TDBXJSonStreamWriter.Txend[2] = 120;
			TDBXJSonStreamWriter.Txend[3] = 101;
			TDBXJSonStreamWriter.Txend[4] = 110;
			TDBXJSonStreamWriter.Txend[5] = 100;
			TDBXJSonStreamWriter.Txend[6] = 34;
			TDBXJSonStreamWriter.Txend[7] = 44;
			// Twelve elements; its first eleven values equal MoreBlobStart's first eleven, and
			// only the tail differs, with 44 here against 58, 91 there.
			var arr28 = TDBXJSonStreamWriter.MoreBlob;
			Array.Resize(ref arr28, 12);
			TDBXJSonStreamWriter.MoreBlob = arr28;
			TDBXJSonStreamWriter.MoreBlob[0] = 34;
			TDBXJSonStreamWriter.MoreBlob[1] = 109;
			TDBXJSonStreamWriter.MoreBlob[2] = 111;
			TDBXJSonStreamWriter.MoreBlob[3] = 114;
			TDBXJSonStreamWriter.MoreBlob[4] = 101;
			TDBXJSonStreamWriter.MoreBlob[5] = 95;
			TDBXJSonStreamWriter.MoreBlob[6] = 98;
			TDBXJSonStreamWriter.MoreBlob[7] = 108;
			TDBXJSonStreamWriter.MoreBlob[8] = 111;
			TDBXJSonStreamWriter.MoreBlob[9] = 98;
			TDBXJSonStreamWriter.MoreBlob[10] = 34;
			TDBXJSonStreamWriter.MoreBlob[11] = 44;
			// Thirteen elements; it shares indices 0 to 10 with MoreBlob and ends in 58, 91, as
			// ParamsStart does.
			var arr29 = TDBXJSonStreamWriter.MoreBlobStart;
			Array.Resize(ref arr29, 13);
			TDBXJSonStreamWriter.MoreBlobStart = arr29;
			TDBXJSonStreamWriter.MoreBlobStart[0] = 34;
			TDBXJSonStreamWriter.MoreBlobStart[1] = 109;
			TDBXJSonStreamWriter.MoreBlobStart[2] = 111;
			TDBXJSonStreamWriter.MoreBlobStart[3] = 114;
			TDBXJSonStreamWriter.MoreBlobStart[4] = 101;
			TDBXJSonStreamWriter.MoreBlobStart[5] = 95;
			TDBXJSonStreamWriter.MoreBlobStart[6] = 98;
			TDBXJSonStreamWriter.MoreBlobStart[7] = 108;
			TDBXJSonStreamWriter.MoreBlobStart[8] = 111;
			TDBXJSonStreamWriter.MoreBlobStart[9] = 98;
			TDBXJSonStreamWriter.MoreBlobStart[10] = 34;
			TDBXJSonStreamWriter.MoreBlobStart[11] = 58;
			TDBXJSonStreamWriter.MoreBlobStart[12] = 91;
			// Fourteen elements; index 5 holds 95 where Next holds 34, the first index at which
			// the two arrays differ.
			var arr30 = TDBXJSonStreamWriter.NextResult;
			Array.Resize(ref arr30, 14);
			TDBXJSonStreamWriter.NextResult = arr30;
			TDBXJSonStreamWriter.NextResult[0] = 34;
			TDBXJSonStreamWriter.NextResult[1] = 110;
			TDBXJSonStreamWriter.NextResult[2] = 101;
			TDBXJSonStreamWriter.NextResult[3] = 120;
			TDBXJSonStreamWriter.NextResult[4] = 116;
			TDBXJSonStreamWriter.NextResult[5] = 95;
			TDBXJSonStreamWriter.NextResult[6] = 114;
			TDBXJSonStreamWriter.NextResult[7] = 101;
			TDBXJSonStreamWriter.NextResult[8] = 115;
			TDBXJSonStreamWriter.NextResult[9] = 117;
			TDBXJSonStreamWriter.NextResult[10] = 108;
			TDBXJSonStreamWriter.NextResult[11] = 116;
			TDBXJSonStreamWriter.NextResult[12] = 34;
			TDBXJSonStreamWriter.NextResult[13] = 44;
			// Eighteen elements, the longest array filled here and the last one; once these writes
			// finish, all thirty-one arrays hold their final contents and cw returns.
			var arr31 = TDBXJSonStreamWriter.VendorProperty;
			Array.Resize(ref arr31, 18);
			TDBXJSonStreamWriter.VendorProperty = arr31;
			TDBXJSonStreamWriter.VendorProperty[0] = 34;
			TDBXJSonStreamWriter.VendorProperty[1] = 118;
			TDBXJSonStreamWriter.VendorProperty[2] = 101;
			TDBXJSonStreamWriter.VendorProperty[3] = 110;
			TDBXJSonStreamWriter.VendorProperty[4] = 100;
			TDBXJSonStreamWriter.VendorProperty[5] = 111;
			TDBXJSonStreamWriter.VendorProperty[6] = 114;
			TDBXJSonStreamWriter.VendorProperty[7] = 95;
			TDBXJSonStreamWriter.VendorProperty[8] = 112;
			TDBXJSonStreamWriter.VendorProperty[9] = 114;
			TDBXJSonStreamWriter.VendorProperty[10] = 111;
			TDBXJSonStreamWriter.VendorProperty[11] = 112;
			TDBXJSonStreamWriter.VendorProperty[12] = 101;
			TDBXJSonStreamWriter.VendorProperty[13] = 114;
			TDBXJSonStreamWriter.VendorProperty[14] = 116;
			TDBXJSonStreamWriter.VendorProperty[15] = 121;
			TDBXJSonStreamWriter.VendorProperty[16] = 34;
			TDBXJSonStreamWriter.VendorProperty[17] = 44;
		}
	}
}
