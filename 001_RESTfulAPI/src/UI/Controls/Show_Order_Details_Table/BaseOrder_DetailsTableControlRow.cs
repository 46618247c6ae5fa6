/*
 * Shows one order-detail record as a row of read-only text cells, deletes that record when asked,
 * and sends the user to an edit page. The constructor hooks Init, Load and PreRender. Load wires
 * up the row buttons. PreRender, inside a database transaction, reloads and rebinds the row after
 * a page refresh or when DataChanged or ResetData is set. LoadData picks the record from
 * RecordUniqueId, which lives in ViewState, or makes a new empty record. DataBind then fills each
 * cell and records whether the record exists and what its key is. SaveData and Delete also flag
 * the parent Order_DetailsTableControl, so the whole table reloads.
 */
using System;
using BaseClasses.Utils;

namespace RESTfulAPI.UI.Controls.Show_Order_Details_Table
{

// Base class for the Order_DetailsTableControlRow control on the Show_Order_Details_Table page.
// Do not modify this class. Instead override any method in Order_DetailsTableControlRow.
public class BaseOrder_DetailsTableControlRow : BaseApplicationRecordControl
{
        /// <summary>
        /// Runs on every instance. It hooks the page lifecycle events and points the public
        /// EvaluateFormulaDelegate field at the EvaluateFormula overload whose signature matches
        /// the delegate type.
        /// </summary>
        public BaseOrder_DetailsTableControlRow()
  {
    this.Init += new System.EventHandler(Control_Init);
    this.Load += new System.EventHandler(Control_Load);
    this.PreRender += new System.EventHandler(Control_PreRender);
    this.EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(this.EvaluateFormula);
  }

#region "Event Handlers"

  protected virtual void Control_Init(object sender, System.EventArgs e)
  {
  }

  protected virtual void Control_Load(object sender, System.EventArgs e)
  {
    // The browser runs this onClick first and returns the result of confirm. Cancelling the dialog
    // stops the postback, so DeleteRowButton_Click never runs. The prompt text comes from the
    // DeleteRecordConfirm resource.
    this.DeleteRowButton.Attributes.Add("onClick", "return (confirm(\"" + this.Page.GetResourceValue("DeleteRecordConfirm", "RESTfulAPI") + "\"));");
    // The handlers are attached again on every request. ASP.NET raises postback click events after
    // Load, so a click is still delivered to these handlers.
    this.DeleteRowButton.Click += new System.Web.UI.ImageClickEventHandler(this.DeleteRowButton_Click);
    this.EditRowButton.Click += new System.Web.UI.ImageClickEventHandler(this.EditRowButton_Click);
  }

  /// <summary>
  /// A non-empty RecordUniqueId fetches the stored record by its key. A null or empty one gives a
  /// new, unsaved record, so DataBind shows the column defaults.
  /// </summary>
  public virtual void LoadData()
  {
    if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0)
    {
      this.DataSource = RESTfulAPI.Business.Order_DetailsTable.GetRecord(this.RecordUniqueId, true);
      return;
    }
    this.DataSource = new RESTfulAPI.Business.Order_DetailsRecord();
  }

  public override void DataBind()
  {
    base.DataBind();
    // Clears any control values that were held in session, so they do not reappear when the row is
    // rebound.
    this.ClearControlsFromSession();

    // For base classes, give the user code a chance to reset the DataSource completely
    if (this.DataSource == null)
      return;

    // Call Set methods for all the columns in the table

      this.SetAmount();
      // The label setters are empty hooks, so label literals keep the text from the markup unless
      // a derived class overrides them.
      this.SetAmountLabel();
      this.SetDiscount();
      this.SetDiscountLabel();
      this.SetOrderID();
      this.SetOrderIDLabel();
      this.SetProductID();
      this.SetProductIDLabel();
      this.SetQuantity();
      this.SetQuantityLabel();
      this.SetUnitPrice();
      this.SetUnitPriceLabel();

    this.SetDeleteRowButton();
    this.SetEditRowButton();

    // A row counts as new unless its record has been created in the database. Only then is
    // RecordUniqueId refreshed with the key as an XML string, which LoadData, GetRecord and Delete
    // read back later.
    this.IsNewRecord = true;
    if(this.DataSource.IsCreated)
    {
      this.IsNewRecord = false;
      if(this.DataSource.GetID() != null)
        this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
    }

  }

