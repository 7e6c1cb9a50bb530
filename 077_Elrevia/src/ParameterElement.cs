/// <summary>
/// Wraps a reflected method parameter as a read-only element for both the Elrevia and openapi
/// interface families. Name and qualified name both come from the parameter's own name. Each read
/// of the type builds a SystemTypeReference over the parameter type, and the time stamp is borrowed
/// from the owning element. The name, type and initial value setters are empty and their can-set
/// checks return false, so edits through either family have no effect.
/// </summary>
internal class ParameterElement : SciObjectBase, Elrevia.SCI.SciParameter, Elrevia.SCI.SciVariable, Elrevia.SCI.SciElement, Elrevia.SCI.SciObject, com.tormera.openapi.sci.SciParameter, com.tormera.openapi.sci.SciVariable, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject {
    /// <summary>
    /// owner is the element that declares the parameter; TimeStamp reads through it, so it must not
    /// be null.
    /// </summary>
    public ParameterElement(ILibraryLookup site, Elrevia.SCI.SciElement owner, System.Reflection.ParameterInfo pi) : base(site) {
        this.owner = owner;
        parameterInfo = pi;
    }
    /// <summary>
    /// This GetSite returns the ParameterInfo. The Type getter calls base.GetSite() explicitly to
    /// reach the base class's version instead.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal System.Reflection.ParameterInfo GetSite() {
        return parameterInfo;
    }
    Elrevia.SCI.SciObject Elrevia.SCI.SciParameter.Owner {
        get {
            return owner;
        }
    }
    Elrevia.SCI.SciType Elrevia.SCI.SciVariable.Type {
        get {
            // A new reference object is built on each read, so two reads return different objects
            // over the same parameter type.
            return new SystemTypeReference(base.GetSite(), this, parameterInfo.ParameterType);
        }
        set {
        }
    }
    bool Elrevia.SCI.SciVariable.CanSetType(Elrevia.SCI.SciType type) {
        return false;
    }
    Elrevia.SCI.SciExpression Elrevia.SCI.SciVariable.InitialValue {
        get {
            return null;
        }
        set {
        }
    }
    bool Elrevia.SCI.SciVariable.CanSetInitialValue(Elrevia.SCI.SciExpression expression) {
        return false;
    }
    /// <summary>
    /// The bare parameter name, without any owner prefix, so parameters of different methods can
    /// share a qualified name.
    /// </summary>
    public string QualifiedName {
        get {
            return parameterInfo.Name;
        }
    }
    public Elrevia.SCI.SciElementKind Kind {
        get {
            return Elrevia.SCI.SciElementKind.Parameter;
        }
    }
    Elrevia.SCI.SciTagList Elrevia.SCI.SciElement.TagList {
        get {
            return null;
        }
    }
    Elrevia.SCI.SciProperties Elrevia.SCI.SciElement.SciProperties {
        get {
            // A new properties object is made on every access, so nothing set on one is seen
            // through the next.
            return new ParameterSciProperties(this);
        }
    }
    string Elrevia.SCI.SciElement.DeclarationText {
        get {
            return null;
        }
    }
    bool Elrevia.SCI.SciElement.IsPersistent {
        get {
            return true;
        }
    }
    bool Elrevia.SCI.SciElement.Deleted {
        get {
            return false;
        }
    }
    string Elrevia.SCI.SciElement.Name {
        get {
            return parameterInfo.Name;
        }
        set {
        }
    }
    bool Elrevia.SCI.SciElement.CanSetName(string name) {
        return false;
    }
    /// <summary>
    /// Follows the owner's time stamp, so the parameter reads as changed whenever its owner does.
    /// </summary>
    long Elrevia.SCI.SciElement.TimeStamp {
        get {
            return owner.TimeStamp;
        }
    }
    /// <summary>
    /// A parameter reports no references: all three overloads return without calling the visitor.
    /// </summary>
    void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor) {
    }
    void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, Elrevia.SCI.SciElement referencedElement) {
    }
    void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, bool inDelarationsOnly) {
    }
    /// <summary>
    /// Parameters cannot be moved; MoveTo returns null to match.
    /// </summary>
    bool Elrevia.SCI.SciElement.CanMoveTo(Elrevia.SCI.SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before) {
        return false;
    }
    Elrevia.SCI.SciElement Elrevia.SCI.SciElement.MoveTo(Elrevia.SCI.SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before) {
        return null;
    }
    /// <summary>
    /// Each As* helper is a plain upcast that makes the explicit interface members callable from
    /// inside the class.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal Elrevia.SCI.SciParameter AsSciParameter() {
        return this;
    }
    [System.Runtime.CompilerServices.SpecialName]
    private Elrevia.SCI.SciElement AsSciElement() {
        return this;
    }
    [System.Runtime.CompilerServices.SpecialName]
    private Elrevia.SCI.SciVariable AsSciVariable() {
        return this;
    }
    /// <summary>
    /// The openapi methods below forward to the Elrevia interface members through these casts.
    /// That way both interface families share one implementation.
    /// </summary>
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciParameter.getOwner() {
        // The cast throws InvalidCastException if the owner does not also implement the openapi
        // SciObject.
        return (com.tormera.openapi.sci.SciObject)AsSciParameter().Owner;
    }
    bool com.tormera.openapi.sci.SciElement.isDeleted() {
        return AsSciElement().Deleted;
    }
    void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value) {
        // The int is cast directly to SciProperty, so the openapi property numbers must match the
        // Elrevia enum values; the write goes to a fresh ParameterSciProperties.
        AsSciElement().SciProperties[(Elrevia.SCI.SciProperty)property] = value;
    }
    string com.tormera.openapi.sci.SciElement.getName() {
        return AsSciElement().Name;
    }
    long com.tormera.openapi.sci.SciElement.getTimeStamp() {
        return AsSciElement().TimeStamp;
    }
    bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property) {
        return AsSciElement().SciProperties.Writable((Elrevia.SCI.SciProperty)property);
    }
    bool com.tormera.openapi.sci.SciElement.hasProperty(int property) {
        // Reads the property's current value through the indexer, not whether the property exists.
        return AsSciElement().SciProperties[(Elrevia.SCI.SciProperty)property];
    }
    void com.tormera.openapi.sci.SciElement.setName(string name) {
        AsSciElement().Name = name;
    }
    bool com.tormera.openapi.sci.SciElement.canSetName(string name) {
        return AsSciElement().CanSetName(name);
    }
    bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property) {
        return AsSciElement().SciProperties.Readable((Elrevia.SCI.SciProperty)property);
    }
    int com.tormera.openapi.sci.SciElement.getKind() {
        // Returns the numeric value of SciElementKind.Parameter, because Kind is fixed.
        return (int)AsSciElement().Kind;
    }
    com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList() {
        // TagList is null, and casting null succeeds, so this returns null.
        return (com.tormera.openapi.sci.SciTagList)AsSciElement().TagList;
    }
    string com.tormera.openapi.sci.SciElement.getQualifiedName() {
        return AsSciElement().QualifiedName;
    }
    string com.tormera.openapi.sci.SciElement.getDeclarationText() {
        return AsSciElement().DeclarationText;
    }
    bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value) {
        return AsSciElement().SciProperties.CanSet((Elrevia.SCI.SciProperty)property, value);
    }
    void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly) {
        // The openapi visitor is wrapped in a proxy so that the Elrevia visiting methods can
        // accept it.
        Elrevia.SCI.VS.ReferenceVisitorProxy proxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        AsSciElement().VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly);
    }
    void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement) {
        Elrevia.SCI.VS.ReferenceVisitorProxy proxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        AsSciElement().VisitReferences(proxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
    }
    void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor) {
        Elrevia.SCI.VS.ReferenceVisitorProxy proxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        AsSciElement().VisitReferences(proxy.ReferenceVisitor);
    }
    int[] com.tormera.openapi.sci.SciElement.getModifiers(bool declaredOnly) {
        // No modifier list is given for a parameter, whatever declaredOnly is.
        return null;
    }
    bool com.tormera.openapi.sci.SciElement.canChangeName() {
        return false;
    }
    object com.tormera.openapi.sci.SciElement.accept(com.tormera.openapi.sci.visitor.SciElementVisitor visitor) {
        return null;
    }
    com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciVariable.getType() {
        // The new SystemTypeReference must also implement the openapi SciType for this cast to
        // succeed.
        return (com.tormera.openapi.sci.SciType)AsSciVariable().Type;
    }
    void com.tormera.openapi.sci.SciVariable.setType(com.tormera.openapi.sci.SciType type) {
        // The value reaches the empty Type setter, so once the cast succeeds the call has no
        // effect.
        AsSciVariable().Type = (Elrevia.SCI.SciType)type;
    }
    bool com.tormera.openapi.sci.SciVariable.canSetType(com.tormera.openapi.sci.SciType type) {
        return AsSciVariable().CanSetType((Elrevia.SCI.SciType)type);
    }
    com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciVariable.getInitialValue() {
        // InitialValue is always null, so this returns null.
        return (com.tormera.openapi.sci.SciExpression)AsSciVariable().InitialValue;
    }
    void com.tormera.openapi.sci.SciVariable.setInitialValue(com.tormera.openapi.sci.SciExpression expr) {
        AsSciVariable().InitialValue = (Elrevia.SCI.SciExpression)expr;
    }
    bool com.tormera.openapi.sci.SciVariable.canSetInitialValue(com.tormera.openapi.sci.SciExpression expr) {
        return AsSciVariable().CanSetInitialValue((Elrevia.SCI.SciExpression)expr);
    }
    /// <summary>
    /// Element that declares the parameter; it supplies TimeStamp and Owner.
    /// </summary>
    private Elrevia.SCI.SciElement owner;
    /// <summary>
    /// Source of the name and the parameter type.
    /// </summary>
    private System.Reflection.ParameterInfo parameterInfo;
}
