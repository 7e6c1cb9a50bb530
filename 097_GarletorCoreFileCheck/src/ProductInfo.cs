/*
 * Derives license numbers from the X, Y and Z coefficients: a random value, an offset and a
 * checksum of magnitude below 10000. When X is zero, the random value and offset are both zero.
 */
using System;

namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// This class hold all (confidential) product information to generate a license
    /// </summary>
    public class ProductInfo
    {
        private const long DefaultGarletorCustomerNumber = 1510;
        /// <summary>
        /// Clock-seeded and shared by all instances; unchecked keeps the cast of the ticks to int
        /// from throwing.
        /// </summary>
        private static readonly Random _random = new Random(unchecked((int) DateTime.Now.Ticks));

        public ProductInfo()
        {
        }

        public long CustomerNumber
        {
          get { return _customerNumber; }
          set { _customerNumber = value; }
        }

        public long ProductId { get; set; }

        public long X { get; set; }

        public long Y { get; set; }

        public long Z { get; set; }

        public int GenerateRandomValue(int min, int max)
        {
            return X == 0 ? 0 : _random.Next(min, max);
        }

        public int CalculateOffset(long random)
        {
            // With X=2, Y=3, Z=5 and random=4, 12 % 5 is 2, so the offset is 4. A Z of zero
            // throws.
            return X == 0 ? 0 : (int)(X + ((random * Y) % Z));
        }

        public long CalculateChecksum( long random )
        {
            // By precedence, b1 is Y + ((random*X) % Z). With X=2, Y=3, Z=5 and random=4, the
            // parts are 6, 16, 21 and 30, giving 73.
            long b1 = Y + random * X % Z;
            long b2 = X * Y + Z * X;
            long b3 = (Z + X) * Y;
            long b4 = X * Y * Z;
            return ( b1 + b2 + b3 + b4 ) % 10000;
        }

        long _customerNumber = DefaultGarletorCustomerNumber;
    }
}
