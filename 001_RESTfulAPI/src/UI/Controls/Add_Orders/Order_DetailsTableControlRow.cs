/*
 * Edits one order-detail line (amount, discount, product, quantity, unit price) as a row inside a
 * parent Order_DetailsTableControl. DataBind fills each input from PreviousUIData first, then from
 * the bound Order_DetailsRecord, then from the column default. SaveData reloads the record, copies
 * OrderID from the page's OrdersRecordControl, parses the inputs back into the record and saves
 * only if something changed. Pressing the delete button hides the row and, for rows already
 * stored, hands the row to the parent table through AddToDeletedRecordIds. RecordUniqueId,
 * IsNewRecord and CheckSum live in view state so they survive postbacks, and PreRender reloads and
 * rebinds inside a transaction when flagged to.
 */
#region "Imports"
using System;
using System.Collections;
using System.Collections.Generic;
using BaseClasses.Data;
using BaseClasses.Utils;
using RESTfulAPI.Business;
using BaseClasses.Web.UI.WebControls;
using RESTfulAPI.Data;

using System.Web.UI;
using System.Web.UI.WebControls;


#endregion

namespace RESTfulAPI.UI.Controls.Add_Orders
{
#region "Class BaseOrder_DetailsTableControlRow"

/// <summary>
/// Holds all row behaviour; the empty Order_DetailsTableControlRow below derives from it, and the
/// casts to that type in this class rely on the runtime instance being the derived class.
/// </summary>
public class BaseOrder_DetailsTableControlRow : BaseApplicationRecordControl
{
        /// <summary>
        /// Event subscriptions are made per instance, so each new row object wires its own
        /// lifecycle handlers. Formula evaluation requests raised through EvaluateFormulaDelegate
        /// are routed to this row's EvaluateFormula.
        /// </summary>
        public BaseOrder_DetailsTableControlRow()
        {
            this.Init += new EventHandler(Control_Init);
            this.Load += new EventHandler(Control_Load);
            this.PreRender += new EventHandler(Control_PreRender);
            this.EvaluateFormulaDelegate += new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(this.EvaluateFormula);
        }
	#region "Properties"

    /// <summary>
    /// Public multicast delegate; the constructor adds this control's EvaluateFormula to it.
    /// </summary>
    public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

	private string _checkSum;
	/// <summary>
	/// Keyed by control ID. When a key is present, the matching Set method shows that stored value
	/// instead of the record's. Starts empty, so by default record values or defaults are shown.
	/// </summary>
	private Hashtable _PreviousUIData = new Hashtable();
	public virtual Hashtable PreviousUIData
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

	/// <summary>
	/// Holds the XML form of the record key, written by DataBind from GetID().ToXmlString().
	/// LoadData, Delete and GetRecord read it back, and ViewState keeps it across postbacks.
	/// </summary>
	public String RecordUniqueId
	{
		get
		{
			return (String)ViewState["BaseOrder_DetailsTableControlRow_Rec"];
		}
		set
		{
			ViewState["BaseOrder_DetailsTableControlRow_Rec"] = value;
		}
	}

	/// <summary>
	/// Typed view over the base _DataSource, cast to Order_DetailsRecord on every read.
	/// </summary>
	public Order_DetailsRecord DataSource
	{
		get
		{
			return (Order_DetailsRecord)this._DataSource;
		}
		set
		{
			_DataSource = value;
		}
	}


    /// <summary>
    /// Carried across postbacks by SaveViewState and LoadViewState under the "CheckSum" key.
    /// </summary>
    public virtual string CheckSum
    {
      get
      {
        return _checkSum;
      }
      set
      {
        _checkSum = value;
      }
    }
    
  #endregion
	#region "Event Handlers"

    /// <summary>
    /// Plain paging values with public virtual accessors; nothing in this class sets them.
    /// </summary>
    private int _TotalPages;
    private int _PageIndex;
    private bool _DisplayLastPage;

    public virtual int TotalPages
    {
      get
      {
        return _TotalPages;
      }
      set
      {
        _TotalPages = value;
      }
    }

    public virtual int PageIndex
    {
      get
      {
        return _PageIndex;
      }
      set
      {
        _PageIndex = value;
      }
    }

    public virtual bool DisplayLastPage
    {
      get
      {
        return _DisplayLastPage;
      }
      set
      {
        _DisplayLastPage = value;
      }
    }

	protected virtual void Control_Init(object sender, System.EventArgs e)
	{
	}

