/// <summary>
/// Declares the client side of a remote SOAP item service that returns catalog feed items for a
/// source code, filtered further by created date, catalog item number or a last-update range. Each
/// operation comes in two forms, one that blocks and one that returns a Task. ItemServiceClient
/// implements both forms by passing the arguments through ClientBase's Channel. The XML serializer
/// reads replies into feedCatalog, which holds feedItem records; these carry per-catalog
/// feedItemAttribute entries with abbreviation and fee records. Errors arrive as a SOAP fault whose
/// detail is the Exception class at the end, or as error fields in a normal reply.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[global::System.ServiceModel.ServiceContractAttribute(Namespace="http://item.service.external.motivation.obvifen.com/", ConfigurationName="ItemService")]
public interface ItemService {
    
    /// <summary>
    /// Rpc style sends the two strings as named parts of one request element and reads the reply
    /// part named catalog. The fault contract turns a remote error for this action into a
    /// FaultException that carries the Exception detail, instead of a general fault.
    /// </summary>
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceAndCreatedDate", ReplyAction="*")]
    [global::System.ServiceModel.FaultContractAttribute(typeof(item.service.external.motivation.obvifen.com.Exception), Action="getItemsBySourceAndCreatedDate", Name="Exception")]
    [global::System.ServiceModel.XmlSerializerFormatAttribute(Style=global::System.ServiceModel.OperationFormatStyle.Rpc)]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    feedCatalog getItemsBySourceAndCreatedDate(string sourceCode, string createdDate);
    
    /// <summary>
    /// Shares its Action with the blocking method above, so both map to one remote operation.
    /// Faults surface when the returned task is awaited, not when the method is called.
    /// </summary>
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceAndCreatedDate", ReplyAction="*")]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    global::System.Threading.Tasks.Task<feedCatalog> getItemsBySourceAndCreatedDateAsync(string sourceCode, string createdDate);
    
    /// <summary>
    /// Takes only the source code; the other operations narrow the same query with a second or
    /// third string.
    /// </summary>
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceCode", ReplyAction="*")]
    [global::System.ServiceModel.FaultContractAttribute(typeof(item.service.external.motivation.obvifen.com.Exception), Action="getItemsBySourceCode", Name="Exception")]
    [global::System.ServiceModel.XmlSerializerFormatAttribute(Style=global::System.ServiceModel.OperationFormatStyle.Rpc)]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    feedCatalog getItemsBySourceCode(string sourceCode);
    
    /// <summary>
    /// Task form sharing the getItemsBySourceCode Action.
    /// </summary>
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceCode", ReplyAction="*")]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    global::System.Threading.Tasks.Task<feedCatalog> getItemsBySourceCodeAsync(string sourceCode);
    
    /// <summary>
    /// The catalog item number travels as plain text, so leading zeros or other formatting are sent
    /// exactly as given.
    /// </summary>
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceCodeAndCatalogItem", ReplyAction="*")]
    [global::System.ServiceModel.FaultContractAttribute(typeof(item.service.external.motivation.obvifen.com.Exception), Action="getItemsBySourceCodeAndCatalogItem", Name="Exception")]
    [global::System.ServiceModel.XmlSerializerFormatAttribute(Style=global::System.ServiceModel.OperationFormatStyle.Rpc)]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    feedCatalog getItemsBySourceCodeAndCatalogItem(string sourceCode, string catalogItem);
    
    /// <summary>
    /// Task form sharing the getItemsBySourceCodeAndCatalogItem Action.
    /// </summary>
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceCodeAndCatalogItem", ReplyAction="*")]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    global::System.Threading.Tasks.Task<feedCatalog> getItemsBySourceCodeAndCatalogItemAsync(string sourceCode, string catalogItem);
    
    /// <summary>
    /// Both range bounds are strings and the contract fixes no date format, so callers must send
    /// text the remote service can parse.
    /// </summary>
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceAndLastUpdate", ReplyAction="*")]
    [global::System.ServiceModel.FaultContractAttribute(typeof(item.service.external.motivation.obvifen.com.Exception), Action="getItemsBySourceAndLastUpdate", Name="Exception")]
    [global::System.ServiceModel.XmlSerializerFormatAttribute(Style=global::System.ServiceModel.OperationFormatStyle.Rpc)]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    feedCatalog getItemsBySourceAndLastUpdate(string sourceCode, string startDate, string endDate);
    
