namespace ZalreZa.OData.Company.Models
{
    /// <summary>SOP Options</summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table(@"iparm")]
    [global::Microsoft.EntityFrameworkCore.PrimaryKey(@"RecordId")]
    public class SOPOption
    {

        /// <summary>
        /// Record Id (Default: 0)
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"id")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"RecordId")]
        [global::System.ComponentModel.DataAnnotations.Key]
        public virtual int RecordId
        {
            // The key is declared twice, once by the class-level PrimaryKey attribute and once by
            // Key here. Both name RecordId, so EF Core sees a single-column key on the id column.
            // If either one is renamed, the other must be renamed too, or the model will fail to
            // build or will disagree with itself. The property is virtual, like every property in
            // this class, so EF Core proxies can override it. Removing virtual from only some
            // members would break proxy creation if the context uses proxies.
            get;
            set;
        }


        /// <summary>
        /// Record Creation Date (Default: '1900/01/01')
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"datecreated")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"RecordCreationDate")]
        public virtual global::System.DateTime RecordCreationDate
        {
            // This is a non-nullable DateTime, so a database NULL in datecreated cannot be held
            // here and the read would fail. The column default of '1900/01/01' is what keeps rows
            // readable when no real date was written.
            get;
            set;
        }


        /// <summary>
        /// Record Last Modified Date (Default: '1900/01/01')
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"datemodified")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"RecordLastModifiedDate")]
        public virtual global::System.DateTime RecordLastModifiedDate
        {
            // This is also non-nullable, with the same '1900/01/01' default. A row that was never
            // modified therefore shows that default date, not null, so "never modified" must be
            // tested by comparing against that value.
            get;
            set;
        }


        /// <summary>
        /// Record Status (Possible Values: 0 (Active), 1 (Archived), Default: 0)
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"state")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"RecordStatus")]
        public virtual short RecordStatus
        {
            // This is held as a short, not an enum, so values other than 0 (Active) and 1
            // (Archived) load without error. Code that filters to active rows should compare
            // against 0 explicitly rather than treating any non-zero value as one known state.
            get;
            set;
        }


        /// <summary>
        /// Order Number
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_orderno")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"OrderNumber")]
        public virtual string OrderNumber
        {
            // The document number settings are strings, not integers, so any prefix or padding
            // stored in the column is kept exactly as stored. This class does no arithmetic on
            // them. Incrementing a next number is left to whatever code writes the row.
            get;
            set;
        }


        /// <summary>
        /// Invoice Number
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_invno")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"InvoiceNumber")]
        public virtual string InvoiceNumber
        {
            // This is the invoice number. Whether a user may override it is controlled separately
            // by OverrideInvoiceNumber.
            get;
            set;
        }


        /// <summary>
        /// Proforma Number
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_profno")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ProformaNumber")]
        public virtual string ProformaNumber
        {
            // This is kept as text, like the other document numbers.
            get;
            set;
        }


        /// <summary>
        /// Quotation Number
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_quotno")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"QuotationNumber")]
        public virtual string QuotationNumber
        {
            // This is kept as text, like the other document numbers.
            get;
            set;
        }


        /// <summary>
        /// A/c Credit Not No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_credno")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"CreditNumber")]
        public virtual string CreditNumber
        {
            // This is kept as text, like the other document numbers.
            get;
            set;
        }


        /// <summary>
        /// Delivery Doc No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_deliv")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"DeliveryNumber")]
        public virtual string DeliveryNumber
        {
            // This is the delivery number. Whether a user may override it is controlled separately
            // by OverrideDeliveryNo.
            get;
            set;
        }


        /// <summary>
        /// Doc Number
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_docno")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"DocumentNumber")]
        public virtual string DocumentNumber
        {
            // This is kept as text, like the other document numbers.
            get;
            set;
        }


        /// <summary>
        /// Cash Account Code
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_cashacc")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"CashAccountCode")]
        public virtual string CashAccountCode
        {
            get;
            set;
        }


        /// <summary>
        /// Special Function 1
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_specrtn")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"SpecialFunction")]
        public virtual string SpecialFunction
        {
            // This is a free string with no paired display text, so there is no fixed value list
            // to check it against.
            get;
            set;
        }


        /// <summary>
        /// Special Function 2
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_specrt2")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"SpecialFunction2")]
        public virtual string SpecialFunction2
        {
            // This is a free string with no paired display text, so there is no fixed value list
            // to check it against.
            get;
            set;
        }


        /// <summary>
        /// Save completed invoices
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_save")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"SaveInvoices")]
        public virtual string SaveInvoices
        {
            // This holds the stored code for the setting. The readable form is read from a
            // separate column into SaveInvoicesDisplayText. The two are separate properties, so
            // setting this one does not update the text.
            get;
            set;
        }


        /// <summary>
        /// Save completed invoices display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_SaveInvoicesDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"SaveInvoicesDisplayText")]
        public virtual string SaveInvoicesDisplayText
        {
            // Each DisplayText property maps to its own _Calculation_enumdisplay_ column rather
            // than being computed in C#. Its value is only as current as the last read from the
            // database. A setter exists, but changing it does not change the code property it
            // describes. The Values list in the summary gives the texts the column is expected to
            // produce.
            get;
            set;
        }


        /// <summary>
        /// Update Stock Yes/No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_updst")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"UpdateStock")]
        public virtual string UpdateStock
        {
            // This holds the stored code. UpdateStockDisplayText gives the matching Yes or No
            // text.
            get;
            set;
        }


        /// <summary>
        /// Update Stock Yes/No display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_UpdateStockDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"UpdateStockDisplayText")]
        public virtual string UpdateStockDisplayText
        {
            // This is read from its calculation column. It does not change when UpdateStock is
            // assigned in memory.
            get;
            set;
        }


        /// <summary>
        /// Show Selling Price Yes/No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_showsp")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ShowSellingPrice")]
        public virtual string ShowSellingPrice
        {
            // This holds the stored code. ShowSellingPriceDisplayText gives the readable form.
            get;
            set;
        }


        /// <summary>
        /// Show Selling Price Yes/No display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_ShowSellingPriceDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ShowSellingPriceDisplayText")]
        public virtual string ShowSellingPriceDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Additional Date Reference
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_adar")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AdditionalDateRef")]
        public virtual string AdditionalDateRef
        {
            // This has three states (No Ref, Delivery Date, Tax Point Date), so it cannot be
            // treated as a Yes/No flag even though it is a string like those flags.
            get;
            set;
        }


        /// <summary>
        /// Additional Date Reference display string. Values: No Ref, Delivery Date, Tax Point Date
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_AdditionalDateRefDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AdditionalDateRefDisplayText")]
        public virtual string AdditionalDateRefDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Picking Indicator
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_picking")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"PickingIndicator")]
        public virtual string PickingIndicator
        {
            // This holds the stored code. The display text lists three picking modes, so this is
            // not a Yes/No flag.
            get;
            set;
        }


        /// <summary>
        /// Picking Indicator display string. Values: 1-Pick allocations, 2-Alloc after Pick&amp;Pack, 3-Allocate and Pick&amp;Pack Separately
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_PickingIndicatorDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"PickingIndicatorDisplayText")]
        public virtual string PickingIndicatorDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Delivery Process
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_delivry")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"DeliveryProcess")]
        public virtual string DeliveryProcess
        {
            // This holds the stored code. The display text lists four delivery consolidation
            // processes, so this is not a Yes/No flag.
            get;
            set;
        }


        /// <summary>
        /// Delivery Process display string. Values: 1-Cons SO then Del, 2-Full Delivery,3-Cons Del by No, Item, SO &amp; Date, 4-Cons Del by No then Item
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_DeliveryProcessDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"DeliveryProcessDisplayText")]
        public virtual string DeliveryProcessDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Defer Pick Until All Lines Allocated
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_all2pik")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"PickingAfterAllocs")]
        public virtual string PickingAfterAllocs
        {
            // This holds the stored code. The Yes or No text is in PickingAfterAllocsDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Defer Pick Until All Lines Allocated display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_PickingAfterAllocsDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"PickingAfterAllocsDisplayText")]
        public virtual string PickingAfterAllocsDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Consolidate Orders to Deliveries
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_cnor2dl")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ConsolidateOrders")]
        public virtual string ConsolidateOrders
        {
            // The display text shows three states, not two. Besides Yes and No there is a third
            // value, "1 Order and suffix = ONLY", so code reading this must not assume a boolean.
            get;
            set;
        }


        /// <summary>
        /// Consolidate Orders to Deliveries display string. Values: Yes, No, 1 Order and suffix = ONLY
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_ConsolidateOrdersDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ConsolidateOrdersDisplayText")]
        public virtual string ConsolidateOrdersDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Consolidate deliveries to Invoices
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_cndl2in")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ConsolidateDelivery")]
        public virtual string ConsolidateDelivery
        {
            // Like ConsolidateOrders, this has a third state beyond Yes and No: "1 Delivery and
            // suffix = ONLY".
            get;
            set;
        }


        /// <summary>
        /// Consolidate deliveries to Invoices display string. Values: Yes, No, 1 Delivery and suffix = ONLY
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_ConsolidateDeliveryDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ConsolidateDeliveryDisplayText")]
        public virtual string ConsolidateDeliveryDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Consolidate orders to Invoices
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_cnor2in")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ConsolidateOrdersToInvoice")]
        public virtual string ConsolidateOrdersToInvoice
        {
            // This also has the third state "1 Order and suffix = ONLY" in addition to Yes and No.
            get;
            set;
        }


        /// <summary>
        /// Consolidate orders to Invoices display string. Values: Yes, No, 1 Order and suffix = ONLY
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_ConsolidateOrdersToInvoiceDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ConsolidateOrdersToInvoiceDisplayText")]
        public virtual string ConsolidateOrdersToInvoiceDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Show Cost Price and Margin on SO Lines
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_showcst")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ShowCostMargin")]
        public virtual string ShowCostMargin
        {
            // This holds the stored code. The Yes or No text is in ShowCostMarginDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Show Cost Price and Margin on SO Lines display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_ShowCostMarginDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ShowCostMarginDisplayText")]
        public virtual string ShowCostMarginDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Only Available for Picking / Allocation
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_restric")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AvailableAllocate")]
        public virtual string AvailableAllocate
        {
            // The sense is as the display text states: Yes means the available quantity check is
            // ignored, and No means it is included. Read the setting through that meaning rather
            // than through the property name.
            get;
            set;
        }


        /// <summary>
        /// Only Available for Picking / Allocation display string. Values: Yes - ignore available quantity check, No - include available quantity check
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_AvailableAllocateDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AvailableAllocateDisplayText")]
        public virtual string AvailableAllocateDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Print Immediately
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_immedpr")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"PrintImmediately")]
        public virtual string PrintImmediately
        {
            // This holds the stored code. The Yes or No text is in PrintImmediatelyDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Print Immediately display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_PrintImmediatelyDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"PrintImmediatelyDisplayText")]
        public virtual string PrintImmediatelyDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Process Header Screen First
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_headfir")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ProcessHeaderFirst")]
        public virtual string ProcessHeaderFirst
        {
            // This holds the stored code. The Yes or No text is in ProcessHeaderFirstDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Process Header Screen First display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_ProcessHeaderFirstDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ProcessHeaderFirstDisplayText")]
        public virtual string ProcessHeaderFirstDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Stock Memos On Scr
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_stkmemo")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"StockMemosOnScr")]
        public virtual string StockMemosOnScr
        {
            // Despite the name, this has four states: None, Both Screen & Print, On Screen Only,
            // and On Printout Only. It is not only about the screen.
            get;
            set;
        }


        /// <summary>
        /// Stock Memos On Scr display string. Values: None,Both Screen&amp;Print, On Screen Only, On Printout Only
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_StockMemosOnScrDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"StockMemosOnScrDisplayText")]
        public virtual string StockMemosOnScrDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Auto-Extension
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_autoext")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AutoExtension")]
        public virtual string AutoExtension
        {
            // This holds the stored code. The Yes or No text is in AutoExtensionDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Auto-Extension display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_AutoExtensionDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AutoExtensionDisplayText")]
        public virtual string AutoExtensionDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Force Orders to Match Allocations
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_forceal")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ForceOrders")]
        public virtual string ForceOrders
        {
            // This holds the stored code. The Yes or No text is in ForceOrdersDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Force Orders to Match Allocations display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_ForceOrdersDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ForceOrdersDisplayText")]
        public virtual string ForceOrdersDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Contract Invoice Date default format
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_condate")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ContractInvDate")]
        public virtual string ContractInvDate
        {
            // This chooses between two date rules, Period End Date and Last Day of Period. It does
            // not hold a date value itself.
            get;
            set;
        }


        /// <summary>
        /// Contract Invoice Date default format display string. Values: Period End Date, Last Day of Period
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_ContractInvDateDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ContractInvDateDisplayText")]
        public virtual string ContractInvDateDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Override Invoice Number / Next Number used
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_userinv")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"OverrideInvoiceNumber")]
        public virtual string OverrideInvoiceNumber
        {
            // This holds the stored code. The Yes or No text is in
            // OverrideInvoiceNumberDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Override Invoice Number / Next Number used display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_OverrideInvoiceNumberDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"OverrideInvoiceNumberDisplayText")]
        public virtual string OverrideInvoiceNumberDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Override Delivery No / Next Number used
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_userdel")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"OverrideDeliveryNo")]
        public virtual string OverrideDeliveryNo
        {
            // This holds the stored code. The Yes or No text is in OverrideDeliveryNoDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Override Delivery No / Next Number used display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_OverrideDeliveryNoDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"OverrideDeliveryNoDisplayText")]
        public virtual string OverrideDeliveryNoDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Default to forward allocated
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_forward")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Forward")]
        public virtual string Forward
        {
            // This has three states: No, Yes for remaining stock only, and Yes for all allocated
            // stock.
            get;
            set;
        }


        /// <summary>
        /// Default to forward allocated display string. Values: No, Yes for remaining stock only, Yes for all allocated stock
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_ForwardDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ForwardDisplayText")]
        public virtual string ForwardDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Buy to order process
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_userord")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"UserOrder")]
        public virtual string UserOrder
        {
            // This holds the stored code. The Yes or No text is in UserOrderDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Buy to order process display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_UserOrderDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"UserOrderDisplayText")]
        public virtual string UserOrderDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Activate Special Lists
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_speclst")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"SpecialList")]
        public virtual string SpecialList
        {
            // This has no paired display text property, so callers get only the raw stored code.
            get;
            set;
        }


        /// <summary>
        /// Exclusive Batch Opt / Warn - B Option
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_batchex")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ExclusiveBatchOpt")]
        public virtual string ExclusiveBatchOpt
        {
            // This has three states: No, Yes with no override allowed, and Yes with a warning on
            // override.
            get;
            set;
        }


        /// <summary>
        /// Exclusive Batch Opt / Warn - B Option display string. Values: No, Yes - Don't allow override, Yes - Warn when overriding
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_ExclusiveBatchOptDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ExclusiveBatchOptDisplayText")]
        public virtual string ExclusiveBatchOptDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Allow Edit Line Wh Flag Control Info
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_whedit")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"EditLineWHFlag")]
        public virtual string EditLineWHFlag
        {
            // Yes lets the line override the setting. No means the control settings are used.
            get;
            set;
        }


        /// <summary>
        /// Allow Edit Line Wh Flag Control Info display string. Values: Yes - Allowed to override, No - Use control settings
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_EditLineWHFlagDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"EditLineWHFlagDisplayText")]
        public virtual string EditLineWHFlagDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Run-Time Line Recalc
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_lrecalc")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"RuntimeLineRecalc")]
        public virtual string RuntimeLineRecalc
        {
            // This holds the stored code. The Yes or No text is in RuntimeLineRecalcDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Run-Time Line Recalc display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_RuntimeLineRecalcDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"RuntimeLineRecalcDisplayText")]
        public virtual string RuntimeLineRecalcDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Allow WO Requests on Sales Orders
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_wordreq")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AllowWORequests")]
        public virtual string AllowWORequests
        {
            // This holds the stored code. The Yes or No text is in AllowWORequestsDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Allow WO Requests on Sales Orders display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_AllowWORequestsDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AllowWORequestsDisplayText")]
        public virtual string AllowWORequestsDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Allow PO Requests on Sales Orders
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_pordreq")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AllowPurchaseOrderRequests")]
        public virtual string AllowPurchaseOrderRequests
        {
            // This holds the stored code. The Yes or No text is in
            // AllowPurchaseOrderRequestsDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Allow PO Requests on Sales Orders display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_AllowPurchaseOrderRequestsDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AllowPurchaseOrderRequestsDisplayText")]
        public virtual string AllowPurchaseOrderRequestsDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Allow Dumb PO Documents
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_porddoc")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AllowPurchaseOrderDocuments")]
        public virtual string AllowPurchaseOrderDocuments
        {
            // This holds the stored code. The Yes or No text is in
            // AllowPurchaseOrderDocumentsDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Allow Dumb PO Documents display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_AllowPurchaseOrderDocumentsDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AllowPurchaseOrderDocumentsDisplayText")]
        public virtual string AllowPurchaseOrderDocumentsDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Allow PO Entry on Sales Orders
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_porders")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AllowPurchaseOrders")]
        public virtual string AllowPurchaseOrders
        {
            // This holds the stored code. The Yes or No text is in AllowPurchaseOrdersDisplayText.
            get;
            set;
        }


        /// <summary>
        /// Allow PO Entry on Sales Orders display string. Values: Yes, No
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_AllowPurchaseOrdersDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"AllowPurchaseOrdersDisplayText")]
        public virtual string AllowPurchaseOrdersDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// No. Of Months to Display on Sales Order Screen
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_months")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"DisplayLastNoOfMonthsData")]
        public virtual decimal? DisplayLastNoOfMonthsData
        {
            // A month count held as a nullable decimal. The type does not reject fractional or
            // negative values, so any rounding or range check belongs to the consumer. Null means
            // no value is stored, which is different from 0.
            get;
            set;
        }


        /// <summary>
        /// Pick on Quantity or Weight
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_pickqty")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"PickOnQuantity")]
        public virtual bool? PickOnQuantity
        {
            // Unlike the string flags above, this is a nullable bool, so there are three states:
            // true, false, and null for no stored value. Code that uses `== true` treats null the
            // same as false.
            get;
            set;
        }


        /// <summary>
        /// Transactions Updated
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_updtran")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"TransactionsUpdated")]
        public virtual bool? TransactionsUpdated
        {
            // This is a nullable bool, so null is possible and is distinct from false.
            get;
            set;
        }


        /// <summary>
        /// Use Latest Sales Ledger Exchange Rate
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_ltexchr")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"LatestSalesLedgerExchangeRate")]
        public virtual bool? LatestSalesLedgerExchangeRate
        {
            // This is a nullable bool, so null is possible and is distinct from false.
            get;
            set;
        }


        /// <summary>
        /// Shipping Label Date Default
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_shipdate")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ShippingLabelDateDefault")]
        public virtual decimal? ShippingLabelDateDefault
        {
            // This is a numeric code held as a nullable decimal, while its readable form is a
            // string. Comparisons must use the number. The text column gives Current Date, Tax
            // Point Date, Delivery Date, or Invoice Due date.
            get;
            set;
        }


        /// <summary>
        /// Shipping Label Date Default display string. Values: Current Date, Tax Point Date, Delivery Date, Invoice Due date
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_ShippingLabelDateDefaultDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ShippingLabelDateDefaultDisplayText")]
        public virtual string ShippingLabelDateDefaultDisplayText
        {
            // This is read from its calculation column. It may be empty or null when
            // ShippingLabelDateDefault is null.
            get;
            set;
        }


        /// <summary>
        /// Shipping Label Sequence Default
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_shipseq")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ShippingLabelSequenceDefaut")]
        public virtual decimal? ShippingLabelSequenceDefaut
        {
            // This is a numeric code like ShippingLabelDateDefault. Its text names one of six
            // document number sequences.
            get;
            set;
        }


        /// <summary>
        /// Shipping Label Sequence Default display string. Values: Order Number, Delivery Number, Invoice Number, Proforma Number, Credit Number, Quotation Number
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_ShippingLabelSequenceDefautDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"ShippingLabelSequenceDefautDisplayText")]
        public virtual string ShippingLabelSequenceDefautDisplayText
        {
            // This is read from its calculation column and is not derived from
            // ShippingLabelSequenceDefaut in memory.
            get;
            set;
        }


        /// <summary>
        /// Include S.O. lines on deliveries
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_incsoline")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"SOLinesOnDeliveries")]
        public virtual bool? SOLinesOnDeliveries
        {
            // This is a nullable bool, so null means no value is stored.
            get;
            set;
        }


        /// <summary>
        /// Batch Invoicing - Ignore Credit and Stop Accounts
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_igstcr")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"BatchIgnoreCrAndStop")]
        public virtual bool? BatchIgnoreCrAndStop
        {
            // This is a nullable bool. It applies to batch invoicing only, as the summary says.
            get;
            set;
        }


        /// <summary>
        /// Batch Invoicing - Include Uninvoiced Deliveries
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_osinv")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"IncludeUninvoicedDelvs")]
        public virtual bool? IncludeUninvoicedDelvs
        {
            // This is a nullable bool. It applies to batch invoicing only.
            get;
            set;
        }


        /// <summary>
        /// Stop Orders from being Processed
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_ordstop")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"StopOrdersBeingProcessed")]
        public virtual bool? StopOrdersBeingProcessed
        {
            // This is a nullable bool. Null is distinct from false, so a check for "stopped"
            // should test for true explicitly.
            get;
            set;
        }


        /// <summary>
        /// Suggest Allocated / Picked Quantity
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_ovrallc")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"SuggestAllocatedPickedQuantity")]
        public virtual string SuggestAllocatedPickedQuantity
        {
            // This has no paired display text property, so only the raw stored code is available.
            get;
            set;
        }


        /// <summary>
        /// Suggest Assembly Quantity
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_suggasm")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"SuggestAssemblyQuantity")]
        public virtual string SuggestAssemblyQuantity
        {
            // This has three states: No, Yes suggesting the remaining items to assemble, and Yes
            // suggesting all items to assemble.
            get;
            set;
        }


        /// <summary>
        /// Suggest Assembly Quantity display string. Values: No, Yes - Suggest Remaining Items to Assemble, Yes - Suggest All Items to Assemble
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"_Calculation_enumdisplay_iparm_SuggestAssemblyQuantityDisplayText")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"SuggestAssemblyQuantityDisplayText")]
        public virtual string SuggestAssemblyQuantityDisplayText
        {
            get;
            set;
        }


        /// <summary>
        /// Minimum Margin
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_minmarg")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"MinimumMargin")]
        public virtual decimal? MinimumMargin
        {
            // This is a nullable decimal, so null means no minimum is stored, which is different
            // from a minimum of 0. How it is interpreted is set by MarginWarningOpt.
            get;
            set;
        }


        /// <summary>
        /// Margin Warning Opt
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column(@"ip_wrnmarg")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"MarginWarningOpt")]
        public virtual string MarginWarningOpt
        {
            // This has no paired display text property, so only the raw stored code is available.
            get;
            set;
        }
    }
}
