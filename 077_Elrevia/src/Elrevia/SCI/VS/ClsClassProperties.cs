/*
 * Exposes a class-like type's modifiers as boolean flags over the Visual Studio code model. Reads
 * take access levels straight from the EnvDTE CodeType and ask a per-language type resolver from
 * LanguageFactory about flags such as Sealed and Static. Writes go through the same resolver,
 * relocate the element for VB only, and then report the change to the element site through
 * FixElementChange. Readable, Writable and CanSet decide which flags callers may touch, and CanSet
 * uses SciPropertyRules to refuse a flag that conflicts with one already set.
 */
namespace Elrevia.SCI.VS {
    /// <summary>
    /// Abstracts the Type's SciProperties
    /// </summary>
    public class ClsClassProperties : SciProperties {
        /// <summary>
        /// The wrapped type; every read and write goes through its CodeType() and its element's
        /// language.
        /// </summary>
        private Elrevia.SCI.VS.ClsClass clsClass;

        public ClsClassProperties(Elrevia.SCI.VS.ClsClass c) {
            this.clsClass = c;
        }

        /// <summary>
        /// Changes the state of the given Property.
        /// If the new value is equal to the previous one, there is no action.
        /// </summary>
        public bool this[Elrevia.SCI.SciProperty property] {
            // Each access flag is compared against the single Access value, so at most one of
            // Private, Protected, Internal, Friend and Public reads true; for example
            // vsCMAccessProjectOrProtected gives Friend true and Internal false. Properties not
            // listed, Security among them, read false.
            get {
                Elrevia.SCI.SciProperty current = property;
                switch (current) {
                    case Elrevia.SCI.SciProperty.Sealed:
                        // A new type resolver is created for the element's language on each read
                        // and asked whether the code type has the flag.
                        return LanguageFactory.CreateTypeResolver(((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language).HasProperty(this.clsClass.CodeType(), Elrevia.SCI.SciProperty.Sealed);
                    case Elrevia.SCI.SciProperty.Private:
                        return this.clsClass.CodeType().Access == EnvDTE.vsCMAccess.vsCMAccessPrivate;
                    case Elrevia.SCI.SciProperty.Protected:
                        return this.clsClass.CodeType().Access == EnvDTE.vsCMAccess.vsCMAccessProtected;
                    case Elrevia.SCI.SciProperty.Internal:
                        return this.clsClass.CodeType().Access == EnvDTE.vsCMAccess.vsCMAccessProject;
                    case Elrevia.SCI.SciProperty.Friend:
                        return this.clsClass.CodeType().Access == EnvDTE.vsCMAccess.vsCMAccessProjectOrProtected;
                    case Elrevia.SCI.SciProperty.Public:
                        return this.clsClass.CodeType().Access == EnvDTE.vsCMAccess.vsCMAccessPublic;
                    case Elrevia.SCI.SciProperty.Abstract:
                        // The is test runs before the cast, so a code type that is not a CodeClass
                        // reads false instead of throwing.
                        return this.clsClass.CodeType() is EnvDTE.CodeClass && ((EnvDTE.CodeClass) this.clsClass.CodeType()).IsAbstract;
                    case Elrevia.SCI.SciProperty.Static:
                        return LanguageFactory.CreateTypeResolver(((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language).HasProperty(this.clsClass.CodeType(), Elrevia.SCI.SciProperty.Static);
                    case Elrevia.SCI.SciProperty.SubFunctional:
                        // For VB only modules can answer true; any other VB kind reads false
                        // without its text being examined.
                        if (this.clsClass.Kind != Elrevia.SCI.SciElementKind.Module && ((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language.Equals("vbnet"))
                            return false;
                        // Otherwise the element text is searched for sub or Sub with whitespace on
                        // both sides: "Public Sub Main()" matches, while "Public Subject" does
                        // not.
                        return System.Text.RegularExpressions.Regex.Match(((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().GetText(), ".*\\s(s|S)ub\\s.*").Success;
                    case Elrevia.SCI.SciProperty.SciPropertyHasExplicitConstructor:
                        return LanguageFactory.CreateTypeResolver(((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language).HasProperty(this.clsClass.CodeType(), Elrevia.SCI.SciProperty.SciPropertyHasExplicitConstructor);
                    default:
                        return false;
                }
            }
            set {
                // The current state is read first, so writing the value it already has makes no
                // code edit and sends no site notification.
                if(this[property] == value)
                    return;
                // The locator is built from the class before the code is edited, and it is used
                // only after the edit and only for VB.
                ClsElement.ElementLocator locator = new ClsElement.ElementLocator(this.clsClass);

                Elrevia.SCI.SciProperty current;
                if (value) {
                    current = property;
                    switch (current) {
                        case Elrevia.SCI.SciProperty.Sealed:
                            if (!this[Elrevia.SCI.SciProperty.Sealed])
                                LanguageFactory.CreateTypeResolver(((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language).SetProperty(this.clsClass.CodeType(), Elrevia.SCI.SciProperty.Sealed);
                            break;
                        case Elrevia.SCI.SciProperty.Private:
                        case Elrevia.SCI.SciProperty.Protected:
                        case Elrevia.SCI.SciProperty.Internal:
                        case Elrevia.SCI.SciProperty.Friend:
                        case Elrevia.SCI.SciProperty.Public:
                        // Security is applied through SetAccessModifier like the access levels;
                        // because the getter reads it as false, setting it to true always reaches
                        // this call.
                        case Elrevia.SCI.SciProperty.Security:
                            LanguageFactory.CreateTypeResolver(((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language).SetAccessModifier(this.clsClass.CodeType(), property);
                            break;
                        case Elrevia.SCI.SciProperty.Abstract:
                            LanguageFactory.CreateTypeResolver(((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language).SetProperty(this.clsClass.CodeType(), Elrevia.SCI.SciProperty.Abstract);
                            break;
                        case Elrevia.SCI.SciProperty.Static:
                            if (!this[Elrevia.SCI.SciProperty.Static])
                                LanguageFactory.CreateTypeResolver(((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language).SetProperty(this.clsClass.CodeType(), Elrevia.SCI.SciProperty.Static);
                            break;
                        default:
                            // Properties with no set action return here, before relocation and
                            // FixElementChange, so no change is reported for them.
                            return;
                    }
                }
                else {
                    current = property;
                    switch (current) {
                        case Elrevia.SCI.SciProperty.Sealed:
                            if (this[Elrevia.SCI.SciProperty.Sealed])
                                LanguageFactory.CreateTypeResolver(((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language).ClearProperty(this.clsClass.CodeType(), Elrevia.SCI.SciProperty.Sealed);
                            break;
                        case Elrevia.SCI.SciProperty.Private:
                        case Elrevia.SCI.SciProperty.Protected:
                        case Elrevia.SCI.SciProperty.Internal:
                        case Elrevia.SCI.SciProperty.Friend:
                        case Elrevia.SCI.SciProperty.Public:
                          // Clearing the access level the type currently has replaces it with
                          // Security; for example, clearing Public on a public class calls
                          // SetAccessModifier with Security.
                          if (this[property])
                            LanguageFactory.CreateTypeResolver(((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language).SetAccessModifier(this.clsClass.CodeType(), Elrevia.SCI.SciProperty.Security);
                            break;
                        case Elrevia.SCI.SciProperty.Abstract:
                            if (this[Elrevia.SCI.SciProperty.Abstract])
                                LanguageFactory.CreateTypeResolver(((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language).ClearProperty(this.clsClass.CodeType(), Elrevia.SCI.SciProperty.Abstract);
                            break;
                        case Elrevia.SCI.SciProperty.Static:
                            if (this[Elrevia.SCI.SciProperty.Static])
                                LanguageFactory.CreateTypeResolver(((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language).ClearProperty(this.clsClass.CodeType(), Elrevia.SCI.SciProperty.Static);
                            break;
                        default:
                            // As in the true branch, a property with no clear action leaves the
                            // setter without notifying the site.
                            return;
                    }
                }

                // After a handled edit, VB elements are relocated, and the site is told of the
                // change for every language.
                if (((Elrevia.SCI.VS.ClsObject) this.clsClass).AsObject().Language.Equals("vbnet"))
                    locator.Relocate();
                
                ((ClsObject) this.clsClass).GetElementSite().FixElementChange(this.clsClass);
            }
        }

        /// <summary>
        /// Fails if the property is unwriteable, if the value is false and the property is Security (not removable),
        /// or if the new value conflicts with a property that is already set.
        /// Special for Abstract: it can't be cleared while a member is abstract.
        /// Private, Protected and Friend can't be set on a type whose parent is a namespace.
        /// </summary>
        bool Elrevia.SCI.SciProperties.CanSet(Elrevia.SCI.SciProperty property, bool value) {
            // Writable is checked first, so a type outside the project's source, or a property
            // with no write support, is refused whatever the value.
            if (!this.Writable(property))
                return false;

            // Security can be set but never cleared.
            if (!value && property == Elrevia.SCI.SciProperty.Security)
                return false;

            // Only turning a property on is checked for conflicts; turning one off never
            // conflicts.
            if (value && !SciPropertyRules.IsCompatible(property, this))
                return false;

            if (Elrevia.SCI.SciProperty.Abstract == property && !value) {
                // Each member is asked Readable before its Abstract value is read, so members that
                // do not expose the flag are skipped; a single abstract member is enough to
                // refuse.
                foreach (Elrevia.SCI.SciElement scielem in ((Elrevia.SCI.SciClass) this.clsClass).Members) {
                        if (scielem.SciProperties.Readable(Elrevia.SCI.SciProperty.Abstract) && scielem.SciProperties[Elrevia.SCI.SciProperty.Abstract]) {
                        return false;
                    }
                }
            }

            if (value) {
                // The parent is cast to ClsElement to read its Kind; a parent of any other kind
                // passes this check.
                if (
                        property == Elrevia.SCI.SciProperty.Private ||
                        property == Elrevia.SCI.SciProperty.Protected ||
                        property == Elrevia.SCI.SciProperty.Friend)
                    if (((ClsElement) this.clsClass.ParentSciObject).Kind == SciElementKind.Namespace)
                        return false;
            }

            return true;
        }

        bool Elrevia.SCI.SciProperties.Readable(Elrevia.SCI.SciProperty property) {
            // SubFunctional is readable only on modules, and Security and every unlisted property
            // are unreadable, so SciPropertyRules.IsCompatible skips them.
            Elrevia.SCI.SciProperty current = property;
            switch (current) {
                case Elrevia.SCI.SciProperty.Sealed:
                case Elrevia.SCI.SciProperty.Private:
                case Elrevia.SCI.SciProperty.Protected:
                case Elrevia.SCI.SciProperty.Internal:
                case Elrevia.SCI.SciProperty.Friend:
                case Elrevia.SCI.SciProperty.Public:
                case Elrevia.SCI.SciProperty.Abstract:
                case Elrevia.SCI.SciProperty.Static:
                case Elrevia.SCI.SciProperty.SciPropertyHasExplicitConstructor:
                    return true;
                case Elrevia.SCI.SciProperty.SubFunctional:
                    return this.clsClass.Kind == Elrevia.SCI.SciElementKind.Module;
                default:
                    return false;
            }
        }

        public virtual bool Writable(Elrevia.SCI.SciProperty property) {
            // A type whose code element lies outside the project's source, such as a referenced
            // type, has no writable properties.
            if (this.clsClass.CodeType().InfoLocation != EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject)
                return false;
            Elrevia.SCI.SciProperty current = property;
            // The readable and writable sets differ: SubFunctional and
            // SciPropertyHasExplicitConstructor are only readable, and Security is only writable.
            switch (current) {
                case Elrevia.SCI.SciProperty.Sealed:
                case Elrevia.SCI.SciProperty.Private:
                case Elrevia.SCI.SciProperty.Protected:
                case Elrevia.SCI.SciProperty.Internal:
                case Elrevia.SCI.SciProperty.Friend:
                case Elrevia.SCI.SciProperty.Public:
                case Elrevia.SCI.SciProperty.Security:
                case Elrevia.SCI.SciProperty.Static:
                case Elrevia.SCI.SciProperty.Abstract:
                    return true;
                default:
                    return false;
            }
        }

    }
}
