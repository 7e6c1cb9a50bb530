/// <summary>
/// Singleton that asks the plugin registrator for registered refactorings on the first GetPlugins
/// call and caches the array. Later calls return that same array; only a null result causes it to
/// be fetched again.
/// </summary>
internal class RefactoringPluginRegistry
{
    private static RefactoringPluginRegistry instance;
    private com.elrevia.refactoring.api.IRefactoring[] plugins;
 
    private RefactoringPluginRegistry() {
    }

    public static RefactoringPluginRegistry GetInstance() {
        if (instance == null) {
            instance = new RefactoringPluginRegistry();
        }
        return instance;
    }

    public com.elrevia.refactoring.api.IRefactoring[] GetPlugins() {
        if (plugins == null) {
            plugins = Elrevia.Together.Refactoring.Platform.PluginRegistrator.getInstance().getRegisteredPlugins();
        }
        return plugins;
    }
}
