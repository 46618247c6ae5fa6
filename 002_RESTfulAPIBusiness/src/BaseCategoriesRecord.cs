using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Xml.Serialization;
using System.ComponentModel;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Resources;


namespace RESTfulAPI.Business
{
  ///<summary>
  /// The base class for <see cref="CategoriesRecord"></see> that represents the Categories table. 
  /// </summary>
  public class BaseCategoriesRecord : PrimaryKeyRecord
  {

    /// <summary>
    /// Only records built with this constructor get the insert, update and read handlers; the copy
    /// constructor below attaches none.
    /// </summary>
    protected BaseCategoriesRecord() : base(TableUtils)
    {
      InsertingRecord += new InsertingRecordEventHandler(this.CategoriesRecord_InsertingRecord);
      UpdatingRecord += new UpdatingRecordEventHandler(this.CategoriesRecord_UpdatingRecord);
      ReadRecord += new ReadRecordEventHandler(this.CategoriesRecord_ReadRecord);
    }

    protected BaseCategoriesRecord(PrimaryKeyRecord record) : base(record, TableUtils)
    {
    }

    protected virtual void CategoriesRecord_ReadRecord(object sender, EventArgs e)
    {
      CategoriesRecord record = ((CategoriesRecord)(sender));
      if ((record != null) && (!record.IsReadOnly)) {
      }
    }

    protected virtual void CategoriesRecord_InsertingRecord(object sender, CancelEventArgs e)
    {
      CategoriesRecord record = ((CategoriesRecord)(sender));
      // Validation runs before the record check, so a thrown exception stops the insert even for a
      // read-only or null sender.
      Validate_Inserting();
      if ((record != null) && (!record.IsReadOnly)) {
      }
    }

    protected virtual void CategoriesRecord_UpdatingRecord(object sender, CancelEventArgs e)
    {
      CategoriesRecord record = ((CategoriesRecord)(sender));
      // Same order as on insert: a validation failure aborts the update before any record-level
      // work.
      Validate_Updating();
      if ((record != null) && (!record.IsReadOnly)) {
      }
    }

    /// <summary>
    /// All messages are gathered first and thrown together as one exception, each ending in CRLF.
    /// </summary>
    protected virtual void Validate_Inserting()
    {
      string message = "";
      string customValidation = "";
      string prepopulatedValue = "";
      if (prepopulatedValue == "") {
        prepopulatedValue = "";
      }
      // A custom validation result of "true" in any letter case counts as a pass; any other
      // non-empty text is added as an error.
      if ((customValidation != "") && (customValidation.ToLower() != "true")) {
        message += (customValidation + "\r\n");
      }
      // An empty message means every check passed and nothing is thrown.
      if (message != "") {
        throw new Exception(message);
      }
    }

    /// <summary>
    /// Same rules as Validate_Inserting, applied when a record is updated.
    /// </summary>
    protected virtual void Validate_Updating()
    {
      string message = "";
      string customValidation = "";
      string prepopulatedValue = "";
      if (prepopulatedValue == "") {
        prepopulatedValue = "";
      }
      if ((customValidation != "") && (customValidation.ToLower() != "true")) {
        message += (customValidation + "\r\n");
      }
      if (message != "") {
        throw new Exception(message);
      }
    }