    /// <summary>
    /// A specified Amount is formatted with the "C" currency format and HTML-encoded. Otherwise the
    /// column's default value is formatted the same way. All the value setters below follow this
    /// pattern.
    /// </summary>
    public virtual void SetAmount()
    {
        if(this.DataSource != null && this.DataSource.AmountSpecified)
        {

              string formattedValue = this.DataSource.Format(RESTfulAPI.Business.Order_DetailsTable.Amount, "C");
              formattedValue = System.Web.HttpUtility.HtmlEncode(formattedValue);
              this.Amount.Text = formattedValue;
        }
        else
        {
              this.Amount.Text = RESTfulAPI.Business.Order_DetailsTable.Amount.Format(RESTfulAPI.Business.Order_DetailsTable.Amount.DefaultValue, "C");
        }
          // Empty or whitespace-only text becomes "&nbsp;". It is set after encoding, so it
          // renders as a non-breaking space and the cell keeps its layout.
          if ((this.Amount.Text == null || this.Amount.Text.Trim() == "")) {
                  this.Amount.Text = "&nbsp;";
          }
    }

    /// <summary>
    /// Same as SetAmount, but no format string is passed, so the column's own formatting applies.
    /// </summary>
    public virtual void SetDiscount()
    {
        if(this.DataSource != null && this.DataSource.DiscountSpecified)
        {

              string formattedValue = this.DataSource.Format(RESTfulAPI.Business.Order_DetailsTable.Discount);
              formattedValue = System.Web.HttpUtility.HtmlEncode(formattedValue);
              this.Discount.Text = formattedValue;
        }
        else
        {
              this.Discount.Text = RESTfulAPI.Business.Order_DetailsTable.Discount.Format(RESTfulAPI.Business.Order_DetailsTable.Discount.DefaultValue);
        }
          if ((this.Discount.Text == null || this.Discount.Text.Trim() == "")) {
                  this.Discount.Text = "&nbsp;";
          }
    }

    /// <summary>
    /// If OrderID is an expandable non-composite foreign key with display-as turned on, GetDFKA
    /// looks up display text for the key value. If the column is not such a key, or the lookup
    /// returns null or "", the plain formatted OrderID is shown instead.
    /// </summary>
    public virtual void SetOrderID()
    {
        if(this.DataSource != null && this.DataSource.OrderIDSpecified)
        {
    string extStrDFKA = "";
    bool isFK = RESTfulAPI.Business.Order_DetailsTable.Instance.TableDefinition.IsExpandableNonCompositeForeignKey(RESTfulAPI.Business.Order_DetailsTable.OrderID);
      if (isFK && RESTfulAPI.Business.Order_DetailsTable.OrderID.IsApplyDisplayAs)
        extStrDFKA = RESTfulAPI.Business.Order_DetailsTable.GetDFKA(this.DataSource.OrderID.ToString(), RESTfulAPI.Business.Order_DetailsTable.OrderID, null);
      if (!isFK || System.String.IsNullOrEmpty(extStrDFKA))
      {
        extStrDFKA = this.DataSource.Format(RESTfulAPI.Business.Order_DetailsTable.OrderID);
      }
              string formattedValue = extStrDFKA;
              formattedValue = System.Web.HttpUtility.HtmlEncode(formattedValue);
              this.OrderID.Text = formattedValue;
        }
        else
        {
              this.OrderID.Text = RESTfulAPI.Business.Order_DetailsTable.OrderID.Format(RESTfulAPI.Business.Order_DetailsTable.OrderID.DefaultValue);
        }
          if ((this.OrderID.Text == null || this.OrderID.Text.Trim() == "")) {
                  this.OrderID.Text = "&nbsp;";
          }
    }