    /// <summary>
    /// Task form sharing the getItemsBySourceAndLastUpdate Action.
    /// </summary>
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceAndLastUpdate", ReplyAction="*")]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    global::System.Threading.Tasks.Task<feedCatalog> getItemsBySourceAndLastUpdateAsync(string sourceCode, string startDate, string endDate);
}

/// <summary>
/// Channel form of the contract, as generated for the client.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface ItemServiceChannel : ItemService, global::System.ServiceModel.IClientChannel {
}

/// <summary>
/// Client of the remote item service. The default constructor takes the endpoint whose contract is
/// "ItemService" from the configuration file.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class ItemServiceClient : global::System.ServiceModel.ClientBase<ItemService>, ItemService {
    
    /// <summary>
    /// Uses the endpoint from the configuration file.
    /// </summary>
    public ItemServiceClient() {
    }
    
    /// <summary>
    /// Items of a source code added to the catalog on or after the created date.
    /// </summary>
    public feedCatalog getItemsBySourceAndCreatedDate(string sourceCode, string createdDate) {
        // Passes the arguments unchanged to the channel. A SOAP fault or a transport failure is
        // thrown from here. An error the service reports inside feedCatalog returns normally and
        // must be read from errorCode.
        return base.Channel.getItemsBySourceAndCreatedDate(sourceCode, createdDate);
    }
    
    /// <summary>
    /// Task form of getItemsBySourceAndCreatedDate.
    /// </summary>
    public global::System.Threading.Tasks.Task<feedCatalog> getItemsBySourceAndCreatedDateAsync(string sourceCode, string createdDate) {
        // Returns the channel's task directly, so nothing in this class runs after the reply
        // arrives. Exceptions are seen by whoever awaits the task.
        return base.Channel.getItemsBySourceAndCreatedDateAsync(sourceCode, createdDate);
    }
    
    /// <summary>
    /// Items of a source code.
    /// </summary>
    public feedCatalog getItemsBySourceCode(string sourceCode) {
        return base.Channel.getItemsBySourceCode(sourceCode);
    }
    
    /// <summary>
    /// Task form of getItemsBySourceCode.
    /// </summary>
    public global::System.Threading.Tasks.Task<feedCatalog> getItemsBySourceCodeAsync(string sourceCode) {
        return base.Channel.getItemsBySourceCodeAsync(sourceCode);
    }
    
    /// <summary>
    /// Items of a source code with the given catalog item number.
    /// </summary>
    public feedCatalog getItemsBySourceCodeAndCatalogItem(string sourceCode, string catalogItem) {
        // As in the other methods, no argument is checked here; a null string goes to the channel
        // as it is.
        return base.Channel.getItemsBySourceCodeAndCatalogItem(sourceCode, catalogItem);
    }
    
    /// <summary>
    /// Task form of getItemsBySourceCodeAndCatalogItem.
    /// </summary>
    public global::System.Threading.Tasks.Task<feedCatalog> getItemsBySourceCodeAndCatalogItemAsync(string sourceCode, string catalogItem) {
        return base.Channel.getItemsBySourceCodeAndCatalogItemAsync(sourceCode, catalogItem);
    }
    
    /// <summary>
    /// Items of a source code last updated between the two dates.
    /// </summary>
    public feedCatalog getItemsBySourceAndLastUpdate(string sourceCode, string startDate, string endDate) {
        // startDate and endDate are passed in the order given; nothing here validates them or
        // swaps them.
        return base.Channel.getItemsBySourceAndLastUpdate(sourceCode, startDate, endDate);
    }
    
    /// <summary>
    /// Task form of getItemsBySourceAndLastUpdate.
    /// </summary>
    public global::System.Threading.Tasks.Task<feedCatalog> getItemsBySourceAndLastUpdateAsync(string sourceCode, string startDate, string endDate) {
        return base.Channel.getItemsBySourceAndLastUpdateAsync(sourceCode, startDate, endDate);
    }
}

/// <summary>
/// The supplier's answer: the items found, and an error code with its text.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://item.service.external.motivation.obvifen.com/")]
public partial class feedCatalog {
    /// <summary>
    /// Stays null, not empty, when the reply has no items element, so check it before iterating.
    /// </summary>
    public feedItem[] items;
    /// <summary>
    /// Error code and text from the service. The client never inspects them, so a call that returns
    /// normally can still describe a failure here.
    /// </summary>
    public string errorCode;
    public string errorInformation;
}

