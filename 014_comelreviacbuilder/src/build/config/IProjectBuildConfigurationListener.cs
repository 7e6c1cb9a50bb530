/*
 * Listener told of a build configuration change for a project; the configuration is passed as a
 * string named configIndex.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.config
{



using com.elrevia.cbuilder.node;

public interface IProjectBuildConfigurationListener
{
	void buildConfigurationChanged(IProjectNode project, System.String configIndex);
}
}