	protected virtual void Control_Load(object sender, System.EventArgs e)
	{

        // The injected script returns confirm()'s result; a false result cancels the image
        // button's postback, so DeleteRowButton_Click runs only after the user agrees. The confirm
        // text comes from the DeleteRecordConfirm resource.
        this.DeleteRowButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteRecordConfirm", "RESTfulAPI") + "\"));");
        // Handler subscriptions are not kept between requests, so they are attached again on every
        // Load.
        this.DeleteRowButton.Click += new ImageClickEventHandler(DeleteRowButton_Click);
        this.ProductID.SelectedIndexChanged += new EventHandler(ProductID_SelectedIndexChanged);
        this.Amount.TextChanged += new EventHandler(Amount_TextChanged);
        this.Discount.TextChanged += new EventHandler(Discount_TextChanged);
        this.Quantity.TextChanged += new EventHandler(Quantity_TextChanged);
        this.UnitPrice.TextChanged += new EventHandler(UnitPrice_TextChanged);
	}

	/// <summary>
	/// A non-empty RecordUniqueId means a stored record, which is fetched fresh. Null or empty
	/// gives a blank new record, which DataBind then treats as new because it is not created.
	/// </summary>
	public virtual void LoadData()
	{
		if (RecordUniqueId != null && RecordUniqueId.Length > 0)
		{
			DataSource = Order_DetailsTable.GetRecord(RecordUniqueId, true);
			return;
		}

		this.DataSource = new Order_DetailsRecord();

	}

    private KeyValue selectedParentKeyValue;
    public KeyValue SelectedParentKeyValue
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
	/// Sessions are cleared before the null check, so even a row with no data source drops saved
	/// control state.
	/// </summary>
	public override void DataBind()
	{
		base.DataBind();

		this.ClearControlsFromSession();
		if (this.DataSource == null) return;

        SetAmount();
        SetAmountLabel();
        SetDiscount();
        SetDiscountLabel();
        SetProductID();
        SetProductIDLabel();
        SetQuantity();
        SetQuantityLabel();
        SetUnitPrice();
        SetUnitPriceLabel();
        SetDeleteRowButton(); 

        // Setting IsNewRecord, for the update logic in SaveData.

        IsNewRecord = true;
		if (this.DataSource.IsCreated)
		{
			IsNewRecord = false;
			if (this.DataSource.GetID() != null)
				RecordUniqueId = this.DataSource.GetID().ToXmlString();
		}

    }

	#endregion

	#region "Helper Properties"

	/// <summary>
	/// Precedence: stored UI text, then the record's Amount in currency format "C", then the column
	/// default in the same format. The first branch returns early and skips the handler attachment
	/// below.
	/// </summary>
	public virtual void SetAmount()
	{
		if (PreviousUIData.ContainsKey(Amount.ID))
		{
			Amount.Text = PreviousUIData[Amount.ID].ToString();
			return ;
		}
		else if(this.DataSource != null && this.DataSource.AmountSpecified)
		{
			string formattedValue = this.DataSource.Format(Order_DetailsTable.Amount, "C");
				this.Amount.Text = formattedValue;

		}
		else
		{
		  Amount.Text = Order_DetailsTable.Amount.Format(Order_DetailsTable.Amount.DefaultValue, "C");
		}
        this.Amount.TextChanged += new EventHandler(Amount_TextChanged);

	}


	/// <summary>
	/// Same precedence as SetAmount, but Discount is formatted with no format string.
	/// </summary>
	public virtual void SetDiscount()
	{
		if (PreviousUIData.ContainsKey(Discount.ID))
		{
			Discount.Text = PreviousUIData[Discount.ID].ToString();
			return ;
		}
		else if(this.DataSource != null && this.DataSource.DiscountSpecified)
		{
			string formattedValue = this.DataSource.Format(Order_DetailsTable.Discount);
				this.Discount.Text = formattedValue;

		}
		else
		{
		  Discount.Text = Order_DetailsTable.Discount.Format(Order_DetailsTable.Discount.DefaultValue);
		}
        this.Discount.TextChanged += new EventHandler(Discount_TextChanged);

	}


