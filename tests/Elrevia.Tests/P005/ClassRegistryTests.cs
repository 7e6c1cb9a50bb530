/*
 * Checks the class registry that GetClassRegistry(null) returns. A class registered under its full
 * name can then be made by that name. A second registration of that name throws
 * EClassRegistryError, and so do creating from an unregistered name and registering one.
 */
using Elrevia.Delphi;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P005
{
    public class ClassRegistryTests
    {
        [Fact]
        public void ARegisteredClassIsMadeByNameAndAnUnknownOrSecondNameIsRefused()
        {
            TClassRegistry Registry = TClassRegistry.GetClassRegistry(null);
            string Name = typeof(TClassRegistryObject).FullName;
            // The registry may already hold this name from an earlier run in the same process, so
            // it is registered only when absent. That keeps the duplicate check below meaningful.
            if (!Registry.HasClass(Name))
                Registry.RegisterClass(Name, new TClassRegistryObject.ah(), typeof(TClassRegistryObject).Assembly);
            Assert.True(Registry.HasClass(Name));
            Assert.IsType<TClassRegistryObject>(Registry.CreateInstance(Name));

            Assert.Throws<EClassRegistryError>(() => Registry.RegisterClass(Name, new TClassRegistryObject.ah(), typeof(TClassRegistryObject).Assembly));
            Assert.Throws<EClassRegistryError>(() => Registry.CreateInstance("ZaldeTix.NoSuchDriverLoader"));
            // A refused registration leaves nothing behind, as the HasClass check that follows
            // shows.
            Assert.Throws<EClassRegistryError>(() => Registry.RegisterClass("ZaldeTix.NoSuchDriverLoader", new TClassRegistryObject.ah(), typeof(TClassRegistryObject).Assembly));
            Assert.False(Registry.HasClass("ZaldeTix.NoSuchDriverLoader"));
        }
    }
}
