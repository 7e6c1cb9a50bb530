/*
 * Keeps an action's parameters in a hashtable keyed by name and derives typed views from them: use
 * area, diagram, template and subjects. New values go in only through SetParameter, and only while
 * the context is modifiable. CloneContext copies the table, so a frozen copy can be handed out
 * while the original stays open. Subject reads "$subject" first, but GetSubjects, SubjectCount and
 * the registration class list read "$subjects" first.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Actions.Context
{
    /// <summary>
    /// The parameters an action is asked about or applied with, by name: "$usearea", "$subject" or
    /// "$subjects", "$diagram", "$diagramRegistrationClass", "$template" and any other a caller
    /// adds. An unmodifiable clone refuses new parameters.
    /// </summary>
    internal class ActionContext : IActionContext
    {
        /// <summary>
        /// A Hashtable returns null for a missing key, so every getter below gives null or a
        /// default instead of throwing.
        /// </summary>
        private Hashtable parameters = new Hashtable();
        /// <summary>
        /// Only CloneContext sets this to false, and only on a new instance.
        /// </summary>
        private bool modifiable = true;

        internal void SetParameter(string key, object value)
        {
            if (!modifiable)
                throw new InvalidOperationException("The action context can't be modified.");
            // Assigning through the indexer overwrites an existing key, so setting a parameter
            // twice keeps the last value.
            parameters[key] = value;
        }

        internal ActionContext CloneContext(bool modifiable)
        {
            ActionContext clone = new ActionContext();
            // Hashtable.Clone is shallow: the clone gets its own key table, but values such as a
            // subject collection are shared with the original.
            clone.parameters = (Hashtable)parameters.Clone();
            clone.modifiable = modifiable;
            return clone;
        }

        public object GetParameter(string key)
        {
            return parameters[key];
        }

        public bool HasParameter(string key)
        {
            return parameters.ContainsKey(key);
        }

        public ActionUseArea UseArea
        {
            // A missing or wrongly typed "$usearea" gives ActionUseArea.Undefined; the is test
            // guards the unboxing cast.
            get { return parameters["$usearea"] is ActionUseArea ? (ActionUseArea)parameters["$usearea"] : ActionUseArea.Undefined; }
        }

        public string DiagramRegistrationClass
        {
            get { return parameters["$diagramRegistrationClass"] as string; }
        }

        /// <summary>
        /// The registration class of the subject, or null without one.
        /// </summary>
        public string SubjectRegistrationClass
        {
            get
            {
                Element subject = Subject;
                return subject == null ? null : subject.getMetaInfo().TheRegistrationClass;
            }
        }

        public ReferenceCollection Diagram
        {
            get { return parameters["$diagram"] as ReferenceCollection; }
        }

        /// <summary>
        /// The one subject given, else the first of the subjects.
        /// </summary>
        public Element Subject
        {
            get
            {
                // A "$subject" value that isn't an Element counts as absent, and the first of
                // GetSubjects is used instead; with neither key set the result is null.
                Element subject = parameters["$subject"] as Element;
                if (subject == null)
                {
                    IElementEnumerator subjects = GetSubjects();
                    if (subjects.MoveNext())
                        subject = subjects.CurrentElement;
                }
                return subject;
            }
        }

        public IElementEnumerator GetSubjects()
        {
            IElementCollection subjects = parameters["$subjects"] as IElementCollection;
            // Here "$subjects" is checked first, the reverse of Subject's order.
            if (subjects != null)
                return subjects.ElementEnumerator;
            Element subject = parameters["$subject"] as Element;
            // A single subject is wrapped in a one-item collection, and no subject in an empty
            // one, so callers always get an enumerator and never null.
            return new ElementCollection(subject == null ? new ArrayList() : new ArrayList(new object[] { subject })).ElementEnumerator;
        }

        public StringEnumerator GetSubjectsRegistationClasses()
        {
            StringCollection classes = new StringCollection();
            IElementEnumerator subjects = GetSubjects();
            while (subjects.MoveNext())
            {
                // A linear Contains skips duplicates, so three subjects of two classes give two
                // strings, in order of first appearance.
                string registrationClass = subjects.CurrentElement.getMetaInfo().TheRegistrationClass;
                if (!classes.Contains(registrationClass))
                    classes.Add(registrationClass);
            }
            return classes.GetEnumerator();
        }

        public Entity Template
        {
            get { return parameters["$template"] as Entity; }
        }

        public int SubjectCount
        {
            get
            {
                int count = 0;
                IElementEnumerator subjects = GetSubjects();
                // Counts by walking a fresh enumerator on each call: only "$subject" set gives 1,
                // and neither key set gives 0.
                while (subjects.MoveNext())
                    count++;
                return count;
            }
        }
    }
}
