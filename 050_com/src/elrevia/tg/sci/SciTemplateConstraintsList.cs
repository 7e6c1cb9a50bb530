/*
 * Declares a constraints list that enumerates its constraints and exposes editable text with a
 * canSetText query.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciTemplateConstraintsList {
        com.elrevia.tg.sci.enums.SciTemplateConstraintEnumeration getConstraints();
        string getText();
        void setText(string value);
        bool canSetText(string value);
    }
}