/// <summary>
/// One item of the supplier's feed, with its attributes per catalog.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://item.service.external.motivation.obvifen.com/")]
public partial class feedItem {
    /// <summary>
    /// One entry per catalog the item belongs to; item-wide data sits in the string fields below.
    /// </summary>
    public feedItemAttribute[] attributes;
    public string baseItemNumber;
    public string brand;
    public string brandDescription;
    public string brandTerms;
    public string categoryOne;
    public string categoryThree;
    public string categoryTwo;
    public string countryOfOrigin;
    public string customizationRequiredFlag;
    public string description;
    public string estimatedShipping;
    public string estimatedShippingDays;
    public string fairMarketValue;
    public string features;
    public string giftWrapAvailable;
    public string invItemNumber;
    public string itemBulletedFeatures;
    public string itemDetailImage;
    public string itemDimensions;
    public string itemHeight;
    public string itemLength;
    public string itemType;
    public string itemWarranty;
    public string itemWeight;
    public string itemWidth;
    public string keywords;
    public string mandatoryShipMethod;
    public string modelNumber;
    /// <summary>
    /// Prices, sizes and weights on this record are strings. Any arithmetic needs parsing by the
    /// caller and may meet empty or non-numeric text.
    /// </summary>
    public string msrp;
    public string priceProtectionLevel;
    public string realisticRetail;
    public string recommendedSell;
    public string subBrand;
    public string thumbnailImage;
    public string twoDayDelivery;
}

/// <summary>
/// An item's attributes in one catalog: prices, stock, dates, abbreviations and fees.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://item.service.external.motivation.obvifen.com/")]
public partial class feedItemAttribute {
    public feedItemAttributeAbbreviation[] abbreviationMapping;
    /// <summary>
    /// Dates and quantities on this record are kept as strings, with no format enforced.
    /// </summary>
    public string addedToCatalogDate;
    public string catalogCode;
    public string catalogItemNumber;
    public string catalogItemStatus;
    /// <summary>
    /// Unlike the strings, the decimal fields are parsed on receipt. A missing element leaves 0,
    /// and text that is not a valid decimal makes the serializer reject the whole reply.
    /// </summary>
    public decimal deliveredSellAmount;
    public string dropShipLeadTime;
    public string expectedQty;
    /// <summary>
    /// Null when the reply carries no fees element for this attribute.
    /// </summary>
    public feedItemFeeInformation[] fees;
    public decimal itemSellAmount;
    public string itemStatus;
    public string lastUpdatedDate;
    public string mmItemNumber;
    public string nonShipLeadTime;
    public string onHandQty;
    public string onhandStatus;
    public decimal redemptionFeeAmount;
    public decimal salesTaxAmount;
    public string salesTaxCostCategory;
    public decimal shippingAmount;
    public string shippingCostCategory;
    public string stockExpectedDate;
}

/// <summary>
/// An abbreviation of an attribute type.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://item.service.external.motivation.obvifen.com/")]
public partial class feedItemAttributeAbbreviation {
    /// <summary>
    /// sequence is a string, so sorting on it compares text and puts "10" before "2"; convert it to
    /// a number first to get numeric order.
    /// </summary>
    public string abbreviation;
    public string attributeType;
    public string attributeTypeCode;
    public string attributeTypeDisplayText;
    public string description;
    public string sequence;
}

/// <summary>
/// A fee of an item's attribute, by billable component.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://item.service.external.motivation.obvifen.com/")]
public partial class feedItemFeeInformation {
    /// <summary>
    /// fixedAmt is text, while the amounts on feedItemAttribute are decimals; convert it before
    /// combining the two.
    /// </summary>
    public string alternateValue;
    public string billableComponentCode;
    public string catalogCode;
    public string catalogItemNumber;
    public string componentTypeCode;
    public string costingCategory;
    public string defaultShipMethod;
    public string fixedAmt;
    public string paxClientFlag;
    public string priceListCode;
    public string pricingCode;
    public string refundableFlag;
    public string taxableFlag;
}

namespace item.service.external.motivation.obvifen.com {
    
    /// <summary>
    /// The fault detail that the remote service sends with an error.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://item.service.external.motivation.obvifen.com/")]
    public partial class Exception {
        /// <summary>
        /// Carries only the message text. Callers read it from the Detail of a FaultException of
        /// this type.
        /// </summary>
        public string message;
    }
}
