/*
 * Lists contained objects and pastes an object before or after an anchor, with canPaste as a
 * pre-check.
 */
namespace com.tormera.openapi.sci
{
    public interface SciContainer {
        com.tormera.openapi.sci.@enum.SciObjectEnumeration objects();
        SciObject paste(SciObject @object, SciObject anchor, bool before);
        bool canPaste(SciObject @object, SciObject anchor, bool before);
    }
}
