/*
 * Declares a row class that takes all its behavior from BaseSalesRepTableControlRow and adds no
 * members of its own.
 */
using AjaxControlToolkit;
using RESTfulAPI.Data;
using RESTfulAPI.Business;
using System.Data.Common;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace RESTfulAPI.UI.Controls.Show_SalesRep_Table {
    public class SalesRepTableControlRow : BaseSalesRepTableControlRow {

        /// <summary>
        /// Does nothing beyond the implicit call to the base class's parameterless constructor.
        /// </summary>
        public SalesRepTableControlRow()
        {
        }
    }
}
