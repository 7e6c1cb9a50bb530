/*
 * Resolves a UIN to a project descriptor. FindElement takes the project name from the UIN and
 * looks among the top-level projects first. Only if none matches does it check the class-diagram
 * dependencies of each project. A static flag, set and cleared by the two internal methods, makes
 * every lookup return null while metadata generation is on. projLock guards both the flag writes
 * and the lookup itself.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.Util.Persistence;
using System.Collections.Generic;

namespace Elrevia.Together.ModelPerformers {
/// <summary>
    /// The <code>FindSciProjectPerformer</code> class provide the service for finding SCI 
    /// project instances by UIN.
    /// </summary>
    public class FindSciProjectPerformer : BasicFindElementPerformer {
        /// <summary>
        /// While this flag is true, FindElement returns null without searching.
        /// </summary>
        private static bool generateMetadata = false;
        private static Object projLock = new Object();
        
        internal static void GenerateMetadataEnable() {
            lock (projLock) {
                generateMetadata = true;
            }
        }
        
        internal static void GenerateMetadataDisable() {
            lock (projLock) {
                generateMetadata = false;
            }
        }
        
        protected override UniqueNameDescriptor FindElement(string uin) {
            UniqueNameDescriptor unDesc = null;
            
            if (!generateMetadata) {
                lock (projLock) {
                    string project;
                    UniqueNameUtil.convertUin2Qualified(uin, out project);
                    SciProject startProject = null;
                    if(project != null){
                        IEnumerator sciProjects = SciModelAccess.Model.Projects().GetEnumerator();
                        while (sciProjects.MoveNext()) {
                            SciProject thisProject = sciProjects.Current as SciProject;
                            if (thisProject.Name == project) {
                                startProject = thisProject;
                                break;
                            }
                        }
                        // The dependency pass runs only when no top-level project has the name, so
                        // top-level matches take priority over dependencies of any project.
                        if (startProject == null) {
                            sciProjects.Reset();
                            // The startProject == null test ends the outer loop once a dependency
                            // matched, since the inner break leaves only the inner loop.
                            while (sciProjects.MoveNext() && (startProject == null)) {
                                SciProject infoProject = sciProjects.Current as SciProject;
                                IEnumerator sciDependProjects = SciModelAccess.Model.GetDependencies(infoProject).GetEnumerator();
                                while (sciDependProjects.MoveNext()) {
                                    SciProject tmpdepprj = sciDependProjects.Current as SciProject;
                                    if(tmpdepprj.Kind == SciProjectKind.ClassDiagram && tmpdepprj.Name == project) {
                                        startProject = tmpdepprj;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    Entity model = ModelAccess.getInstance();
                    // A descriptor is built only when the model is available and a project was
                    // found.
                    if (model != null && startProject != null) {
                        unDesc = SciUinDescriptorAdapter.CreateProjectUNDescriptor(startProject);
                    }
                }
            }
            return unDesc;
        }

        /// <summary>
        /// Lookup by qualified name is not supported for projects, so this always returns null.
        /// </summary>
        protected override UniqueNameDescriptor FindElementByFqn(string fqn, Element[] scopes) {
            return null;
        }
        
        protected override void bindModelElement(Entity entity) {
            SciUtils.BindNodeWithModel(entity);
        }
        
        private Entity createNode(Entity node, SciProject project) {
            Entity newNode = (Entity)node.getModel().createEntityTemplate();
            newNode.setObjectPropertyValue("SciElement", project);
            return newNode;
        }
    }
}
