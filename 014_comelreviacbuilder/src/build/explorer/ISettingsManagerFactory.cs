/*
 * Factory that builds a SettingsManager from an int flags value.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{



public interface ISettingsManagerFactory
{
    /// <summary>
    /// The values 1 and 2 occupy separate bits of the flags argument.
    /// </summary>
    public const int SETTINGS_MANAGER_CACHE_EFFECTIVE_SETTINGS = 1;
    public const int SETTINGS_MANAGER_CACHE_EFFECTIVE_SETTINGS_AT_NODE = 2;
    SettingsManager newSettingsManager(int flags);
}
}
