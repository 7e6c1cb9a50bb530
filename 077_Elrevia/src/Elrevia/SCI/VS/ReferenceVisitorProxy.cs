/*
 * Exposes a com.tormera reference visitor as a SciReferenceVisitor delegate; each read of
 * ReferenceVisitor makes a new delegate that casts every visited reference to the com.tormera type
 * and passes it on.
 */
using Elrevia.SCI;
using com.tormera.openapi.sci.visitor;
using com.tormera.openapi.sci;




namespace Elrevia.SCI.VS
{
public class ReferenceVisitorProxy
{
  public ReferenceVisitorProxy(com.tormera.openapi.sci.visitor.SciReferenceVisitor jVisitor)
  {
    m_jReferenceVisitor = jVisitor;
  }

  public SciReferenceVisitor ReferenceVisitor
  {
    get { return new SciReferenceVisitor(visitReference); }
  }

  private void visitReference(SciReference i)
  {
    m_jReferenceVisitor.visitReference((com.tormera.openapi.sci.SciReference) i);
  }

  private com.tormera.openapi.sci.visitor.SciReferenceVisitor m_jReferenceVisitor;
}
}
