/*
 * Attribute that attaches an ordered list of string tokens to a field, readable by index and by
 * count; one field may carry several of these attributes.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Extension.Performers
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple=true)]
    public class RegistrationInfo : Attribute
    {
        readonly string[] m_tokens;
        /// <summary>
        /// Called with no arguments, params yields an empty array, so Count is 0.
        /// </summary>
        public RegistrationInfo(params String[] tokens)
        {
            m_tokens = tokens;
        }

        public String this[int index]
        {
            get { return m_tokens[index]; }
        }

        public int Count
        {
            get { return m_tokens.Length; }
        }
    }
}
