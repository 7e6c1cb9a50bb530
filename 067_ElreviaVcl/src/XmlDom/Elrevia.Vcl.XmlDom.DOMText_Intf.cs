namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Interface IDOMText
    /// </summary>
    public interface IDOMText : IDOMCharacterData
    {
        #region Methods
        /// <summary>
        /// Method splitText
        /// </summary>
        /// <param name="offset">position</param>
        /// <returns>return separate text node </returns>
        IDOMText splitText(int offset);
        #endregion
    }
}
