namespace Elrevia.Vcl.Design.MenuTmpl
{
    /// <summary>
    /// The template manager the template file is read into, handed by reference to the unit's
    /// clean-up after a failed read (in no file; written from LoadMenuTemplateManagerFromDisk).
    /// </summary>
    internal struct TemplateManagerRef
    {
        public TMenuTemplateManager Manager;
    }
}
