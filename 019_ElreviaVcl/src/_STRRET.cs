/*
 * Mirrors the STRRET layout with sequential, 8-packed fields. pReserved holds uType, and the
 * 260-char buffer cStr also stores an offset or a pointer packed into its first chars. pOleStr,
 * uOffset and pStr all read and write those same leading chars, so setting one changes the others.
 * __Initialize__ must run before any accessor touches cStr.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
   [StructLayout(LayoutKind.Sequential, Pack = 8)]
   [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
   public struct _STRRET
   {
      public IntPtr pReserved;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 260)]
      public char[] cStr;
      public uint uType
      {
         get
         {
            {
               // Keeps only the low 32 bits of the pointer-sized value.
               return (uint)((IntPtr)pReserved).ToInt64();
            }
         }

         [param: In]
         set
         {
            {
               pReserved = new IntPtr((int)value);
            }
         }
      }
      public IntPtr pOleStr
      {
         get
         {
            {
               ushort i;
               ushort l;
               ushort n;
               ushort p;
               IntPtr r;
               if (IntPtr.Size == 4)
               {
                  i = cStr[0];
                  l = cStr[1];
                  // Each char is a little-endian 16-bit word, so cStr[0]=0x5678 and cStr[1]=0x1234
                  // give 0x12345678.
                  r = new IntPtr(i | l << 16);
               }
               else
               {
                  n = cStr[0];
                  p = cStr[1];
                  ushort x = cStr[2];
                  ushort y = cStr[3];
                  // On 64-bit the pointer is built from four words, with cStr[0] lowest and
                  // cStr[3] highest.
                  r = new IntPtr((long)(uint)(n | p << 16) | (long)(uint)(x | y << 16) << 32);
               }
               return r;
            }
         }

         [param: In]
         set
         {
            {
               if (IntPtr.Size == 4)
               {
                  // A 32-bit pointer fits in two chars, so the uOffset setter does the packing.
                  uOffset = (uint)((IntPtr)value).ToInt64();
               }
               else
               {
                  long i = ((IntPtr)value).ToInt64();
                  cStr[0] = (char)i;
                  // Shifting the low 32 bits and then narrowing to char keeps bits 16 to 31.
                  cStr[1] = (char)((int)i >> 16);
                  cStr[2] = (char)(i >> 32);
                  cStr[3] = (char)((int)(i >> 32) >> 16);
               }
            }
         }
      }
      public uint uOffset
      {
         get
         {
            {
               ushort i = cStr[0];
               ushort l = cStr[1];
               return i | (uint)l << 16;
            }
         }

         [param: In]
         set
         {
            {
               cStr[0] = (char)value;
               cStr[1] = (char)(value >> 16);
            }
         }
      }
      /// <summary>
      /// Uses the same storage as pOleStr.
      /// </summary>
      public IntPtr pStr
      {
         get
         {
            {
               System.IntPtr i;
               i = this.pOleStr;
               return i;
            }
         }

         [param: In]
         set
         {
            {
               this.pOleStr = value;
            }
         }
      }

      static _STRRET()
      {
         // Runs the ShlObj unit's static initialization before this type is used.
         RuntimeHelpers.RunClassConstructor(typeof(ShlObj.Unit).TypeHandle);
      }
      public void __Initialize__()
      {
         // In a default struct cStr is null, so every accessor needs this call first.
         cStr = new char[260];
      }
      public void CloneArrays()
      {
         // Copying the struct copies only the array reference, so this gives the copy its own
         // buffer.
         cStr = (char[])cStr.Clone();
      }
   }
}