    /// <summary>
    /// Same foreign-key display logic as SetOrderID, applied to ProductID.
    /// </summary>
    public virtual void SetProductID()
    {
        if(this.DataSource != null && this.DataSource.ProductIDSpecified)
        {
    string extStrDFKA = "";
    bool isFK = RESTfulAPI.Business.Order_DetailsTable.Instance.TableDefinition.IsExpandableNonCompositeForeignKey(RESTfulAPI.Business.Order_DetailsTable.ProductID);
      if (isFK && RESTfulAPI.Business.Order_DetailsTable.ProductID.IsApplyDisplayAs)
        extStrDFKA = RESTfulAPI.Business.Order_DetailsTable.GetDFKA(this.DataSource.ProductID.ToString(), RESTfulAPI.Business.Order_DetailsTable.ProductID, null);
      if (!isFK || System.String.IsNullOrEmpty(extStrDFKA))
      {
        extStrDFKA = this.DataSource.Format(RESTfulAPI.Business.Order_DetailsTable.ProductID);
      }
              string formattedValue = extStrDFKA;
              formattedValue = System.Web.HttpUtility.HtmlEncode(formattedValue);
              this.ProductID.Text = formattedValue;
        }
        else
        {
              this.ProductID.Text = RESTfulAPI.Business.Order_DetailsTable.ProductID.Format(RESTfulAPI.Business.Order_DetailsTable.ProductID.DefaultValue);
        }
          if ((this.ProductID.Text == null || this.ProductID.Text.Trim() == "")) {
                  this.ProductID.Text = "&nbsp;";
          }
    }

    /// <summary>
    /// Quantity is formatted without a format string, like Discount.
    /// </summary>
    public virtual void SetQuantity()
    {
        if(this.DataSource != null && this.DataSource.QuantitySpecified)
        {

              string formattedValue = this.DataSource.Format(RESTfulAPI.Business.Order_DetailsTable.Quantity);
              formattedValue = System.Web.HttpUtility.HtmlEncode(formattedValue);
              this.Quantity.Text = formattedValue;
        }
        else
        {
              this.Quantity.Text = RESTfulAPI.Business.Order_DetailsTable.Quantity.Format(RESTfulAPI.Business.Order_DetailsTable.Quantity.DefaultValue);
        }
          if ((this.Quantity.Text == null || this.Quantity.Text.Trim() == "")) {
                  this.Quantity.Text = "&nbsp;";
          }
    }

    /// <summary>
    /// UnitPrice uses the "C" currency format, like Amount.
    /// </summary>
    public virtual void SetUnitPrice()
    {
        if(this.DataSource != null && this.DataSource.UnitPriceSpecified)
        {

              string formattedValue = this.DataSource.Format(RESTfulAPI.Business.Order_DetailsTable.UnitPrice, "C");
              formattedValue = System.Web.HttpUtility.HtmlEncode(formattedValue);
              this.UnitPrice.Text = formattedValue;
        }
        else
        {
              this.UnitPrice.Text = RESTfulAPI.Business.Order_DetailsTable.UnitPrice.Format(RESTfulAPI.Business.Order_DetailsTable.UnitPrice.DefaultValue, "C");
        }
          if ((this.UnitPrice.Text == null || this.UnitPrice.Text.Trim() == "")) {
                  this.UnitPrice.Text = "&nbsp;";
          }
    }

    public virtual void SetAmountLabel()
    {
    }
    public virtual void SetDiscountLabel()
    {
    }
    public virtual void SetOrderIDLabel()
    {
    }
    public virtual void SetProductIDLabel()
    {
    }
    public virtual void SetQuantityLabel()
    {
    }
    public virtual void SetUnitPriceLabel()
    {
    }

