// Stand-in for the missing runtime library "BaseClasses": the formula delegate that the controls declare and point at
// their EvaluateFormula.
using System.Collections.Generic;

namespace BaseClasses.Data
{
    public static class DataSource
    {
        public delegate string EvaluateFormulaDelegate(string formula, BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS);
    }
}
