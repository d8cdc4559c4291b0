using System;
using System.Threading;

namespace WelmeTra
{
    /// <summary>
    /// Mathematical helpers
    /// </summary>
    public static class MathHelper
    {
        /// <summary>
        /// Gives the seeds of the random sources of the threads
        /// </summary>
        private static System.Random seeds = new System.Random();

        /// <summary>
        /// One random source per thread, since System.Random is not thread-safe
        /// </summary>
        private static ThreadLocal<System.Random> random = new ThreadLocal<System.Random>(() =>
        {
            lock (seeds)
            {
                return new System.Random(seeds.Next());
            }
        });

        /// <summary>
        /// Gets the random source of the current thread
        /// </summary>
        public static System.Random Random
        {
            get
            {
                return random.Value;
            }
        }
    }
}
