/*
 * Drives GetItemsBySourceCode as the host does, through Call, which builds the call data and
 * disposes a fresh service afterwards. Tests that need the supplier wrap their calls in
 * OpenItemService. Disposing that host at the end of the using block frees the address, so the
 * next test can open it again. Tests without a host check that request rules reject input before
 * any remote call, or that a missing listener maps to 2002.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using MarsFramework.Entities;
using Obvifen.MMS.Entities.Catalog;
using Obvifen.MMS.Entities.Core;
using Obvifen.MMS.Entities.Performance;
using TorleFen;
using Xunit;

// The tests open the item service's stand-in at the one address of app.config, one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorleFen.Tests
{
    /// <summary>
    /// GetItemsBySourceCode on a new RENRIVEXCatalogService, called as the host calls it, with the
    /// RENRIVEX item service's stand-in opened in this process on stubs/ItemServiceHost/catalog.xml.
    /// </summary>
    public class CatalogServiceTests
    {
        /// <summary>
        /// Passed as AHQImageURL. The tests expect feed image names to become this prefix plus
        /// "item=NAME&amp;width=W&amp;height=H", with 290 for detail images and 100 for thumbnails
        /// by default, while an absolute image URL in the feed is kept as is.
        /// </summary>
        private const string ImageUrl = "https://images.example.com/render?";

        private static ServiceHost OpenItemService()
        {
            // Takes the address from a new ItemServiceClient's configured endpoint, so the host
            // listens exactly where the service's client will call, and reads catalog.xml from the
            // test output directory.
            return ItemServiceHost.Program.Open(new ItemServiceClient().Endpoint.Address.Uri.ToString(),
                                                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalog.xml"));
        }

        /// <summary>
        /// A null dictionary becomes an empty one, so every attribute lookup returns null instead
        /// of failing.
        /// </summary>
        private static CatalogSourceItemSearchResult Call(CatalogSourceItemSearchOptions options, Dictionary<string, string> attributes = null)
        {
            var data = new ImplementationDataObject
            {
                appData = new ApplicationData(attributes ?? new Dictionary<string, string>()),
                MethodData = options,
                iEvent = new MMSEvent { EventID = Guid.NewGuid(), TransactionID = Guid.NewGuid(), ClientName = "Tests", Mode = Mode.Start, StartDateTime = DateTime.Now }
            };
            using (var service = new RENRIVEXCatalogService())
            {
                return service.GetItemsBySourceCode(data);
            }
        }

        [Fact]
        public void MissingSourceCodeGives1001()
        {
            // No host is opened because validation stops the call first; the expected detail is
            // MISSING_REQUIRED_FIELD with its braces filled by SourceCode.
            var result = Call(new CatalogSourceItemSearchOptions());

            Assert.Equal(1001, result.status.StatusCode);
            Assert.Equal("SourceCode is missing", Assert.Single(result.status.DetailedMessage));
            Assert.Equal("Missing required field", result.status.StatusMessage);
        }

        [Fact]
        public void CatalogBySourceCodeMapsTheSourceCodesItems()
        {
            CatalogSourceItemSearchResult result;
            using (OpenItemService())
            {
                result = Call(new CatalogSourceItemSearchOptions { sourceCode = "RENCAT1" }, new Dictionary<string, string> { { "AHQImageURL", ImageUrl } });
            }

            Assert.Equal(0, result.status.StatusCode);
            Assert.Equal("Success", result.status.StatusMessage);
            Assert.Equal("RENCAT1", result.sourceCode);
            var items = Assert.Single(result.catalogFeed).itemFeed;
            // Items come back in feed order, and each keeps only its RENCAT1 attribute.
            Assert.Equal(new[] { "LAMP-100", "KETTLE-200" }, items.Select(item => item.itemNumber));
            var lamp = Assert.Single(items[0].itemFeedAttribute);
            Assert.Equal("C1-100", lamp.catalogItemNumber);
            Assert.Equal("C1-200", Assert.Single(items[1].itemFeedAttribute).catalogItemNumber);

            // A price present in the feed arrives as a float, while an absent one stays null
            // rather than zero.
            Assert.Equal(49.99f, items[0].itemMSRP);
            Assert.Null(items[0].fairMarketValue);
            Assert.Equal(ImageUrl + "item=lamp&width=290&height=290", items[0].productDetailImage);
            Assert.Equal(ImageUrl + "item=lamp_thumb&width=100&height=100", items[0].thumbNailImage);
            Assert.Equal("https://cdn.example.com/kettle-detail.jpg", items[1].productDetailImage);
            Assert.Equal(ImageUrl + "item=kettle_small&width=100&height=100", items[1].thumbNailImage);

            Assert.Equal(new[] { false, false, true }, lamp.itemFeedFeeInformation.Select(fee => fee.refundableFlag));
            var abbreviation = Assert.Single(lamp.itemFeedAttributeAbbreviation);
            Assert.Equal("BLK", abbreviation.abbreviation);
            Assert.Equal(1, abbreviation.sequence);
        }

        [Fact]
        public void CatalogByLastUpdateDatesKeepsTheAttributesUpdatedInTheRange()
        {
            CatalogSourceItemSearchResult inRange, sinceStart;
            using (OpenItemService())
            {
                // Both ends of the range are included, and only C1-100 was last updated within it.
                inRange = Call(new CatalogSourceItemSearchOptions { sourceCode = "RENCAT1", startDate = "2026-03-01", endDate = "2026-03-31" });
                // With only a start date, the echoed endDate is expected to be filled in with a
                // date later than the asserted one.
                sinceStart = Call(new CatalogSourceItemSearchOptions { sourceCode = "RENCAT1", startDate = "2026-05-01" });
            }

            Assert.Equal(0, inRange.status.StatusCode);
            Assert.Equal("C1-100", Assert.Single(Assert.Single(Assert.Single(inRange.catalogFeed).itemFeed).itemFeedAttribute).catalogItemNumber);
            Assert.Equal("C1-200", Assert.Single(Assert.Single(Assert.Single(sinceStart.catalogFeed).itemFeed).itemFeedAttribute).catalogItemNumber);
            Assert.True(DateTime.Parse(sinceStart.endDate) > DateTime.Parse("2026-07-04"));
        }

        /// <summary>
        /// An end date without a start gives 1003, an unparsable date gives 1002 naming the field,
        /// and a start after the end gives 1004. Every row fails before the supplier is called, so
        /// catalogFeed stays null while the request is echoed.
        /// </summary>
        [Theory]
        [InlineData(null, "2026-03-01", 1003, "The request is not valid")]
        [InlineData("not a date", null, 1002, "StartDate is not a valid date")]
        [InlineData("2026-03-01", "not a date", 1002, "EndDate is not a valid date")]
        [InlineData("2026-04-01", "2026-03-01", 1004, "The start date is later than the end date")]
        public void RequestRulesRejectBadDates(string startDate, string endDate, int statusCode, string detail)
        {
            var options = new CatalogSourceItemSearchOptions { sourceCode = "RENCAT1", startDate = startDate, endDate = endDate };

            var result = Call(options);

            Assert.Equal(statusCode, result.status.StatusCode);
            Assert.Equal(detail, Assert.Single(result.status.DetailedMessage));
            Assert.Null(result.catalogFeed);
            Assert.Equal("RENCAT1", result.sourceCode);
            Assert.Equal(options.startDate, result.startDate);
            Assert.Equal(options.endDate, result.endDate);
        }

        [Fact]
        public void ApplicationDataOverridesTheFeed()
        {
            CatalogSourceItemSearchResult result, withoutCodeOrStatus;
            var overrides = new Dictionary<string, string>
            {
                { "OverrideDropShipQty", "true" }, { "DropShipQty", "25" },
                { "OverrideDropShipItemStatus", "D" }, { "OverrideDropShipOnHandStatus", "ONORDER" },
                { "OverrideRedemptionFee", "true" }, { "RedemptionFeeBillableCompCode", "RDMFEE" },
                { "OverrideDeliveredSell", "true" }, { "DeliveredSellBillableCompCode", "DLVSELL" },
                { "ThumbnailImageWidth", "64" }, { "ThumbnailImageHeight", "48" }
            };
            using (OpenItemService())
            {
                result = Call(new CatalogSourceItemSearchOptions { sourceCode = "RENCAT1" }, overrides);
                // RENCAT2's C2-300 has a fee with no billable component code and no on-hand status.
                withoutCodeOrStatus = Call(new CatalogSourceItemSearchOptions { sourceCode = "RENCAT2" }, overrides);
            }

            var items = Assert.Single(result.catalogFeed).itemFeed;
            var lamp = items[0].itemFeedAttribute[0];
            var kettle = items[1].itemFeedAttribute[0];
            // Only the kettle's attribute takes the drop-ship overrides; the lamp keeps its feed
            // values 12 and INSTOCK.
            Assert.Equal(25, kettle.onHandQuantity);
            Assert.Equal("D", kettle.itemStatus);
            Assert.Equal("ONORDER", kettle.onhandStatus);
            Assert.Equal(12, lamp.onHandQuantity);
            Assert.Equal("INSTOCK", lamp.onhandStatus);

            // With both fee overrides on, the lamp is expected to lose its redemption amount, keep
            // the DLVSELL and GIFTWRAP fees in that order, and carry a delivered sell of 59.95.
            Assert.Null(lamp.redemptionFeeAmount);
            Assert.Equal(new[] { "DLVSELL", "GIFTWRAP" }, lamp.itemFeedFeeInformation.Select(fee => fee.billableComponentCode));
            Assert.Equal(59.95f, lamp.deliveredSellAmount);
            // No AHQImageURL is given here, so the thumbnail has no prefix, and its size comes
            // from ThumbnailImageWidth and ThumbnailImageHeight.
            Assert.Equal("item=lamp_thumb&width=64&height=48", items[0].thumbNailImage);

            Assert.Equal(0, withoutCodeOrStatus.status.StatusCode);
            var chair = Assert.Single(withoutCodeOrStatus.catalogFeed).itemFeed[1].itemFeedAttribute[0];
            // With no on-hand status in the feed, the override leaves it null, though the quantity
            // still comes through as 3.
            Assert.Null(chair.onhandStatus);
            Assert.Equal(3, chair.onHandQuantity);
        }

        [Fact]
        public void ErrorDetailReplacesOnlyTheKeysInBraces()
        {
            var helper = new TorleFen.Utilities.GetItemsBySourceCodeHelper();

            // Only the brace-enclosed key is replaced; code 400 and message Bad feed the other
            // status fields.
            helper.AppendError("400|Item {id} is invalid|Bad", new Dictionary<string, string> { { "id", "7" } });

            Assert.Equal("Item 7 is invalid", Assert.Single(helper.Response.status.DetailedMessage));
        }

        [Fact]
        public void NoItemServiceGives2002()
        {
            // No host is listening, so the failed connection is expected to map to
            // SUBSYTEM_EXCEPTION.
            var result = Call(new CatalogSourceItemSearchOptions { sourceCode = "RENCAT1" });

            Assert.Equal(2002, result.status.StatusCode);
            Assert.Equal("Subsystem exception", result.status.StatusMessage);
        }

        [Fact]
        public void UnknownSourceCodeBringsTheSuppliersError()
        {
            CatalogSourceItemSearchResult result;
            using (OpenItemService())
            {
                // The supplier's errorCode 100 and errorInformation become the status code and
                // message, with a single empty feed.
                result = Call(new CatalogSourceItemSearchOptions { sourceCode = "NOPE" });
            }

            Assert.Equal(100, result.status.StatusCode);
            Assert.Equal("Unknown source code NOPE", result.status.StatusMessage);
            Assert.Empty(Assert.Single(result.catalogFeed).itemFeed);
        }

        [Fact]
        public void MissingMethodDataGives3001()
        {
            // Null MethodData is expected to give PROCESS_FAILURE with its three parameters
            // filled, not a missing-field error.
            var result = Call(null);

            Assert.Equal(3001, result.status.StatusCode);
            Assert.Equal("RENRIVEX failed with error 3001: ProcessingError", Assert.Single(result.status.DetailedMessage));
        }
    }
}
