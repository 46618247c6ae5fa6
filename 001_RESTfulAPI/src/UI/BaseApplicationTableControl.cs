using System.Collections;
using System.Collections.Generic;

namespace RESTfulAPI.UI
{
    /// <summary>The base of the table controls: a page of records shown as rows, with rows being added.</summary>
    public class BaseApplicationTableControl : BaseApplicationControl
    {
        private readonly List<Hashtable> _uiData = new List<Hashtable>();

        /// <summary>The number of blank rows to add at the next load.</summary>
        public int AddNewRecord { get; set; }

        /// <summary>What the user entered in the rows (see PreservedUIData), index for index with the records shown.</summary>
        public List<Hashtable> UIData
        {
            get { return _uiData; }
        }

        /// <summary>The page shown, from 0.</summary>
        public int PageIndex { get; set; }

        /// <summary>The number of rows a page shows.</summary>
        public int PageSize { get; set; }
    }
}
