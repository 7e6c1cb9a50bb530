using Elrevia.Vcl.MPlayer;
using Xunit;

namespace Elrevia.Tests.P020
{
    /// <summary>The media player's commands on a device it has not opened.</summary>
    public class MediaPlayerTests
    {
        [Fact]
        public void CommandsBeforeOpenRaiseAndCloseDoesNothing()
        {
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            var Player = new TMediaPlayer(Form);
            Player.FileName = "/tmp/P020.wav";
            Assert.Throws<EMCIDeviceError>(() => Player.Play());
            Assert.Throws<EMCIDeviceError>(() => Player.Stop());
            // No device is open, so Close sends nothing and leaves no error.
            Player.Close();
            Assert.Equal(0, Player.Error);
        }
    }
}
