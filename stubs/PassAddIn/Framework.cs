// Stands in for the outside translation tool's add-in framework (Pass.AddIn.Framework): the base
// classes of an add-in and of the components it offers (a parser, a translation provider). The
// tool creates the add-in, hands it its tools in Initialize and asks it for its components.
using System;
using System.Collections.Generic;
using Pass.AddIn.Core;

namespace Pass.AddIn.Framework
{
    /// <summary>A component of an add-in; the framework hands it the tool's objects.</summary>
    public abstract class Component
    {
        public CPAIApplicationTools ApplicationTools { get; internal set; }
        public CPAIAddIn AddIn { get; internal set; }
    }

    public abstract class AddIn
    {
        private readonly Dictionary<Type, Component> _components = new Dictionary<Type, Component>();
        private CPAIApplicationTools _applicationTools;
        private CPAIAddIn _addIn;

        public virtual int Initialize(CPAIInit init, CPAIApplicationTools apptools, CPAIAddIn addin) { return AddInError.None; }
        public virtual int Exit() { return AddInError.None; }
        public virtual int AbortFunction(int cookie) { return AddInError.None; }
        public virtual int Setup() { return AddInError.None; }
        public virtual IntPtr GetIconHandle(string id, bool bLarge) { return IntPtr.Zero; }

        /// <summary>What the tool does on loading the add-in: keep its objects, then Initialize.</summary>
        internal int Start(CPAIInit init, CPAIApplicationTools apptools, CPAIAddIn addin)
        {
            _applicationTools = apptools;
            _addIn = addin;
            return Initialize(init, apptools, addin);
        }

        /// <summary>
        /// The add-in's component of that kind: the class of its assembly that derives from it,
        /// made once. Null when the add-in has none.
        /// </summary>
        public T RequestComponent<T>() where T : Component
        {
            Component component;
            if (!_components.TryGetValue(typeof(T), out component))
            {
                foreach (Type type in GetType().Assembly.GetTypes())
                    if (!type.IsAbstract && typeof(T).IsAssignableFrom(type))
                    {
                        component = (Component)Activator.CreateInstance(type, true);
                        component.ApplicationTools = _applicationTools;
                        component.AddIn = _addIn;
                        break;
                    }
                _components[typeof(T)] = component;
            }
            return (T)component;
        }
    }

    /// <summary>A file parser: the tool tests a file, has it build and parse the file's resources.</summary>
    public abstract class Parser : Component
    {
        public virtual int GetCustomParserData(ref CPAICustomParserData parserData) { return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED; }
        public virtual int EditCustomFileOptions(CPAIFileOptions[] fileOptions, int select) { return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED; }
        public virtual long ParseFile(string filename, enmParsingTypes action, CPAICustomFile customFile) { return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED; }
        public virtual int GetTargetPathRule(int index, ref string name, ref string desc, ref string path) { return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED; }
        public virtual int QueryTargetPath(string par, string projectpath, string srcpath, int langid, ref string result) { return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED; }
    }

    /// <summary>
    /// A translation provider: the tool asks it for translations of a string, either at once
    /// (SyncTranslate, into a CPAITranslations) or in the background (Translate; results come
    /// back through CPAIApplicationTools.SendTranslation under the cookie).
    /// </summary>
    public abstract class Translations : Component
    {
        public virtual int Translate(string source, int cookie, int minmatch, int maxcount, int lcid1, int lcid2) { return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED; }
        public virtual int SyncTranslate(string source, CPAITranslations translations, int lcid1, int lcid2) { return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED; }
    }
}