  /// <summary>
  /// Every other overload funnels into this one. A missing evaluator is created here. Its variables
  /// are cleared before copying, so a reused evaluator keeps nothing from an earlier call. The data
  /// source defaults to this row's record.
  /// </summary>
  public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string,object> variables, bool includeDS, FormulaEvaluator e)
  {
    if (e == null)
      e = new FormulaEvaluator();

    e.Variables.Clear();
    if (variables != null)
    {
      for (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string,object>> keyValuePairEnum = variables.GetEnumerator(); keyValuePairEnum.MoveNext(); )
      {
          e.Variables.Add(keyValuePairEnum.Current.Key, keyValuePairEnum.Current.Value);
      }
    }

    if (dataSourceForEvaluate == null)
      e.DataSource = this.DataSource;
    else
      e.DataSource = dataSourceForEvaluate;

    e.CallingControl = this;
    object val = e.Evaluate(formula);

    // A null result is returned as "" rather than null.
    if (val == null)
    {
      return "";
    }
    else if (!System.String.IsNullOrEmpty(format) && (System.String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0)) {
        return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(val, format);
    }
    return val.ToString();
  }
  /// <summary>
  /// The shorter overloads fill in what the caller leaves out: null for the format, variables and
  /// evaluator, and true for includeDS unless it is passed.
  /// </summary>
  public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS)
  {
    return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
  }
  public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables)
  {
    return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
  }
  public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format)
  {
    return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
  }
  public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, System.Collections.Generic.IDictionary<string, object> variables, FormulaEvaluator e)
  {
    return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
  }
  public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate)
  {
    return EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
  }
  public virtual string EvaluateFormula(string formula, bool includeDS)
  {
    return EvaluateFormula(formula, null, null, null, includeDS, null);
  }
  public virtual string EvaluateFormula(string formula)
  {
    return EvaluateFormula(formula, null, null, null, true, null);
  }

  public virtual void RegisterPostback()
  {
  }

  /// <summary>
  /// The record is reloaded first, so GetUIData writes onto a fresh copy. Validate and the Get
  /// hooks are empty here, so by default nothing changes and Save is skipped.
  /// </summary>
  public virtual void SaveData()
  {

    this.LoadData();
    this.Validate();
    this.GetUIData();

    if(this.DataSource.IsAnyValueChanged)
    {
      // After a save, the parent table control is flagged so the whole table rebuilds with the new
      // data.
      this.DataSource.Save();
      ((Order_DetailsTableControl)(BaseClasses.Utils.MiscUtils.GetParentControlObject(this, "Order_DetailsTableControl"))).DataChanged = true;
      ((Order_DetailsTableControl)(BaseClasses.Utils.MiscUtils.GetParentControlObject(this, "Order_DetailsTableControl"))).ResetData = true;
    }
    // These are set even when nothing was saved, so PreRender still reloads and rebinds this row.
    this.DataChanged = true;
    this.ResetData = true;
  }

  /// <summary>
  /// Calls one Get hook per column. They are all empty because the row's cells are display-only
  /// literals.
  /// </summary>
  public virtual void GetUIData()
  {

      this.GetAmount();
      this.GetDiscount();
      this.GetOrderID();
      this.GetProductID();
      this.GetQuantity();
      this.GetUnitPrice();
  }

  public virtual void GetAmount()
  {
  }

  public virtual void GetDiscount()
  {
  }

  public virtual void GetOrderID()
  {
  }

  public virtual void GetProductID()
  {
  }

  public virtual void GetQuantity()
  {
  }

  public virtual void GetUnitPrice()
  {
  }

  public virtual BaseClasses.Data.WhereClause CreateWhereClause()
  {

    // By default (templates customizations) we return null indicating that we don't
    // have any additional filters over the ones supplied by the underlying data source
    return null;
  }

  public virtual void Validate()
  {
  }

  /// <summary>
  /// A new record has nothing stored in the database, so nothing is deleted. Otherwise the XML key
  /// string written by DataBind is turned back into a key and that record is removed. The parent
  /// table is then flagged so the row disappears on rebind.
  /// </summary>
  public virtual void Delete()
  {

    if (this.IsNewRecord)
      return;

    BaseClasses.Data.KeyValue pkValue = BaseClasses.Data.KeyValue.XmlToKey(this.RecordUniqueId);
    RESTfulAPI.Business.Order_DetailsTable.DeleteRecord(pkValue);
    ((Order_DetailsTableControl)(BaseClasses.Utils.MiscUtils.GetParentControlObject(this, "Order_DetailsTableControl"))).DataChanged = true;
    ((Order_DetailsTableControl)(BaseClasses.Utils.MiscUtils.GetParentControlObject(this, "Order_DetailsTableControl"))).ResetData = true;
  }

  /// <summary>
  /// The reload runs inside a transaction that the finally block always ends. The rebind is skipped
  /// while ErrorOnPage is set, so the user sees the state that failed. Any exception becomes a
  /// JavaScript alert instead of an error page.
  /// </summary>
  protected virtual void Control_PreRender(object sender, System.EventArgs e)
  {
    try
    {
      DbUtils.StartTransaction();
      this.RegisterPostback();
      if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData))
      {
        this.LoadData();
        this.DataBind();
      }
    }
    catch (Exception ex)
    {
        BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }
  }

  protected override void SaveControlsToSession()
  {
    base.SaveControlsToSession();
  }

  protected override void ClearControlsFromSession()
  {
    base.ClearControlsFromSession();
  }

  /// <summary>
  /// Restores the values that SaveViewState wrote. A missing or empty entry leaves the current
  /// value as it is. Boolean.Parse reads back the "True"/"False" text produced by ToString.
  /// </summary>
  protected override void LoadViewState(object savedState)
  {
    base.LoadViewState(savedState);

    string isNewRecord = ViewState["IsNewRecord"] as string;
    if (isNewRecord != null && isNewRecord.Length > 0)
      this.IsNewRecord = Boolean.Parse(isNewRecord);

    string checkSum = ViewState["CheckSum"] as string;
    if (checkSum != null && checkSum.Length > 0)
      this.CheckSum = checkSum;
  }

  /// <summary>
  /// These entries are written before base.SaveViewState is called, so they are part of the state
  /// that base serializes.
  /// </summary>
  protected override Object SaveViewState()
  {
    ViewState["IsNewRecord"] = this.IsNewRecord.ToString();

    ViewState["CheckSum"] = this.CheckSum;

    return (base.SaveViewState());
  }

  public virtual void SetDeleteRowButton()
  {
  }
  public virtual void SetEditRowButton()
  {
  }
  /// <summary>
  /// On a page refresh the delete is skipped, so a re-posted request does not delete twice, but the
  /// commit is still called. On failure the transaction is rolled back and ErrorOnPage is set,
  /// which stops PreRender from rebinding, and the message is shown as an alert.
  /// </summary>
  public virtual void DeleteRowButton_Click(object sender, System.Web.UI.ImageClickEventArgs args)
  {
    try
    {
      DbUtils.StartTransaction();

      if (!this.Page.IsPageRefresh)
      {
        this.Delete();
      }

      this.Page.CommitTransaction(sender);
    }
    catch (Exception ex)
    {
      this.Page.RollBackTransaction(sender);
      this.Page.ErrorOnPage = true;

      BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }

  }

  /// <summary>
  /// RedirectStyle is passed on only when the request has a non-empty value.
  /// </summary>
  public virtual void EditRowButton_Click(object sender, System.Web.UI.ImageClickEventArgs args)
  {
    // The {PK} placeholder is filled in from this row's record by ModifyRedirectUrl. Because the
    // URL contains "{", EvaluateExpressions throws if no record can be found.
    string url = "../Order-Details/Edit-Order-Details.aspx?Order_Details={PK}";
    if(this.Page.Request["RedirectStyle"] != null && this.Page.Request["RedirectStyle"] != "")
      url += "&RedirectStyle=" + this.Page.Request["RedirectStyle"];
    bool shouldRedirect = true;
                  string parArg = null;

    if (parArg == null)
      parArg = "";

    try
    {
      DbUtils.StartTransaction();

      // The row expands the URL first, using its own record, and then the page expands whatever
      // expressions are left.
      url = this.ModifyRedirectUrl(url, "", true);
      url = this.Page.ModifyRedirectUrl(url, "", true);

    }
    catch (Exception ex)
    {
      // If expanding the URL fails, there is no redirect. The error is flagged and shown as an
      // alert.
      this.Page.RollBackTransaction(sender);
      shouldRedirect = false;
      this.Page.ErrorOnPage = true;

      BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }

    if(shouldRedirect)
    {
      // The redirect happens only after the transaction has ended in the finally block. Control
      // values are marked to be saved to session before leaving the page.
      this.Page.ShouldSaveControlsToSession = true;
      this.Page.Response.Redirect(url);
    }
  }

