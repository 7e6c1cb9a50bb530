// Stands in for the outside translation tool's add-in framework (Pass.AddIn.Core): the objects the
// tool hands its add-ins (init data, application tools, add-in data, translations, the custom file
// a parser fills with resources and tokens) and the codes they exchange. Only what 021 and 022
// call; the host side (PassLib.AddInHost) reads back what the add-ins put in.
using System;
using System.Collections.Generic;

namespace Pass.AddIn.Core
{
    public enum AddinType { Translation, AT_PARSER }

    public enum enmPAIStyle { Transient }

    public enum ATProperties { Proxy, ProxyUsername, ProxyPassword, AT_CUST1 }

    public enum ATLogType { Error, Detail, INFO, ERROR = Error }

    public static class AddInError
    {
        public const int None = 0;
    }

    public enum AddInErrorCodes
    {
        PAI_S_OK = 0,
        PAI_S_NOT_PROCESSED = 1,
        PAI_E_USER_ABORT = unchecked((int)0x80040001)
    }

    public enum enmParsingTypes { PT_TEST, PT_BUILDCF, PT_PREVIEWCF, PT_PARSECF, PT_WRITEBACK }

    public enum enmTokenProperties { TK_ID = 1, TK_SOURCE, TK_COMMENT, TK_IS_SEGMENT, TK_ISSEGMENTED, TK_MAXLENGTH, TK_MAXLINES }

    public enum enmResourceProperties { RS_ICON_ID = 1, RS_SORT_INDEX }

    public enum PropSelectionType { PST_WITH_WORD_SEG, PST_WITHOUT_WORD_SEG }

    public enum CustFileProperty { CPF_PATH }

    /// <summary>What an add-in tells the tool about itself in Initialize.</summary>
    public class CPAIInit
    {
        public string Ident { get; set; }
        public string Name { get; set; }
        public string InfoText { get; set; }
        public AddinType Type { get; set; }
        public enmPAIStyle Style { get; set; }
        public bool IsRegistration { get; set; }
    }

    /// <summary>The tool's services: its properties (settings), its log and its translation list.</summary>
    public class CPAIApplicationTools
    {
        private readonly Dictionary<ATProperties, object> _properties = new Dictionary<ATProperties, object>();

        public readonly List<string> Log = new List<string>();
        public readonly List<CPAITranslations.Translation> Translations = new List<CPAITranslations.Translation>();

        public object GetProperty(ATProperties property)
        {
            object value;
            return _properties.TryGetValue(property, out value) ? value : null;
        }

        public void SetProperty(ATProperties property, object value)
        {
            _properties[property] = value;
        }

        public void WriteLog(string text, ATLogType type)
        {
            lock (Log)
                Log.Add(type + ": " + text);
            Console.WriteLine("log {0}: {1}", type, text);
        }

        /// <summary>A translation found for an earlier asynchronous request (cookie).</summary>
        public void SendTranslation(CPAIAddIn addin, int cookie, string translation, string source, int match, string origin)
        {
            lock (Translations)
                Translations.Add(new CPAITranslations.Translation(translation, source, match, origin));
        }
    }

    /// <summary>An add-in's own data as the tool keeps it: its data folder.</summary>
    public class CPAIAddIn
    {
        private readonly string _dataFolder;

        public CPAIAddIn(string dataFolder)
        {
            _dataFolder = dataFolder;
        }

        public string GetDataFolder()
        {
            return _dataFolder;
        }
    }

    /// <summary>The translations collected for one string asked synchronously.</summary>
    public class CPAITranslations
    {
        public class Translation
        {
            public Translation(string text, string source, int match, string origin)
            {
                Text = text;
                Source = source;
                Match = match;
                Origin = origin;
            }

            public string Text { get; private set; }
            public string Source { get; private set; }
            public int Match { get; private set; }
            public string Origin { get; private set; }
        }

        public readonly List<Translation> Items = new List<Translation>();

        public void AddTranslation(string translation, string source, int match, string origin)
        {
            Items.Add(new Translation(translation, source, match, origin));
        }

        /// <summary>Whether the add-in should go on asking (the user has not cancelled).</summary>
        public bool Continue()
        {
            return true;
        }
    }

    public class CPAICustomParserData
    {
        public string FileExt { get; set; }
        public string FileDesc { get; set; }
        public int Flags { get; set; }
    }

    /// <summary>A file's options as the parser's options dialog sets them (one set a sheet).</summary>
    public class CPAIFileOptions
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public object GetProperty(string name)
        {
            object value;
            return _properties.TryGetValue(name, out value) ? value : null;
        }

        public void SetProperty(string name, object value)
        {
            _properties[name] = value;
        }
    }

    /// <summary>A token (one translatable string) and its properties.</summary>
    public class CPAIToken
    {
        public readonly Dictionary<object, object> Properties = new Dictionary<object, object>();

        public void SetProperty(enmTokenProperties property, object value) { Properties[(int)property] = value; }
        public void SetProperty(int property, object value) { Properties[property] = value; }
        public void SetProperty(string property, object value) { Properties[property] = value; }

        public object GetProperty(enmTokenProperties property, PropSelectionType selection) { return Get((int)property); }
        public object GetProperty(string property, PropSelectionType selection) { return Get(property); }

        private object Get(object key)
        {
            object value;
            return Properties.TryGetValue(key, out value) ? value : null;
        }
    }

    /// <summary>A resource (group of tokens) of a custom file.</summary>
    public class CPAIResource
    {
        private CPAIToken _pending;

        public CPAIResource(string type, string name)
        {
            Type = type;
            Name = name;
        }

        public string Type { get; private set; }
        public string Name { get; private set; }
        public readonly Dictionary<enmResourceProperties, object> Properties = new Dictionary<enmResourceProperties, object>();
        public readonly List<CPAIToken> Tokens = new List<CPAIToken>();

        public void SetProperty(enmResourceProperties property, object value)
        {
            Properties[property] = value;
        }

        /// <summary>The token the parser fills next; HandleToken hands it to the tool.</summary>
        public CPAIToken GetToken(int index, bool create)
        {
            if (_pending == null && create)
                _pending = new CPAIToken();
            return _pending;
        }

        public void HandleToken()
        {
            if (_pending != null)
                Tokens.Add(_pending);
            _pending = null;
        }
    }

    /// <summary>The file a parser reads: its options and path, and the resources the parser makes.</summary>
    public class CPAICustomFile
    {
        private readonly CPAIFileOptions _options;
        private readonly string _targetPath;

        public CPAICustomFile(CPAIFileOptions options, string targetPath)
        {
            _options = options;
            _targetPath = targetPath;
        }

        public readonly List<CPAIResource> Resources = new List<CPAIResource>();
        public readonly List<string> Messages = new List<string>();
        public int TargetPathRule { get; private set; }

        public void SuggestTargetPathRule(int rule)
        {
            TargetPathRule = rule;
        }

        /// <summary>The resource of that type and name, made on first use.</summary>
        public CPAIResource HandleResource(string type, string name, int id, int level)
        {
            foreach (CPAIResource resource in Resources)
                if (resource.Type == type && resource.Name == name)
                    return resource;
            var created = new CPAIResource(type, name);
            Resources.Add(created);
            return created;
        }

        public object GetProperty(string name, PropSelectionType selection)
        {
            return _options.GetProperty(name);
        }

        public object GetProperty(CustFileProperty property, PropSelectionType selection)
        {
            return _targetPath;
        }

        public void Log(ATLogType type, string text)
        {
            Messages.Add(type + ": " + text);
        }
    }
}
