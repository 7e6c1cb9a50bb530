namespace Elrevia.Studio.Together
{
    #region IdeActionConsts

    /// <summary>
    /// Global action constants
    /// </summary>
    /// <remarks> 
    /// It is a constnat structure so that the values can be used in attributes.
    /// </remarks>
    public struct IdeActionConsts
    {
        /// <summary>
        /// Kept const so it can be used as an attribute argument; other code may match on this
        /// exact string, so renaming it breaks lookup.
        /// </summary>
        public const string MODEL_SUPPORT_DIALOG = "$model_support_dialog";
    }

    #endregion

    #region IdeActionGroups

    /// <summary>
    /// Global action groups
    /// </summary>
    /// <remarks> 
    /// It is a constnat structure so that the values can be used in attributes.
    /// </remarks>
    public struct IdeActionGroups
    {
        /// <summary>
        /// The value must stay a compile-time constant for attribute use.
        /// </summary>
        public const string IDE_GLOBAL2 = "$ide_global_group2";
    }
    #endregion

    #region IdeMenuItemText
    /// <summary>
    /// Text IDs
    /// </summary>
    /// <remarks> 
    /// It is a constant structure so that the values can be used in attributes.
    /// </remarks>
    internal struct IdeMenuItemText
    {
        /// <summary>
        /// Resource key for the menu text, not the text shown.
        /// </summary>
        public const string MODEL_SUPPORT_DIALOG = "menu_text_model_support_dialog";
    }
    #endregion

    #region IdeMenuItemIcons
    /// <summary>
    /// Icon keys
    /// </summary>
    internal struct IdeMenuItemIcons
    {
        /// <summary>
        /// Key into the icon set, not a file name.
        /// </summary>
        public const string MODEL_SUPPORT_DIALOG = "tvs_support";
    }
    #endregion
}