#endregion

#region "Helper Properties"

  public virtual System.Collections.Hashtable PreviousUIData
  {
    get
    {
      return _PreviousUIData;
    }
    set
    {
      _PreviousUIData = value;
    }

  }

  #endregion

        /// <summary>
        /// Kept in ViewState so it survives postbacks. It holds the record key as the XML string
        /// that DataBind writes.
        /// </summary>
        public string RecordUniqueId
        {
            get
            {
                return (string)this.ViewState["BaseOrder_DetailsTableControlRow_Rec"];
            }
            set
            {
                this.ViewState["BaseOrder_DetailsTableControlRow_Rec"] = value;
            }
        }

        /// <summary>
        /// A separate Hashtable is created for each row instance and exposed through
        /// PreviousUIData.
        /// </summary>
        private System.Collections.Hashtable _PreviousUIData = new System.Collections.Hashtable();
        /// <summary>
        /// A typed view of the base class's _DataSource. Reading it throws InvalidCastException if
        /// the stored record is of another type.
        /// </summary>
        public RESTfulAPI.Business.Order_DetailsRecord DataSource
        {
            get
            {
                return (RESTfulAPI.Business.Order_DetailsRecord)this._DataSource;
            }
            set
            {
                this._DataSource = value;
            }
        }
        /// <summary>
        /// Set in the constructor.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        /// <summary>
        /// Carried across postbacks by SaveViewState and LoadViewState.
        /// </summary>
        private string _checkSum;
        public virtual string CheckSum
        {
            get
            {
                return this._checkSum;
            }
            set
            {
                this._checkSum = value;
            }
        }
        /// <summary>
        /// TotalPages, PageIndex, DisplayLastPage and SelectedParentKeyValue are plain fields.
        /// Nothing here saves them to ViewState, so they last only for the current request.
        /// </summary>
        private int _TotalPages;
        public virtual int TotalPages
        {
            get
            {
                return this._TotalPages;
            }
            set
            {
                this._TotalPages = value;
            }
        }
        private int _PageIndex;
        public virtual int PageIndex
        {
            get
            {
                return this._PageIndex;
            }
            set
            {
                this._PageIndex = value;
            }
        }
        private bool _DisplayLastPage;
        public virtual bool DisplayLastPage
        {
            get
            {
                return this._DisplayLastPage;
            }
            set
            {
                this._DisplayLastPage = value;
            }
        }
            private BaseClasses.Data.KeyValue selectedParentKeyValue;
            public BaseClasses.Data.KeyValue SelectedParentKeyValue
            {
              get
              {
                return this.selectedParentKeyValue;
              }
              set
              {
                this.selectedParentKeyValue = value;
              }
            }

        /// <summary>
        /// Each control accessor searches the row's control tree by ID every time it is read
        /// instead of caching the result, so every access repeats the search.
        /// </summary>
        public System.Web.UI.WebControls.Literal Amount
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Amount")));
            }
        }

        public System.Web.UI.WebControls.Literal AmountLabel
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "AmountLabel")));
            }
        }

        public System.Web.UI.WebControls.ImageButton DeleteRowButton
        {
            get
            {
                return ((System.Web.UI.WebControls.ImageButton)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "DeleteRowButton")));
            }
        }

        public System.Web.UI.WebControls.Literal Discount
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Discount")));
            }
        }

        public System.Web.UI.WebControls.Literal DiscountLabel
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "DiscountLabel")));
            }
        }

        public System.Web.UI.WebControls.ImageButton EditRowButton
        {
            get
            {
                return ((System.Web.UI.WebControls.ImageButton)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "EditRowButton")));
            }
        }

        public System.Web.UI.WebControls.Literal OrderID
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "OrderID")));
            }
        }

        public System.Web.UI.WebControls.Literal OrderIDLabel
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "OrderIDLabel")));
            }
        }

        public System.Web.UI.WebControls.Literal ProductID
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "ProductID")));
            }
        }

        public System.Web.UI.WebControls.Literal ProductIDLabel
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "ProductIDLabel")));
            }
        }

        public System.Web.UI.WebControls.Literal Quantity
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Quantity")));
            }
        }

        public System.Web.UI.WebControls.Literal QuantityLabel
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "QuantityLabel")));
            }
        }

        public System.Web.UI.WebControls.Literal UnitPrice
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "UnitPrice")));
            }
        }

        public System.Web.UI.WebControls.Literal UnitPriceLabel
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "UnitPriceLabel")));
            }
        }
        /// <summary>
        /// Expands the URL through the page, passing this row as the control the expressions are
        /// resolved against.
        /// </summary>
        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
        {
            return this.Page.EvaluateExpressions(url, arg, bEncrypt, this);
        }

        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
        {
            return this.Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
        }

        /// <summary>
        /// A failure in GetRecord is ignored here. A URL containing "{" needs a record, so it
        /// throws the Err:RecDataSrcNotInitialized message. Otherwise the URL is expanded even with
        /// a null record.
        /// </summary>
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
        {
            RESTfulAPI.Business.Order_DetailsRecord rec = null;

            // get the current record when the UI is ready. If the UI is not ready
            // then the current record can not be retrieved and the session record will be used instead.
            try {
                rec = this.GetRecord();
            } catch (Exception) {
            }
            if (rec == null && url.IndexOf("{") >= 0)
            {
                throw new Exception(this.Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
            }
            return EvaluateExpressions(url, arg, rec, bEncrypt);            
        }

        /// <summary>
        /// Same checks as the three-argument overload. includeSession true goes to the
        /// four-argument evaluation, and false goes to the five-argument one with includeSession
        /// false.
        /// </summary>
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
        {
            RESTfulAPI.Business.Order_DetailsRecord rec = null;

            // get the current record when the UI is ready. If the UI is not ready
            // then the current record can not be retrieved and the session record will be used instead.
            try {
                rec = this.GetRecord();
            } catch (Exception) {
            }
            if (rec == null && url.IndexOf("{") >= 0)
            {
                throw new Exception(this.Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
            }
            if (includeSession)
            {
                return EvaluateExpressions(url, arg, rec, bEncrypt);            
            }

            return EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);            
        }

        
  		/// <summary>
  		/// Uses the in-memory DataSource first, then fetches by RecordUniqueId. An empty but
  		/// non-null RecordUniqueId is still passed to the fetch, unlike in LoadData. With neither
  		/// available it throws the Err:RetrieveRec message.
  		/// </summary>
  		public virtual RESTfulAPI.Business.Order_DetailsRecord GetRecord()
		{
			if (this.DataSource != null)
			{
				return this.DataSource;
			}

			if (this.RecordUniqueId != null)
			{
				return RESTfulAPI.Business.Order_DetailsTable.GetRecord(this.RecordUniqueId, true);
			}

			throw new Exception(this.Page.GetResourceValue("Err:RetrieveRec", "RESTfulAPI"));
		}

        /// <summary>
        /// Hides the base Page with a cast to BaseApplicationPage. This gives access to
        /// ErrorOnPage, transactions, resources and expression evaluation used throughout.
        /// </summary>
        public new BaseApplicationPage Page
        {
            get
            {
                return ((BaseApplicationPage)(base.Page));
            }
        }
}

}
