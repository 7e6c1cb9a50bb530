namespace Elrevia.Vcl.Graphics
{
    /// <summary>A font's character set: 0 (ANSI) to 255 (OEM).</summary>
    public enum TFontCharset : byte
    {
    }
}
