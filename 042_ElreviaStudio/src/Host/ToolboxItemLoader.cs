/*
 * Loads each named assembly into the current AppDomain and makes a toolbox item for every public,
 * non-abstract IComponent type not marked with ToolboxItemAttribute.None. Each item is tagged with
 * the name of the assembly it came from. While loading, AssemblyResolve and TypeResolve are routed
 * to TypeResolver.DefaultResolver. When AssemblyValidateHelper.doValidate is set, an AssemblyLoad
 * handler records every assembly that fails validation in InvalidAssemblies, and types from a
 * failed assembly are skipped. All handlers are removed in a finally block. As a
 * MarshalByRefObject, the loader can be driven through a proxy from another AppDomain.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Drawing.Design;

namespace Elrevia.Studio.Host {
    public class ToolboxItemLoader : MarshalByRefObject {
        private ToolboxItemData itemData;
        /// <summary>
        /// Re-entrancy guard: if the resolver itself triggers another assembly resolve, the nested
        /// call returns null at once instead of recursing.
        /// </summary>
        private bool internalResolve;

        public ToolboxItemLoader() {
            itemData = new ToolboxItemData();
        }

        /// <summary>
        ///  Gets the ToolboxItems.
        /// </summary>
        public ToolboxItemData ToolboxItems {
            get { return itemData; }
        }

        private bool IsTypeSelectable(Type t) {
            if (t.IsPublic && !t.IsAbstract && typeof(IComponent).IsAssignableFrom(t)) {
                // The attribute from TypeDescriptor is compared with ToolboxItemAttribute.None; a
                // type counts as selectable only when the two differ.
                ToolboxItemAttribute attrib = (ToolboxItemAttribute)TypeDescriptor.GetAttributes(t)[typeof(ToolboxItemAttribute)];
                if (!attrib.Equals(ToolboxItemAttribute.None)) {
                    return(true);
                }
            }
            return(false);
        }

        private Assembly OnResolveAssemblyName(Object sender, ResolveEventArgs args) {
            if (internalResolve) {
                return null;
            }
            try {
                // The flag is reset in the inner finally, so a resolver exception cannot leave the
                // guard stuck on; the outer catch then swallows the exception and returns null.
                internalResolve = true;
                try {
                    if (TypeResolver.DefaultResolver != null) {
                        Assembly asm = TypeResolver.DefaultResolver.ResolveAssembly(args.Name);
                        if (asm != null) {
                            return asm;
                        }
                    }
                } finally {
                    internalResolve = false;
                }
            } catch {
            }
            return null;
        }

        /// <summary>
        /// Unlike assembly resolution, this handler has no re-entrancy guard.
        /// </summary>
        private Assembly OnResolveTypeName(Object sender, ResolveEventArgs args) {
            if (TypeResolver.DefaultResolver != null) {
                return TypeResolver.DefaultResolver.ResolveType(args.Name);
            }
            return null;
        }

        private AssemblyValidator asmValidator;
        /// <summary>
        /// Reset to true before each requested load and cleared by OnAssemblyLoaded when any
        /// assembly loaded during that call fails validation, including referenced assemblies
        /// loaded along the way.
        /// </summary>
        private bool validated;
        /// <summary>
        /// Created on the first failure, so it stays null when nothing has failed; the list is kept
        /// across LoadItems calls.
        /// </summary>
        private ArrayList invalidAssemblies;

        public ArrayList InvalidAssemblies {
            get { return invalidAssemblies; }
        }

        private void OnAssemblyLoaded(Object sender, AssemblyLoadEventArgs args) {
            if (asmValidator != null) {
                if (!asmValidator.ValidateAssembly(args.LoadedAssembly)) {
                    if (invalidAssemblies == null) {
                        invalidAssemblies = new ArrayList();
                    }
                    // Records the name of whichever assembly was actually loaded, which may be a
                    // dependency rather than the one requested.
                    invalidAssemblies.Add(args.LoadedAssembly.GetName());
                    validated = false;
                }
            }
        }

        /// <summary>
        ///  Loads tool items from an AssemblyName array.
        /// </summary>
        public void LoadItems(AssemblyName[] assemblies, bool throwExceptions) {
            // Starts from an empty item list so that results from earlier calls do not mix in.
            itemData.Clear();
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(this.OnResolveAssemblyName);
            AppDomain.CurrentDomain.TypeResolve += new ResolveEventHandler(this.OnResolveTypeName);
            if (AssemblyValidateHelper.doValidate) {
                asmValidator = new AssemblyValidator();
                AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(this.OnAssemblyLoaded);
            }

            try {
                for (int i = 0; i < assemblies.Length; i++) {
                    try {
                        AssemblyName assemblyName = (AssemblyName)assemblies[i];
                        validated = true;
                        Assembly assembly = AppDomain.CurrentDomain.Load(assemblyName);
                        // Here invalidAssemblies is non-null, because OnAssemblyLoaded created it
                        // when it cleared the flag. The requested name is added unless an entry
                        // with the same FullName is already present. For example, if only a
                        // reference failed, the requested assembly is recorded too.
                        if (!validated) {
                            bool exists = false;
                            foreach (AssemblyName ai in invalidAssemblies) {
                                if (ai.FullName == assemblyName.FullName) {
                                    exists = true;
                                    break;
                                }
                            }
                            if (!exists) {
                                invalidAssemblies.Add(assemblyName);
                            }
                        } else if (invalidAssemblies != null) {
                            foreach (AssemblyName an in invalidAssemblies) {
                                if (an.FullName == assemblyName.FullName) {
                                    validated = false;
                                    break;
                                }
                            }
                        }

                        if (validated) { // we might get a different code if a reference assembly is not validated.
                            Type[] types = TypeResolver.GetAssemblyTypes(assembly);
                            foreach (Type type in types) {
                                try {
                                    if (IsTypeSelectable(type)) {
                                        // CreateItemFromType may return null, and such types are
                                        // skipped.
                                        ToolboxItem Item = ElreviaToolboxService.CreateItemFromType(type);
                                        if (Item != null) {
                                            // now that we have the Item, set the assembly name data into it.
                                            Item.AssemblyName = assemblyName;
                                            itemData.ToolboxItems.Add(Item);
                                        }
                                    }
                                } catch (Exception) {
                                    // A failure on one type either aborts the whole load or skips
                                    // only that type. The outer catch does the same for a failure
                                    // on a whole assembly.
                                    if (throwExceptions) {
                                        throw;
                                    }
                                }
                            }
                        }
                    } catch (Exception) {
                        if (throwExceptions) {
                            throw;
                        }
                    }
                }
            } finally {
                if (asmValidator != null) {
                    // Removing a newly created delegate works because delegates with the same
                    // target and method compare equal.
                    AppDomain.CurrentDomain.AssemblyLoad -= new AssemblyLoadEventHandler(this.OnAssemblyLoaded);
                }
                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(this.OnResolveAssemblyName);
                AppDomain.CurrentDomain.TypeResolve -= new ResolveEventHandler(this.OnResolveTypeName);
            }
        }
    }
} // namespace Elrevia.Studio.Host