	/// <summary>
	/// The product selector shows the record's ProductID when specified. An existing record without
	/// one gets null, and a new record gets the column default. A null or empty result resets the
	/// selector to the "Please select" item with value "--PLEASE_SELECT--".
	/// </summary>
	public virtual void SetProductID()
	{

		string selectedValue = null;
		if (PreviousUIData.ContainsKey(ProductID.ID)) { // the selection was changed by user
			if (PreviousUIData[ProductID.ID] == null)
				selectedValue = null;
			else
				selectedValue = PreviousUIData[ProductID.ID].ToString();
		}

		// This if/else assigns selectedValue in every case, so whatever was taken from
		// PreviousUIData above does not reach the lines below.
		if(this.DataSource != null && this.DataSource.ProductIDSpecified)
		{
			selectedValue = this.DataSource.ProductID.ToString();
		} else {
			if (this.DataSource != null && this.DataSource.IsCreated )
				selectedValue = null;
			else
				selectedValue = Order_DetailsTable.ProductID.DefaultValue;
		}
		if (selectedValue == null || selectedValue == "") 
			MiscUtils.ResetSelectedItem(this.ProductID, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));

		this.ProductID.SetFieldMaxLength(50);

		// display the currently selected value even if it is not in the list from DB

			if( selectedValue != null && selectedValue.Trim() != "" &&
				!MiscUtils.SetSelectedValue(ProductID, selectedValue) &&
				!MiscUtils.SetSelectedDisplayText(ProductID, selectedValue) )
			{

				// Reached only when a non-blank value matches no list item by value or by display
				// text. It then builds a filter ProductsTable.ProductID == selectedValue to look
				// the product up directly.
				CompoundFilter ForeignKeyFilterforProductID = new CompoundFilter(CompoundFilter.CompoundingOperators.And, null);
				WhereClause ForeignKeyWhereClauseforProductID = new WhereClause();
				ForeignKeyFilterforProductID.AddFilter(new ColumnValueFilter(ProductsTable.ProductID, selectedValue, BaseFilter.ComparisonOperator.EqualsTo, false));
				ForeignKeyWhereClauseforProductID.AddFilter(ForeignKeyFilterforProductID, CompoundFilter.CompoundingOperators.And);
				 

				// Any failure in the lookup is swallowed, leaving the selector as the earlier
				// steps set it. An item is added only when exactly one product record comes back.
				try {
					RESTfulAPI.Business.ProductsRecord[] itemValues = RESTfulAPI.Business.ProductsTable.GetRecords(ForeignKeyWhereClauseforProductID, new OrderBy(false, false), 0, 1 );
					if (itemValues != null && itemValues.Length == 1)
					{
						RESTfulAPI.Business.ProductsRecord rec = itemValues[0];
						string itemValue = null;
						string itemText = null;
						if (rec.ProductIDSpecified)
							itemValue = rec.ProductID.ToString();
						bool dfkaIsSet = false;
						// Display text order: the ProductID DFKA when the column is an expandable
						// non-composite foreign key with display-as on, else the formatted
						// ProductName, else the raw id. Example: product "7" with an empty name is
						// listed as text "7", value "7".
						if (Order_DetailsTable.Instance.TableDefinition.IsExpandableNonCompositeForeignKey(Order_DetailsTable.ProductID) && Order_DetailsTable.ProductID.IsApplyDisplayAs)
						{
							itemText = Order_DetailsTable.GetDFKA(rec, Order_DetailsTable.ProductID);
							dfkaIsSet = !string.IsNullOrEmpty(itemText);
						}

						if (!dfkaIsSet)
							itemText = rec.Format(ProductsTable.ProductName);

						if (itemText == null || itemText.Trim() == "")
							itemText = itemValue;

						MiscUtils.ResetSelectedItem(this.ProductID, new ListItem(itemText, itemValue));
					}
				} catch {
				}
			}
            

