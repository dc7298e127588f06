using AutoMapper;

namespace Client.Tests
{
    // The shell initializes the static mapper once a process; every map used by the tests is created on the fly.
    internal static class Mapping
    {
        /// <summary>
        /// Empty configuration. Init only makes this constructor run.
        /// </summary>
        static Mapping() => Mapper.Initialize(cfg => { });

        internal static void Init()
        {
        }
    }
}
