/*
 * Exposes build configuration queries and changes to COM. The class is COM-visible, has an
 * automation (AutoDispatch) class interface and a fixed GUID. Each virtual method passes its
 * arguments straight to the static method of the same name on BuildConfigurationManager and
 * returns that result unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Resources;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;
using com.elrevia.cbuilder;
using com.elrevia.cbuilder.node;

namespace com.elrevia.cbuilder.build.config {
[ComVisible(true),
 ClassInterface(ClassInterfaceType.AutoDispatch),
 Guid("1D7A3F34-1338-420d-932F-D16FBA1858A2")]
public class BuildConfigurationManagerImpl
//super:Object
{

public virtual IBuildConfiguration getActiveBuildConfiguration(IProjectNode proj)
{
    return BuildConfigurationManager.getActiveBuildConfiguration(proj);
} //method getActiveBuildConfiguration

public virtual String getActiveConfigurationKey(IProjectNode project)
{
    return BuildConfigurationManager.getActiveConfigurationKey(project);
} //method getActiveConfigurationKey

/// <summary>
/// Configurations can be looked up either by position, here, or by their key string in the next
/// overload.
/// </summary>
public virtual IBuildConfiguration getBuildConfiguration(IProjectNode proj,int index)
{
    return BuildConfigurationManager.getBuildConfiguration(proj,index);
} //method getBuildConfiguration

public virtual IBuildConfiguration getBuildConfiguration(IProjectNode proj,String buildConfigKey)
{
    return BuildConfigurationManager.getBuildConfiguration(proj,buildConfigKey);
} //method getBuildConfiguration

public virtual int getBuildConfigurationCount(IProjectNode proj)
{
    return BuildConfigurationManager.getBuildConfigurationCount(proj);
} //method getBuildConfigurationCount

public virtual IBuildConfiguration[] getBuildConfigurations(IProjectNode proj)
{
    return BuildConfigurationManager.getBuildConfigurations(proj);
} //method getBuildConfigurations

public virtual void setActiveBuildConfiguration(IProjectNode proj,IBuildConfiguration buildConfig)
{
    BuildConfigurationManager.setActiveBuildConfiguration(proj,buildConfig);
} //method setActiveBuildConfiguration

/// <summary>
/// The active configuration can be set either from a configuration object or from an integer ID.
/// </summary>
public virtual void setActiveBuildConfiguration(IProjectNode proj,int ID)
{
    BuildConfigurationManager.setActiveBuildConfiguration(proj,ID);
} //method setActiveBuildConfiguration

} //class BuildConfigurationManagerImpl
} //package com.elrevia.cbuilder.build.config
