/*
 * Answers catalog lookups by source code by calling an external item service and mapping its feed
 * into the platform's catalog result. The public GetItemsBySourceCode loads override settings from
 * application data. The private overload then stores the caller's event and image sizes, validates
 * the request, and hands it to ProcessCatalogRequest. That method picks one of two remote
 * operations, records a child provider event around the call, and passes the feed to
 * BuildCatalogSourceCodeItemsResponse. Expected failures come back as error statuses from the
 * shared helper, and other exceptions become a PROCESS_FAILURE status. Settings, events and the
 * last feed live in instance fields that each call overwrites.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obvifen.MMS.Entities.Catalog;
using Obvifen.MMS.Entities.Core;
using Obvifen.MMS.Entities.Performance;
using Obvifen.MMS.Entities.Performance.Interfaces;
using MarsFramework;
using MarsFramework.Entities;
using MarsFramework.Helpers;
using MarsFramework.Interfaces;

using TorleFen.Utilities;

namespace TorleFen
{
    /// <summary>
    /// This class is an implementation class which has the business logic for the web method GetItemsBySourceCode
    /// </summary>
    [Serializable]
    public class RENRIVEXCatalogService : MarshalByRefObject, ICatalogImpl, IImpl, IDisposable
    {
        /// <summary>
        /// The caller's event, stored on each call by the private GetItemsBySourceCode overload. It
        /// is the parent of every provider event, supplies the client name for it, and is the event
        /// used by the catch blocks when they log.
        /// </summary>
        private IEvent marsEvent;
        /// <summary>
        /// Child event for the current remote call, created by InitializeProviderEvent. It is sent
        /// to the event service twice: once in Start mode before the call, and again by
        /// UpdateProviderEvent with the end time and a pass or fail mode.
        /// </summary>
        private IEvent providerEvent;
        /// <summary>
        /// Last feed returned by the item service. It is kept as a field so that
        /// UpdateProviderEvent can copy its errorCode onto the provider event after the call.
        /// </summary>
        private feedCatalog extResponse;
        /// <summary>
        /// One helper per instance, created in the constructor and reused across calls. Validation
        /// and call errors are appended to it, and its Response is handed back as the result on
        /// those paths.
        /// </summary>
        private GetItemsBySourceCodeHelper getItemsBySourceCodeHelper { get; set; }
        /// <summary>
        /// Prefix placed before image names that are not already URLs. It is read from the
        /// AHQImageURL attribute on every call to the private overload.
        /// </summary>
        private string imageURL = string.Empty;
        /// <summary>
        /// The override settings below are filled from application data attributes by the public
        /// GetItemsBySourceCode. Because they are instance fields, a setting whose attribute is
        /// blank keeps the value from an earlier call on the same instance. The two drop-ship
        /// status strings are the exception, since they are read on every call.
        /// </summary>
        private bool overrideDropShipQty = false;
        private int dropShipQty = 0;
        private string overrideDropShipItemStatus = string.Empty;
        private string overrideDropShipOnHandStatus = string.Empty;
        private bool overrideRedemptionFee = false;
        private string redemptionFeeBillableCompCode = string.Empty;
        private bool overrideDeliveredSell = false;
        private string deliveredSellBillableCompCode = string.Empty;
        /// <summary>
        /// Default image sizes, used for any key whose attribute is empty. A non-empty attribute
        /// replaces the entry in this dictionary, so the new size also stays for later calls on the
        /// same instance.
        /// </summary>
        private IDictionary<string, string> imageDimensions = new Dictionary<string, string> {{"ProductDetailImageWidth", "290"}, {"ProductDetailImageHeight", "290"}, {"ThumbnailImageWidth", "100"}, {"ThumbnailImageHeight", "100"}};


        /// <summary>
        /// Constructor
        /// </summary>
        public RENRIVEXCatalogService()
        {
            getItemsBySourceCodeHelper = new GetItemsBySourceCodeHelper();
        }

        /// <summary>
        /// This method is not used
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public ItemInventoryStatusSearchResult GetItemInventoryStatuses(ImplementationDataObject data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method is the implementation for GetItemsBySourceCode
        /// </summary>
        /// <param name="data">Parameter passed is implementation data object</param>
        /// <returns></returns>
        public CatalogSourceItemSearchResult GetItemsBySourceCode(ImplementationDataObject data)
        {
            CatalogSourceItemSearchResult response = null;
            try
            {
                // Each setting is read only when its attribute is non-blank. A non-blank value
                // that does not parse, such as "yes" for a flag or "ten" for the quantity, makes
                // TryParse write false or 0 into the field.
                if (!string.IsNullOrWhiteSpace(data.appData.GetAttributeValueByCd("OverrideRedemptionFee")))
                    bool.TryParse(data.appData.GetAttributeValueByCd("OverrideRedemptionFee"), out overrideRedemptionFee);
                if (!string.IsNullOrWhiteSpace(data.appData.GetAttributeValueByCd("RedemptionFeeBillableCompCode")))
                    redemptionFeeBillableCompCode = data.appData.GetAttributeValueByCd("RedemptionFeeBillableCompCode");

                if (!string.IsNullOrWhiteSpace(data.appData.GetAttributeValueByCd("OverrideDropShipQty")))
                    bool.TryParse(data.appData.GetAttributeValueByCd("OverrideDropShipQty"), out overrideDropShipQty);
                if (!string.IsNullOrWhiteSpace(data.appData.GetAttributeValueByCd("DropShipQty")))
                    int.TryParse(data.appData.GetAttributeValueByCd("DropShipQty"), out dropShipQty);
                if (!string.IsNullOrWhiteSpace(data.appData.GetAttributeValueByCd("OverrideDeliveredSell")))
                    bool.TryParse(data.appData.GetAttributeValueByCd("OverrideDeliveredSell"), out overrideDeliveredSell);
                if (!string.IsNullOrWhiteSpace(data.appData.GetAttributeValueByCd("DeliveredSellBillableCompCode")))
                    deliveredSellBillableCompCode = data.appData.GetAttributeValueByCd("DeliveredSellBillableCompCode");

                // These two are read unconditionally, so a missing attribute replaces the earlier
                // value. BuildCatalogSourceCodeItemsResponse ignores them when they are blank.
                overrideDropShipItemStatus = data.appData.GetAttributeValueByCd("OverrideDropShipItemStatus");
                overrideDropShipOnHandStatus = data.appData.GetAttributeValueByCd("OverrideDropShipOnHandStatus");

                // If MethodData is not a CatalogSourceItemSearchOptions, the cast yields null.
                // Validation then throws on its first access to the request, and the exception
                // ends up in the catch below.
                response = GetItemsBySourceCode(data.MethodData as CatalogSourceItemSearchOptions, data.appData, data.iEvent);
            }
            catch (Exception e)
            {
                // response is still null here, because it is only assigned after the private
                // overload returns. The catch builds a result carrying a PROCESS_FAILURE status
                // instead of letting the exception reach the caller.
                if (response == null) response = new CatalogSourceItemSearchResult();
                var parameters = new Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "RENRIVEX");
                // The error code is the numeric part before the first '|' of the PROCESS_FAILURE
                // text.
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                // PopulateStatus splits the same text into code, detailed message and status
                // message, and fills the braces in the detail from these parameters.
                response.status = PopulateStatus(
                                    ErrorFields.PROCESS_FAILURE,
                                    parameters,
                                    true);
                // Logged against marsEvent, which holds this call's event only if the private
                // overload got as far as storing it.
                EventServiceHelper.MakeLogEntry("ProcessingError",
                                                marsEvent,
                                                e,
                                                AppDomain.CurrentDomain.FriendlyName,
                                                Severity.ERROR);
                return response;
            }

            return response;
        }

        /// <summary>
        /// This method is a helper method
        /// </summary>
        /// <param name="searchOptions">Parameter passed is search options</param>
        /// <param name="appData">Parameter CAre3 requires these fields AHQImageURL, ThumbnailImageWidth, ThumbnailImageHeight, ProductDetailImageWidth, ProductDetailImageHeight</param>
        /// <param name="iEvent"> Parameter passed is an MMSEvent Object</param>
        /// <returns></returns>
        private CatalogSourceItemSearchResult GetItemsBySourceCode(CatalogSourceItemSearchOptions searchOptions, ApplicationData appData, IEvent iEvent)
        {
            CatalogSourceItemSearchResult response = null;

            try
            {
                // Stored first so that the catch below, the provider event and
                // ProcessCatalogRequest's logging all refer to this call's event.
                marsEvent = iEvent;

                imageURL = appData.GetAttributeValueByCd("AHQImageURL");

                // The image sizes are checked with IsNullOrEmpty, unlike the settings in the
                // public overload, so an attribute made only of whitespace still replaces the
                // default.
                if (!string.IsNullOrEmpty(appData.GetAttributeValueByCd("ThumbnailImageWidth")))
                    imageDimensions["ThumbnailImageWidth"] = appData.GetAttributeValueByCd("ThumbnailImageWidth");
                if (!string.IsNullOrEmpty(appData.GetAttributeValueByCd("ThumbnailImageHeight")))
                    imageDimensions["ThumbnailImageHeight"] = appData.GetAttributeValueByCd("ThumbnailImageHeight");
                if (!string.IsNullOrEmpty(appData.GetAttributeValueByCd("ProductDetailImageWidth")))
                    imageDimensions["ProductDetailImageWidth"] = appData.GetAttributeValueByCd("ProductDetailImageWidth");
                if (!string.IsNullOrEmpty(appData.GetAttributeValueByCd("ProductDetailImageHeight")))
                    imageDimensions["ProductDetailImageHeight"] = appData.GetAttributeValueByCd("ProductDetailImageHeight");

                bool isValid;

                // Validation may rewrite searchOptions.startDate and endDate into
                // DateTime.ToString form. On failure it sets response to the helper's error
                // result.
                ValidateCatalogSourceCodeItemsRequest(searchOptions, out isValid, ref response);

                if (isValid)
                {
                    // Only a request that passed validation reaches the remote service.
                    response = ProcessCatalogRequest(searchOptions);
                }
                else
                {
                    // An invalid request is not treated as an exception. Its error response is
                    // returned to the caller, and the first detailed message set by the helper is
                    // logged at INFO level.
                    EventServiceHelper.MakeLogEntry("Validation Failed", iEvent, AppDomain.CurrentDomain.FriendlyName,
                                          response.status.DetailedMessage[0], Severity.INFO);
                }
            }
            catch (Exception e)
            {
                EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, e, AppDomain.CurrentDomain.FriendlyName,
                                          Severity.ERROR);
                // Rethrown so that the public overload logs it again and turns it into a
                // PROCESS_FAILURE status.
                throw;
            }

            return response;
        }



        /// <summary>
        /// This method validates the request's source code and dates
        /// </summary>
        /// <param name="catalogSourceCodeItemsRequest">Catalog code</param>
        /// <param name="isValid">Returns true when the request is valid</param>
        /// <param name="response">CatalogSourceItemSearchResult</param>
        private void ValidateCatalogSourceCodeItemsRequest(CatalogSourceItemSearchOptions catalogSourceCodeItemsRequest, out bool isValid, ref CatalogSourceItemSearchResult response)
        {
            // The rules are checked in order and stop at the first failure: the source code is
            // required, an end date needs a start date, each given date must parse, and the start
            // may not be later than the end. Each failure initialises the helper from the request,
            // appends one error, returns its Response through the ref parameter and sets isValid
            // to false. Equal start and end dates pass.
            isValid = true;

            // Placeholders for the out arguments. They are only used after a successful TryParse
            // has overwritten them.
            DateTime startDate = DateTime.MinValue;

            DateTime endDate = DateTime.MinValue;

            try
            {
                if (string.IsNullOrEmpty(catalogSourceCodeItemsRequest.sourceCode))
                {
                    getItemsBySourceCodeHelper.Initialize(catalogSourceCodeItemsRequest);

                    var parameters = new Dictionary<string, string>();

                    parameters.Add("RequiredFieldName", "SourceCode");

                    getItemsBySourceCodeHelper.AppendError(ErrorFields.MISSING_REQUIRED_FIELD, parameters);

                    response = getItemsBySourceCodeHelper.Response;

                    isValid = false;

                    return;
                }

                // Clears any result the caller passed in, so a request that passes leaves response
                // null.
                response = null;

                // With no start date, a lone end date is rejected as INVALID_REQUEST. When neither
                // date is given, the checks go on and pass.
                if (string.IsNullOrEmpty(catalogSourceCodeItemsRequest.startDate))
                {
                    if (!string.IsNullOrEmpty(catalogSourceCodeItemsRequest.endDate))
                    {
                        getItemsBySourceCodeHelper.Initialize(catalogSourceCodeItemsRequest);

                        getItemsBySourceCodeHelper.AppendError(ErrorFields.INVALID_REQUEST, new Dictionary<string, string>());

                        response = getItemsBySourceCodeHelper.Response;

                        isValid = false;

                        return;
                    }
                }
                else
                {
                    // DateTime.TryParse uses the current culture, so the accepted date formats
                    // depend on the settings of the process.
                    if (!DateTime.TryParse(catalogSourceCodeItemsRequest.startDate, out startDate))
                    {
                        getItemsBySourceCodeHelper.Initialize(catalogSourceCodeItemsRequest);

                        var parameters = new Dictionary<string, string>();

                        parameters.Add("RequiredFieldName", "StartDate");

                        getItemsBySourceCodeHelper.AppendError(ErrorFields.INVALID_DATE_FORMAT, parameters);

                        response = getItemsBySourceCodeHelper.Response;

                        isValid = false;

                        return;
                    }

                    // The parsed value is written back in DateTime.ToString form. The comparison
                    // below and the remote call then receive this string, not the caller's text.
                    catalogSourceCodeItemsRequest.startDate = startDate.ToString();
                }

                if (!string.IsNullOrEmpty(catalogSourceCodeItemsRequest.endDate))
                {
                    if (!DateTime.TryParse(catalogSourceCodeItemsRequest.endDate, out endDate))
                    {
                        getItemsBySourceCodeHelper.Initialize(catalogSourceCodeItemsRequest);

                        var parameters = new Dictionary<string, string>();

                        parameters.Add("RequiredFieldName", "EndDate");

                        getItemsBySourceCodeHelper.AppendError(ErrorFields.INVALID_DATE_FORMAT, parameters);

                        response = getItemsBySourceCodeHelper.Response;

                        isValid = false;

                        return;
                    }

                    // The end date is normalised the same way as the start date.
                    catalogSourceCodeItemsRequest.endDate = endDate.ToString();
                }

                if (!string.IsNullOrEmpty(catalogSourceCodeItemsRequest.startDate) &&
                    !string.IsNullOrEmpty(catalogSourceCodeItemsRequest.endDate))
                {
                    // Both values were written by ToString above under the same culture, so Parse
                    // reads them back for the comparison.
                    if (DateTime.Parse(catalogSourceCodeItemsRequest.startDate) >
                        DateTime.Parse(catalogSourceCodeItemsRequest.endDate))
                    {
                        getItemsBySourceCodeHelper.Initialize(catalogSourceCodeItemsRequest);

                        getItemsBySourceCodeHelper.AppendError(ErrorFields.INVALID_DATES, new Dictionary<string, string>());

                        response = getItemsBySourceCodeHelper.Response;

                        isValid = false;

                        return;
                    }
                }

                return;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method initializes catalog service
        /// </summary>
        /// <param name="client">Client</param>
        /// <returns>Boolean</returns>
        private bool InitialiseCatalogService(out ItemServiceClient client)
        {
            // status stays false unless the client constructor returns.
            bool status = false;

            try
            {
                // If creating the client throws, the error is logged and false is returned.
                // ProcessCatalogRequest then raises it, and the public overload turns it into a
                // PROCESS_FAILURE status.
                client = new ItemServiceClient();
                
                status = true;
            }
            catch (Exception e)
            {
                // The out parameter must be assigned on every path. Null tells the finally block
                // in ProcessCatalogRequest that there is no client to release.
                client = null;
                EventServiceHelper.MakeLogEntry("ProcessingError", marsEvent, e, AppDomain.CurrentDomain.FriendlyName,
                                          Severity.ERROR);
            }

            return status;
        }
        /// <summary>
        /// This method process catalog request
        /// </summary>
        /// <param name="request">Request</param>
        /// <returns>CatalogSourceItemSearchResult</returns>
        private CatalogSourceItemSearchResult ProcessCatalogRequest(CatalogSourceItemSearchOptions request)
        {
            ItemServiceClient client = null;
            CatalogSourceItemSearchResult getItemsBySourceResponse = null;


            try
            {
                // The empty result that BuildCatalogSourceCodeItemsResponse fills, unless the
                // helper already holds a response. On the error paths below, the helper's Response
                // is returned instead of this object.
                getItemsBySourceResponse = new CatalogSourceItemSearchResult();

                if (InitialiseCatalogService(out client))
                {
                    //Call the item service
                    if (!string.IsNullOrEmpty(request.startDate))
                    {
                        // With a start date, the date-range operation is used, and a missing end
                        // date becomes the current time. That time is also written back into the
                        // caller's request. Without a start date, the operation that takes only
                        // the source code is called.
                        if (string.IsNullOrEmpty(request.endDate))
                            request.endDate = DateTime.Now.ToString();
                        // The event name is "RENRIVEX." followed by the operation, and the event is
                        // written to the event service before the call is made.
                        InitializeProviderEvent(marsEvent, "getItemsBySourceAndLastUpdate");
                        EventServiceHelper.MakeLogEntry("Sending request to External Catalog Service", providerEvent, AppDomain.CurrentDomain.FriendlyName,
                                                   request, Severity.INFO);

                        // Reset just before the call, after the start event was recorded, so that
                        // the end time set by UpdateProviderEvent brackets only the remote call.
                        providerEvent.StartDateTime = DateTime.Now;

                        try
                        {
                            // The dates are sent as the strings produced by validation or by the
                            // default above.
                            extResponse = client.getItemsBySourceAndLastUpdate(request.sourceCode, request.startDate,
                                                                    request.endDate);

                            //Update RENRIVEX Event
                            UpdateProviderEvent(Mode.Pass);

                            EventServiceHelper.MakeLogEntry("Recieved response from External Catalog Service", providerEvent, AppDomain.CurrentDomain.FriendlyName,
                                                   extResponse, Severity.INFO);

                        }
                        catch (Exception e)
                        {
                            // The provider event is closed as failed before the error is
                            // classified. A timeout is recognised only by an exception message
                            // equal to "the operation has timed out" after trimming and
                            // lower-casing, and it gives TIMEOUT. Any other failure gives
                            // SUBSYTEM_EXCEPTION. In both cases the helper's Response is returned
                            // rather than thrown.
                            UpdateProviderEvent(Mode.Fail);
                            //if time out exception
                            if (e.Message != null &&
                                     e.Message.Trim().ToLower().Equals("the operation has timed out"))
                            {
                                getItemsBySourceCodeHelper.AppendError(ErrorFields.TIMEOUT, new Dictionary<string, string>());

                                EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, e, AppDomain.CurrentDomain.FriendlyName,
                                                          Severity.ERROR);

                                // Returning here skips the mapping below, but the finally block
                                // still releases the client.
                                return getItemsBySourceCodeHelper.Response;
                            }

                            getItemsBySourceCodeHelper.AppendError(ErrorFields.SUBSYTEM_EXCEPTION, new Dictionary<string, string>());

                            EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, e, AppDomain.CurrentDomain.FriendlyName,
                                                      Severity.ERROR);

                            return getItemsBySourceCodeHelper.Response;
                        }
                    }
                    else
                    {
                        // Same flow as the date-range branch, using the operation that takes only
                        // the source code.
                        InitializeProviderEvent(marsEvent, "getItemsBySourceCode");

                        EventServiceHelper.MakeLogEntry("Sending request to External Catalog Service", providerEvent, AppDomain.CurrentDomain.FriendlyName,
                                                  request, Severity.INFO);

                        providerEvent.StartDateTime = DateTime.Now;

                        try
                        {
                            extResponse = client.getItemsBySourceCode(request.sourceCode);

                            //Update RENRIVEX Event
                            UpdateProviderEvent(Mode.Pass);

                            EventServiceHelper.MakeLogEntry("Recieved response from External Catalog Service", providerEvent, AppDomain.CurrentDomain.FriendlyName,
                                                   extResponse, Severity.INFO);
                        }
                        catch (Exception e)
                        {
                            // The error is classified the same way as in the date-range branch.
                            UpdateProviderEvent(Mode.Fail);

                            //if time out exception
                            if (e.Message != null &&
                                     e.Message.Trim().ToLower().Equals("the operation has timed out"))
                            {
                                getItemsBySourceCodeHelper.AppendError(ErrorFields.TIMEOUT, new Dictionary<string, string>());

                                EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, e, AppDomain.CurrentDomain.FriendlyName,
                                                          Severity.ERROR);

                                return getItemsBySourceCodeHelper.Response;
                            }

                            getItemsBySourceCodeHelper.AppendError(ErrorFields.SUBSYTEM_EXCEPTION, new Dictionary<string, string>());

                            EventServiceHelper.MakeLogEntry("ProcessingError", providerEvent, e, AppDomain.CurrentDomain.FriendlyName,
                                                      Severity.ERROR);

                            return getItemsBySourceCodeHelper.Response;
                        }
                    }

                    // A null feed is logged and thrown. The catch below logs it again and
                    // rethrows, so the public overload reports PROCESS_FAILURE.
                    if (extResponse != null)
                    {
                        BuildCatalogSourceCodeItemsResponse(extResponse, request, ref getItemsBySourceResponse);
                    }
                    else
                    {
                        EventServiceHelper.MakeLogEntry("ProcessCatalogRequest", providerEvent, AppDomain.CurrentDomain.FriendlyName,
                                         "External response is null", Severity.INFO);
                        
                        throw new Exception("External response is null.");
                    }
                }
                else
                {
                    // Reached when InitialiseCatalogService returned false. Its own log entry
                    // already holds the exception from creating the client.
                    throw new Exception("The item service client could not be created.");
                }
            }
            catch (Exception ex)
            {
                // When the failure came before InitializeProviderEvent ran in this call,
                // providerEvent is not this call's event.
                EventServiceHelper.MakeLogEntry("ProcessCatalogRequest", providerEvent, AppDomain.CurrentDomain.FriendlyName,
                                         ex, Severity.ERROR);
                throw;
            }
            finally
            {
                // The client is released on every path. A faulted channel can only be aborted.
                if (client != null)
                {
                    if (client.State == System.ServiceModel.CommunicationState.Faulted) client.Abort(); else client.Close();
                }
            }
            return getItemsBySourceResponse;
        }

        /// <summary>
        /// This method builds the catalog source code and item response
        /// </summary>
        /// <param name="extResponse"></param>
        /// <param name="response"></param>
        private void BuildCatalogSourceCodeItemsResponse(feedCatalog extResponse, CatalogSourceItemSearchOptions request, ref CatalogSourceItemSearchResult response)
        {
            // Mapping only runs for a non-null feed. Each non-null feed item becomes one ItemFeed
            // inside a single CatalogFeed, each attribute becomes one ItemFeedAttribute, and the
            // configured overrides are applied per attribute. Exceptions leave through the catch
            // to ProcessCatalogRequest.
            try
            {
                var statusCode = 0;

                // When the helper already holds a response, the helper is reinitialised from the
                // request and that object replaces the one passed in by ref. Otherwise the
                // caller's empty result is filled.
                if (getItemsBySourceCodeHelper.Response != null)
                {

                    getItemsBySourceCodeHelper.Initialize(request);
                    response = getItemsBySourceCodeHelper.Response;
                }
                
                // Any earlier catalogFeed is replaced. Exactly one CatalogFeed is added at the
                // end, even when the feed has no items.
                response.catalogFeed = new Collection<CatalogFeed>();

                var catalogFeed = new CatalogFeed();

                catalogFeed.itemFeed = new Collection<ItemFeed>();

                if (extResponse.items != null && extResponse.items.Length > 0)
                {
                    foreach (feedItem item in extResponse.items)
                    {
                        // Null entries in the feed are skipped.
                        if (item != null)
                        {
                            var itemFeed = new ItemFeed();
                            itemFeed.brand = item.brand;
                            itemFeed.brandDescription = item.brandDescription;
                            itemFeed.brandTerms = item.brandTerms;
                            itemFeed.categoryOne = item.categoryOne;
                            itemFeed.categoryThree = item.categoryThree;
                            itemFeed.categoryTwo = item.categoryTwo;
                            itemFeed.countryOfOrigin = item.countryOfOrigin;
                            itemFeed.customizationRequiredFlag = item.customizationRequiredFlag;

                            float estimatedShipping;
                            // Amounts arrive as text and are parsed with float.TryParse in the
                            // current culture. Null or unparsable text gives null rather than 0.
                            // For example, "12.5" gives 12.5 under a culture that uses a dot as
                            // decimal separator, while "n/a" gives null.
                            itemFeed.estimatedShipping = (float.TryParse(item.estimatedShipping, out estimatedShipping)) ? estimatedShipping : new float?();

                            itemFeed.estimatedShippingDays = item.estimatedShippingDays;
                            itemFeed.modelNumber = item.modelNumber;

                            float fmValue;
                            itemFeed.fairMarketValue = (float.TryParse(item.fairMarketValue, out fmValue)) ? fmValue : new float?();

                            itemFeed.giftWrapAvailable = item.giftWrapAvailable;
                            itemFeed.itemBulletedFeatures = item.itemBulletedFeatures;
                            itemFeed.itemDescription = item.description;
                            itemFeed.itemLength = item.itemLength;
                            itemFeed.itemWidth = item.itemWidth;
                            itemFeed.itemHeight = item.itemHeight;
                            itemFeed.itemDimensions = item.itemDimensions;
                            itemFeed.itemFeatures = item.features;
                            itemFeed.itemKeywords = item.keywords;

                            float itemMsrp;
                            itemFeed.itemMSRP = (float.TryParse(item.msrp, out itemMsrp)) ? itemMsrp : new float?();

                            itemFeed.itemNumber = item.baseItemNumber;
                            itemFeed.itemNumberInv = item.invItemNumber;
                            itemFeed.itemType = item.itemType;
                            itemFeed.itemWarranty = item.itemWarranty;
                            itemFeed.itemWeight = item.itemWeight;
                            itemFeed.mandatoryShipMethod = item.mandatoryShipMethod;
                            // The item-level quantity and expected date stay null. These values
                            // are carried per attribute instead.
                            itemFeed.onHandQuantity = null;
                            itemFeed.priceProtectionLevel = item.priceProtectionLevel;

                            float realisticRetail;
                            itemFeed.realisticRetail = (float.TryParse(item.realisticRetail, out realisticRetail)) ? realisticRetail : new float?();

                            float recommendedSell;
                            itemFeed.recommendedSell = (float.TryParse(item.recommendedSell, out recommendedSell)) ? recommendedSell : new float?();

                            itemFeed.rushDeliveryFlag = item.twoDayDelivery;
                            itemFeed.stockExpectedDate = null;
                            itemFeed.subBrand = item.subBrand;

                            var productDetailImage = "";

                            var thumbNailImage = "";

                            // An image name that is not a URL becomes the imageURL prefix followed
                            // by what ParseOutImageSpecs builds from the name, the size map and
                            // the image kind. A full URL is used unchanged.
                            if (!GetItemsBySourceCodeHelper.IsURL(item.itemDetailImage))
                            {
                                productDetailImage = imageURL + GetItemsBySourceCodeHelper.ParseOutImageSpecs(item.itemDetailImage, imageDimensions, "ProductDetail");
                            }
                            else
                            {
                                productDetailImage = item.itemDetailImage;
                            }

                            itemFeed.productDetailImage = productDetailImage;

                            // Thumbnails follow the same rule with the "Thumbnail" kind.
                            if (!GetItemsBySourceCodeHelper.IsURL(item.thumbnailImage))
                            {
                                thumbNailImage = imageURL + GetItemsBySourceCodeHelper.ParseOutImageSpecs(item.thumbnailImage, imageDimensions, "Thumbnail");
                            }
                            else
                            {
                                thumbNailImage = item.thumbnailImage;
                            }

                            itemFeed.thumbNailImage = thumbNailImage;

                            // The attribute collection is only created when the item has
                            // attributes.
                            if (item.attributes != null && item.attributes.Length > 0)
                            {
                                itemFeed.itemFeedAttribute = new Collection<ItemFeedAttribute>();
                                foreach (feedItemAttribute attribute in item.attributes)
                                {
                                    var itemFeedAttribute = new ItemFeedAttribute();

                                    itemFeedAttribute.addedToCatalogDate = attribute.addedToCatalogDate;

                                    itemFeedAttribute.catalogCode = attribute.catalogCode;

                                    itemFeedAttribute.catalogItemNumber = attribute.catalogItemNumber;

                                    itemFeedAttribute.catalogItemStatus = attribute.catalogItemStatus;

                                    // This value may be replaced further down by a delivered-sell
                                    // fee when that override is on.
                                    itemFeedAttribute.deliveredSellAmount = (float)attribute.deliveredSellAmount;

                                    int expectedQuantity;
                                    // Quantities and lead times arrive as text. Text that does not
                                    // parse as an integer gives null.
                                    itemFeedAttribute.expectedQuantity = int.TryParse(attribute.expectedQty, out expectedQuantity) ? expectedQuantity : new int?();

                                    int dropShipLeadTime;
                                    itemFeedAttribute.dropShipLeadTime = int.TryParse(attribute.dropShipLeadTime, out dropShipLeadTime) ? dropShipLeadTime : new int?();

                                    int nonShipLeadTime;
                                    itemFeedAttribute.nonShipLeadTime = int.TryParse(attribute.nonShipLeadTime, out nonShipLeadTime) ? nonShipLeadTime : new int?();

                                    // The bill-of-materials component is always present, with
                                    // every field set to null.
                                    itemFeedAttribute.feedBOMComp = new FeedBOMComp();
                                    itemFeedAttribute.feedBOMComp.itemSKU = null;
                                    itemFeedAttribute.feedBOMComp.itemDescription = null;
                                    itemFeedAttribute.feedBOMComp.componentDetails = null;
                                    itemFeedAttribute.feedBOMComp.itemSeq = null;
                                    itemFeedAttribute.feedBOMComp.quantity = null;
                                    itemFeedAttribute.feedBOMComp.dateEffectivityTo = null;

                                    // Abbreviations are copied one for one. A sequence that is not
                                    // an integer gives null.
                                    if (attribute.abbreviationMapping != null && attribute.abbreviationMapping.Length > 0)
                                    {
                                        itemFeedAttribute.itemFeedAttributeAbbreviation = new Collection<ItemFeedAttributeAbbreviation>();

                                        foreach (feedItemAttributeAbbreviation abbr in attribute.abbreviationMapping)
                                        {
                                            var itemFeedAttributeAbbreviation = new ItemFeedAttributeAbbreviation();

                                            itemFeedAttributeAbbreviation.abbreviation = abbr.abbreviation;

                                            itemFeedAttributeAbbreviation.attributeType = abbr.attributeType;

                                            itemFeedAttributeAbbreviation.attributeTypeCode = abbr.attributeTypeCode;

                                            itemFeedAttributeAbbreviation.attributeTypeDisplayText = abbr.attributeTypeDisplayText;

                                            itemFeedAttributeAbbreviation.description = abbr.description;

                                            int sequence;
                                            itemFeedAttributeAbbreviation.sequence = (int.TryParse(abbr.sequence, out sequence)) ? sequence : new int?();

                                            itemFeedAttribute.itemFeedAttributeAbbreviation.Add(itemFeedAttributeAbbreviation);
                                        }
                                    }

                                    // The fee collection is only created when there are fees, and
                                    // it can end up empty once fees are filtered out.
                                    if (attribute.fees != null && attribute.fees.Length > 0)
                                    {
                                        itemFeedAttribute.itemFeedFeeInformation = new Collection<ItemFeedFeeInformation>();

                                        foreach (feedItemFeeInformation feeInfo in attribute.fees)
                                        {
                                            // A fee is kept only when it has a code and its
                                            // upper-cased code differs from
                                            // redemptionFeeBillableCompCode. The configured code
                                            // is not upper-cased, so only a setting written in
                                            // upper case can match. This filter runs whether or
                                            // not overrideRedemptionFee is on.
                                            if (feeInfo.billableComponentCode != null && feeInfo.billableComponentCode.ToUpper() != redemptionFeeBillableCompCode)
                                            {
                                                var itemFeedFeeInfo = new ItemFeedFeeInformation();

                                                itemFeedFeeInfo.billableComponentCode = feeInfo.billableComponentCode;

                                                itemFeedFeeInfo.catalogCode = feeInfo.catalogCode;

                                                itemFeedFeeInfo.catalogItemNumber = feeInfo.catalogItemNumber;

                                                itemFeedFeeInfo.componentTypeCode = feeInfo.componentTypeCode;

                                                itemFeedFeeInfo.costingCategory = feeInfo.costingCategory;

                                                itemFeedFeeInfo.defaultShipMethod = feeInfo.defaultShipMethod;

                                                itemFeedFeeInfo.paxClientFlag = feeInfo.paxClientFlag;

                                                itemFeedFeeInfo.priceListCode = feeInfo.priceListCode;

                                                itemFeedFeeInfo.pricingCode = feeInfo.pricingCode;

                                                // A flag becomes true only for "y" in either case,
                                                // as decided by IsTrue.
                                                itemFeedFeeInfo.refundableFlag = IsTrue(feeInfo.refundableFlag);

                                                itemFeedFeeInfo.taxableFlag = IsTrue(feeInfo.taxableFlag);

                                                int fixedAmount;
                                                // fixedAmt must be a whole number. For example, "15"
                                                // gives 15, while "15.00" fails int.TryParse and
                                                // gives null.
                                                itemFeedFeeInfo.fixedAmount = int.TryParse(feeInfo.fixedAmt, out fixedAmount) ? fixedAmount : new int?();

                                                itemFeedAttribute.itemFeedFeeInformation.Add(itemFeedFeeInfo);
                                            }

                                            // This check runs for every fee with a code, including those left
                                            // out above. When several fees match, the last one
                                            // wins. A null alternateValue gives 0, and any other
                                            // non-numeric text makes float.Parse throw.
                                            if (overrideDeliveredSell && feeInfo.billableComponentCode != null && feeInfo.billableComponentCode.ToUpper() == deliveredSellBillableCompCode)
                                            {
                                                 itemFeedAttribute.deliveredSellAmount = float.Parse(feeInfo.alternateValue ?? "0");
                                            }
                                        }
                                    }

                                    itemFeedAttribute.itemSellAmount = (float)attribute.itemSellAmount;

                                    itemFeedAttribute.itemSKU = attribute.mmItemNumber;

                                    itemFeedAttribute.itemStatus = attribute.itemStatus;

                                    itemFeedAttribute.lastUpdatedDate = attribute.lastUpdatedDate;

                                    int invOnHandQty;
                                    // onHandQty arrives as text, and a value that does not parse
                                    // gives null.
                                    itemFeedAttribute.onHandQuantity = (int.TryParse(attribute.onHandQty, out invOnHandQty))
                                                            ? invOnHandQty
                                                            : new int?();
                                    itemFeedAttribute.onhandStatus = attribute.onhandStatus;

                                    // The override applies only when it is enabled and the on-hand
                                    // status is "DROPSHIP" in any case; a null status is left alone. The two status overrides
                                    // apply only when they are configured. For example, with
                                    // DropShipQty 25, an on-hand quantity of "0" becomes 25, while
                                    // "5" or an unparsable value is left alone.
                                    if (overrideDropShipQty && attribute.onhandStatus != null && attribute.onhandStatus.ToUpper() == "DROPSHIP")
                                    {
                                        if (!string.IsNullOrWhiteSpace(overrideDropShipItemStatus))
                                            itemFeedAttribute.itemStatus = overrideDropShipItemStatus;
                                        if (!string.IsNullOrWhiteSpace(overrideDropShipOnHandStatus))
                                            itemFeedAttribute.onhandStatus = overrideDropShipOnHandStatus;
                                        if (itemFeedAttribute.onHandQuantity == 0)
                                            itemFeedAttribute.onHandQuantity = dropShipQty;
                                    }

                                    // With overrideRedemptionFee on, the amount is left null.
                                    // Otherwise Convert.ToSingle converts the feed value.
                                    itemFeedAttribute.redemptionFeeAmount = overrideRedemptionFee ? new float?() : Convert.ToSingle(attribute.redemptionFeeAmount);

                                    // Sales tax and shipping amounts are cast directly, without
                                    // the null fallback used for the text fields.
                                    itemFeedAttribute.salesTaxAmount = (float)attribute.salesTaxAmount;

                                    itemFeedAttribute.salesTaxCostCategory = attribute.salesTaxCostCategory;

                                    itemFeedAttribute.shippingAmount = (float)attribute.shippingAmount;

                                    itemFeedAttribute.shippingCostCategory = attribute.shippingCostCategory;

                                    itemFeedAttribute.stockExpectedDate = attribute.stockExpectedDate;

                                    // Each attribute goes into the collection created when the
                                    // item was found to have attributes.
                                    itemFeed.itemFeedAttribute.Add(itemFeedAttribute);
                                }
                            }

                            catalogFeed.itemFeed.Add(itemFeed);
                        }

                    }
                }

                response.catalogFeed.Add(catalogFeed);

                // A numeric, non-zero errorCode from the feed becomes the status code, with
                // errorInformation as the message, and is written into the status already on the
                // response alongside the mapped items. Otherwise, including a null, "0" or
                // non-numeric code, the status is replaced by SUCCESS.
                if (int.TryParse(extResponse.errorCode, out statusCode) && statusCode != 0)
                {
                    response.status.StatusCode = statusCode;

                    response.status.StatusMessage = extResponse.errorInformation;
                }
                else
                    response.status = PopulateStatus(
                        ErrorFields.SUCCESS,
                        null, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns true when the value is "y", ignoring case and surrounding whitespace
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool IsTrue(string value)
        {
            try
            {
                if (value == null)
                {
                    return false;
                }
                // For example, " Y " and "y" give true, while "yes" and "true" give false.
                value = value.Trim();
                value = value.ToLower();
                if (value == "y")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This method initializes the provider event
        /// </summary>
        /// <param name="parentEvent">Parent event - normally this is marsEvent</param>
        /// <param name="operationName">Web method Name</param>
        private void InitializeProviderEvent(IEvent parentEvent, string operationName)
        {
            try
            {
                var targetSystemName = "RENRIVEX";

                // The client name always comes from marsEvent, whatever parentEvent is passed. The
                // event name is the target system name, a dot and the operation.
                providerEvent = InitializeEvent(targetSystemName + "." + operationName, marsEvent.ClientName, parentEvent);

                // Records the event in Start mode. UpdateProviderEvent sends the same object again
                // after the call.
                EventServiceHelper.CreateEvent(providerEvent as MMSEvent);

                return;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method initializes event
        /// </summary>
        /// <param name="serviceCode">Service code</param>
        /// <param name="clientName">Client Name</param>
        /// <param name="parentEvent">parent event</param>
        /// <returns>event</returns>
        private IEvent InitializeEvent(string serviceCode, string clientName, IEvent parentEvent)
        {
            IEvent returnEvent = null;

            try
            {
                // The child event gets a new ID, shares the parent's transaction ID, and takes its
                // service ID from the event service lookup of the code, such as
                // "RENRIVEX.getItemsBySourceCode".
                returnEvent = new MMSEvent();

                returnEvent.ParentEvent = parentEvent as MMSEvent;

                returnEvent.EventID = Guid.NewGuid();

                // A null parentEvent throws here, and the catch rethrows it.
                returnEvent.TransactionID = parentEvent.TransactionID;

                returnEvent.ServiceID = EventServiceHelper.GetServiceIdFromServiceCode(serviceCode);

                returnEvent.ClientName = clientName;

                // Start time and mode here mark the event as begun. ProcessCatalogRequest resets
                // the start time again right before the remote call.
                returnEvent.StartDateTime = DateTime.Now;

                returnEvent.Mode = Mode.Start;
                
            }
            catch
            {
                throw;
            }

            return returnEvent;
        }

        /// <summary>
        /// This method updates the provider event of the call to RENRIVEX
        /// </summary>
        private void UpdateProviderEvent(Mode mode)
        {
            try
            {
                // Runs after each remote call, on the pass path and on the fail path, and closes
                // the event with the end time and mode.
                providerEvent.EndDateTime = DateTime.Now;

                providerEvent.Mode = mode;

                // The status code is only copied when extResponse and its errorCode are both
                // non-null. Otherwise the event keeps whatever StatusCode it already had.
                if (!(extResponse == null || extResponse.errorCode == null)) providerEvent.StatusCode = extResponse.errorCode;


                EventServiceHelper.CreateEvent(providerEvent as MMSEvent);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method populates the status
        /// </summary>
        /// <param name="errorMessage">ErrorMessage</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="populateDetailedMessage">Flag to DetailedMessage to be populated</param>
        /// <returns>Status</returns>
        private ServiceStatus PopulateStatus(string errorMessage,
                                               Dictionary<string, string> parameters,
                                               bool populateDetailedMessage)
        {
            // errorMessage must have the form "code|detail|message". Parts 0 and 2 are always
            // read, and part 1 is read when populateDetailedMessage is true, so text with fewer
            // parts throws IndexOutOfRangeException. A code part that is not numeric gives status
            // code 0.
            var statusCode = 0;

            string detailedMessage;

            ServiceStatus status = null;

            try
            {
                status = new ServiceStatus();

                status.DetailedMessage = new Collection<string>();

                string[] message = errorMessage.Split('|');

                if (message.Length > 0)
                {
                    status.StatusCode = int.TryParse(message[0], out statusCode) ? statusCode : 0;

                    if (populateDetailedMessage)
                    {
                        detailedMessage = message[1];

                        if (parameters != null)
                        {
                            foreach (KeyValuePair<string, string> parameter in parameters)
                            {
                                // Each parameter key is replaced where it stands in braces, and the
                                // remaining braces are then removed. For example,
                                // "{RequiredFieldName} is missing" with RequiredFieldName set to
                                // SourceCode gives "SourceCode is missing". Braces are removed
                                // only when parameters are supplied.
                                detailedMessage = detailedMessage.Replace(string.Format("{{{0}}}", parameter.Key),
                                                                          parameter.Value);
                            }

                            detailedMessage = detailedMessage.Replace("{", "");

                            detailedMessage = detailedMessage.Replace("}", "");
                        }
                        status.DetailedMessage.Add(detailedMessage);
                    }

                    status.StatusMessage = message[2];
                }
            }
            catch
            {
                throw;
            }

            return status;
        }

        /// <summary>
        /// This method returns the error code
        /// </summary>
        /// <param name="errorMessage">Error message</param>
        /// <returns>Error code</returns>
        private long GetStatusCodeFromErrorMessage(string errorMessage)
        {
            // Returns the number before the first '|', or 0 when the text is blank or that part is
            // not a whole number. For example, "42|detail|message" gives 42, and
            // "x|detail|message" gives 0.
            long statusCode = 0;

            try
            {
                string[] message;

                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    message = errorMessage.Split('|');

                    if (message.Length > 0) long.TryParse(message[0], out statusCode);
                }
            }
            catch
            {
                throw;
            }

            return statusCode;
        }

        #region Implementation of IImpl
        /// <summary>
        /// Makes Dispose idempotent: only the first call does anything.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Finalizer
        /// </summary>
        ~RENRIVEXCatalogService()
        {
            // The finalizer path passes false, so managed objects are not touched.
            this.Dispose(false);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Finalization is suppressed once Dispose has run explicitly.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Every class which implements the Disposable pattern should have this method
        /// </summary>
        /// <param name="disposeManagedResources">Dispose managed resources</param>
        protected virtual void Dispose(bool disposeManagedResources)
        {
            // Neither branch releases anything here, and the call only marks the instance as
            // disposed. Derived classes can override this method to release their own resources.
            if (!this.disposed)
            {
                if (disposeManagedResources)
                {
                }

                this.disposed = true;
            }
        }
        #endregion
    }
}
