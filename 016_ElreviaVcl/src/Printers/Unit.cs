/*
 * Keeps one shared printer object, created on first use or swapped in, and lays text out on its
 * canvas. PrnString walks a string and splits it at tab, carriage return, line feed and form feed.
 * FlushBuffer hands each plain run to PrnOutStr, which wraps it to the page width, while NewLine
 * and NewPage move the cursor held in the PrnRec. These helpers read printerInstance directly, so
 * it must be assigned first, and the static constructor registers Finalization to free it.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Printers
{
    public class Unit
    {
        /// <summary>
        /// Set by Printer() on first call or by SetPrinter; every helper below dereferences it
        /// without a null check.
        /// </summary>
        internal static Elrevia.Vcl.Printers.TPrinter printerInstance = null;
        internal static Elrevia.Vcl.Windows.TFNAbortProc abortProcHandler = new Elrevia.Vcl.Windows.TFNAbortProc(AbortProc);
        internal static readonly int[] orientationValues = new int[] {1, 2};

        /// <summary>
        /// Reads a comma-separated token from a 1-based start, skipping leading spaces only, and
        /// returns the 1-based position after the comma. For "A, B" from 1 it yields "A" and
        /// returns 3; from 3 it skips the space, yields "B" and returns 6; from 6 the start is out
        /// of range, so it yields null and returns 0.
        /// </summary>
        internal static int FetchToken(string text, int start, out string token)
        {
            int nextPos = default;
            int length = default;
            token = null;
            length = (text != null) ? text.Length : 0;
            nextPos = 0;

            if ((start > 0) && (start <= length))
            {
                while (true)
                {
                    if (!((start <= length) && (text[start - 1] == ' ')))
                    {
                        break;
                    }

                    start += 1;
                }

                nextPos = start;
                while (true)
                {
                    if (!((nextPos <= length) && (text[nextPos - 1] != ',')))
                    {
                        break;
                    }

                    nextPos += 1;
                }

                token = Elrevia.Delphi.Units.System.Copy(text, start, nextPos - start);
                nextPos += 1;
            }

            return nextPos;
        }

        internal static void RaisePrinterError([System.Runtime.InteropServices.In] string message)
        {
            throw new EPrinter(message);
        }

        /// <summary>
        /// Abort callback for a print job: it pumps pending application messages so the user can
        /// cancel, then returns -1 (true, keep printing) while the printer is not aborted and 0
        /// once it is.
        /// </summary>
        internal static Delphi.LongBool AbortProc([Elrevia.Vcl.Windows.HDC] uint dc, int error)
        {
            Vcl.Forms.Unit.Application.ProcessMessages();
            return (Delphi.LongBool) (-(!printerInstance.Aborted ? 1 : 0));
        }

        internal static void NewPage(ref PrnRec rec)
        {
            // The cursor restarts at the page origin before the printer advances.
            rec.Cur.X = 0;
            rec.Cur.Y = 0;
            printerInstance.NewPage();
        }

        internal static ushort CharHeight()
        {
            Elrevia.Vcl.Windows.tagTEXTMETRIC metrics = default;
            Elrevia.Vcl.Windows.Unit.GetTextMetrics(printerInstance.Canvas.Handle, out metrics);

            return unchecked((ushort) metrics.tmHeight);
        }

        /// <summary>
        /// Moves the cursor to the start of the next line, stepping by the tallest run on this
        /// line, or by the font height if nothing set one. It breaks the page when fewer than two
        /// such line heights remain. With Finish.Y 1000 and Height 40, Y reaching 930 exceeds 920
        /// and starts a page.
        /// </summary>
        internal static void NewLine(ref PrnRec rec)
        {
            rec.Cur.X = 0;

            if (rec.Height == 0)
            {
                rec.Cur.Y += CharHeight();
            }
            else
            {
                rec.Cur.Y += rec.Height;
            }

            if (rec.Cur.Y > (rec.Finish.Y - (rec.Height << 1)))
            {
                NewPage(ref rec);
            }

            // Cleared so the next line measures its own height.
            rec.Height = 0;
        }

        /// <summary>
        /// Draws text at the cursor, wrapping by measured width. Each pass fits as many leading
        /// characters as end before Finish.X, draws them and drops them from text (a ref, left
        /// holding only what was not drawn). It then moves to a new line if characters remain, or
        /// else advances X past the drawn width.
        /// </summary>
        internal static void PrnOutStr(ref PrnRec rec, ref string text, int length)
        {
            int count = default;
            Elrevia.Vcl.Graphics.TCanvas canvas = default;
            Elrevia.Vcl.Types.TSize extent = default;
            canvas = printerInstance.Canvas;

            if (length > 0)
            {
                do
                {
                    count = length;
                    Elrevia.Vcl.Windows.Unit.GetTextExtentPoint(canvas.Handle, text, count, out extent);

                    // Shrinks one character at a time and re-measures until the run fits the
                    // remaining width.
                    while ((count > 0) && ((extent.cx + rec.Cur.X) > rec.Finish.X))
                    {
                        count -= 1;
                        Elrevia.Vcl.Windows.Unit.GetTextExtentPoint(canvas.Handle, text, count, out extent);
                    }

                    if (extent.cy > rec.Height)
                    {
                        // The line height gets two extra units of spacing above the tallest text
                        // drawn on the line.
                        rec.Height = extent.cy + 2;
                    }

                    Elrevia.Vcl.Windows.Unit.TextOut(canvas.Handle, rec.Cur.X, rec.Cur.Y, text, count);
                    length -= count;
                    text = Elrevia.Delphi.Units.System.Copy(text, count + 1, length);

                    if (length > 0)
                    {
                        NewLine(ref rec);
                    }
                    else
                    {
                        rec.Cur.X += extent.cx;
                    }
                }
                while (length > 0);
            }
        }

        /// <summary>
        /// Prints the first L characters, then drops them together with the control character just
        /// after them. For "ab\tcd" with L at 2 it prints "ab", leaving "cd" with Len 2 and L 0.
        /// </summary>
        internal static void FlushBuffer([System.Runtime.InteropServices.In] ref PrnRec rec, [System.Runtime.InteropServices.In] ref bz buffer)
        {
            if (buffer.L != 0)
            {
                string run = buffer.Text;
                PrnOutStr(ref rec, ref run, buffer.L);
            }

            buffer.Text = Elrevia.Delphi.Units.System.Copy(buffer.Text, buffer.L + 2, buffer.Len);
            buffer.Len = buffer.Len - (buffer.L + 1);
            buffer.L = 0;
        }

        internal static ushort AvgCharWidth()
        {
            Elrevia.Vcl.Windows.tagTEXTMETRIC metrics = default;
            Elrevia.Vcl.Windows.Unit.GetTextMetrics(printerInstance.Canvas.Handle, out metrics);

            return unchecked((ushort) metrics.tmAveCharWidth);
        }

        internal static void PrnString(ref PrnRec rec, string text, int length)
        {
            bz buffer = default;
            ushort tabWidth = default;
            buffer.Len = length;
            buffer.Text = text;
            buffer.L = 0;

            if (buffer.L < buffer.Len)
            {
                do
                {
                    // L counts the characters already kept, so index L is the next 0-based
                    // character to classify.
                    switch (buffer.Text[buffer.L + 1 - 1])
                    {
                        case '\t':
                        {
                            FlushBuffer(ref rec, ref buffer);
                            tabWidth = unchecked((ushort) (AvgCharWidth() << 3));
                            // Moves to the next tab stop, eight average character widths apart.
                            // With a width of 80, X at 0 becomes 80 and X at 100 becomes 160.
                            rec.Cur.X += tabWidth - ((rec.Cur.X + tabWidth + 1) % tabWidth) + 1;

                            if (rec.Cur.X > rec.Finish.X)
                            {
                                NewLine(ref rec);
                            }

                            break;
                        }

                        // A carriage return only ends the run; X is not reset, and only a line
                        // feed starts a new line.
                        case '\r':
                        {
                            FlushBuffer(ref rec, ref buffer);
                            break;
                        }

                        case '\n':
                        {
                            FlushBuffer(ref rec, ref buffer);
                            NewLine(ref rec);
                            break;
                        }

                        case '\u000C':
                        {
                            FlushBuffer(ref rec, ref buffer);
                            NewPage(ref rec);
                            break;
                        }

                        default:
                        {
                            buffer.L += 1;
                            break;
                        }
                    }
                }
                while (buffer.L < buffer.Len);
            }

            // Prints whatever run follows the last control character.
            FlushBuffer(ref rec, ref buffer);
        }

        /// <summary>
        /// Binds a text-file record to the printer text device, creating the record if the caller
        /// passed null. Because F is by ref, the caller sees that new instance. Reader, writer and
        /// file name are cleared.
        /// </summary>
        public static void AssignPrn(ref Elrevia.Delphi.Text F)
        {
            if (F == null)
            {
                F = new Elrevia.Delphi.Text();
            }

            F.Mode = 55216;
            F.Flags = 0;
            F.Factory = new Elrevia.Vcl.Printers.TPrinterTextFactory() as Elrevia.Delphi.ITextDeviceFactory;
            F.Reader = null;
            F.Writer = null;
            F.Filename = "";
        }

        /// <summary>
        /// Returns the shared printer, creating it on the first call or after SetPrinter stored
        /// null.
        /// </summary>
        public static Elrevia.Vcl.Printers.TPrinter Printer()
        {
            if (printerInstance == null)
            {
                printerInstance = new Elrevia.Vcl.Printers.TPrinter();
            }

            return printerInstance;
        }

        /// <summary>
        /// Swaps in a new shared printer and returns the previous one, which is then the caller's
        /// to keep or free.
        /// </summary>
        public static Elrevia.Vcl.Printers.TPrinter SetPrinter(Elrevia.Vcl.Printers.TPrinter NewPrinter)
        {
            Elrevia.Vcl.Printers.TPrinter previous = default;

            previous = printerInstance;
            printerInstance = NewPrinter;
            return previous;
        }

        /// <summary>
        /// Registered by the static constructor to free the shared printer at shutdown.
        /// </summary>
        public static void Finalization()
        {
            printerInstance.Free();
        }

        public static void das()
        {
        }

        /// <summary>
        /// Forces the class constructors of the units this code depends on to run first, in this
        /// order. It then registers Finalization and calls the empty das.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.WinSpool.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            das();
        }
    }
}
