// Stand-in for the host framework's entity library (Obvifen.MMS.Entities.Catalog): only the
// catalog entities that TorleFen reads and sets, as plain serializable classes.
using System.Collections.ObjectModel;

namespace Obvifen.MMS.Entities.Catalog
{
    /// <summary>
    /// The request of GetItemsBySourceCode.
    /// </summary>
    public class CatalogSourceItemSearchOptions
    {
        /// <summary>The catalog source code.</summary>
        public string sourceCode { get; set; }
        /// <summary>Start of the last-update range, as text.</summary>
        public string startDate { get; set; }
        /// <summary>End of the last-update range, as text.</summary>
        public string endDate { get; set; }
    }

    /// <summary>
    /// The answer of GetItemsBySourceCode: the request echoed, a status and the catalog feeds.
    /// </summary>
    public class CatalogSourceItemSearchResult
    {
        /// <summary>The source code asked for.</summary>
        public string sourceCode { get; set; }
        /// <summary>The start date asked for.</summary>
        public string startDate { get; set; }
        /// <summary>The end date asked for.</summary>
        public string endDate { get; set; }
        /// <summary>The outcome of the request.</summary>
        public Obvifen.MMS.Entities.Core.ServiceStatus status { get; set; }
        /// <summary>The catalogs found.</summary>
        public Collection<CatalogFeed> catalogFeed { get; set; }
    }

    /// <summary>
    /// The answer of GetItemInventoryStatuses.
    /// </summary>
    public class ItemInventoryStatusSearchResult
    {
    }

    /// <summary>
    /// One catalog's items.
    /// </summary>
    public class CatalogFeed
    {
        /// <summary>The items.</summary>
        public Collection<ItemFeed> itemFeed { get; set; }
    }

    /// <summary>
    /// An item of a catalog.
    /// </summary>
    public class ItemFeed
    {
        /// <summary>Brand.</summary>
        public string brand { get; set; }
        /// <summary>Brand description.</summary>
        public string brandDescription { get; set; }
        /// <summary>Brand terms.</summary>
        public string brandTerms { get; set; }
        /// <summary>First category.</summary>
        public string categoryOne { get; set; }
        /// <summary>Second category.</summary>
        public string categoryTwo { get; set; }
        /// <summary>Third category.</summary>
        public string categoryThree { get; set; }
        /// <summary>Country of origin.</summary>
        public string countryOfOrigin { get; set; }
        /// <summary>Whether the item must be customized.</summary>
        public string customizationRequiredFlag { get; set; }
        /// <summary>Estimated shipping amount.</summary>
        public float? estimatedShipping { get; set; }
        /// <summary>Estimated shipping days.</summary>
        public string estimatedShippingDays { get; set; }
        /// <summary>Model number.</summary>
        public string modelNumber { get; set; }
        /// <summary>Fair market value.</summary>
        public float? fairMarketValue { get; set; }
        /// <summary>Whether gift wrap is available.</summary>
        public string giftWrapAvailable { get; set; }
        /// <summary>Bulleted features.</summary>
        public string itemBulletedFeatures { get; set; }
        /// <summary>Description.</summary>
        public string itemDescription { get; set; }
        /// <summary>Length.</summary>
        public string itemLength { get; set; }
        /// <summary>Width.</summary>
        public string itemWidth { get; set; }
        /// <summary>Height.</summary>
        public string itemHeight { get; set; }
        /// <summary>Dimensions.</summary>
        public string itemDimensions { get; set; }
        /// <summary>Features.</summary>
        public string itemFeatures { get; set; }
        /// <summary>Keywords.</summary>
        public string itemKeywords { get; set; }
        /// <summary>Manufacturer's suggested retail price.</summary>
        public float? itemMSRP { get; set; }
        /// <summary>Item number.</summary>
        public string itemNumber { get; set; }
        /// <summary>Inventory item number.</summary>
        public string itemNumberInv { get; set; }
        /// <summary>Item type.</summary>
        public string itemType { get; set; }
        /// <summary>Warranty.</summary>
        public string itemWarranty { get; set; }
        /// <summary>Weight.</summary>
        public string itemWeight { get; set; }
        /// <summary>Mandatory ship method.</summary>
        public string mandatoryShipMethod { get; set; }
        /// <summary>On-hand quantity.</summary>
        public int? onHandQuantity { get; set; }
        /// <summary>Price protection level.</summary>
        public string priceProtectionLevel { get; set; }
        /// <summary>Realistic retail price.</summary>
        public float? realisticRetail { get; set; }
        /// <summary>Recommended sell price.</summary>
        public float? recommendedSell { get; set; }
        /// <summary>Whether rush delivery is offered.</summary>
        public string rushDeliveryFlag { get; set; }
        /// <summary>Date when stock is expected.</summary>
        public string stockExpectedDate { get; set; }
        /// <summary>Sub-brand.</summary>
        public string subBrand { get; set; }
        /// <summary>Product detail image URL.</summary>
        public string productDetailImage { get; set; }
        /// <summary>Thumbnail image URL.</summary>
        public string thumbNailImage { get; set; }
        /// <summary>The item's attributes per catalog.</summary>
        public Collection<ItemFeedAttribute> itemFeedAttribute { get; set; }
    }

