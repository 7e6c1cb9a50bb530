/*
 * Builds the context header for a constraint attached through a constraint link: the link's
 * destination becomes the context, and each call is passed to a ContextElementHeader for it.
 * Without a link the inner header gets null and is invalid, and getNoContextMessage tells the user
 * how to set the link.
 */
using System;
using java.lang;
using Elrevia.Together.OpenAPI3.Model.Elements;
using com.tormera.modules.impl.ocl.model;
using MetaInfo = com.tormera.modules.impl.ocl.model.MetaInfo;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace com.tormera.modules.impl.ocl.cs.haders
{
	public class ConstraintEntityHeader : Header
	{
		private ContextElementHeader myContext;
		
		public ConstraintEntityHeader(Entity constraint)
		{
			this.myContext = new ContextElementHeader(getContext(constraint));
		}

		public virtual System.String getText()
		{
			return myContext.getText();
		}

		public virtual System.Int32 getLineCount()
		{
			return myContext.getLineCount();
		}

		public virtual bool isValid()
		{
			return myContext.isValid();
		}
		
		private Entity getContext(Entity constraint)
		{
			Entity link = MetaInfo.getConstraintLink(constraint);
			if (link != null)
			{
				return (Entity) ((Link) link).Destination;
			}
			else
			{
				return null;
			}
		}

		public virtual System.String getNoContextMessage()
		{
			return "Unable to determine context of this expression. Use \"Constraint Link\" toolbar tool to specify context.";
		}
	}
}
