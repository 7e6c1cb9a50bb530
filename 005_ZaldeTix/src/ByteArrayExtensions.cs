/*
 * Resizes a byte array by allocating a new array of the requested length and copying in the
 * leading bytes that fit.
 */
using System;

namespace ZaldeTix
{
	internal static class ByteArrayExtensions
	{
		internal static byte[] SetLength(this byte[] Source, long Length)
		{
			// Negative lengths give an empty array and a null source gives zeros; for example,
			// Length 4 on a 2-byte source keeps both bytes and adds two zero bytes.
			int newLength = (int)Length;
			if (newLength < 0)
			{
				newLength = 0;
			}
			byte[] result = new byte[newLength];
			if (newLength > 0 && Source != null)
			{
				int copyLength = Source.Length;
				if (copyLength > newLength)
				{
					copyLength = newLength;
				}
				if (copyLength > 0)
				{
					Array.Copy(Source, result, copyLength);
				}
			}
			return result;
		}
	}
}
