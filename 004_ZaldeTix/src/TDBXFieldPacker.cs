/*
 * Encodes numbers, string lengths and decimal value bytes into a byte array, and reads most of
 * them back, using a one-byte header whose low five bits count the value bytes that follow and
 * whose 0x40 bit is set for non-negative values (0x60 versus 0x20). The pack methods write the
 * header at the offset, then the value bytes from high to low, dropping leading zero bytes for
 * integers and trailing zero bytes for floats and doubles, and finally OR the byte count into the
 * header. The unpack methods read the same layout back from the same offset. With ForIndex set,
 * PackFloat and PackDouble call RepackRealForIndex in place to widen the value to a fixed 4 or 8
 * bytes whose byte order sorts like the numbers. Buffers must have room for every byte written,
 * since array indexing throws when they are too short.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
    #region TDBXFieldPacker

    [TUnitName("ZaldeTix.DBXStream")]
    public partial class TDBXFieldPacker
    {
        /// <summary>
        /// Reads the four bytes starting at InOffset as a big-endian signed int with no header; the
        /// first byte lands in the top eight bits, so a first byte of 0x80 or more gives a negative
        /// result. Mirror of PackInt.
        /// </summary>
        public static int UnpackInt([In] byte[] Buf, [In] int InOffset)
        {
            int result;
            int pos = InOffset;
            int value = Buf[pos] << 24;
            value |= (int)((Buf[DBXPlatform.Incr(ref pos)]) & 0xff) << 16;
            value |= (int)((Buf[DBXPlatform.Incr(ref pos)]) & 0xff) << 8;
            value |= (int)((Buf[DBXPlatform.Incr(ref pos)]) & 0xff);
            result = value;
            return result;
        }
        /// <summary>
        /// Writes IVal as four big-endian bytes at InOffset, most significant first, with no
        /// header; each cast to byte keeps only the low eight bits of its shift, e.g. 0x01020304
        /// becomes 01 02 03 04.
        /// </summary>
        public static void PackInt([In] byte[] Buf, [In] int InOffset, [In] int IVal)
        {
            int pos = InOffset;
            Buf[pos] = (byte)((int)IVal >> 24);
            Buf[DBXPlatform.Incr(ref pos)] = (byte)((int)IVal >> 16);
            Buf[DBXPlatform.Incr(ref pos)] = (byte)((int)IVal >> 8);
            Buf[DBXPlatform.Incr(ref pos)] = (byte)IVal;
        }
        /// <summary>
        /// Rewrites a packed float or double from SourceBuf into DestBuf with exactly Type value
        /// bytes (4 or 8) and returns the bytes written. A header with 0x80 set is copied alone and
        /// 1 is returned. Otherwise non-negative values (0x40 set) are copied and padded with zero
        /// bytes, and negative values are copied inverted and padded with 0xff, so unsigned
        /// byte-by-byte comparison of two repacked values follows their numeric order.
        /// </summary>
        public static int RepackRealForIndex([In] byte[] SourceBuf, [In] int InSourceOff, [In] byte[] DestBuf, [In] int InDestOff, [In] int Type)
        {
            int destPos = InDestOff;
            int srcPos = InSourceOff;
            int header = SourceBuf[srcPos];
            int limit, result;
            int length = header & 0x1f;
            if ((header & 0x80) != 0)
            {
                DestBuf[destPos] = (byte)header;
                result = 1;
            }
            else
            {
                // Adding Type - length replaces the five-bit length field with Type when length is
                // at most Type, e.g. header 0x22 for Type 4 becomes 0x24.
                DestBuf[destPos] = (byte)(header + (Type - length));
                int i;
                if ((header & 0x40) != 0)
                {
                    {
                        int first = 0;
                        limit = length - 1;
                        i = first;
                        // Source and destination positions advance together and each byte is read
                        // before it is written, so the same buffer and offset can serve as both,
                        // as PackFloat and PackDouble use it.
                        if (limit >= i)
                        {
                            limit++;
                            do
                            {
                                destPos++;
                                srcPos++;
                                DestBuf[destPos] = SourceBuf[srcPos];
                                i++;
                            } while (i != limit);
                        }
                    }
                    // Zero bytes restore the trailing zero bytes of the bit pattern that PackFloat
                    // and PackDouble left out.
                    if (i < Type)
                    {
                        do
                        {
                            destPos++;
                            DestBuf[destPos] = 0;
                            i++;
                        } while (i < Type);
                    }
                }
                else
                {
                    {
                        int first = 0;
                        int last = length - 1;
                        i = first;
                        if (last >= i)
                        {
                            last++;
                            do
                            {
                                destPos++;
                                srcPos++;
                                // Negative values are stored bit-inverted, so a larger magnitude
                                // gives smaller bytes and sorts first; UnpackFloat and
                                // UnpackDoubleAsInt64 detect and undo this.
                                DestBuf[destPos] = (byte)~(uint)SourceBuf[srcPos];
                                i++;
                            } while (i != last);
                        }
                    }
                    if (i < Type)
                    {
                        do
                        {
                            destPos++;
                            // 0xff is the inversion of the omitted trailing zero bytes.
                            DestBuf[destPos] = 0xff;
                            i++;
                        } while (i < Type);
                    }
                }
                // Trace for -1.0f: PackFloat writes 22 BF 80; here the header becomes 24 and the
                // bytes 40 7F FF FF, so 5 is returned.
                result = 1 + Type;
            }
            return result;
        }
        /// <summary>
        /// Reads the header's count of bytes big-endian into a long, then shifts left until eight
        /// bytes are filled, restoring the trailing zero bytes PackDouble omits; e.g. header 0x62
        /// with 3F F0 gives 0x3FF0000000000000, the bits of 1.0.
        /// </summary>
        public static long UnpackDoubleAsInt64([In] byte[] Buf, [In] int InOffset)
        {
            long value;
            int pos = InOffset;
            int limit;
            int header = Buf[pos];
            long result;
            int length = header & 0x1f;
            value = (long)0;
            int first = 0;
            limit = length - 1;
            int i = first;
            if (limit >= i)
            {
                limit++;
                do
                {
                    value <<= 8;
                    pos++;
                    value |= (int)((Buf[pos]) & 0xff);
                    i++;
                } while (i != limit);
            }
            if (i < 8)
            {
                do
                {
                    value <<= 8;
                    i++;
                } while (i < 8);
            }
            // The bits of a negative double have the top bit set, so a header without 0x40
            // together with a non-negative value can only come from the inverted index form;
            // inverting restores the bits, while the plain form is kept as read.
            if ((header & 0x40) == 0 && value >= 0)
            {
                value = ~value;
            }
            result = value;
            return result;
        }
        public static double UnpackDouble([In] byte[] Buf, [In] int Offset)
        {
            // Reinterprets the rebuilt 64-bit pattern as a double, so both the plain and the index
            // form decode.
            double result = TDBXPlatform.Int64BitsToDouble(new TDBXPlatform.PlatformMetaclass(), UnpackDoubleAsInt64(Buf, Offset));
            return result;
        }
        /// <summary>
        /// Writes the IEEE bit pattern of DValue after a sign header and returns the bytes used,
        /// header included, or 9 with ForIndex. Example: 1.0 has high word 0x3FF00000 and low word
        /// 0, so only 3F F0 are written, the header becomes 0x62 and 3 is returned; 0.0 writes just
        /// the header 0x60 and returns 1.
        /// </summary>
        public static int PackDouble([In] byte[] Buf, [In] int InOffset, [In] double DValue, [In] bool ForIndex)
        {
            int high, low;
            long bits;
            int result;
            int pos = InOffset;
            bits = TDBXPlatform.DoubleToInt64Bits(new TDBXPlatform.PlatformMetaclass(), DValue);
            high = (int)((int)((long)(bits) >> 32));
            low = (int)bits;
            if (high < 0)
            {
                Buf[pos] = 0x20;
            }
            else
            {
                Buf[pos] = 0x60;
            }
            // With a zero low word only the high word's bytes up to its last non-zero one are
            // kept; each left shift by eight moves the next byte to the top until the rest is
            // zero.
            if (low == 0)
            {
                if (high != 0)
                {
                    do
                    {
                        pos++;
                        Buf[pos] = (byte)((int)high >> 24);
                        high <<= 8;
                    } while (high != 0);
                }
            }
            else
            {
                // A non-zero low word needs all four high-word bytes so that its own bytes land in
                // the right positions; only the low word's trailing zero bytes are dropped.
                Buf[DBXPlatform.Incr(ref pos)] = (byte)((int)high >> 24);
                Buf[DBXPlatform.Incr(ref pos)] = (byte)((int)high >> 16);
                Buf[DBXPlatform.Incr(ref pos)] = (byte)((int)high >> 8);
                Buf[DBXPlatform.Incr(ref pos)] = (byte)high;
                if (low != 0)
                {
                    do
                    {
                        pos++;
                        Buf[pos] = (byte)((int)low >> 24);
                        low <<= 8;
                    } while (low != 0);
                }
            }
            ref byte headerByte = ref Buf[InOffset];
            // The number of value bytes is known only after writing, so it is ORed into the header
            // last; it is at most 8 and leaves the sign bits alone.
            headerByte = (byte)((uint)headerByte | (uint)(byte)(pos - InOffset));
            if (ForIndex)
            {
                // The in-place repack pads to eight value bytes, so the buffer needs 9 bytes from
                // InOffset even when fewer were written.
                result = RepackRealForIndex(Buf, InOffset, Buf, InOffset, 8);
            }
            else
            {
                result = pos - InOffset + 1;
            }
            return result;
        }
        /// <summary>
        /// Reads the header's count of bytes, left-fills to four bytes, undoes the index-form
        /// inversion when 0x40 is clear and the value is non-negative, then reinterprets the 32
        /// bits as a float.
        /// </summary>
        public static float UnpackFloat([In] byte[] Buf, [In] int InOffset)
        {
            int value;
            int pos = InOffset;
            int limit;
            int header = Buf[pos];
            float result;
            int length = header & 0x1f;
            value = 0;
            int first = 0;
            limit = length - 1;
            int i = first;
            if (limit >= i)
            {
                limit++;
                do
                {
                    value <<= 8;
                    pos++;
                    value |= Buf[pos] & 0xff;
                    i++;
                } while (i != limit);
            }
            if (i < 4)
            {
                do
                {
                    value <<= 8;
                    i++;
                } while (i < 4);
            }
            if ((header & 0x40) == 0 && value >= 0)
            {
                value = ~value;
            }
            result = TDBXPlatform.Int32BitsToSingle(value);
            return result;
        }
        /// <summary>
        /// Writes the 32-bit pattern of FValue after a sign header, stopping once the remaining
        /// bytes are all zero, e.g. -1.0f (0xBF800000) gives 22 BF 80 and returns 3; ForIndex
        /// widens this in place to 5 bytes.
        /// </summary>
        public static int PackFloat([In] byte[] Buf, [In] int InOffset, [In] float FValue, [In] bool ForIndex)
        {
            int bits;
            int pos = InOffset;
            bits = TDBXPlatform.SingleToInt32Bits(FValue);
            if (bits < 0)
            {
                Buf[pos] = 0x20;
            }
            else
            {
                Buf[pos] = 0x60;
            }
            // A zero bit pattern writes no value bytes, leaving header 0x60 with length 0.
            if (bits != 0)
            {
                do
                {
                    pos++;
                    Buf[pos] = (byte)((int)bits >> 24);
                    bits <<= 8;
                } while (bits != 0);
            }
            ref byte headerByte = ref Buf[InOffset];
            headerByte = (byte)((uint)headerByte | (uint)(byte)(pos - InOffset));
            int result;
            if (ForIndex)
            {
                result = RepackRealForIndex(Buf, InOffset, Buf, InOffset, 4);
            }
            else
            {
                result = pos - InOffset + 1;
            }
            return result;
        }
        /// <summary>
        /// Packs a short-range value as a header plus one or two big-endian bytes and returns the
        /// bytes used. Negative values get header 0x20; Compact stores the magnitude, otherwise the
        /// two's complement bits are stored, e.g. -5 gives 21 05 compact and 22 FF FB otherwise,
        /// and UnpackAsciiShort reads either. Zero is header 0x60 alone, returning 1.
        /// </summary>
        public static int PackAsciiShort([In] byte[] Buf, [In] int InOffset, [In] int InSVal, [In] bool Compact)
        {
            int pos = InOffset;
            int value = InSVal;
            byte part;
            if (value < 0)
            {
                Buf[pos] = 0x20;
                if (Compact)
                {
                    value = -value;
                }
            }
            else
            {
                Buf[pos] = 0x60;
            }
            if (value != 0)
            {
                // The high byte is written only when non-zero, the low byte always, so 5 takes one
                // byte.
                part = (byte)((int)value >> 8);
                if (part != 0)
                {
                    pos++;
                    Buf[pos] = part;
                }
                pos++;
                Buf[pos] = (byte)value;
                ref byte headerByte = ref Buf[InOffset];
                headerByte = (byte)((uint)headerByte | (uint)(byte)(pos - InOffset));
            }
            int result = pos - InOffset + 1;
            return result;
        }
        /// <summary>
        /// Four-byte form of PackAsciiShort: leading zero bytes are skipped, but once a byte has
        /// been written (pos &gt; InOffset) every lower byte follows, zero or not, e.g. 0x00010000
        /// gives 63 01 00 00 and returns 4.
        /// </summary>
        public static int PackAsciiInt([In] byte[] Buf, [In] int InOffset, [In] int InIVal, [In] bool Compact)
        {
            int pos = InOffset;
            int value = InIVal;
            byte part;
            if (value < 0)
            {
                Buf[pos] = 0x20;
                if (Compact)
                {
                    value = -value;
                }
            }
            else
            {
                Buf[pos] = 0x60;
            }
            if (value != 0)
            {
                part = (byte)((int)value >> 24);
                if (part != 0)
                {
                    pos++;
                    Buf[pos] = part;
                }
                part = (byte)((int)value >> 16);
                if (part != 0 || pos > InOffset)
                {
                    pos++;
                    Buf[pos] = part;
                }
                part = (byte)((int)value >> 8);
                if (part != 0 || pos > InOffset)
                {
                    pos++;
                    Buf[pos] = part;
                }
                pos++;
                Buf[pos] = (byte)value;
                ref byte headerByte = ref Buf[InOffset];
                headerByte = (byte)((uint)headerByte | (uint)(byte)(pos - InOffset));
            }
            int result = pos - InOffset + 1;
            return result;
        }
        /// <summary>
        /// Eight-byte form: a non-zero upper 32-bit word is written like PackAsciiInt, after which
        /// all four lower-word bytes follow because pos has moved; otherwise the lower word alone
        /// is trimmed of leading zeros. E.g. 0x100000000 gives 65 01 00 00 00 00 and returns 6.
        /// </summary>
        public static int PackAsciiLong([In] byte[] Buf, [In] int InOffset, [In] long InLVal, [In] bool Compact)
        {
            int pos = InOffset;
            int part, word;
            long value = InLVal;
            if (value < 0)
            {
                Buf[pos] = 0x20;
                if (Compact)
                {
                    value = -value;
                }
            }
            else
            {
                Buf[pos] = 0x60;
            }
            if (value != 0)
            {
                word = (int)((long)(value) >> 32);
                if (word != 0)
                {
                    part = word >> 24;
                    if (part != 0)
                    {
                        pos++;
                        Buf[pos] = (byte)part;
                    }
                    part = word >> 16;
                    if (part != 0 || pos > InOffset)
                    {
                        pos++;
                        Buf[pos] = (byte)part;
                    }
                    part = (word >> 8) & 0xff;
                    if (part != 0 || pos > InOffset)
                    {
                        pos++;
                        Buf[pos] = (byte)part;
                    }
                    pos++;
                    Buf[pos] = (byte)word;
                }
                word = (int)(value & 0xffffffffL);
                part = word >> 24;
                if (part != 0 || pos > InOffset)
                {
                    pos++;
                    Buf[pos] = (byte)part;
                }
                part = word >> 16;
                if (part != 0 || pos > InOffset)
                {
                    pos++;
                    Buf[pos] = (byte)part;
                }
                part = word >> 8;
                if (part != 0 || pos > InOffset)
                {
                    pos++;
                    Buf[pos] = (byte)part;
                }
                pos++;
                Buf[pos] = (byte)word;
                ref byte headerByte = ref Buf[InOffset];
                headerByte = (byte)((uint)headerByte | (uint)(byte)(pos - InOffset));
            }
            int result = pos - InOffset + 1;
            return result;
        }
        /// <summary>
        /// Writes a string length header and returns the offset just past it, not its length as the
        /// pack methods do. Counts up to 31 take one byte, 0x20 + Count; larger counts take 0x10
        /// followed by the low 16 bits of Count big-endian, e.g. 300 gives 10 01 2C, so counts of
        /// 65536 or more lose their upper bits.
        /// </summary>
        public static int PackStringHeader([In] byte[] Buffer, [In] int InOff, [In] int Count)
        {
            int result;
            int pos = InOff;
            if (0x1f >= Count)
            {
                Buffer[DBXPlatform.IncrAfter(ref pos)] = (byte)(0x20 + Count);
            }
            else
            {
                Buffer[DBXPlatform.IncrAfter(ref pos)] = 0x10;
                Buffer[DBXPlatform.IncrAfter(ref pos)] = (byte)((int)(((int)((uint)Count >> 8)) & 0xff));
                Buffer[DBXPlatform.IncrAfter(ref pos)] = (byte)(((int)Count & 0xff));
            }
            result = pos;
            return result;
        }
        /// <summary>
        /// Reads the header's count of bytes big-endian into a short. Without 0x40 the value is
        /// negative: the compact form holds the magnitude and is negated, while the two's
        /// complement form is already negative and kept, which is why only values above zero are
        /// negated.
        /// </summary>
        public static short UnpackAsciiShort([In] byte[] Buf, [In] int InOffset)
        {
            short value;
            int pos = InOffset;
            int count;
            byte header = Buf[pos];
            value = (short)0;
            count = header & 0x1f;
            if (count >= 1)
            {
                do
                {
                    value <<= 8;
                    pos++;
                    value |= (short)((int)((Buf[pos]) & 0xff));
                    count--;
                } while (count != 0);
            }
            if ((header & 0x40) == 0 && value > 0)
            {
                value = (short)(-value);
            }
            short result = value;
            return result;
        }
        /// <summary>
        /// Int form of UnpackAsciiShort; e.g. 21 05 gives -5 and 62 01 2C gives 300.
        /// </summary>
        public static int UnpackAsciiInt([In] byte[] Buf, [In] int InOffset)
        {
            int value;
            int pos = InOffset;
            int count;
            byte header = Buf[pos];
            value = 0;
            count = header & 0x1f;
            if (count >= 1)
            {
                do
                {
                    value <<= 8;
                    pos++;
                    value |= Buf[pos] & 0xff;
                    count--;
                } while (count != 0);
            }
            if ((header & 0x40) == 0 && value > 0)
            {
                value = -value;
            }
            int result = value;
            return result;
        }
        /// <summary>
        /// Long form of UnpackAsciiShort, where up to eight value bytes fill the long.
        /// </summary>
        public static long UnpackAsciiLong([In] byte[] Buf, [In] int InOffset)
        {
            long value;
            int pos = InOffset;
            int count;
            byte header = Buf[pos];
            value = (long)0;
            count = header & 0x1f;
            if (count >= 1)
            {
                do
                {
                    value <<= 8;
                    pos++;
                    value |= (int)((Buf[pos]) & 0xff);
                    count--;
                } while (count != 0);
            }
            if ((header & 0x40) == 0 && value > 0)
            {
                value = -value;
            }
            long result = value;
            return result;
        }
        /// <summary>
        /// Returns the size of the blob header at Off: 5 when the byte at Off is 8, covering that
        /// byte and the four length bytes read by GetBlobLength, otherwise 6 plus the low five bits
        /// of the byte at Off + 5.
        /// </summary>
        public static int GetBlobHeaderLength([In] byte[] Buffer, [In] int Off)
        {
            int result;
            if (Buffer[Off] == 8)
            {
                result = 5;
            }
            else
            {
                result = 6 + ((Buffer[Off + 5]) & 0x1f);
            }
            return result;
        }
        /// <summary>
        /// Reads the four bytes after Off as a big-endian int, the layout UnpackInt reads at Off +
        /// 1.
        /// </summary>
        public static int GetBlobLength([In] byte[] Buffer, [In] int Off)
        {
            int result = ((Buffer[Off + 1] << 24) | ((Buffer[Off + 2]) & 0xff) << 16) | ((Buffer[Off + 3]) & 0xff) << 8 | (Buffer[Off + 4]) & 0xff;
            return result;
        }
        /// <summary>
        /// Packs the big-endian integer bytes in Bytes, their sign Signum and a scale, returning
        /// the bytes written, or -1 when the significant bytes exceed InMaxWidth - 2. The layout is
        /// a header whose length field is width + 1, one scale byte, then the value bytes. The
        /// non-compact form, used only for non-zero values, sets 0x80 in the scale byte and pads to
        /// exactly InMaxWidth - 2 value bytes.
        /// </summary>
        public static int PackBigDecimal([In] byte[] Buf, [In] int InOffset, [In] byte[] Bytes, [In] int InScale, [In] int Signum, [In] int InMaxWidth, [In] int Precision, [In] bool Compact)
        {
            int end, index, byteCount, skip, result;
            int maxWidth = InMaxWidth;
            int scale = InScale;
            // Two bytes of the width go to the header and the scale byte.
            maxWidth -= 2;
            int pos = InOffset;
            byteCount = Bytes != null ? Bytes.Length : 0;
            // A leading zero byte is left out of the stored bytes.
            if (byteCount > 0 && Bytes[0] == 0)
            {
                skip = 1;
            }
            else
            {
                skip = 0;
            }
            int width = byteCount - skip;
            if (!Compact && Signum != 0)
            {
                width = maxWidth;
                scale += 0x80;
                if (Signum < 0)
                {
                    // This negates the caller's Bytes array in place, and it stays changed after
                    // the call.
                    ComplementIntValue(Bytes, byteCount);
                }
            }
            int signBits;
            if (Signum >= 0)
            {
                signBits = 0x40;
            }
            else
            {
                signBits = 0;
            }
            if (byteCount - skip > maxWidth)
            {
                result = -1;
            }
            else
            {
                // Example, compact: Bytes 00 80, scale 2 and Signum 1 give 62 02 80 and return 3;
                // non-compact with InMaxWidth 10 gives 69 82, seven zero bytes, then 80, and
                // returns 10.
                Buf[DBXPlatform.IncrAfter(ref pos)] = (byte)(0x20 + signBits + 1 + width);
                Buf[DBXPlatform.IncrAfter(ref pos)] = (byte)scale;
                if (!Compact)
                {
                    int negPadStart, posPadStart;
                    if (Signum < 0)
                    {
                        int used = byteCount - skip;
                        int remaining = maxWidth - 1;
                        negPadStart = used;
                        int padEnd = remaining;
                        int padFrom = negPadStart;
                        // remaining becomes maxWidth - used, the pad count, e.g. 8 - 1 = 7;
                        // nothing is padded when the value already fills the width.
                        remaining = remaining - negPadStart + 1;
                        if (padEnd >= padFrom)
                        {
                            do
                            {
                                Buf[DBXPlatform.IncrAfter(ref pos)] = 0xff;
                                remaining--;
                            } while (remaining != 0);
                        }
                    }
                    else
                    {
                        if (Signum > 0)
                        {
                            int used = byteCount - skip;
                            int remaining = maxWidth - 1;
                            posPadStart = used;
                            int padEnd = remaining;
                            int padFrom = posPadStart;
                            remaining = remaining - posPadStart + 1;
                            if (padEnd >= padFrom)
                            {
                                do
                                {
                                    Buf[DBXPlatform.IncrAfter(ref pos)] = 0;
                                    remaining--;
                                } while (remaining != 0);
                            }
                        }
                    }
                }
                // Copies Bytes from index skip to the end; a null or empty Bytes copies nothing.
                int start = skip;
                end = byteCount - 1;
                index = start;
                if (end >= index)
                {
                    end++;
                    do
                    {
                        Buf[DBXPlatform.IncrAfter(ref pos)] = Bytes[index];
                        index++;
                    } while (index != end);
                }
                // This equals 2 + width, which is InMaxWidth in the non-compact form.
                result = pos - InOffset;
            }
            return result;
        }
        /// <summary>
        /// Reads a value written by PackBigDecimal at InOffset and returns its value bytes. The
        /// scale byte is read only for its 0x80 flag, and no scale is returned. A null InDest gets
        /// a new array of exactly the value's length; otherwise the bytes go into InDest from index
        /// 0 and their count into ReturnLength[0].
        /// </summary>
        public static byte[] UnpackBigDecimal([In] byte[] Buf, [In] int InOffset, [In] byte[] InDest, [In] int[] ReturnLength)
        {
            int length, header;
            bool compact;
            byte padByte;
            byte[] result;
            int pos = InOffset;
            byte[] dest = InDest;
            header = Buf[DBXPlatform.IncrAfter(ref pos)];
            // The length field includes the scale byte, hence the - 1; e.g. 0x62 leaves one value
            // byte.
            length = (header & 0x1f) - 1;
            int scaleByte = Buf[DBXPlatform.IncrAfter(ref pos)];
            compact = (scaleByte & 0x80) == 0;
            int sign;
            if ((header & 0x40) == 0)
            {
                sign = -1;
            }
            else
            {
                // A header with 0x40 set and no value bytes is zero.
                if (length > 0)
                {
                    sign = 1;
                }
                else
                {
                    sign = 0;
                }
            }
            if (!compact)
            {
                if (sign < 0)
                {
                    padByte = 0xff;
                }
                else
                {
                    padByte = 0;
                }
                // Non-compact values carry 0 or 0xff pad bytes ahead of the value; they are
                // skipped while at least one byte is kept, e.g. 69 82 with seven zeros then 80
                // leaves the single byte 80.
                for (; length > 1 && Buf[pos] == padByte; pos++, length--)
                {
                }
            }
            if (dest == null)
            {
                byte[] oldDest = dest;
                int newLength = length;
                if (length < 0)
                {
                    newLength = 0;
                }
                // length is clamped at zero for a header whose length field is 0.
                byte[] newDest = new byte[newLength];
                byte[] copyTarget = newDest;
                if (length > 0 && oldDest != null)
                {
                    int copyCount;
                    if ((copyCount = oldDest.Length) > length)
                    {
                        copyCount = length;
                    }
                    if (copyCount > 0)
                    {
                        Array.Copy((Array)oldDest, (Array)copyTarget, copyCount);
                    }
                }
                dest = newDest;
            }
            else
            {
                // ReturnLength is written only on this path, so it must have at least one element
                // whenever InDest is given.
                ReturnLength[0] = length;
            }
            TDBXPlatform.CopyByteArray(Buf, pos, dest, 0, length);
            // Non-compact negatives are stored as negated bytes and are negated again here, in
            // dest only.
            if (!compact && sign < 0)
            {
                ComplementIntValue(dest, length);
            }
            result = dest;
            return result;
        }
        /// <summary>
        /// Negates the big-endian two's complement number in the first Count bytes of Buf in place
        /// by inverting each byte and adding one with carry from the last byte, e.g. 00 01 becomes
        /// FF FF. A Count of zero leaves the array unchanged.
        /// </summary>
        protected internal static void ComplementIntValue([In] byte[] Buf, [In] int Count)
        {
            int i;
            bool carry = true;
            i = Count - 1;
            if (i >= 0)
            {
                do
                {
                    Buf[i] = (byte)~(uint)Buf[i];
                    if (carry)
                    {
                        Buf[i] = (byte)(Buf[i] + 1);
                        // Once a byte does not wrap to zero, the carry stops and the higher bytes
                        // are only inverted.
                        carry = Buf[i] == 0;
                    }
                    i--;
                } while (i != -1);
            }
        }
        /// <summary>
        /// Releases the instance through TObjectHelper.Free.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result = TObjectHelper.ClassType(this);
            return result;
        }

        /// <summary>
        /// These static members cast Self to ClassReference and forward to the TObjectHelper method
        /// of the same name.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(w Self)
        {
            string result = TObjectHelper.ClassName((ClassReference)Self);
            return result;
        }

        [TMethod(4u)]
        public static bool ClassNameIs(w Self, [In] String Name)
        {
            bool result = TObjectHelper.ClassNameIs((ClassReference)Self, Name);
            return result;
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(w Self)
        {
            ClassReference result = TObjectHelper.ClassParent((ClassReference)Self);
            return result;
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(w Self)
        {
            System.Type result = TObjectHelper.ClassInfo((ClassReference)Self);
            return result;
        }

        [TMethod(4u)]
        public static bool InheritsFrom(w Self, ClassReference AClass)
        {
            bool result = TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
            return result;
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(w Self, [In] string AName)
        {
            System.Reflection.MemberInfo result = TObjectHelper.MethodAddress((ClassReference)Self, AName);
            return result;
        }

        [TMethod(4u)]
        public static string MethodName(w Self, System.Reflection.MemberInfo ACode)
        {
            string result = TObjectHelper.MethodName((ClassReference)Self, ACode);
            return result;
        }

        /// <summary>
        /// Instance members forward this object itself to TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            object result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Runs the static constructor of the DBXStream unit type before any member here is used;
        /// RunClassConstructor does nothing if it has already run.
        /// </summary>
        static TDBXFieldPacker()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXStream).TypeHandle);
        }
    }
    #endregion
}
