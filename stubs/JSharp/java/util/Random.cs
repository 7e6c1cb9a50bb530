// Stands in for the J# class library: java.util.Random, a seeded generator handed on to System.Random.
namespace java.util
{
    public class Random
    {
        private readonly global::System.Random random;

        public Random() { random = new global::System.Random(); }

        public Random(long seed) { random = new global::System.Random(unchecked((int)(seed ^ (seed >> 32)))); }

        /// <summary>Any int, negative ones included, as Java's nextInt() gives.</summary>
        public virtual int nextInt() { return unchecked(random.Next() * 2 + random.Next(2)); }
    }
}
