using System;
using System.Collections.Generic;
using BaseClasses.Data;
using Flee.PublicTypes;

namespace RESTfulAPI.Data
{
	/// <summary>
	/// Evaluates a formula such as <c>= LastName + ", " + FirstName</c> with the Flee expression
	/// engine. The columns of the DataSource record are variables named by their code names, and
	/// the functions of BaseFormulaUtils can be called.
	/// </summary>
	public class BaseFormulaEvaluator
	{
		private readonly ExpressionContext _evaluator = new ExpressionContext(new BaseFormulaUtils());

		/// <summary>The expression context; its Variables hold the values the formula can use.</summary>
		public ExpressionContext Evaluator
		{
			get { return _evaluator; }
		}

		public BaseRecord DataSource { get; set; }

		/// <summary>
		/// A formula starts with "="; any other text is a literal and is returned as it is.
		/// </summary>
		public virtual object Evaluate(string formula)
		{
			if (formula == null)
				return null;
			string text = formula.Trim();
			if (!text.StartsWith("="))
				return formula;
			AddRecordVariables();
			return _evaluator.CompileDynamic(text.Substring(1)).Evaluate();
		}

		private void AddRecordVariables()
		{
			PrimaryKeyRecord rec = DataSource as PrimaryKeyRecord;
			if (rec == null)
				return;
			foreach (BaseColumn col in rec.TableAccess.TableDefinition.ColumnList)
			{
				if (_evaluator.Variables.ContainsKey(col.CodeName))
					continue;
				object value = rec.GetValue(col).Value ?? EmptyValue(col);
				_evaluator.Variables.Add(col.CodeName, value);
			}
		}

		/// <summary>The value a formula sees for an empty column, of the column's own type.</summary>
		private static object EmptyValue(BaseColumn col)
		{
			if (col is NumberColumn) return 0L;
			if (col is CurrencyColumn) return 0m;
			if (col is DateColumn) return DateTime.MinValue;
			if (col is BooleanColumn) return false;
			if (col is ImageColumn) return new byte[0];
			return "";
		}
	}
}