        // Setting the QuickSelector control's properties
        String popupStr = ModifyRedirectUrl("../Products/Products-QuickSelector.aspx", "",true);
        // The relative popup path is rewritten twice, first by this row's ModifyRedirectUrl and
        // then by the page's.
        popupStr = Page.ModifyRedirectUrl(popupStr, "",true);
        // Target is the selector's client ID so the popup knows which control to fill. The display
        // field, index field, empty value and text, mode and redirect style are each passed
        // through Page.Encrypt.
        String popupStrScript = popupStr + "?Target=" + ProductID.ClientID + "&DFKA=" + Page.Encrypt("ProductName") + "&IndexField=" + Page.Encrypt("ProductID") + "&EmptyValue=" + Page.Encrypt("--PLEASE_SELECT--")  + "&EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) + "&Mode=" + Page.Encrypt("FieldValueSingleSelection") + "&RedirectStyle=" + Page.Encrypt("Popup");
        // The trailing "return false" stops the click from posting back. AutoPostBack is
        // lower-cased to "true" or "false" so it reads as a JavaScript boolean.
        ProductID.Attributes["onClick"] = "initializePopupPage(this, '"+ popupStrScript +"', " + Convert.ToString(ProductID.AutoPostBack).ToLower() + ", event); return false;";
	

	}

    

	/// <summary>
	/// Same three-step precedence as SetDiscount, with no format string.
	/// </summary>
	public virtual void SetQuantity()
	{
		if (PreviousUIData.ContainsKey(Quantity.ID))
		{
			Quantity.Text = PreviousUIData[Quantity.ID].ToString();
			return ;
		}
		else if(this.DataSource != null && this.DataSource.QuantitySpecified)
		{
			string formattedValue = this.DataSource.Format(Order_DetailsTable.Quantity);
				this.Quantity.Text = formattedValue;

		}
		else
		{
		  Quantity.Text = Order_DetailsTable.Quantity.Format(Order_DetailsTable.Quantity.DefaultValue);
		}
        this.Quantity.TextChanged += new EventHandler(Quantity_TextChanged);

	}


	/// <summary>
	/// Same as SetAmount: UnitPrice is shown in currency format "C".
	/// </summary>
	public virtual void SetUnitPrice()
	{
		if (PreviousUIData.ContainsKey(UnitPrice.ID))
		{
			UnitPrice.Text = PreviousUIData[UnitPrice.ID].ToString();
			return ;
		}
		else if(this.DataSource != null && this.DataSource.UnitPriceSpecified)
		{
			string formattedValue = this.DataSource.Format(Order_DetailsTable.UnitPrice, "C");
				this.UnitPrice.Text = formattedValue;

		}
		else
		{
		  UnitPrice.Text = Order_DetailsTable.UnitPrice.Format(Order_DetailsTable.UnitPrice.DefaultValue, "C");
		}
        this.UnitPrice.TextChanged += new EventHandler(UnitPrice_TextChanged);

	}

	/// <summary>
	/// Empty overridable hooks that DataBind calls for each label.
	/// </summary>
	public virtual void SetAmountLabel()
	{
	}

	public virtual void SetDiscountLabel()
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
    /// Each accessor repeats a recursive search by ID on every access and casts the result to the
    /// expected control type.
    /// </summary>
    public System.Web.UI.WebControls.TextBox Amount
    {
      get
      {
        return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "Amount")));
      }
    }

    public System.Web.UI.WebControls.Literal AmountLabel
    {
      get
      {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "AmountLabel")));
      }
    }

    public System.Web.UI.WebControls.ImageButton DeleteRowButton
    {
      get
      {
        return ((System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "DeleteRowButton")));
      }
    }

    public System.Web.UI.WebControls.TextBox Discount
    {
      get
      {
        return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "Discount")));
      }
    }

    public System.Web.UI.WebControls.Literal DiscountLabel
    {
      get
      {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "DiscountLabel")));
      }
    }

    /// <summary>
    /// ProductID is a QuickSelector, so its value is read through
    /// MiscUtils.GetValueSelectedPageRequest in GetProductID rather than through a Text property.
    /// </summary>
    public BaseClasses.Web.UI.WebControls.QuickSelector ProductID
    {
      get
      {
        return ((BaseClasses.Web.UI.WebControls.QuickSelector)(MiscUtils.FindControlRecursively(this, "ProductID")));
      }
    }

    public System.Web.UI.WebControls.Literal ProductIDLabel
    {
      get
      {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "ProductIDLabel")));
      }
    }

    public System.Web.UI.WebControls.TextBox Quantity
    {
      get
      {
        return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "Quantity")));
      }
    }

    public System.Web.UI.WebControls.Literal QuantityLabel
    {
      get
      {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "QuantityLabel")));
      }
    }

    public System.Web.UI.WebControls.CheckBox SelectRow1
    {
      get
      {
        return ((System.Web.UI.WebControls.CheckBox)(MiscUtils.FindControlRecursively(this, "SelectRow1")));
      }
    }

    public System.Web.UI.WebControls.TextBox UnitPrice
    {
      get
      {
        return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "UnitPrice")));
      }
    }

    public System.Web.UI.WebControls.Literal UnitPriceLabel
    {
      get
      {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "UnitPriceLabel")));
      }
    }

	#endregion

	#region "Methods"
	


    /// <summary>
    /// Does the real work for every overload. It fills the evaluator's variables, binds it to
    /// dataSourceForEvaluate or, when that is null, to this row's record, and evaluates. A null
    /// result becomes "". The format is applied only when the formula has no "Format(" call, to
    /// avoid formatting twice: with format "C", "=Amount" is formatted but "=Format(Amount, \"C\")"
    /// is returned as is.
    /// </summary>
    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e)
    {
        if (e == null) e = new FormulaEvaluator();
        // A caller-supplied evaluator may carry variables from an earlier call, so they are
        // cleared before the new ones are copied in.
        e.Variables.Clear();
        if (variables != null)
        {
            foreach (KeyValuePair<string, object> kv in variables) 
            {
               e.Variables.Add(kv.Key, kv.Value);
            }
        }
        if (dataSourceForEvaluate == null)
            e.DataSource = this.DataSource;
        else
            e.DataSource = dataSourceForEvaluate;
        e.CallingControl = this;
        object value = e.Evaluate(formula);
        if (value == null)
            return "";
        if (!String.IsNullOrEmpty(format) && (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
            return BaseFormulaUtilsGEN.Format(value, format);
        return value.ToString();
    }

    /// <summary>
    /// The overloads below only fill in defaults (null format and variables, includeDS true, new
    /// evaluator) and forward here.
    /// </summary>
    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS)
    {
        
        return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
    }

    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables)
    {

        return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
    }

    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format)
    {

        return this.EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
    }

    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, System.Collections.Generic.IDictionary<string, object> variables, FormulaEvaluator e)
    {

        return this.EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
    }

    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate)
    {

        return this.EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
    }

    public virtual string EvaluateFormula(string formula, bool includeDS)
    {
        
        return this.EvaluateFormula(formula, null, null, null, includeDS, null);
    }

    public virtual string EvaluateFormula(string formula)
    {

        return this.EvaluateFormula(formula, null, null, null, true, null);
    }

	/// <summary>
	/// Empty hook that PreRender calls before any rebinding.
	/// </summary>
	public virtual void RegisterPostback()
    {
        
    }

	public virtual void SaveData()
	{
		// 1. Load the existing record from the database. Since we save the entire record, this ensures 
		// that fields that
		// are not displayed also properly initialized.
		this.LoadData();
        
        // The parent order control is found by ID anywhere on the page and loaded if it has no
        // record yet. If none is found, or it still has no record, an exception stops the save, so
        // a detail is never stored without an OrderID.
        OrdersRecordControl CurrentOrdersRecordControl = (OrdersRecordControl)Page.FindControlRecursively("OrdersRecordControl");
        if (CurrentOrdersRecordControl != null && (CurrentOrdersRecordControl.DataSource == null)) 
        {
           CurrentOrdersRecordControl.LoadData();
        }
        

        if (CurrentOrdersRecordControl == null || CurrentOrdersRecordControl.DataSource == null)
        {
            throw new Exception(Page.GetResourceValue("Err:NoParentRecId", "RESTfulAPI"));
        }

        // The parent's OrderID is set before validation and parsing, so the record carries it even
        // when no input changed.
        DataSource.OrderID = CurrentOrdersRecordControl.DataSource.OrderID;
        // 2. Validate the data.  Validate() will throw an exception if validation of 
        // one or more fields fails.
        this.Validate();

        // 3. Set the values in the record with data from UI controls.  GetUIData()
        // may throw an exception if there
        // is an error in the data entered by the user.  GetUIData will mark the fields with 
        // error so that they may be highlighted properly when displayed on the screen.
		this.GetUIData();

		// 4. Save the record to the database.  Since we have retrieved an existing record, and
		// only set new data in it, it is possible that no fields were actually modified by 
		// the call to GetUIData().  Let us update the record only if it has
		// at least one modified field.
	    if(this.DataSource.IsAnyValueChanged)
		{

			// After saving, the parent table is flagged so it reloads its rows.
			this.DataSource.Save();
			((Order_DetailsTableControl)MiscUtils.GetParentControlObject(this, "Order_DetailsTableControl")).DataChanged = true;
            ((Order_DetailsTableControl)MiscUtils.GetParentControlObject(this, "Order_DetailsTableControl")).ResetData = true;

        }
        // Set even when nothing was saved, so PreRender reloads and rebinds this row.
        DataChanged = true;
        ResetData = true;
    }

    /// <summary>
    /// Each getter parses one input's string into its record column through DataSource.Parse.
    /// </summary>
    public virtual void GetUIData()
    {
        this.GetAmount();
        this.GetDiscount();
        this.GetProductID();
        this.GetQuantity();
        this.GetUnitPrice();
    }

	public virtual void GetAmount()
	{
		this.DataSource.Parse(this.Amount.Text, Order_DetailsTable.Amount);
	}
	
	public virtual void GetDiscount()
	{
		this.DataSource.Parse(this.Discount.Text, Order_DetailsTable.Discount);
	}
	
	public virtual void GetProductID()
	{
		this.DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(this.ProductID), Order_DetailsTable.ProductID);
	}
	
	public virtual void GetQuantity()
	{
		this.DataSource.Parse(this.Quantity.Text, Order_DetailsTable.Quantity);
	}
	
	public virtual void GetUnitPrice()
	{
		this.DataSource.Parse(this.UnitPrice.Text, Order_DetailsTable.UnitPrice);
	}
	

	/// <summary>
	/// Returns null; no filter is built for a single row.
	/// </summary>
	public virtual BaseClasses.Data.WhereClause CreateWhereClause()
    {

		return null;
	  
    }

