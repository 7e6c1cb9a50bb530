/*
 * Resolves a UIN or a qualified name to a UniqueNameDescriptor by finding the matching code
 * element in the SCI projects. FindElement splits the UIN into a project name, a path and a
 * subdomain. It finds that project among the top-level projects or their class-diagram
 * dependencies, then searches it and its dependencies with FindSciElementByPath. That search
 * yields a pair: the element the path names and its container, or a class and one of its
 * inheritances. FindSciElementNode accepts the pair only if the container's UIN resolves to a
 * model entity, then picks a descriptor kind from the element type and the subdomain.
 * FindElementByFqn runs the same path search over projects taken from the scopes and returns the
 * first hit.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;
using System.Collections.Generic;

namespace Elrevia.Together.ModelPerformers {
/// <summary>
    /// The <code>FindSciElementPerformer</code> class provide the service for finding SCI 
    /// element instances by UIN.
    /// </summary>
    public class FindSciElementPerformer : BasicFindElementPerformer {
        
        protected override UniqueNameDescriptor FindElement(string uin) {
            // UINs that carry an association-class part are not resolved by this performer, so
            // they get null at once.
            if (UniqueNameUtil.extractAssociationClassUin(uin)!=null) {
                return null;
            }
            string project, type;
            // The returned string is the qualified path inside the project; the type output is the
            // subdomain later passed to FindSciElementNode.
            string path = UniqueNameUtil.convertUin2Qualified(uin, out project, out type);
            SciElement pathElement = null;
            SciElement element = null;
            UniqueNameDescriptor unDesc = null;
            
            SciProject startProject = null;
            // A UIN without a project part leaves startProject null, so the method returns null
            // below.
            if(project != null){
                IEnumerator sciProjects = SciModelAccess.Model.Projects().GetEnumerator();
                // Each top-level project is checked by name first, then its class-diagram
                // dependencies. The inner break only leaves the inner loop, so the startProject ==
                // null test is what ends the outer loop after a dependency match.
                while (sciProjects.MoveNext() && startProject == null) {
                    if ((sciProjects.Current as SciProject).Name == project) {
                        startProject = sciProjects.Current as SciProject;
                        break;
                    }
                    IEnumerator sciDependProjects = SciModelAccess.Model.GetDependencies(sciProjects.Current as SciProject).GetEnumerator();
                    while (sciDependProjects.MoveNext()) {
                        SciProject tmpdepprj = sciDependProjects.Current as SciProject;
                        if (tmpdepprj.Kind == SciProjectKind.ClassDiagram && tmpdepprj.Name == project) {
                            startProject = tmpdepprj;
                            break;
                        }
                    }
                }
            }
            
            if (startProject == null) {
                return null;
            }
            
            
            // The start project is searched first; if that fails, each of its dependencies is
            // tried in order. The empty loop body is intended, because the loop condition does the
            // search and stops at the first success.
            if (FindSciElementByPath(startProject, path, ref pathElement, ref element) == false)
            {
                IEnumerator projs = SciModelAccess.Model.GetDependencies(startProject).GetEnumerator();
                while (projs.MoveNext() && FindSciElementByPath(projs.Current as SciProject, path, ref pathElement, ref element) == false) {
                    ;
                }
            }
            
            // If every search failed, pathElement and element stay null and FindSciElementNode
            // returns null.
            unDesc = FindSciElementNode(pathElement, element, type);
            return unDesc;
        }
    
        /// <summary>
        /// Lists each top-level project followed by its dependencies. A dependency shared by
        /// several projects appears once for each of them.
        /// </summary>
        private System.Collections.Generic.List<SciProject> getCandidateProjects() {
          System.Collections.Generic.List<SciProject> ret = new System.Collections.Generic.List<SciProject>();
          foreach (SciProject sciProject in SciModelAccess.Model.Projects()) {
            ret.Add(sciProject);
            foreach (SciProject dependency in SciModelAccess.Model.GetDependencies(sciProject)) {
              ret.Add(dependency);
            }
          }
          return ret;
        }
        /// <summary>
        /// Without scopes, or for a scope whose metaclass is "Model", every candidate project is
        /// searched. Any other scope narrows the search to the project that owns that scope
        /// element, if one is found.
        /// </summary>
        protected override UniqueNameDescriptor FindElementByFqn(string fqn, Element[] scopes) {
            UniqueNameDescriptor node = null;
            var projects = new System.Collections.Generic.List<SciProject>();
            if (scopes == null || scopes.Length == 0) {
              projects.AddRange(getCandidateProjects());
            } else {
              foreach (Element element in scopes) {
                if (element.getUniqueName().getMetaclass() == "Model") {
                  projects.AddRange(getCandidateProjects());
                } else {
                  SciProject sciRestrictionProject = SciHelperAccess.SciHelper.FindSciProject(element);
                  if (sciRestrictionProject != null) projects.Add(sciRestrictionProject);
                }
              }
            }

            // List.Find is used only to stop at the first project that yields a descriptor. The
            // result comes back through the captured node variable, and Find's own return value is
            // ignored.
            projects.Find(delegate(SciProject proj) {
              node = FindSciElementNode(proj, fqn);
              return node != null;
            });
            
            return node;
        }
        
        /// <summary>
        /// Returns null unless both elements exist and the container's UIN maps to a model entity.
        /// The "Project" and "Package" types win over any subdomain. Otherwise the subdomain picks
        /// a link descriptor: "l_conn", "l_ast", "l_gnt" or "l_impl". Any other subdomain gives a
        /// plain node descriptor named after the element's metaclass.
        /// </summary>
        private UniqueNameDescriptor FindSciElementNode(SciElement pathElement, SciElement element, string subDomain) {
            UniqueNameDescriptor unDesc = null;
            if (pathElement != null && element != null) {
                string uin = SciHelperAccess.SciHelper.getUin(element);
                Entity node = (Entity)ModelAccess.getInstance().findElement(uin);
                if (node != null) {
                    String type = GetSciElementType(pathElement);
                    if (type == "Project") {
                        unDesc = SciUinDescriptorAdapter.CreateProjectUNDescriptor(pathElement.Project);
                    } else if (type == "Package") {
                        unDesc = SciUinDescriptorAdapter.CreateNamespaceUNDescriptor((SciNamespace)pathElement, uin);
                    } else if (subDomain == "l_conn") {
                        // For "l_conn" a descriptor is built only when pathElement is an
                        // association class, using that class's own UIN; otherwise the result
                        // stays null.
                        if (SciUtils.IsAssociationClass(pathElement)) {
                            uin = SciHelperAccess.SciHelper.getUin(pathElement);
                            unDesc = SciUinDescriptorAdapter.CreateLinkUNDescriptor("AssociationClassConnectorAspect", pathElement.Name, pathElement, pathElement, uin);
                        }
                    } else if (subDomain == "l_ast" && pathElement is SciMember) {
                        // Both association ends must resolve, and the second must map back to a
                        // SCI element, which becomes the link destination.
                        Entity entity1 = null;
                        Entity entity2 = null;
                        SciUtils.resolveAssociationLink((SciMember)pathElement, ref entity1, ref entity2);
                        if (entity1 != null && entity2 != null) {
                            SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(entity2);
                            if (sciElement != null) {
                                String kind = "Association Link";
                                // Association ends use the association-class link aspect UIN of
                                // the container element instead of the container's plain UIN.
                                if (SciUtils.IsAssociationEnd(pathElement)) {
                                    kind = "AssociationEnd";
                                    SciElement sciElement1 = SciHelperAccess.SciHelper.FindSciElement(node);
                                    uin = ((SciHelperEx)SciHelperAccess.SciHelper).getAssociationClassLinkAspectUin(sciElement1);
                                }
                                unDesc = SciUinDescriptorAdapter.CreateLinkUNDescriptor(kind, null, pathElement, sciElement, uin);
                            }
                        }
                    } else if (subDomain == "l_gnt") {
                        unDesc = SciUinDescriptorAdapter.CreateLinkUNDescriptor("Generalization Link", pathElement, uin);
                    } else if (subDomain == "l_impl") {
                        unDesc = SciUinDescriptorAdapter.CreateLinkUNDescriptor("Implementation Link", pathElement, uin);
                    } else {
                        unDesc = SciUinDescriptorAdapter.CreateNodeUNDescriptor(type, pathElement.Name, pathElement, uin);
                    }
                }
            }
            return unDesc;
        }

        /// <summary>
        /// Unlike FindElement, this overload takes the subdomain from the found element itself
        /// rather than from a UIN.
        /// </summary>
        private UniqueNameDescriptor FindSciElementNode(SciProject startProject, string path) {
            UniqueNameDescriptor unDesc = null;
            if (startProject != null) {
                SciElement pathElement = null;
                SciElement element = null;
                if (FindSciElementByPath(startProject, path, ref pathElement, ref element)) {
                    unDesc = FindSciElementNode(pathElement, element, UniqueNameUtil.getNodeSubdomain(pathElement));
                }
            }
            return unDesc;
        }

        protected override void bindModelElement(Entity entity) {
            // Links and nodes are bound to the model through different helpers.
            if (LinkHelper.IsLink(entity))
            {
                SciUtils.BindLinkWithModel(entity);
                return;
            }
            SciUtils.BindNodeWithModel(entity);
        }
       
        /// <summary>
        /// Accepts three path shapes. An empty path gives the project's root namespace for both
        /// outputs. "Cls:Base" gives element = class Cls and pathElement = its inheritance whose
        /// referenced element has qualified name Base. Any other path is looked up as a class, then
        /// a member, then a namespace, with element set to the container. Returns true only when
        /// both outputs are non-null.
        /// </summary>
        private bool FindSciElementByPath(SciProject prj, String path, ref SciElement pathElement, ref SciElement element) {
            if (path.Length == 0) {
                pathElement = prj.RootNamespace;
                element = prj.RootNamespace;
            } else if (path.IndexOf(":") > 0) {
                string[] nsPath = path.Split(":".ToCharArray());
                element = prj.FindClass(nsPath[0]);
                if (element != null && element is SciClass) {
                    IEnumerator infer = ((SciClass)element).Inheritances.GetEnumerator();
                    while (infer.MoveNext()) {
                        SciInheritance inher = infer.Current as SciInheritance;
                        if (inher != null && inher.ReferencedElement != null && inher.ReferencedElement.QualifiedName == nsPath[1]) {
                            pathElement = inher;
                            break;
                        }
                    }
                }
            } else {
                pathElement = element = prj.FindClass(path);
                if (pathElement != null) {
                    // A nested class is contained by its outer class; a top-level class falls back
                    // to its namespace.
                    element = ((SciClass)pathElement).ContainingClass as SciElement;
                    if (element == null) {
                        element = ((SciClass)pathElement).ContainingNamespace;
                    }
                } else {
                    pathElement = element = prj.FindMember(path);
                    if (pathElement != null) {
                        element = ((SciMember)pathElement).ContainingClass;
                    } else {
                        pathElement = element = prj.FindNamespace(path);
                        if (pathElement != null) {
                            element = ((SciNamespace)pathElement).ParentNamespace();
                        }
                    }
                }
            }
            return ((pathElement != null) && (element != null));
        }
        
        /// <summary>
        /// The association-class test comes first because such an element would otherwise be named
        /// by its Kind alone. Inheritances are split by their Implementation flag, and every other
        /// element is named through the profile table.
        /// </summary>
        private String GetSciElementType(SciElement element) {
            if (SciUtils.IsAssociationClass(element)) {
                return "AssociationClass";
            }
            if (element.Kind == SciElementKind.Inheritance
                && !((SciInheritance)element).Implementation) {
                return "Generalization Link";
            } else if (element.Kind == SciElementKind.Inheritance
                && ((SciInheritance)element).Implementation) {
                return "Implementation Link";
            }
            // The table is chosen by the element's UML profile name; only "uml15" is registered in
            // the static constructor.
            Hashtable profile = profileMap[SciUtils.GetUmlProfile(element)] as Hashtable;
            return (string)profile[element.Kind];
        }
        
        private Entity createNode(Entity node, SciElement element) {
            Entity newNode = (Entity)node.getModel().createEntityTemplate();
            newNode.setObjectPropertyValue("SciElement", element);
            return newNode;
        }
        
        /// <summary>
        /// Maps a UML profile name to a Hashtable from SciElementKind to a metaclass name; it is
        /// filled once by the static constructor.
        /// </summary>
        private static Hashtable profileMap = new Hashtable();
        
        static FindSciElementPerformer() {
            Hashtable UML15 = new Hashtable();
            profileMap["uml15"] = UML15;

            // Several kinds collapse onto one name. Enum, Struct, Union and Datatype all read as
            // "Class"; Field, Variable and Property read as "Attribute"; Method, Constructor and
            // Destructor read as "Operation".
            UML15.Add(SciElementKind.Class, "Class");
            UML15.Add(SciElementKind.Interface, "Interface");
            UML15.Add(SciElementKind.Member, "Operation");
            UML15.Add(SciElementKind.Variable, "Attribute");
            UML15.Add(SciElementKind.Field, "Attribute");
            UML15.Add(SciElementKind.Method, "Operation");
            UML15.Add(SciElementKind.Constructor, "Operation");
            UML15.Add(SciElementKind.Namespace, "Package");
            UML15.Add(SciElementKind.Property, "Attribute");
            UML15.Add(SciElementKind.Enum, "Class");
            UML15.Add(SciElementKind.Struct, "Class");
            UML15.Add(SciElementKind.Member4Class, "Attribute");
            UML15.Add(SciElementKind.Datatype, "Class");
            UML15.Add(SciElementKind.Exception, "Class");
            UML15.Add(SciElementKind.Reference, "Class");
            UML15.Add(SciElementKind.Destructor, "Operation");
            UML15.Add(SciElementKind.Union, "Class");
        }
}
}
