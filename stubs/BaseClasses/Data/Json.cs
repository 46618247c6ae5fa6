// Stand-in for the missing runtime library "BaseClasses": the JSON forms of a table request and of a record that
// CommonRestfulController reads from a request's body (see the README, "REST API"). Written from the project's calls.
using System.Collections.Generic;

namespace BaseClasses.Data
{
    /// <summary>A table named by its code name, with the filter, sort order and page of the rows wanted.</summary>
    public class JSONTable
    {
        /// <summary>One column of the sort order.</summary>
        public class SortColumn
        {
            public string Column { get; set; }

            /// <summary>Asc (when absent) or Desc.</summary>
            public string Direction { get; set; }
        }

        public string TableName { get; set; }

        /// <summary>Column name and the value it must equal; every one must hold.</summary>
        public Dictionary<string, string> Filter { get; set; }

        public List<SortColumn> OrderBy { get; set; }

        /// <summary>The page wanted, from 0.</summary>
        public int PageIndex { get; set; }

        /// <summary>The rows of a page; 0 gives all rows.</summary>
        public int PageSize { get; set; }
    }

    /// <summary>A record of the table named by its code name: its key and the column values to save.</summary>
    public class JSONRecord
    {
        public string TableName { get; set; }

        /// <summary>Key column name and value, naming a stored record; none for a new record.</summary>
        public Dictionary<string, string> Key { get; set; }

        /// <summary>Column name and the value, as text, to give it.</summary>
        public Dictionary<string, string> Values { get; set; }
    }
}
