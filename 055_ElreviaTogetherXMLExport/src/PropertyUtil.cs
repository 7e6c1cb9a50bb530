/*
 * Converts a named model value into Schema.Property objects for the XML output. getProperties
 * accepts a string, a string array or any other object through ToString, drops empty values, and
 * returns null rather than an empty array when nothing remains. toProperty builds each Property
 * and strips one leading "$" or "@" from the name. Only string arrays under the name "hyperlinks"
 * get an idref link, built from each entry's file, http or other URI form.
 */
namespace Elrevia.Together.XMLExport
{



    using System;
    using System.Collections;

    using Elrevia.Together.XMLExport.Schema;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Enums;

    using Property = Elrevia.Together.XMLExport.Schema.Property;



    public class PropertyUtil
    {



        #region ->. Fields and constants

        public static readonly string FILE_PROTOCOL_PREFIX = "file:";

        public static readonly string HTTP_PROTOCOL_PREFIX = "http://";

        #endregion



        public static Property[] getProperties (String displayName, object value)
        {
            if (value == null)
                return null;

            if (value is string)
            {
                if (((string)value).Length > 0)
                {
                    Property[] rtn = new Property[1];

                    rtn[0] = toProperty (displayName, (string) value, null);

                    return rtn;
                }
            }
            else if (value is string[])
            {
                bool isHyperlinks = false;
                if ("hyperlinks".Equals(displayName))
                    isHyperlinks = true;

                ArrayList properties = new ArrayList ();
                for (int i = 0; i <  ((string[])value).Length; i++)
                {
                    string v0 = ((string[]) value)[i];

                    // Empty entries are skipped instead of producing empty properties.
                    if (v0.Length == 0)
                        continue;

                    if (isHyperlinks)
                    {
                        if (v0.StartsWith (FILE_PROTOCOL_PREFIX))
                        {
                            string v1 = v0.Substring(FILE_PROTOCOL_PREFIX.Length);
                            properties.Add (toProperty (displayName, v1, "file:///" + v1));
                        }
                        else if (v0.StartsWith (HTTP_PROTOCOL_PREFIX))
                        {
                            string v1 = v0.Substring(HTTP_PROTOCOL_PREFIX.Length);
                            properties.Add (toProperty (displayName, v1, HTTP_PROTOCOL_PREFIX + v1));
                        }
                        else
                        {
                            // Entries that Uri cannot parse, such as relative paths, throw and are
                            // left out without notice.
                            try
                            {
                                Uri uri = new Uri (v0);
                                properties.Add (toProperty (displayName, v0, uri.AbsoluteUri));
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    else
                    {
                        properties.Add (toProperty (displayName, v0, null));
                    }
                }

                // An array whose entries were all skipped gives null, matching the single-value
                // cases.
                if (properties.Count == 0)
                    return null;
                else
                    return (Property[]) properties.ToArray (typeof (Schema.Property));
            }
            else
            {
                string value2 = value.ToString ();

                if (value2.Length > 0)
                {
                    Property[] rtn = new Property[1];

                    rtn[0] = toProperty (displayName, value2, null);

                    return rtn;
                }
            }

            return null;
        }

        private static Property toProperty (String displayName, String value, String idRef)
        {
            Property prop = new Property ();

            if (displayName != null)
            {
                if (displayName.StartsWith ("$") || displayName.StartsWith ("@"))
                    displayName = displayName.Substring (1);
            }

            Schema.BaseTypes.XSString nameRep = new Schema.BaseTypes.XSString (displayName);

            prop.setName (nameRep);
            prop.setValue (value);

            if (idRef != null)
                prop.setIdref (new Schema.BaseTypes.XSString (idRef));

            return prop;
        }
    }



}
