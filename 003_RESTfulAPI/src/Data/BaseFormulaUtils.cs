namespace RESTfulAPI.Data
{
  /// <summary>
  /// This class is used to store script functions.
  /// It is used as the context for a Flee expression evaluation.
  /// </summary>
  public class BaseFormulaUtils : BaseFormulaUtilsGEN
  {
  }
}
