/*
 * Builds each enabled member of a project group with MSBuild, together with whatever the
 * dependency check returns for it, once for every combination of target, configuration and
 * platform. Execute walks Targets, then GroupItems, and copies Dependencies metadata from the
 * matching Projects entry onto each item. It then builds the check's ProjectsToBuild through one
 * shared InvokeMSBuild instance. The alreadyBuilt set lasts for the life of the task instance, and
 * the first failed build ends Execute with false.
 */
using System;
using System.Collections.Generic;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Microsoft.Build.BuildEngine;
using Elrevia.Globalization;

namespace Elrevia.Build.Tasks.Shared
{
    public class BuildGroup : Microsoft.Build.Utilities.Task
    {
        private ITaskItem[] projects = null;
        private ITaskItem[] groupItems = null;
        /// <summary>
        /// Used when the caller sets no Targets; the outer loop runs once per entry, so every group
        /// item gets the first target before any gets the second.
        /// </summary>
        private string[] targets = { "Make" };
        /// <summary>
        /// Keys take the form ItemSpec.target.config.platform and the value is always true, so only
        /// presence matters; a key is added only after a successful build.
        /// </summary>
        private Dictionary<String, Boolean> alreadyBuilt = new Dictionary<String, Boolean>();

        [Required]
        public ITaskItem[] Projects
        {
            get { return projects; }
            set { projects = value; }
        }
        [Required]
        public ITaskItem[] GroupItems
        {
            get { return groupItems; }
            set { groupItems = value; }
        }

        public String[] Targets
        {
            set { targets = value; }
            get { return targets; }
        }

        public override Boolean Execute()
        {
            Boolean ret = true;

            // One instance is reused for every build; Targets, Project and Properties are
            // overwritten before each Execute call, so none of those three carries over from an
            // earlier build.
            InvokeMSBuild msbuild = new InvokeMSBuild();
            msbuild.BuildEngine = this.BuildEngine;
            msbuild.HostObject = this.HostObject;

            String[] configurations;
            String[] platforms;
            ProjectDependencyCheck pdc;

            foreach (String target in targets)
            {
                // build for each target
                msbuild.Targets = target;
                this.Log.LogMessage("Executing target \"{0}\"", target);

                // build each project
                foreach (ITaskItem project in this.GroupItems)
                {
                    // check if this project in this project group is enabled to be built
                    if (project.GetMetadata("Enabled").Equals("true", StringComparison.OrdinalIgnoreCase))
                    {
                        // this project is enabled for build.
                        if (project.GetMetadata("Configurations") == "")
                        {
                            // no configurations specified, issue warning
                            this.Log.LogWarning("No configurations specified for \"{0}\"", project.ItemSpec);
                        }
                        else
                        {
                            // Empty entries survive the split, so "Debug;" gives two
                            // configurations, the second an empty string.
                            configurations = project.GetMetadata("Configurations").Split(';');
                            if (project.GetMetadata("Platforms") == "")
                            {
                                // no platforms specified, issue warning
                                this.Log.LogWarning("No platforms specified for \"{0}\"", project.ItemSpec);
                            }
                            else
                            {

                                platforms = project.GetMetadata("Platforms").Split(';');
                                // find the matching project so that we can get the inter-project dependencies
                                // and merge them into this group item
                                foreach (ITaskItem p in this.Projects)
                                {
                                    // ItemSpec comparison is ordinal and case-sensitive, and the
                                    // break means only the first matching entry is used.
                                    if (p.ItemSpec.Equals(project.ItemSpec))
                                    {
                                        // Overwrites any Dependencies metadata already on the
                                        // group item; if no Projects entry matches, the item keeps
                                        // its own.
                                        project.SetMetadata("Dependencies", p.GetMetadata("Dependencies"));
                                        break;
                                    }
                                }


                                
                                // check for inter-project dependencies
                                pdc = new ProjectDependencyCheck();
                                // The check sees the whole Projects list as AllProjects but only
                                // this one item as Projects; only its ProjectsToBuild list is read
                                // afterwards.
                                pdc.BuildEngine = this.BuildEngine;
                                pdc.HostObject = this.HostObject;
                                pdc.AllProjects = this.Projects;
                                pdc.Projects = new ITaskItem[] { project };
                                pdc.Execute();

                                // loop round each possible combination of config and platform for this item
                                foreach (String config in configurations)
                                {
                                    // Every configuration is paired with every platform, so two
                                    // configurations and three platforms give six passes over
                                    // ProjectsToBuild.
                                    foreach (String platform in platforms)
                                    {

                                        // build each inter-dependent project that we found
                                        foreach (ITaskItem projectToBuild in pdc.ProjectsToBuild)
                                        {
                                            // The banner is logged before the already-built check,
                                            // so a skipped combination still shows it, followed by
                                            // the "already executed" message.
                                            Log.LogMessage("");
                                            Log.LogMessage("--------------------------------------------------------------------------------"); 
                                            Log.LogMessage(string.Format("Running target \"{0}\" on {1}, {2}, {3}", target, projectToBuild.ItemSpec, config, platform));
                                            Log.LogMessage("--------------------------------------------------------------------------------");

                                            // check if this project has already been built: it could have been added to this list while resolving
                                            // dependencies
                                            String uniqueProjectidentifier = String.Format("{0}.{1}.{2}.{3}", projectToBuild.ItemSpec, target, config, platform);
                                            // For ItemSpec App.dproj, target Make, Debug and Win32
                                            // the key is App.dproj.Make.Debug.Win32; a dependency
                                            // reached again through another group item with the
                                            // same target, config and platform is skipped.
                                            if (!alreadyBuilt.ContainsKey(uniqueProjectidentifier))
                                            {
                                                // Relative ItemSpecs resolve against the process's
                                                // current directory; Path.Combine returns an
                                                // absolute ItemSpec unchanged.
                                                msbuild.Project = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), projectToBuild.ItemSpec);
                                                msbuild.Properties = String.Format("Config={0};Platform={1}", config, platform);
                                                msbuild.HostObject = this.HostObject;
                                                ret &= msbuild.Execute();

                                                // A failure ends the whole task at once, and later
                                                // projects, configurations, platforms and targets
                                                // are not built.
                                                if (ret)
                                                    alreadyBuilt.Add(uniqueProjectidentifier, true);
                                                else
                                                    return false;
                                            }
                                            else
                                            {
                                                Log.LogMessage(String.Format("\"{0}\" {1}, {2}, {3} was already executed.", target, projectToBuild.ItemSpec, config, platform));
                                            }
                                        } // for each project that needs to be build before this project
                                    }
                                }   // for each config string
                                
                            }   // platforms specified
                        } // configurations specified
                    } // item's enabled attribute == true
                } // foreach GroupItem

            } // foreach target
            
            // Reaching this line means every invoked build succeeded, so it returns true, also
            // when no item was enabled.
            return ret;
        }
    }
}
