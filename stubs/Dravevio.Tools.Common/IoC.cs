// Stand-in for the maker's Dravevio.Tools.Common library, which no package registry serves:
// the application's one StructureMap container.
using StructureMap;

namespace Dravevio.Tools.Common.Messaging
{
    public static class IoC
    {
        public static IContainer Container { get; } = new Container();
    }
}