#endregion
#region "EventHandlers"

	/// <summary>
	/// Empty hook; SaveData calls it after the parent link is set and before GetUIData.
	/// </summary>
	public virtual void Validate()
	{
	}

    /// <summary>
    /// A new record has nothing stored, so nothing happens. Otherwise the key is rebuilt from
    /// RecordUniqueId, the row is deleted and the parent table is flagged to reload.
    /// </summary>
    public virtual void Delete()
    {
      if(IsNewRecord) {
 
      }
      else {
        // Delete the record from the database.
        KeyValue pk = KeyValue.XmlToKey(RecordUniqueId);
        Order_DetailsTable.DeleteRecord(pk);
        ((Order_DetailsTableControl)MiscUtils.GetParentControlObject(this, "Order_DetailsTableControl")).DataChanged = true;
        ((Order_DetailsTableControl)MiscUtils.GetParentControlObject(this, "Order_DetailsTableControl")).ResetData = true;
 
      }
    }
  
	/// <summary>
	/// Rebinds only when no error is on the page and the page is refreshed or this row has
	/// DataChanged or ResetData set. This keeps a failed postback's user input on screen. Errors
	/// become a JavaScript alert, and the finally block ends the transaction on every path.
	/// </summary>
	protected virtual void Control_PreRender(object sender, System.EventArgs e)
	{
		// Establish a record level database transaction.
		try
		{
			DbUtils.StartTransaction();
			this.RegisterPostback();
			if(!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData))
			{
				this.LoadData();
				this.DataBind();
			}
		}
		catch (Exception ex)
		{
			MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
		}
		finally
		{
			DbUtils.EndTransaction();
		}
	}

	/// <summary>
	/// Save data entered into this control.
	/// </summary>
	protected override void SaveControlsToSession()
	{
		// Call the base class to make sure any event handlers in the base class is called.
		base.SaveControlsToSession();
	}

	public virtual void SetDeleteRowButton()
	{
	}

	protected override void ClearControlsFromSession()
	{
		// Call the base class to make sure any event handlers in the base class is called.
		base.ClearControlsFromSession();
	}

	/// <summary>
	/// Values are restored only when a non-empty string was saved. Boolean.Parse accepts the "True"
	/// or "False" written by SaveViewState.
	/// </summary>
	protected override void LoadViewState(object savedState)
	{
		base.LoadViewState(savedState);
		string isNewRecord = (string)ViewState["IsNewRecord"];
		if( isNewRecord != null && isNewRecord.Length > 0)
		{
			this.IsNewRecord = Boolean.Parse(isNewRecord);
		}
		string checkSum = (string)ViewState["CheckSum"];
		if(checkSum != null && checkSum.Length > 0)
		{
			this.CheckSum = checkSum;
        }
    }

	/// <summary>
	/// Values are written into ViewState before base.SaveViewState runs, so they are part of the
	/// saved state.
	/// </summary>
	protected override object SaveViewState()
	{
		ViewState["IsNewRecord"] = IsNewRecord.ToString();
        ViewState["CheckSum"] = this.CheckSum;
		return (base.SaveViewState());
	}
	
	/// <summary>
	/// Nothing is deleted here; the row is hidden and, for stored records, queued on the parent
	/// table. A page refresh is ignored so a resubmitted click does not queue twice.
	/// SetFormulaControls lets the table recompute totals without the hidden row.
	/// </summary>
	public virtual void DeleteRowButton_Click(Object sender, ImageClickEventArgs args)
	{
		// Establish a record level database transaction.
		try
		{
			DbUtils.StartTransaction();
			if(!this.Page.IsPageRefresh)
			{
				Order_DetailsTableControl table = (Order_DetailsTableControl)MiscUtils.GetParentControlObject(this, "Order_DetailsTableControl");
				if(table != null)
				{
					if(this.IsNewRecord == false)
					{
						table.AddToDeletedRecordIds((Order_DetailsTableControlRow)this);
					}
					this.Visible = false;

					table.SetFormulaControls();
				}
			}
		}
		catch (Exception ex)
		{
			// On failure the transaction is rolled back and ErrorOnPage is set, which also stops
			// PreRender from rebinding over the user's input.
			Page.RollBackTransaction(sender);
			Page.ErrorOnPage = true;

			MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
		}
		finally
		{
			DbUtils.EndTransaction();
		}
	}

    

    /// <summary>
    /// Empty change handlers; Control_Load attaches them, and they can be overridden to react to
    /// edits.
    /// </summary>
    protected virtual void ProductID_SelectedIndexChanged(object sender, System.EventArgs args)
    {
    
    }
 

	protected virtual void Amount_TextChanged(object sender, System.EventArgs args)
	{

	}

	protected virtual void Discount_TextChanged(object sender, System.EventArgs args)
	{

	}

	protected virtual void Quantity_TextChanged(object sender, System.EventArgs args)
	{

	}

	protected virtual void UnitPrice_TextChanged(object sender, System.EventArgs args)
	{

	}