    /// <summary>
    /// An item's attributes in one catalog.
    /// </summary>
    public class ItemFeedAttribute
    {
        /// <summary>Date the item was added to the catalog.</summary>
        public string addedToCatalogDate { get; set; }
        /// <summary>Catalog code.</summary>
        public string catalogCode { get; set; }
        /// <summary>Catalog item number.</summary>
        public string catalogItemNumber { get; set; }
        /// <summary>Catalog item status.</summary>
        public string catalogItemStatus { get; set; }
        /// <summary>Delivered sell amount.</summary>
        public float deliveredSellAmount { get; set; }
        /// <summary>Expected quantity.</summary>
        public int? expectedQuantity { get; set; }
        /// <summary>Drop-ship lead time.</summary>
        public int? dropShipLeadTime { get; set; }
        /// <summary>Non-ship lead time.</summary>
        public int? nonShipLeadTime { get; set; }
        /// <summary>Bill-of-materials component.</summary>
        public FeedBOMComp feedBOMComp { get; set; }
        /// <summary>Abbreviations.</summary>
        public Collection<ItemFeedAttributeAbbreviation> itemFeedAttributeAbbreviation { get; set; }
        /// <summary>Fees.</summary>
        public Collection<ItemFeedFeeInformation> itemFeedFeeInformation { get; set; }
        /// <summary>Item sell amount.</summary>
        public float itemSellAmount { get; set; }
        /// <summary>Item SKU.</summary>
        public string itemSKU { get; set; }
        /// <summary>Item status.</summary>
        public string itemStatus { get; set; }
        /// <summary>Date of the last update.</summary>
        public string lastUpdatedDate { get; set; }
        /// <summary>On-hand quantity.</summary>
        public int? onHandQuantity { get; set; }
        /// <summary>On-hand status.</summary>
        public string onhandStatus { get; set; }
        /// <summary>Redemption fee amount.</summary>
        public float? redemptionFeeAmount { get; set; }
        /// <summary>Sales tax amount.</summary>
        public float salesTaxAmount { get; set; }
        /// <summary>Sales tax cost category.</summary>
        public string salesTaxCostCategory { get; set; }
        /// <summary>Shipping amount.</summary>
        public float shippingAmount { get; set; }
        /// <summary>Shipping cost category.</summary>
        public string shippingCostCategory { get; set; }
        /// <summary>Date when stock is expected.</summary>
        public string stockExpectedDate { get; set; }
    }

    /// <summary>
    /// An abbreviation of an attribute type.
    /// </summary>
    public class ItemFeedAttributeAbbreviation
    {
        /// <summary>Abbreviation.</summary>
        public string abbreviation { get; set; }
        /// <summary>Attribute type.</summary>
        public string attributeType { get; set; }
        /// <summary>Attribute type code.</summary>
        public string attributeTypeCode { get; set; }
        /// <summary>Attribute type display text.</summary>
        public string attributeTypeDisplayText { get; set; }
        /// <summary>Description.</summary>
        public string description { get; set; }
        /// <summary>Sequence.</summary>
        public int? sequence { get; set; }
    }

    /// <summary>
    /// A fee of an item's attribute.
    /// </summary>
    public class ItemFeedFeeInformation
    {
        /// <summary>Billable component code.</summary>
        public string billableComponentCode { get; set; }
        /// <summary>Catalog code.</summary>
        public string catalogCode { get; set; }
        /// <summary>Catalog item number.</summary>
        public string catalogItemNumber { get; set; }
        /// <summary>Component type code.</summary>
        public string componentTypeCode { get; set; }
        /// <summary>Costing category.</summary>
        public string costingCategory { get; set; }
        /// <summary>Default ship method.</summary>
        public string defaultShipMethod { get; set; }
        /// <summary>PAX client flag.</summary>
        public string paxClientFlag { get; set; }
        /// <summary>Price list code.</summary>
        public string priceListCode { get; set; }
        /// <summary>Pricing code.</summary>
        public string pricingCode { get; set; }
        /// <summary>Whether the fee is refundable.</summary>
        public bool refundableFlag { get; set; }
        /// <summary>Whether the fee is taxable.</summary>
        public bool taxableFlag { get; set; }
        /// <summary>Fixed amount.</summary>
        public int? fixedAmount { get; set; }
    }

    /// <summary>
    /// A bill-of-materials component of an item.
    /// </summary>
    public class FeedBOMComp
    {
        /// <summary>Component SKU.</summary>
        public string itemSKU { get; set; }
        /// <summary>Component description.</summary>
        public string itemDescription { get; set; }
        /// <summary>Component details.</summary>
        public string componentDetails { get; set; }
        /// <summary>Sequence.</summary>
        public string itemSeq { get; set; }
        /// <summary>Quantity.</summary>
        public string quantity { get; set; }
        /// <summary>Date the component is effective to.</summary>
        public string dateEffectivityTo { get; set; }
    }
}
