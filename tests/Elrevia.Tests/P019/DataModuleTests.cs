using System.Collections.Generic;
using Elrevia.Vcl.Classes;
using Xunit;

namespace Elrevia.Tests.P019
{
    public class DataModuleTests
    {
        [Fact]
        public void DataModuleRegistersThroughTheHooksUnlessDummyIsNegative()
        {
            List<TDataModule> Modules = new List<TDataModule>();
            Unit.AddDataModule = M => Modules.Add(M);
            Unit.RemoveDataModule = M => Modules.Remove(M);
            try
            {
                TDataModule Listed = new TDataModule(null, 0, default(TCreateNewMarker));
                TDataModule Unlisted = new TDataModule(null, -1, default(TCreateNewMarker));
                Assert.Equal(new[] { Listed }, Modules);
                Listed.Dispose();
                Assert.Empty(Modules);
                Unlisted.Dispose();
            }
            finally
            {
                Unit.AddDataModule = null;
                Unit.RemoveDataModule = null;
            }
        }
    }
}
