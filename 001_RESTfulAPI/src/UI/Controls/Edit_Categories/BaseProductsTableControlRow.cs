/*
 * #region Using directives — Edits one product row inside a products grid that sits under a
 * category record. LoadData either fetches the product by the key held in view state or creates an
 * empty record for insert mode. DataBind fills each input, taking a value remembered in
 * PreviousUIData first, then the record's value, then the column default. SaveData reloads the
 * record, takes the category key from the page's CategoriesRecordControl, copies the inputs back
 * through the Get methods and saves only if a value changed. Control_PreRender reloads and rebinds
 * after a refresh or a change, and the DataChanged and ResetData flags on this row and on the
 * parent grid drive that rebind.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BaseClasses;
using BaseClasses.Web.UI.WebControls;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Utils;

using RESTfulAPI.Business;
using RESTfulAPI.Data;


#endregion

  
namespace RESTfulAPI.UI.Controls.Edit_Categories
{
#region "Section 1: Place your customizations here."

    
/// <summary>
/// Base row control bound to one ProductsRecord. It keeps no copies of its child controls: each one
/// is found by ID when it is accessed. Almost every member is virtual, so a subclass can replace
/// any step. DeleteRowButton_Click casts this row to ProductsTableControlRow, so the live instance
/// is expected to be of that type.
/// </summary>
public class BaseProductsTableControlRow : BaseApplicationRecordControl
{
        /// <summary>
        /// Points at EvaluateFormula so that code outside the row can evaluate formulas in this
        /// row's context. It is assigned once, in the constructor.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;
        /// <summary>
        /// Only wires lifecycle handlers and the formula delegate. Child controls are not touched
        /// here, because the ID lookups behind the control properties only succeed once the row's
        /// children exist.
        /// </summary>
        public BaseProductsTableControlRow()
        {
          // Setup the pre-render event.
          this.Init += new System.EventHandler(Control_Init);
          this.Load += new System.EventHandler(Control_Load);
          // Reload and rebind happen at PreRender. That point runs after postback event handlers,
          // so flags set by a save or a delete in the same request are already visible there.
          this.PreRender += new System.EventHandler(Control_PreRender);

          // required to evaluate formulas in the business layer.
          EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(EvaluateFormula);
  
        }
      
        protected virtual void Control_Init(object sender, System.EventArgs e)
        {
        }
      
        /// <summary>
        /// Handlers added in code are not kept between requests, so the buttons and inputs are
        /// rewired on every load, before postback events are raised. The delete button's onClick
        /// returns the result of a browser confirm built from the "DeleteRecordConfirm" resource,
        /// so the click only posts back when the user accepts.
        /// </summary>
        protected virtual void Control_Load(object sender, System.EventArgs e)
        {
          // Setup the button events.
          this.DeleteRowButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteRecordConfirm", "RESTfulAPI") + "\"));");
          this.DeleteRowButton.Click += new ImageClickEventHandler(DeleteRowButton_Click);
          this.EditRowButton.Click += new ImageClickEventHandler(EditRowButton_Click);
          this.SupplierID.SelectedIndexChanged += new EventHandler(SupplierID_SelectedIndexChanged);

          // Setup the Triggels events.
          this.Discontinued.CheckedChanged += new EventHandler(Discontinued_CheckedChanged);
          this.ProductName.TextChanged += new EventHandler(ProductName_TextChanged);
          this.QuantityPerUnit.TextChanged += new EventHandler(QuantityPerUnit_TextChanged);
          this.ReorderLevel.TextChanged += new EventHandler(ReorderLevel_TextChanged);
          this.UnitPrice.TextChanged += new EventHandler(UnitPrice_TextChanged);
          this.UnitsInStock.TextChanged += new EventHandler(UnitsInStock_TextChanged);
          this.UnitsOnOrder.TextChanged += new EventHandler(UnitsOnOrder_TextChanged);

    
        }
      
        /// <summary>
        /// A non-empty RecordUniqueId (the key's XML string, kept in view state) means an existing
        /// product and is fetched through BaseProductsTable.GetRecord. A null or empty key yields a
        /// fresh, unsaved ProductsRecord, which puts the row in insert mode.
        /// </summary>
        public virtual void LoadData()
        {
          if(RecordUniqueId != null && RecordUniqueId.Length > 0)
          {
            DataSource = RESTfulAPI.Business.BaseProductsTable.GetRecord(RecordUniqueId, true);
          }
          else
          {
            // Create a new record for insert mode
            DataSource = new RESTfulAPI.Business.ProductsRecord();
          }
        }
      
      
        /// <summary>
        /// Binds every field from DataSource in a fixed order and then derives IsNewRecord and
        /// RecordUniqueId from the bound record. When DataSource is null it returns right after
        /// clearing session state: the controls keep whatever they held, and IsNewRecord and
        /// RecordUniqueId stay unchanged.
        /// </summary>
        public override void DataBind()
        {
          base.DataBind();

          ClearControlsFromSession();
	
          // Make sure that the DataSource is initialized.
          if (DataSource == null)
          {
            return;
          }

          // Setup the Controls.

      SetDiscontinued();
      SetDiscontinuedLabel();
      SetPhotoImage();
      SetPhotoLabel();
      SetProductName();
      SetProductNameLabel();
      SetQuantityPerUnit();
      SetQuantityPerUnitLabel();
      SetReorderLevel();
      SetReorderLevelLabel();
      SetSupplierID();
      SetSupplierIDLabel();
      SetUnitPrice();
      SetUnitPriceLabel();
      SetUnitsInStock();
      SetUnitsInStockLabel();
      SetUnitsOnOrder();
      SetUnitsOnOrderLabel();
      SetDeleteRowButton();
      SetEditRowButton();

          // A record that does not report IsCreated leaves IsNewRecord true. Delete and
          // DeleteRowButton_Click check that flag to skip database work for rows that were never
          // saved.
          IsNewRecord = true;
          if (DataSource.IsCreated)
          {
            // setup the IsNewRecord flag
            IsNewRecord = false;
            
            // Set the UniqueID of the DataSource
            if (DataSource.GetID() != null)
                RecordUniqueId = DataSource.GetID().ToXmlString();
          }
        }
      
      /// <summary>
      /// Precedence: a value in PreviousUIData wins and is converted with Convert.ToBoolean. Next
      /// comes the record's value if it is specified. Last, for a record that is not yet created,
      /// the column default is parsed to a boolean. A created record with no value leaves the
      /// checkbox as it was.
      /// </summary>
      public virtual void SetDiscontinued() {
        if (PreviousUIData.ContainsKey(Discontinued.ID))
        {
            Discontinued.Checked = System.Convert.ToBoolean(PreviousUIData[Discontinued.ID]);
        }
        else
        {
          if (DataSource != null && DataSource.DiscontinuedSpecified)
          {
              Discontinued.Checked = DataSource.Discontinued;
          }
          else
          {
          
              // Use the default value for a new record.
              if (!DataSource.IsCreated)
                  Discontinued.Checked = RESTfulAPI.Business.BaseProductsTable.Discontinued.ParseValue(RESTfulAPI.Business.BaseProductsTable.Discontinued.DefaultValue).ToBoolean();
          }
        }

      }
      
      /// <summary>
      /// Shows the thumbnail only when the record has a Photo value; otherwise the image is hidden.
      /// For a stored photo it attaches a rollover popup script and an image URL. Both carry
      /// encrypted table, column and record-key values, so the request that serves the image
      /// depends on Page.Encrypt's format.
      /// </summary>
      public virtual void SetPhotoImage()
      {
            if (DataSource != null && ((RESTfulAPI.Business.ProductsRecord)DataSource).PhotoSpecified)
            {
                //Setup the URL for the image control
                String fieldName = HttpUtility.HtmlEncode(RESTfulAPI.Business.BaseProductsTable.Photo.Name);
                if (!HttpUtility.HtmlEncode("%ISD_DEFAULT%").Equals("%ISD_DEFAULT%"))
                {
                  fieldName = HttpUtility.HtmlEncode(Page.GetResourceValue("%ISD_DEFAULT%"));
                }
                
                // A click sets the script flag gPersist, and leaving the image calls
                // detailRolloverPopupClose().
                PhotoImage.Attributes.Add("onclick", "gPersist=true;");
                PhotoImage.Attributes.Add("onmouseout", "detailRolloverPopupClose();");
                // The PageMethods.GetImage call is itself a string argument to delayRolloverPopup,
                // which is why its inner quotes are escaped twice. The record ID is URL-encoded
                // before it is encrypted, and the close-button caption comes from the "Btn:Close"
                // resource.
                PhotoImage.Attributes.Add("onmouseover", "SaveMousePosition(event);delayRolloverPopup(\"PageMethods.GetImage(\\\"NULL\\\", \\\"" + Page.Encrypt("Products") + "\\\", \\\"" + Page.Encrypt(HttpUtility.UrlEncode(((RESTfulAPI.Business.ProductsRecord)DataSource).GetID().ToString())) + "\\\", \\\"" + Page.Encrypt("Photo") + "\\\", \\\"" +  NetUtils.EncodeStringForHtmlDisplay(fieldName.Substring(0, fieldName.Length)) + "\\\",\\\"" + Page.GetResourceValue("Btn:Close", "RESTfulAPI") + "\\\", false, 200, 300, true, PopupDisplayWindowCallBackWith20);\", 500);");

                //setup the image URL
                PhotoImage.ImageUrl = DataSource.FormatImageUrl(RESTfulAPI.Business.BaseProductsTable.Photo , Page.Encrypt("Products"), Page.Encrypt("Photo"), Page.Encrypt(((RESTfulAPI.Business.ProductsRecord)DataSource).GetID().ToXmlString()),100);

                // The image URL set just above encrypts the key's ToXmlString() form, while the
                // popup script uses GetID().ToString(). The two encodings differ, so keep each
                // call as it is.
                PhotoImage.Visible = true;
            }
            else
            {
                // A hidden ASP.NET control is not rendered, so a row with no photo sends no image
                // element to the browser.
                PhotoImage.Visible = false;
            }
      }
      /// <summary>
      /// Three-step precedence: text remembered in PreviousUIData, then the record's formatted
      /// value, then the column's formatted DefaultValue. Formatting goes through the business
      /// layer's Format, so the box shows the same text the record would display. The same pattern
      /// is used by the other text fields below.
      /// </summary>
      public virtual void SetProductName()
      {
        if (PreviousUIData.ContainsKey(ProductName.ID))
        {
            ProductName.Text = PreviousUIData[ProductName.ID].ToString();
        }
        else
        {
          
          
              if (DataSource != null && DataSource.ProductNameSpecified)
              {
                // Field is not a FK.  Set the formatted text into the field.
                string formattedValue = ((RESTfulAPI.Business.ProductsRecord)DataSource).Format(RESTfulAPI.Business.ProductsTable.ProductName);
                ProductName.Text = formattedValue;
                  }
              else
              {
                
                // populate the textbox from the DefaultValue property of the field from the BaseClasses.
                ProductName.Text = RESTfulAPI.Business.ProductsTable.ProductName.Format(RESTfulAPI.Business.ProductsTable.ProductName.DefaultValue);
              }

          this.ProductName.TextChanged += new EventHandler(ProductName_TextChanged);
        }

      }

      /// <summary>
      /// Same precedence as SetProductName: remembered text, then the record value, then the column
      /// default.
      /// </summary>
      public virtual void SetQuantityPerUnit()
      {
        if (PreviousUIData.ContainsKey(QuantityPerUnit.ID))
        {
            QuantityPerUnit.Text = PreviousUIData[QuantityPerUnit.ID].ToString();
        }
        else
        {
          
          
              if (DataSource != null && DataSource.QuantityPerUnitSpecified)
              {
                // Field is not a FK.  Set the formatted text into the field.
                string formattedValue = ((RESTfulAPI.Business.ProductsRecord)DataSource).Format(RESTfulAPI.Business.ProductsTable.QuantityPerUnit);
                QuantityPerUnit.Text = formattedValue;
                  }
              else
              {
                
                // populate the textbox from the DefaultValue property of the field from the BaseClasses.
                QuantityPerUnit.Text = RESTfulAPI.Business.ProductsTable.QuantityPerUnit.Format(RESTfulAPI.Business.ProductsTable.QuantityPerUnit.DefaultValue);
              }

          this.QuantityPerUnit.TextChanged += new EventHandler(QuantityPerUnit_TextChanged);
        }

      }

      /// <summary>
      /// Same precedence as SetProductName. The text shown here is what GetReorderLevel later hands
      /// to Parse.
      /// </summary>
      public virtual void SetReorderLevel()
      {
        if (PreviousUIData.ContainsKey(ReorderLevel.ID))
        {
            ReorderLevel.Text = PreviousUIData[ReorderLevel.ID].ToString();
        }
        else
        {
          
          
              if (DataSource != null && DataSource.ReorderLevelSpecified)
              {
                // Field is not a FK.  Set the formatted text into the field.
                string formattedValue = ((RESTfulAPI.Business.ProductsRecord)DataSource).Format(RESTfulAPI.Business.ProductsTable.ReorderLevel);
                ReorderLevel.Text = formattedValue;
                  }
              else
              {
                
                // populate the textbox from the DefaultValue property of the field from the BaseClasses.
                ReorderLevel.Text = RESTfulAPI.Business.ProductsTable.ReorderLevel.Format(RESTfulAPI.Business.ProductsTable.ReorderLevel.DefaultValue);
              }

          this.ReorderLevel.TextChanged += new EventHandler(ReorderLevel_TextChanged);
        }

      }


      /// <summary>
      /// Fills the supplier QuickSelector, a dropdown backed by a popup picker. The steps are:
      /// choose a selected value, fall back to a placeholder item when there is none, build the
      /// popup URL, and, if the value is not already in the list, look the supplier up so the list
      /// can show its name.
      /// </summary>
      public virtual void SetSupplierID() {
      
        string selectedValue = null;
        if (PreviousUIData.ContainsKey(SupplierID.ID))
        {
            if (PreviousUIData[SupplierID.ID] == null)
            {
                selectedValue = null;
            }
         else
            {
                selectedValue = PreviousUIData[SupplierID.ID].ToString();
            }
        }
        // A specified supplier on the record wins. A created record without a supplier gets no
        // selection, and a record that is not yet created gets the column's DefaultValue string.
        if (DataSource != null && DataSource.SupplierIDSpecified)
        {
            selectedValue = DataSource.SupplierID.ToString();
        }
        else
        {
            // See if the record is from a new record.
            if(DataSource != null && DataSource.IsCreated)
            {
                selectedValue = null;
            }
            else
            {
                selectedValue = RESTfulAPI.Business.ProductsTable.SupplierID.DefaultValue;
            }
        }
        // If required, add a --PLEASE_SELECT-- Item to the top of the list and /or set the selected item of the dropdown.
		    if (selectedValue == null || selectedValue == "")
        {
		      // A null or empty selection resets the list to a single placeholder item with the
		      // value "--PLEASE_SELECT--". The popup URL below sends that same value as
		      // EmptyValue, so the row and the popup agree on what "nothing chosen" is.
		      MiscUtils.ResetSelectedItem(SupplierID, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--")); 
        }

        // setup the maximum length

		    SupplierID.SetFieldMaxLength(50);

        
          // This sets the URL and displayText for the QuickSelector.  The QuickSelector does not support naming conflict
          // resolution for URL parameters, so it is necessary to explicitly disable this feature for the QuickSelector.

          string url = this.ModifyRedirectUrl("../Suppliers/Suppliers-QuickSelector.aspx", "", true);
          // The relative picker path goes through the row's expression evaluation and then the
          // page's. The query string is then appended after "?": Target carries the dropdown's
          // client ID so the popup can write its choice back, and the display field (CompanyName),
          // index field, empty value, caption, mode and redirect style are all passed encrypted.
          url = Page.ModifyRedirectUrl(url, "", true);
          url = url + "?Target=" + SupplierID.ClientID + "&DFKA=" + Page.Encrypt("CompanyName") + "&IndexField=" + Page.Encrypt("SupplierID") + "&EmptyValue=" + Page.Encrypt("--PLEASE_SELECT--") + "&EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) + "&Mode=" + Page.Encrypt("FieldValueSingleSelection") + "&RedirectStyle=" + Page.Encrypt("Popup");
          
          
          // setup display text for the selected item.
          if (selectedValue != null && selectedValue.Trim() != "" && 
            !MiscUtils.SetSelectedValue(SupplierID, selectedValue) && 
            !MiscUtils.SetSelectedDisplayText(SupplierID, selectedValue))
          {

            
              // This lookup runs only for a non-blank value that matches neither an existing item
              // value nor an item's display text. The filter is a single AND group with SupplierID
              // equal to the value, and the GetRecords call below asks for page 0 with page size
              // 1, so at most one supplier comes back.
              CompoundFilter quickSelector_distinctFilter = new CompoundFilter(CompoundFilter.CompoundingOperators.And, null);
              WhereClause quickSelector_wc = new WhereClause();
              
              quickSelector_distinctFilter.AddFilter(new ColumnValueFilter(RESTfulAPI.Business.SuppliersTable.SupplierID, selectedValue, BaseFilter.ComparisonOperator.EqualsTo, false)); 
              
              
              quickSelector_wc.AddFilter(quickSelector_distinctFilter, CompoundFilter.CompoundingOperators.And);
              
              

              OrderBy quickSelector_orderBy = new OrderBy(false, false);
              // Any exception from the lookup is swallowed. The dropdown then keeps whatever the
              // earlier steps put in it, for example the placeholder item.
              try
              {
                
                SuppliersRecord[] suppliersRecords = SuppliersTable.GetRecords(quickSelector_wc, quickSelector_orderBy, 0, 1);

                
                IDictionary <string, object> variables = new Dictionary<string, object>();
		    if (suppliersRecords != null && suppliersRecords.Length == 1)
                {
                    SuppliersRecord rec = suppliersRecords[0];
                    string quickSelector_value = null;
                    string quickSelector_displayText = null;
                    
                    if (rec.SupplierIDSpecified)
                      quickSelector_value = rec.SupplierID.ToString();

                    // Display text choice: if SupplierID is an expandable single-column foreign
                    // key with display-as enabled, GetDFKA is used. If that path was not taken or
                    // gave an empty result, the formatted CompanyName is used. If that is blank
                    // too, the raw ID is shown: supplier 7 with a blank company name appears as
                    // "7".
                    bool isForeignKeyAndExpandable = RESTfulAPI.Business.ProductsTable.Instance.TableDefinition.IsExpandableNonCompositeForeignKey(RESTfulAPI.Business.ProductsTable.SupplierID);
                    if (isForeignKeyAndExpandable && RESTfulAPI.Business.ProductsTable.SupplierID.IsApplyDisplayAs)
                       quickSelector_displayText = RESTfulAPI.Business.ProductsTable.GetDFKA(rec, RESTfulAPI.Business.ProductsTable.SupplierID);
                    if (!isForeignKeyAndExpandable || string.IsNullOrEmpty(quickSelector_displayText))
                       quickSelector_displayText = rec.Format(RESTfulAPI.Business.SuppliersTable.CompanyName);
                    if (quickSelector_displayText == null || quickSelector_displayText.Trim() == "")
                      quickSelector_displayText = quickSelector_value;
              
                    // The found supplier replaces the list's selected item. Its value is the
                    // record's SupplierID, or null when that field is not specified.
                    MiscUtils.ResetSelectedItem(SupplierID, new ListItem(quickSelector_displayText, quickSelector_value));
                }
              }
              catch
              {
                // The user is not allowed to view the selected value.  Do Nothing.
              }
              
          }
          // The click opens the popup through initializePopupPage. AutoPostBack is lower-cased so
          // it reads as a script boolean ("true" or "false"), and returning false cancels the
          // browser's own click handling of the dropdown.
          SupplierID.Attributes["onClick"] = "initializePopupPage(this, '" + url + "', "+ SupplierID.AutoPostBack.ToString().ToLower() + ", event); return false;" ;
        
      }
      
      /// <summary>
      /// Same precedence as SetProductName, except that the record value and the default are both
      /// formatted with the "C" format string. That formatted text is exactly what GetUnitPrice
      /// passes back to Parse on save.
      /// </summary>
      public virtual void SetUnitPrice()
      {
        if (PreviousUIData.ContainsKey(UnitPrice.ID))
        {
            UnitPrice.Text = PreviousUIData[UnitPrice.ID].ToString();
        }
        else
        {
          
          
              if (DataSource != null && DataSource.UnitPriceSpecified)
              {
                // Field is not a FK.  Set the formatted text into the field.
                string formattedValue = ((RESTfulAPI.Business.ProductsRecord)DataSource).Format(RESTfulAPI.Business.ProductsTable.UnitPrice , "C");
                UnitPrice.Text = formattedValue;
                  }
              else
              {
                
                // populate the textbox from the DefaultValue property of the field from the BaseClasses.
                UnitPrice.Text = RESTfulAPI.Business.ProductsTable.UnitPrice.Format(RESTfulAPI.Business.ProductsTable.UnitPrice.DefaultValue, "C");
              }

          this.UnitPrice.TextChanged += new EventHandler(UnitPrice_TextChanged);
        }

      }

      /// <summary>
      /// Same three-step precedence as SetProductName.
      /// </summary>
      public virtual void SetUnitsInStock()
      {
        if (PreviousUIData.ContainsKey(UnitsInStock.ID))
        {
            UnitsInStock.Text = PreviousUIData[UnitsInStock.ID].ToString();
        }
        else
        {
          
          
              if (DataSource != null && DataSource.UnitsInStockSpecified)
              {
                // Field is not a FK.  Set the formatted text into the field.
                string formattedValue = ((RESTfulAPI.Business.ProductsRecord)DataSource).Format(RESTfulAPI.Business.ProductsTable.UnitsInStock);
                UnitsInStock.Text = formattedValue;
                  }
              else
              {
                
                // populate the textbox from the DefaultValue property of the field from the BaseClasses.
                UnitsInStock.Text = RESTfulAPI.Business.ProductsTable.UnitsInStock.Format(RESTfulAPI.Business.ProductsTable.UnitsInStock.DefaultValue);
              }

          this.UnitsInStock.TextChanged += new EventHandler(UnitsInStock_TextChanged);
        }

      }

      /// <summary>
      /// Same three-step precedence as SetProductName.
      /// </summary>
      public virtual void SetUnitsOnOrder()
      {
        if (PreviousUIData.ContainsKey(UnitsOnOrder.ID))
        {
            UnitsOnOrder.Text = PreviousUIData[UnitsOnOrder.ID].ToString();
        }
        else
        {
          
          
              if (DataSource != null && DataSource.UnitsOnOrderSpecified)
              {
                // Field is not a FK.  Set the formatted text into the field.
                string formattedValue = ((RESTfulAPI.Business.ProductsRecord)DataSource).Format(RESTfulAPI.Business.ProductsTable.UnitsOnOrder);
                UnitsOnOrder.Text = formattedValue;
                  }
              else
              {
                
                // populate the textbox from the DefaultValue property of the field from the BaseClasses.
                UnitsOnOrder.Text = RESTfulAPI.Business.ProductsTable.UnitsOnOrder.Format(RESTfulAPI.Business.ProductsTable.UnitsOnOrder.DefaultValue);
              }

          this.UnitsOnOrder.TextChanged += new EventHandler(UnitsOnOrder_TextChanged);
        }

      }

      
      /// <summary>
      /// The label setters are empty hooks that DataBind calls next to each field setter. A
      /// subclass can override one to change a caption without touching how the field is bound.
      /// </summary>
      public virtual void SetDiscontinuedLabel()
      {

      }
      public virtual void SetPhotoLabel()
      {

      }
      public virtual void SetProductNameLabel()
      {

      }
      public virtual void SetQuantityPerUnitLabel()
      {

      }
      public virtual void SetReorderLevelLabel()
      {

      }
      public virtual void SetSupplierIDLabel()
      {

      }
      public virtual void SetUnitPriceLabel()
      {

      }
      public virtual void SetUnitsInStockLabel()
      {

      }
      public virtual void SetUnitsOnOrderLabel()
      {

      }


        /// <summary>
        /// Every other overload funnels into this one. A new evaluator is made when none is passed.
        /// Its variables are cleared first, so a reused evaluator carries nothing over from an
        /// earlier call. The given record is used as the data source, or this row's DataSource when
        /// none is given. A null result becomes "".
        /// </summary>
        public virtual string EvaluateFormula(String formula, BaseRecord dataSourceForEvaluate, String format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e) 
        { 
          if (e == null)
            e = new FormulaEvaluator();

          e.Variables.Clear();
          
          if (variables != null) 
          { 
            IEnumerator<KeyValuePair<string, object>> ie = variables.GetEnumerator(); 
            while (ie.MoveNext()) 
            { 
              e.Variables.Add(ie.Current.Key, ie.Current.Value); 
            } 
          } 
          
          if (dataSourceForEvaluate == null)
            e.DataSource = (BaseRecord)DataSource; 
          else
            e.DataSource = dataSourceForEvaluate; 

          e.CallingControl = this;
          
          object value = e.Evaluate(formula);
          // Format is applied only when a format string is given and the formula does not already
          // contain "Format(". For example, "UnitPrice" with "C" goes through
          // BaseFormulaUtilsGEN.Format, while "Format(UnitPrice, ...)" with "C" returns
          // value.ToString(), so the value is never formatted twice.
          if (value == null)
            return "";
          else if  (!String.IsNullOrEmpty(format) && (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
            return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(value, format);
          else
            return value.ToString();
       }

         /// <summary>
         /// Convenience overloads. Any argument they omit is filled in as null, with includeDS true
         /// unless given, and each ends in the six-argument version above.
         /// </summary>
         public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, IDictionary <string, object> variables, bool includeDS) 
         { 
           return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null); 
         } 

         public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, IDictionary <string, object> variables) 
         { 
           return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null); 
         } 

         public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format) 
         { 
           return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null); 
         } 

         /// <summary>
         /// The only short overload that lets the caller supply its own FormulaEvaluator. No format
         /// is applied here.
         /// </summary>
         public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, IDictionary <string, object> variables, FormulaEvaluator e) 
         { 
           return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e); 
         } 

         public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate) 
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

      /// <summary>
      /// Empty hook. Control_PreRender calls it inside the transaction, before deciding whether to
      /// rebind.
      /// </summary>
      public virtual void RegisterPostback()
      {
          
      }
      
      /// <summary>
      /// The order matters. LoadData runs first so that fields the row does not show keep their
      /// stored values. The category key is copied from the parent control, and only then are the
      /// user's inputs applied, so the product is saved under the category currently on the page.
      /// </summary>
      public virtual void SaveData()
      {
        // 1. Load the existing record from the database. Since we save the entire record, this ensures 
        // that fields that are not displayed also properly initialized.
        this.LoadData();
        
        // Find the parent Datasource, from which we need to infer the keys for this record.
        // There are two ways of doing this - one tighter coupling is the following:
        CategoriesRecordControl parentCtl = (CategoriesRecordControl)(Page.FindControlRecursively("CategoriesRecordControl"));
        // The parent is found by ID anywhere on the page. If its record has not been loaded in
        // this request, it is loaded now so CategoryID can be read.
        if (parentCtl != null && parentCtl.DataSource == null)
        {
          parentCtl.LoadData();
        }

        // With no parent control or no parent record, the save stops with the "Err:NoParentRecId"
        // message before anything is written.
        if (parentCtl == null || parentCtl.DataSource == null)
        {
          throw new Exception(Page.GetResourceValue("Err:NoParentRecId", "RESTfulAPI"));
        }
       
        ((ProductsRecord)DataSource).CategoryID = parentCtl.DataSource.CategoryID;
        

        // The class internally uses the DataSource member to do all the updates.


        // 2. Validate the data.  The Validate method is in the Custom Code section of this file.
        this.Validate();
        
        // 3. Set the values in the record with data from UI controls.  The Get methods are in the Base class.
        this.GetUIData();

        // 4. Save to the database.
        if ((this.DataSource.IsAnyValueChanged))
        {
          // Saving happens only when IsAnyValueChanged reports a change. The parent
          // ProductsTableControl is marked changed and reset only after an actual save.
          this.DataSource.Save();
          
          (((ProductsTableControl)(MiscUtils.GetParentControlObject(this, "ProductsTableControl")))).DataChanged = true;
          (((ProductsTableControl)(MiscUtils.GetParentControlObject(this, "ProductsTableControl")))).ResetData = true;
        }
        // reset the data in the parent grid.
        DataChanged = true;
        // Set even when nothing was saved, so Control_PreRender reloads and rebinds this row from
        // the database.
        ResetData = true;
        
      }
      
      /// <summary>
      /// Copies every editable input into DataSource in field order. It assumes DataSource is
      /// already loaded, which SaveData guarantees by calling LoadData first.
      /// </summary>
      public virtual void GetUIData()
      {
      
        GetDiscontinued();
        GetPhoto();
        GetProductName();
        GetQuantityPerUnit();
        GetReorderLevel();
        GetSupplierID();
        GetUnitPrice();
        GetUnitsInStock();
        GetUnitsOnOrder();
      }
      
      /// <summary>
      /// The checkbox state is assigned directly, with no parsing, so the stored value always
      /// matches the box after a save.
      /// </summary>
      public virtual void GetDiscontinued() {
        // Retrieve the value from the control and set it into the 
        // record handled by this page - take into account foreign keys.
        
        DataSource.Discontinued = Discontinued.Checked;
        
      }
      
      /// <summary>
      /// The photo changes only when a file was posted with a non-empty name and non-zero length.
      /// Saving without choosing a file leaves the photo that LoadData read from the database in
      /// place.
      /// </summary>
      public virtual void GetPhoto()
      {
        if (Photo.PostedFile != null)
        {
          if ((Photo.PostedFile.FileName.Length > 0) && (Photo.PostedFile.ContentLength > 0))
          {
            DataSource.Parse(MiscUtils.GetFileContent(Photo.PostedFile), RESTfulAPI.Business.ProductsTable.Photo);
          }		}
      }
      /// <summary>
      /// The text fields go through DataSource.Parse with the column definition, which turns the
      /// text into the column's typed value. The supplier instead uses the value that
      /// MiscUtils.GetValueSelectedPageRequest reads for the QuickSelector.
      /// </summary>
      public virtual void GetProductName() {
        // Retrieve the value from the control and set it into the 
        // record handled by this page - take into account foreign keys.
        DataSource.Parse(ProductName.Text, RESTfulAPI.Business.ProductsTable.ProductName);
      }
      public virtual void GetQuantityPerUnit() {
        // Retrieve the value from the control and set it into the 
        // record handled by this page - take into account foreign keys.
        DataSource.Parse(QuantityPerUnit.Text, RESTfulAPI.Business.ProductsTable.QuantityPerUnit);
      }
      public virtual void GetReorderLevel() {
        // Retrieve the value from the control and set it into the 
        // record handled by this page - take into account foreign keys.
        DataSource.Parse(ReorderLevel.Text, RESTfulAPI.Business.ProductsTable.ReorderLevel);
      }
      public virtual void GetSupplierID() {
        // Retrieve the value from the control and set it into the 
        // record handled by this page - take into account foreign keys.
        DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(SupplierID), RESTfulAPI.Business.ProductsTable.SupplierID);
      }
      public virtual void GetUnitPrice() {
        // Retrieve the value from the control and set it into the 
        // record handled by this page - take into account foreign keys.
        DataSource.Parse(UnitPrice.Text, RESTfulAPI.Business.ProductsTable.UnitPrice);
      }
      public virtual void GetUnitsInStock() {
        // Retrieve the value from the control and set it into the 
        // record handled by this page - take into account foreign keys.
        DataSource.Parse(UnitsInStock.Text, RESTfulAPI.Business.ProductsTable.UnitsInStock);
      }
      public virtual void GetUnitsOnOrder() {
        // Retrieve the value from the control and set it into the 
        // record handled by this page - take into account foreign keys.
        DataSource.Parse(UnitsOnOrder.Text, RESTfulAPI.Business.ProductsTable.UnitsOnOrder);
      }
      
      /// <summary>
      /// Returns null, meaning no extra filter for multi-selection lookups in this row.
      /// </summary>
      public virtual WhereClause CreateWhereClause()
      {
        // Create the WHERE Clause for defining the filtering criteria
        // for controls with Multi Selection Lookups.
        
        return null;
      }      
      /// <summary>
      /// Empty hook. SaveData calls it after CategoryID is set and before the inputs are copied
      /// into the record.
      /// </summary>
      public virtual void Validate() {
        // To customize, override this method in ProductsTableControlRow.
      }
      
      /// <summary>
      /// A row never saved has nothing to remove. For a saved row, the key is rebuilt from the XML
      /// string that DataBind stored in RecordUniqueId, the product is deleted through
      /// ProductsTable, and the parent grid is flagged to reload.
      /// </summary>
      public virtual void Delete()
      {
        if (IsNewRecord)
        {
          // This is a new unsaved record.  No need to do anything.
          return;
        }
        
        // Delete the record.
        KeyValue pk = KeyValue.XmlToKey(RecordUniqueId);
        
        RESTfulAPI.Business.ProductsTable.DeleteRecord(pk);

        (((ProductsTableControl)(MiscUtils.GetParentControlObject(this, "ProductsTableControl")))).DataChanged = true;
        (((ProductsTableControl)(MiscUtils.GetParentControlObject(this, "ProductsTableControl")))).ResetData = true;

      }
      
      /// <summary>
      /// Runs the reload inside a transaction that the finally block always ends. The row is
      /// rebound only when no error is flagged on the page and there was a refresh or a change.
      /// After a failed click the posted inputs are therefore left as typed, and the exception text
      /// is shown as a script alert.
      /// </summary>
      protected virtual void Control_PreRender(object sender, System.EventArgs e)
      {
        
        try
        {
          DbUtils.StartTransaction();

          this.RegisterPostback();
              
          if (!Page.ErrorOnPage && (Page.IsPageRefresh || this.DataChanged || this.ResetData))
          {
            this.LoadData();
            this.DataBind();
          }

              }
        catch(Exception ex)
        {
          MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
        }
        finally
        {
          DbUtils.EndTransaction();
        }
        
      }
      
      /// <summary>
      /// Only forwards to the base class. It is kept as an override point next to
      /// ClearControlsFromSession, which DataBind calls before binding.
      /// </summary>
      protected override void SaveControlsToSession()
      {
        base.SaveControlsToSession();
      }

      protected override void ClearControlsFromSession()
      {
        base.ClearControlsFromSession();
      }

      /// <summary>
      /// Restores the two values that SaveViewState stores as strings. A missing or empty entry
      /// leaves the current value alone. Boolean.Parse accepts the "True" or "False" text written
      /// by bool.ToString, so the flag round-trips exactly.
      /// </summary>
      protected override void LoadViewState(object savedState)
      {
        base.LoadViewState(savedState);
        string isNewRecord = (string)ViewState["IsNewRecord"];
        if (isNewRecord != null && isNewRecord.Length > 0)
        { 
          IsNewRecord = Boolean.Parse(isNewRecord);
        }
            
        string myCheckSum = (string)ViewState["CheckSum"];
        if (myCheckSum != null && myCheckSum.Length > 0)
        {
          CheckSum = myCheckSum;
        }
      }

      /// <summary>
      /// Both entries are written before base.SaveViewState runs, so they are included in the state
      /// it returns.
      /// </summary>
      protected override object SaveViewState()
      {
        ViewState["IsNewRecord"] = IsNewRecord.ToString();
        ViewState["CheckSum"] = CheckSum;
        return base.SaveViewState();
      }
      
      /// <summary>
      /// Plain storage for a checksum string. LoadViewState and SaveViewState carry it across
      /// postbacks.
      /// </summary>
      private string _checkSum;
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
      
      /// <summary>
      /// Empty hooks that DataBind calls after the fields are bound.
      /// </summary>
      public virtual void SetDeleteRowButton() {
	  
      }
      public virtual void SetEditRowButton() {
      }
      /// <summary>
      /// Deletion is deferred here. A saved row is added to the parent grid's deleted-record list,
      /// and a new row is only hidden. In both cases the row is hidden and the grid's formula
      /// controls are recalculated. Nothing happens on a page refresh or when no parent grid is
      /// found. On error the transaction is rolled back, the page is flagged, and an alert is
      /// shown.
      /// </summary>
      public virtual void DeleteRowButton_Click(object sender, System.Web.UI.ImageClickEventArgs args) {
          try
          {
            DbUtils.StartTransaction();
            
            if (!this.Page.IsPageRefresh)
            {
              
              ProductsTableControl masterTable = (ProductsTableControl)(MiscUtils.GetParentControlObject(this, "ProductsTableControl"));
              if (masterTable != null)
              {
                // For new record, just mark the row as deleted to prevent it from recreating it.
                if (!IsNewRecord) {
                  masterTable.AddToDeletedRecordIds((ProductsTableControlRow)this);
                }
                this.Visible = false;
                masterTable.SetFormulaControls();
              }
              
            }
            
          }
          catch (Exception ex)
          {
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
      /// The edit URL carries a {PK} placeholder, which ModifyRedirectUrl fills from this row's
      /// record. RedirectStyle from the current request is passed on when present. The redirect
      /// happens in finally, after the transaction ends, only if URL building did not fail, and
      /// ShouldSaveControlsToSession is set first.
      /// </summary>
      public virtual void EditRowButton_Click(object sender, System.Web.UI.ImageClickEventArgs args) {
	    string url = "../Products/Edit-Products.aspx?Products={PK}";
          
	    // conditionally add the URL parameter for retaining the page/url state.
        if (!string.IsNullOrEmpty(this.Page.Request["RedirectStyle"]))
	      url = url + "&RedirectStyle=" + this.Page.Request["RedirectStyle"];

            bool errorOccurred = false;
          try
          {
            DbUtils.StartTransaction();

            url = this.ModifyRedirectUrl(url, "", true);
            url = this.Page.ModifyRedirectUrl(url, "", true);            
          }
          catch (Exception ex)
          {
            Page.RollBackTransaction(sender);
            errorOccurred = true;
            Page.ErrorOnPage = true;
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
          }
          finally
          {
            DbUtils.EndTransaction();
            if (!errorOccurred)
            {
            this.Page.ShouldSaveControlsToSession = true;
            this.Page.Response.Redirect(url);
            }
          }
      }
      /// <summary>
      /// Empty change handlers that Control_Load wires on each request. A subclass overrides one to
      /// react to that input.
      /// </summary>
      protected virtual void SupplierID_SelectedIndexChanged(object sender, System.EventArgs args)
      {
        
      }
      protected virtual void Discontinued_CheckedChanged(object sender, System.EventArgs args)
      {
        
      }
      protected virtual void ProductName_TextChanged(object sender, System.EventArgs args)
      {
        
      }
      protected virtual void QuantityPerUnit_TextChanged(object sender, System.EventArgs args)
      {
        
      }
      protected virtual void ReorderLevel_TextChanged(object sender, System.EventArgs args)
      {
        
      }
      protected virtual void UnitPrice_TextChanged(object sender, System.EventArgs args)
      {
        
      }
      protected virtual void UnitsInStock_TextChanged(object sender, System.EventArgs args)
      {
        
      }
      protected virtual void UnitsOnOrder_TextChanged(object sender, System.EventArgs args)
      {
        
      }

        
      /// <summary>
      /// Values keyed by control ID. When a key is present, the Set methods show that value instead
      /// of the record's. It starts empty, so by default binding shows database values.
      /// </summary>
      private System.Collections.Hashtable _PreviousUIData = new System.Collections.Hashtable();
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
        /// <summary>
        /// Kept in view state under a fixed key so it survives postbacks. DataBind sets it from the
        /// record's ID, and LoadData, Delete and GetRecord read it back.
        /// </summary>
        public string RecordUniqueId
        {
          get
          {
            return (string)this.ViewState["BaseProductsTableControlRow_Rec"];
          }
          set
          {
            this.ViewState["BaseProductsTableControlRow_Rec"] = value;
          }
        }
        
        /// <summary>
        /// Typed view over the base class's stored record. The cast fails if that storage holds
        /// anything other than a ProductsRecord.
        /// </summary>
        public RESTfulAPI.Business.ProductsRecord DataSource
        {
          get
          {
            return (RESTfulAPI.Business.ProductsRecord)this._DataSource;
          }
          set
          {
            this._DataSource = value;
          }
        }
        
        #region Private Properties and Methods
        
        /// <summary>
        /// Backing fields for the paging properties below, which only store and return them.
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
        
        /// <summary>
        /// Backing field for SelectedParentKeyValue, which only stores and returns it.
        /// </summary>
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
        
        #endregion
        
          /// <summary>
          /// Each child-control property searches the row's tree by ID on every access and casts
          /// the result. The control with that ID must be of the declared type, and repeated reads
          /// repeat the search.
          /// </summary>
          public System.Web.UI.WebControls.ImageButton DeleteRowButton {
              get {
                  return ((System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "DeleteRowButton")));
              }
          }
          public System.Web.UI.WebControls.CheckBox Discontinued {
              get {
                  return ((System.Web.UI.WebControls.CheckBox)(MiscUtils.FindControlRecursively(this, "Discontinued")));
              }
          }
          public System.Web.UI.WebControls.Literal DiscontinuedLabel {
              get {
                  return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "DiscontinuedLabel")));
              }
          }
          public System.Web.UI.WebControls.ImageButton EditRowButton {
              get {
                  return ((System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "EditRowButton")));
              }
          }
          public System.Web.UI.WebControls.FileUpload Photo {
              get {
                  return ((System.Web.UI.WebControls.FileUpload)(MiscUtils.FindControlRecursively(this, "Photo")));
              }
          }
          public System.Web.UI.WebControls.Image PhotoImage {
              get {
                  return ((System.Web.UI.WebControls.Image)(MiscUtils.FindControlRecursively(this, "PhotoImage")));
              }
          }
          public System.Web.UI.WebControls.Literal PhotoLabel {
              get {
                  return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "PhotoLabel")));
              }
          }
          public System.Web.UI.WebControls.TextBox ProductName {
              get {
                  return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "ProductName")));
              }
          }
          public System.Web.UI.WebControls.Literal ProductNameLabel {
              get {
                  return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "ProductNameLabel")));
              }
          }
          public System.Web.UI.WebControls.TextBox QuantityPerUnit {
              get {
                  return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "QuantityPerUnit")));
              }
          }
          public System.Web.UI.WebControls.Literal QuantityPerUnitLabel {
              get {
                  return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "QuantityPerUnitLabel")));
              }
          }
          public System.Web.UI.WebControls.TextBox ReorderLevel {
              get {
                  return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "ReorderLevel")));
              }
          }
          public System.Web.UI.WebControls.Literal ReorderLevelLabel {
              get {
                  return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "ReorderLevelLabel")));
              }
          }
          public System.Web.UI.WebControls.CheckBox SelectRow1 {
              get {
                  return ((System.Web.UI.WebControls.CheckBox)(MiscUtils.FindControlRecursively(this, "SelectRow1")));
              }
          }
          public BaseClasses.Web.UI.WebControls.QuickSelector SupplierID {
              get {
                  return ((BaseClasses.Web.UI.WebControls.QuickSelector)(MiscUtils.FindControlRecursively(this, "SupplierID")));
              }
          }
          public System.Web.UI.WebControls.Literal SupplierIDLabel {
              get {
                  return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "SupplierIDLabel")));
              }
          }
          public System.Web.UI.WebControls.TextBox UnitPrice {
              get {
                  return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "UnitPrice")));
              }
          }
          public System.Web.UI.WebControls.Literal UnitPriceLabel {
              get {
                  return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "UnitPriceLabel")));
              }
          }
          public System.Web.UI.WebControls.TextBox UnitsInStock {
              get {
                  return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "UnitsInStock")));
              }
          }
          public System.Web.UI.WebControls.Literal UnitsInStockLabel {
              get {
                  return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "UnitsInStockLabel")));
              }
          }
          public System.Web.UI.WebControls.TextBox UnitsOnOrder {
              get {
                  return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "UnitsOnOrder")));
              }
          }
          public System.Web.UI.WebControls.Literal UnitsOnOrderLabel {
              get {
                  return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "UnitsOnOrderLabel")));
              }
          }
    
        /// <summary>
        /// Both ModifyRedirectUrl overloads hand the URL to the page's expression evaluator, with
        /// this row as the context that supplies record values.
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
        /// Looks up the record first and swallows any lookup error. A URL with "{" still in it then
        /// needs a record, otherwise "Err:RecDataSrcNotInitialized" is thrown: "...?Products={PK}"
        /// fails with no record, while a URL without braces goes on with a null record.
        /// </summary>
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
        {
          RESTfulAPI.Business.ProductsRecord rec = null; 
          
          try
          {
            rec = GetRecord();
          }
          catch (System.Exception)
          {
          }
          if (rec == null && url.IndexOf("{") >= 0)
          {
              throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
          }
          return this.EvaluateExpressions(url, arg, rec, bEncrypt);
        }
        /// <summary>
        /// Same record lookup and "{" guard as the three-argument overload.
        /// </summary>
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
        {
          RESTfulAPI.Business.ProductsRecord rec = null; 
          
          try
          {
            rec = GetRecord();
          }
          catch (System.Exception)
          {
          }
          
          if (rec == null && url.IndexOf("{") >= 0)
          {
              throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
          }
          if (includeSession)
          {
            return this.EvaluateExpressions(url, arg, rec, bEncrypt);
          } else
          {
            return this.EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
          }
        }        
        /// <summary>
        /// Prefers the in-memory DataSource, then fetches by RecordUniqueId, and otherwise returns
        /// null. Unlike LoadData, it never assigns DataSource and never creates a new record.
        /// </summary>
        public virtual RESTfulAPI.Business.ProductsRecord GetRecord()
        {
          
          if (this.DataSource != null)
          {
            return this.DataSource;
            
          }
          else if (this.RecordUniqueId != null)
          {
            return RESTfulAPI.Business.BaseProductsTable.GetRecord(this.RecordUniqueId, true);
          }
          return null;
        }
        
        /// <summary>
        /// Hides the base Page with a cast to BaseApplicationPage, which provides the resources,
        /// encryption, transaction rollback and redirect helpers used above. The hosting page must
        /// derive from that class.
        /// </summary>
        public BaseApplicationPage Page {
        get {
          return ((BaseApplicationPage)base.Page);
        }
      }
      


}

  
#endregion
  
}
