using System;
using System.Collections.Generic;
using System.Web.UI;
using RESTfulAPI.Data;

namespace RESTfulAPI.UI
{
    /// <summary>
    /// The formula evaluator of the controls: the business layer's evaluation (BaseFormulaEvaluator), where the
    /// controls' formulas (written without the leading "=") may also call URL("name"), a parameter of the address of
    /// the calling control's page.
    /// </summary>
    public class FormulaEvaluator : BaseFormulaEvaluator
    {
        [ThreadStatic]
        private static Control _evaluating;

        public FormulaEvaluator()
        {
            Evaluator.Imports.AddType(typeof(FormulaEvaluator));
        }

        /// <summary>The values the formula can use by name.</summary>
        public IDictionary<string, object> Variables
        {
            get { return Evaluator.Variables; }
        }

        /// <summary>The control the formula is evaluated for; its page answers URL().</summary>
        public Control CallingControl { get; set; }

        public override object Evaluate(string formula)
        {
            if (string.IsNullOrWhiteSpace(formula)) return base.Evaluate(formula);
            string text = formula.Trim();
            Control outer = _evaluating;
            _evaluating = CallingControl;
            try
            {
                return base.Evaluate(text.StartsWith("=") ? text : "=" + text);
            }
            finally
            {
                _evaluating = outer;
            }
        }

        /// <summary>The parameter of the calling control's page address (decrypted when it was encrypted); "" if missing.</summary>
        public static string URL(string name)
        {
            BaseApplicationPage page = _evaluating == null ? null : _evaluating.Page as BaseApplicationPage;
            return page == null ? "" : page.UrlParameter(name);
        }
    }
}
