/*
 * Base for headers whose context comes from a link child of a model element. The subclass supplies
 * the ContextElementHeader, and this class adds an "inv:" line after it, so the header spans that
 * header's lines plus one.
 */
using System;
using java.lang;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Enumeration = Elrevia.Together.OpenAPI3.Model.Enums.Enumeration;

namespace com.tormera.modules.impl.ocl.cs.haders
{
    public abstract class ElementWithContextHeader : Header
    {

        private string header;

        public abstract ContextElementHeader getContextElementHeader();

        public virtual string getText()
        {
            if (isValid())
            {
                if (header == null)
                {
                    // Built once and cached; an invalid header yields empty text and nothing is
                    // cached.
                    header = new StringBuffer().append(getContextElementHeader().getText()).append("inv: ").append(Util.LINE_SEPARATOR).ToString();
                }
                return header;
            }
            return "";
        }

        public virtual int getLineCount()
        {
            // Requires a context header to exist; OclExpressionCSImpl only asks for the line count
            // after isValid is true.
            return getContextElementHeader().getLineCount() + 1;
        }

        public virtual bool isValid()
        {
            return (getContextElementHeader() != null) && getContextElementHeader().isValid();
        }

        public virtual string getNoContextMessage()
        {
            return "Unable to determine context of this expression. Use \"context\" property of the corresponding interaction node to specify context.";
        }

        public static Entity getLinkedContext(Entity owner, string metaclass)
        {
            // Returns the destination of the first child whose metaclass matches, or null if none
            // matches; the owner must be a Container and the matching child a Link.
            Elrevia.Together.OpenAPI3.Model.Enums.EntityEnumeration entities = ((Container) owner).children();
            while (((Enumeration) entities).hasMoreElements())
            {
                Entity e = entities.next();
                if (System.String.Equals(metaclass, ((Element) e).getUniqueName().getMetaclass()))
                {
                    return (Entity) ((Link) e).Destination;
                }
            }
            return null;
        }
    }
}
