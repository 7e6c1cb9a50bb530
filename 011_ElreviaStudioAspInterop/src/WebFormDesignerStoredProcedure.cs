/*
 * Wraps one metadata stored procedure as a designer stored procedure. The base gets the
 * procedure's name plus an empty string as its second argument.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Data;
using System.Web.UI.Design;
using Elrevia.Studio.AdoDesign;
using Elrevia.Studio.AspDesigner;
using System.Diagnostics.CodeAnalysis;

namespace Elrevia.Studio.AspInterop
{
    internal sealed class WebFormDesignerStoredProcedure : BaseDesignerStoredProcedure
    {
        private MetaDataStoredProcedure sproc;

        public WebFormDesignerStoredProcedure(MetaDataStoredProcedure sproc)
            : base(sproc.Name, string.Empty)
        {
            this.sproc = sproc;
        }

        /// <summary>
        /// Each parameter keeps its name, database type and direction, in the procedure's order; a
        /// new list is built on every call.
        /// </summary>
        protected override System.Collections.ICollection CreateParameters()
        {
            System.Collections.ArrayList tableParameters = new System.Collections.ArrayList();
            foreach (MetaDataParameter parameter in sproc.Parameters)
            {
                tableParameters.Add(new DesignerDataParameter(
                    parameter.Name,
                    parameter.DbType,
                    parameter.Direction));
            }
            return tableParameters;
        }
    }
}
