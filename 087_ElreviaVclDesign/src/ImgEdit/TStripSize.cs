namespace Elrevia.Vcl.Design.ImgEdit
{
    /// <summary>
    /// The export strip's layout as the image list editor's export reads it (in no file): the
    /// number of images a row of the strip holds.
    /// </summary>
    internal struct TStripSize
    {
        public int StripWidth;
    }
}
