using System;
using Elrevia.Vcl.ImgList;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class ImageListTests
    {
        // An image list's native list (comctl32, Win32: not stood in for) is made when the first
        // image comes; what runs before it are the size and change-link rules.
        [Fact]
        public void ANewSizeEmptiesTheListAndTellsItsLinksAndTheFirstImageStopsAtTheNativeList()
        {
            TCustomImageList List = new TCustomImageList(16, 16);
            int Told = 0;
            TChangeLink Link = new TChangeLink();
            Link.set_OnChange(Sender => { Assert.Same(List, Sender); Told++; });
            List.RegisterChanges(Link);
            List.SetSize(16, 16);
            Assert.Equal(0, Told);
            List.Height = 24;
            Assert.Equal(1, Told);
            Assert.Equal(16, List.Width);
            Link.Free();
            List.Width = 32;
            Assert.Equal(1, Told);
            Assert.Null(Link.Sender);

            Assert.Throws<DllNotFoundException>(() => List.Add(null, null));
            Assert.False(List.HandleAllocated());
            Assert.Equal(0, List.Count);
        }
    }
}
