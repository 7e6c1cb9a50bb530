/*
 * Adds the getter-style tag-list and container interfaces to ClsTagListLib by forwarding each
 * method to the explicit member with the same meaning, through AsSciTagList or AsSciContainer.
 * Enumerations are wrapped in adapters, and objects are cast between the two interface families.
 * The results therefore match the other half of the class: null, empty, false or no effect.
 */
using Elrevia.SCI;
using System.Runtime.CompilerServices;


namespace Elrevia.SCI.VS.LIB
{
    public partial class ClsTagListLib : SciTagList, com.tormera.openapi.sci.SciTagList
    {
        #region SciTagList Members

        com.tormera.openapi.sci.@enum.SciTagEnumeration com.tormera.openapi.sci.SciTagList.tags()
        {

            // Tags yields the empty stub enumerable, so the adapter enumerates no tags.
            return new SciTagEnumerationAdapter(
                AsSciTagList().Tags());
        }

        com.tormera.openapi.sci.@enum.SciTagEnumeration com.tormera.openapi.sci.SciTagList.tags(string name)
        {
            return new SciTagEnumerationAdapter(
                AsSciTagList().Tags(name));
        }

        com.tormera.openapi.sci.SciTag com.tormera.openapi.sci.SciTagList.getTag(string name)
        {
            // GetTag returns null, and casting null yields null, so no exception arises here.
            return (com.tormera.openapi.sci.SciTag)AsSciTagList().GetTag(name);
        }

        string com.tormera.openapi.sci.SciTagList.getTagValue(string name)
        {
            return AsSciTagList().GetTagValue(name);
        }

        void com.tormera.openapi.sci.SciTagList.setTagValue(string name, string value)
        {
            AsSciTagList().SetTagValue(name, value);
        }

        bool com.tormera.openapi.sci.SciTagList.canSetTagValue(string name, string value)
        {
            return AsSciTagList().CanSetTagValue(name, value);

        }

        string com.tormera.openapi.sci.SciTagList.getText()
        {
            // The explicit Text property returns null, so getText does too.
            return AsSciTagList().Text;
        }



        #endregion
    }


    public partial class ClsTagListLib : SciContainer, com.tormera.openapi.sci.SciContainer
    {
        #region SciContainer Members

        com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
        {
            // Casting a non-null argument that does not implement the other SciObject interface
            // throws InvalidCastException before Paste is called.
            return (com.tormera.openapi.sci.SciObject)AsSciContainer().Paste((SciObject)obj, (SciObject)anchor, before);
        }

        bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
        {
            return AsSciContainer().CanPaste((SciObject)obj, (SciObject)anchor, before);
        }

        com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
        {
            return new SciObjectEnumerationAdapter(AsSciContainer().Objects);
        }

        #endregion
    }
}
