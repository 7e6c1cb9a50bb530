/*
 * Initializes the listed units before first use and provides GenerateKey, which builds a random
 * string of a requested length. It draws from a 63-character alphabet using the platform's
 * cryptographic random number generator. gk is empty, and TypeReferences declares one field typed
 * TPC1Cypher.
 */
namespace ZaldeTix.Units
{
    using ZaldeTix;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;

    public sealed class DBXEncryption
    {
        static DBXEncryption()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXEncryption).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXClientResStrs).TypeHandle);
            gk();
        }

        /// <summary>
        /// Returns exactly KeyLength characters, each chosen independently. For KeyLength 0 or less
        /// the loop is skipped, no generator is created and the empty string is returned.
        /// </summary>
        internal static string GenerateKey(int KeyLength)
        {
            int num4 = KeyLength;
            int num3 = 0x3f;
            string str = "";
            int num2 = 1;
            int num = num4;
            if (num2 <= num)
            {
                // The generator is disposed when the loop ends or when an exception leaves it.
                using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
                {
                    byte[] buffer = new byte[4];
                    // num2 counts from 1. For KeyLength 3 the body runs with 1, 2 and 3 and stops
                    // once num2 reaches 4.
                    do
                    {
                        generator.GetBytes(buffer);
                        // Four fresh random bytes are read as an unsigned 32-bit value and reduced
                        // modulo 63, giving an index from 0 to 62 inside the alphabet. For
                        // example, 130 gives 130 % 63 = 4, which appends 'e'.
                        str = str + "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789!"[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)num3)];
                        num2++;
                    }
                    while (num2 != (num + 1));
                }
            }
            return str;
        }

        public static void gk()
        {
        }

        private static class TypeReferences
        {
            private static TPC1Cypher TPC1Cypher;
        }
    }
}
