// Stands in for the COM interop library of the requirements server that the tracing add-in (062)
// talks to. The server is not here: logging in always refuses. What the add-in reads from a
// session and its requirements are the interfaces it calls; the two local helpers (requirement
// ids and the HTML-to-text converter) do their work.
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Starbase.CaliberRM.Interop
{
    public interface CaliberServer
    {
        string Host { get; set; }
        Session login(string user, string password);
    }

    public class CaliberServerClass : CaliberServer
    {
        public string Host { get; set; }

        /// <summary>There is no requirements server to connect to.</summary>
        public Session login(string user, string password)
        {
            throw new COMException("Cannot connect to the requirements server " + Host + ": no server is available.");
        }
    }

    public interface Session
    {
        CaliberServer CaliberServer { get; }
        User CurrentUser { get; }
        object get(CaliberObjectID id);
        CaliberObjectManager getManager(string className);
    }

    public interface CaliberObjectID { }

    public interface CaliberObjectManager
    {
        ObjectCache Cache { get; }
    }

    public interface ObjectCache
    {
        void clear();
    }

    public interface User
    {
        string Name { get; }
    }

    public interface IRequirement
    {
        string Name { get; }
        int IDNumber { get; }
        RequirementID RequirementID { get; }
        Version Version { get; }
        IProject Project { get; }
        IRequirementType RequirementType { get; }
        IBaseline Baseline { get; }
        Description Description { get; }
        User Owner { get; }
        UDAListValue Status { get; }
        UDAListValue Priority { get; }
    }

    public interface Requirement : IRequirement { }

    public interface RequirementID : CaliberObjectID
    {
        int IDNumber { get; }
        int MajorVersionNumber { get; }
        int MinorVersionNumber { get; }
        int BaselineIDNumber { get; }
    }

    public class RequirementIDFactoryClass
    {
        public RequirementID Create1(int idNumber, int majorVersion, int minorVersion, int baselineIDNumber)
        {
            return new RequirementIDClass(idNumber, majorVersion, minorVersion, baselineIDNumber);
        }

        private class RequirementIDClass : RequirementID
        {
            public RequirementIDClass(int idNumber, int major, int minor, int baseline)
            {
                IDNumber = idNumber;
                MajorVersionNumber = major;
                MinorVersionNumber = minor;
                BaselineIDNumber = baseline;
            }

            public int IDNumber { get; }
            public int MajorVersionNumber { get; }
            public int MinorVersionNumber { get; }
            public int BaselineIDNumber { get; }
        }
    }

    public interface Version
    {
        string toString();
    }

    public interface Description
    {
        string Text { get; }
    }

    public interface UDAListValue
    {
        object SelectedValue { get; }
    }

    public interface ProjectID
    {
        int IDNumber { get; }
    }

    public interface IProject
    {
        string Name { get; }
        ProjectID ProjectID { get; }
    }

    public interface IRequirementType
    {
        string Name { get; }
        string Tag { get; }
        Version Version { get; }
    }

    public interface IBaseline
    {
        string Name { get; }
        RequirementTree RequirementTree { get; }
    }

    public interface RequirementTree
    {
        object Root { get; }
    }

    public interface ITreeNode
    {
        object findRequirementNode(int idNumber);
    }

    public interface RequirementTreeNode : ITreeNode
    {
        CaliberObjectID AssociatedObjectID { get; }
    }

    public interface HTMLHelper
    {
        string htmlToPlainText(string html);
    }

    public interface HTMLHelperFactory
    {
        HTMLHelper Create();
    }

    public class HTMLHelperFactoryClass : HTMLHelperFactory, HTMLHelper
    {
        public HTMLHelper Create()
        {
            return this;
        }

        /// <summary>Line breaks and paragraphs become new lines, other tags go, entities are decoded.</summary>
        public string htmlToPlainText(string html)
        {
            string text = Regex.Replace(html, @"<\s*(br|/p|/div|/li)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            return WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", "")).Trim();
        }
    }
}