    /// <summary>
    /// Returns an empty string, not null, when the formula evaluates to null; otherwise the
    /// result is formatted with a non-empty format, else its ToString is returned.
    /// </summary>
    public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format)
    {
      RESTfulAPI.Data.BaseFormulaEvaluator aBaseFormulaEvaluator = new RESTfulAPI.Data.BaseFormulaEvaluator();
      // The evaluator reads field references from this record, which may differ from the record
      // the method is called on.
      aBaseFormulaEvaluator.DataSource = dataSourceForEvaluate;
      object result = aBaseFormulaEvaluator.Evaluate(formula);
      if ((result == null)) {
        return "";
      } else if (!String.IsNullOrEmpty(format)) {
        return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, format);
      } else {
        return result.ToString();
      }
    }

    /// <summary>
    /// Static field initializers run in textual order, but this reads another class's static, so it
    /// is set before any constructor that passes TableUtils to the base.
    /// </summary>
    public static readonly CategoriesTable TableUtils = CategoriesTable.Instance;

    #region Convenience methods to get/set values of columns that may not exist in the dataset.

    public ColumnValue GetCategoryIDValue()
    {
      return this.GetValue(TableUtils.CategoryIDColumn);
    }

    /// <summary>
    /// Converts through ToInt32, unlike GetCategoryIDValue, which returns the raw ColumnValue so
    /// null can be told apart.
    /// </summary>
    public int GetCategoryIDFieldValue()
    {
      return this.GetValue(TableUtils.CategoryIDColumn).ToInt32();
    }

    public ColumnValue GetCategoryNameValue()
    {
      return this.GetValue(TableUtils.CategoryNameColumn);
    }

    public string GetCategoryNameFieldValue()
    {
      return this.GetValue(TableUtils.CategoryNameColumn).ToString();
    }

    public void SetCategoryNameFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.CategoryNameColumn);
    }

    public void SetCategoryNameFieldValue(string val)
    {
      ColumnValue cv = new ColumnValue(val);
      this.SetValue(cv, TableUtils.CategoryNameColumn);
    }

    public ColumnValue GetDescriptionValue()
    {
      return this.GetValue(TableUtils.DescriptionColumn);
    }

    public string GetDescriptionFieldValue()
    {
      return this.GetValue(TableUtils.DescriptionColumn).ToString();
    }

    public void SetDescriptionFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.DescriptionColumn);
    }

    public void SetDescriptionFieldValue(string val)
    {
      ColumnValue cv = new ColumnValue(val);
      this.SetValue(cv, TableUtils.DescriptionColumn);
    }

    public ColumnValue GetPictureValue()
    {
      return this.GetValue(TableUtils.PictureColumn);
    }

    /// <summary>
    /// Returns the column as bytes; use GetPictureValue to tell a null column from a stored value.
    /// </summary>
    public byte[] GetPictureFieldValue()
    {
      return this.GetValue(TableUtils.PictureColumn).ToBinary();
    }

    public void SetPictureFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.PictureColumn);
    }

    /// <summary>
    /// Goes through SetString instead of wrapping the string as a ColumnValue, so the base class
    /// converts the text for the binary column.
    /// </summary>
    public void SetPictureFieldValue(string val)
    {
      this.SetString(val, TableUtils.PictureColumn);
    }

    public void SetPictureFieldValue(byte[] val)
    {
      ColumnValue cv = new ColumnValue(val);
      this.SetValue(cv, TableUtils.PictureColumn);
    }

    public ColumnValue GetArticleValue()
    {
      return this.GetValue(TableUtils.ArticleColumn);
    }

    public byte[] GetArticleFieldValue()
    {
      return this.GetValue(TableUtils.ArticleColumn).ToBinary();
    }

    public void SetArticleFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.ArticleColumn);
    }

    /// <summary>
    /// As with Picture, text for this binary column goes through SetString.
    /// </summary>
    public void SetArticleFieldValue(string val)
    {
      this.SetString(val, TableUtils.ArticleColumn);
    }

    public void SetArticleFieldValue(byte[] val)
    {
      ColumnValue cv = new ColumnValue(val);
      this.SetValue(cv, TableUtils.ArticleColumn);
    }

    public ColumnValue GetArticlePathValue()
    {
      return this.GetValue(TableUtils.ArticlePathColumn);
    }

    public string GetArticlePathFieldValue()
    {
      return this.GetValue(TableUtils.ArticlePathColumn).ToString();
    }

    public void SetArticlePathFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.ArticlePathColumn);
    }

    public void SetArticlePathFieldValue(string val)
    {
      ColumnValue cv = new ColumnValue(val);
      this.SetValue(cv, TableUtils.ArticlePathColumn);
    }
    #endregion

    #region Typed Column Accessor Properties

    /// <summary>
    /// Gets or sets the value of the CategoryID field.
    /// </summary>
    public int CategoryID
    {
      get {
        return this.GetValue(TableUtils.CategoryIDColumn).ToInt32();
      }
      // Every write wraps the value in a new ColumnValue before storing it in the record.
      set {
        ColumnValue cv = new ColumnValue(value);
        this.SetValue(cv, TableUtils.CategoryIDColumn);
      }
    }

    /// <summary>
    /// Indicates whether the CategoryID is specified, i.e. not null.
    /// </summary>
    public bool CategoryIDSpecified
    {
      get {
        ColumnValue cv = this.GetValue(TableUtils.CategoryIDColumn);
        // A missing column (null ColumnValue) and a database null both count as not specified.
        if ((cv != null)
          && (!cv.IsNull)) {
          return true;
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// Returns the Default value for the CategoryID field.
    /// </summary>
    public string CategoryIDDefault
    {
      // The column default is returned as a string whatever the column type, so callers convert it
      // themselves.
      get {
        return TableUtils.CategoryIDColumn.DefaultValue;
      }
    }

    /// <summary>
    /// Gets or sets the value of the CategoryName field.
    /// </summary>
    public string CategoryName
    {
      get {
        return this.GetValue(TableUtils.CategoryNameColumn).ToString();
      }
      set {
        ColumnValue cv = new ColumnValue(value);
        this.SetValue(cv, TableUtils.CategoryNameColumn);
      }
    }

    /// <summary>
    /// Indicates whether the CategoryName is specified, i.e. not null.
    /// </summary>
    public bool CategoryNameSpecified
    {
      get {
        ColumnValue cv = this.GetValue(TableUtils.CategoryNameColumn);
        if ((cv != null)
          && (!cv.IsNull)) {
          return true;
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// Returns the Default value for the CategoryName field.
    /// </summary>
    public string CategoryNameDefault
    {
      get {
        return TableUtils.CategoryNameColumn.DefaultValue;
      }
    }

    /// <summary>
    /// Gets or sets the value of the Description field.
    /// </summary>
    public string Description
    {
      get {
        return this.GetValue(TableUtils.DescriptionColumn).ToString();
      }
      set {
        ColumnValue cv = new ColumnValue(value);
        this.SetValue(cv, TableUtils.DescriptionColumn);
      }
    }

    /// <summary>
    /// Indicates whether the Description is specified, i.e. not null.
    /// </summary>
    public bool DescriptionSpecified
    {
      get {
        ColumnValue cv = this.GetValue(TableUtils.DescriptionColumn);
        if ((cv != null)
          && (!cv.IsNull)) {
          return true;
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// Returns the Default value for the Description field.
    /// </summary>
    public string DescriptionDefault
    {
      get {
        return TableUtils.DescriptionColumn.DefaultValue;
      }
    }

    /// <summary>
    /// Gets or sets the value of the Picture field.
    /// </summary>
    public byte[] Picture
    {
      // Binary columns read through ToBinary; check PictureSpecified first to distinguish null
      // from empty.
      get {
        return this.GetValue(TableUtils.PictureColumn).ToBinary();
      }
      set {
        ColumnValue cv = new ColumnValue(value);
        this.SetValue(cv, TableUtils.PictureColumn);
      }
    }

    /// <summary>
    /// Indicates whether the Picture is specified, i.e. not null.
    /// </summary>
    public bool PictureSpecified
    {
      get {
        ColumnValue cv = this.GetValue(TableUtils.PictureColumn);
        if ((cv != null)
          && (!cv.IsNull)) {
          return true;
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// Returns the Default value for the Picture field.
    /// </summary>
    public string PictureDefault
    {
      get {
        return TableUtils.PictureColumn.DefaultValue;
      }
    }

    /// <summary>
    /// Gets or sets the value of the Article field.
    /// </summary>
    public byte[] Article
    {
      get {
        return this.GetValue(TableUtils.ArticleColumn).ToBinary();
      }
      set {
        ColumnValue cv = new ColumnValue(value);
        this.SetValue(cv, TableUtils.ArticleColumn);
      }
    }

    /// <summary>
    /// Indicates whether the Article is specified, i.e. not null.
    /// </summary>
    public bool ArticleSpecified
    {
      get {
        ColumnValue cv = this.GetValue(TableUtils.ArticleColumn);
        if ((cv != null)
          && (!cv.IsNull)) {
          return true;
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// Returns the Default value for the Article field.
    /// </summary>
    public string ArticleDefault
    {
      get {
        return TableUtils.ArticleColumn.DefaultValue;
      }
    }

    /// <summary>
    /// Gets or sets the value of the ArticlePath field.
    /// </summary>
    public string ArticlePath
    {
      get {
        return this.GetValue(TableUtils.ArticlePathColumn).ToString();
      }
      set {
        ColumnValue cv = new ColumnValue(value);
        this.SetValue(cv, TableUtils.ArticlePathColumn);
      }
    }

    /// <summary>
    /// Indicates whether the ArticlePath is specified, i.e. not null.
    /// </summary>
    public bool ArticlePathSpecified
    {
      get {
        ColumnValue cv = this.GetValue(TableUtils.ArticlePathColumn);
        if ((cv != null)
          && (!cv.IsNull)) {
          return true;
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// Returns the Default value for the ArticlePath field.
    /// </summary>
    public string ArticlePathDefault
    {
      get {
        return TableUtils.ArticlePathColumn.DefaultValue;
      }
    }


    #endregion

  }

}
