using System;
using System.Collections.Generic;
using MarsFramework.Entities;
using Obvifen.MMS.Entities.Catalog;
using Obvifen.MMS.Entities.Core;
using Obvifen.MMS.Entities.Performance;
using TorleFen;
using Xunit;

namespace TorleFen.Tests
{
    /// <summary>
    /// GetItemsBySourceCode on a new RENRIVEXCatalogService, called as the host calls it.
    /// </summary>
    public class CatalogServiceTests
    {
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
            var result = Call(new CatalogSourceItemSearchOptions());

            Assert.Equal(1001, result.status.StatusCode);
            Assert.Equal("SourceCode is missing", Assert.Single(result.status.DetailedMessage));
            Assert.Equal("Missing required field", result.status.StatusMessage);
        }
    }
}
