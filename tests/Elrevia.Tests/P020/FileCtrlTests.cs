/*
 * Checks creating nested folders and shortening a path to fit a pixel width on a bitmap canvas.
 * All widths are measured on the same canvas, so the expected cut follows from the measured text.
 */
using System.IO;
using Elrevia.Vcl.FileCtrl;
using Xunit;

namespace Elrevia.Tests.P020
{
    /// <summary>The FileCtrl unit's functions, as the file controls and dialogs call them.</summary>
    public class FileCtrlTests
    {
        [Fact]
        public void ForceDirectoriesMakesAFolderAndThoseAboveIt()
        {
            // A fresh GUID-named root keeps runs apart, and finally removes it even if an
            // assertion fails.
            string Root = Path.Combine(Path.GetTempPath(), "p020-" + System.Guid.NewGuid().ToString("N"));
            string Deep = Path.Combine(Root, "one", "two");
            try
            {
                Assert.False(Unit.DirectoryExists(Deep));
                // Both missing levels are created.
                Assert.True(Unit.ForceDirectories(Deep));
                Assert.True(Unit.DirectoryExists(Deep));
            }
            finally
            {
                if (Directory.Exists(Root)) Directory.Delete(Root, true);
            }
        }

        [Fact]
        public void MinimizeNameCutsDirectoriesFromTheFrontThenTheDriveAndKeepsTheName()
        {
            var Canvas = new Elrevia.Vcl.Graphics.TBitmap().Canvas;
            string Long = @"c:\Program Files\Elrevia\Studio\readme.txt";
            int Full = Canvas.TextWidth(Long);
            // At its full width the path fits and comes back unchanged.
            Assert.Equal(Long, Unit.MinimizeName(Long, Canvas, Full));
            string Cut = Unit.MinimizeName(Long, Canvas, Canvas.TextWidth(@"c:\...\Studio\readme.txt"));
            // Leading folders become '...' while the drive and the last folder stay.
            Assert.Equal(@"c:\...\Studio\readme.txt", Cut);
            // Nothing fits: only the name is left, wider than asked.
            Assert.Equal("readme.txt", Unit.MinimizeName(Long, Canvas, 1));
        }
    }
}