#endregion

	/// <summary>
	/// Hides the base Page property to expose the application page type used for resources,
	/// encryption and transactions.
	/// </summary>
	public BaseApplicationPage Page
	{
		get
		{
			return ((BaseApplicationPage)base.Page);
		}
	}

#region "Helper Functions"

    /// <summary>
    /// Both overloads resolve placeholders in the URL through the page, with this row as the
    /// context.
    /// </summary>
    public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
    {
        return this.Page.EvaluateExpressions(url, arg, bEncrypt, this);
    }

    public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt,  bool includeSession)
    {
        return this.Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
    }
    
    /// <summary>
    /// Failures in GetRecord are ignored. A "{" in the URL means placeholders need a record, so a
    /// missing record throws; a URL without one is evaluated with a null record.
    /// </summary>
    public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
    {
        Order_DetailsRecord rec = null;
        try
        {
            rec = this.GetRecord();
        } catch(Exception){}
        if (rec == null && url.IndexOf("{") >= 0)
        {
            // Replacement pattern was present and rec is null
            throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
        }

        return EvaluateExpressions(url, arg, rec, bEncrypt);
    }

    public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
    {
        Order_DetailsRecord rec = null;
        try
        {
            rec = this.GetRecord();
        }
        catch (Exception) { }
        if (rec == null && url.IndexOf("{") >= 0)
        {
            // Replacement pattern was present and rec is null
            throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
        }
        // With includeSession true the four-argument overload is used; otherwise the flag is
        // passed on explicitly.
        if (includeSession)
        {
            return EvaluateExpressions(url, arg, rec, bEncrypt);
        }
        else
        {
            return EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
        }
    }    

    /// <summary>
    /// Prefers the bound record and falls back to loading by RecordUniqueId. It returns null when
    /// neither exists, as early in a page's life.
    /// </summary>
    public virtual RESTfulAPI.Business.Order_DetailsRecord GetRecord()
    {

        if (this.DataSource != null)
        {
            return this.DataSource;    
        }
        
        if (RecordUniqueId != null)
        {
            return Order_DetailsTable.GetRecord(RecordUniqueId, true);
        }

        //No datasource and no current record (may be the case if the page just begun)
        return null;

    }
#endregion        
}

#endregion

/// <summary>
/// Empty subclass that the rest of the code casts and refers to; members added here override the
/// base behaviour.
/// </summary>
public class Order_DetailsTableControlRow : BaseOrder_DetailsTableControlRow
{
}

    // End of Class
}
