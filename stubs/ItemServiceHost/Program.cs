// Stand-in for the RENRIVEX item service, the supplier's SOAP server that can't be had here: it
// serves the catalog in an XML file (a feedCatalog as XmlSerializer writes it) through the
// ItemService contract over basicHttpBinding.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace ItemServiceHost
{
    /// <summary>
    /// Starts the item service: ItemServiceHost.exe ADDRESS CATALOGFILE.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Opens the service and serves until the process is ended.
        /// </summary>
        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: ItemServiceHost.exe ADDRESS CATALOGFILE");
                Environment.Exit(2);
            }

            Open(args[0], args[1]);
            Console.WriteLine("Item service listening at {0}, serving {1}", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Opens the service at the address, serving the catalog file; closing the host stops it.
        /// </summary>
        public static ServiceHost Open(string address, string catalogFile)
        {
            var host = new ServiceHost(new CatalogItemService(Path.GetFullPath(catalogFile)), new Uri(address));
            host.AddServiceEndpoint(typeof(ItemService), new BasicHttpBinding(), "");
            host.Open();
            return host;
        }
    }

    /// <summary>
    /// Answers from the catalog file, read anew on each call, with the items of the source code
    /// asked for, each keeping only its attributes that match.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class CatalogItemService : ItemService
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(feedCatalog));
        private readonly string catalogFile;

        /// <summary>
        /// Serves the given catalog file.
        /// </summary>
        public CatalogItemService(string catalogFile)
        {
            this.catalogFile = catalogFile;
        }

        /// <summary>
        /// Attributes added to the catalog on or after the created date.
        /// </summary>
        public feedCatalog getItemsBySourceAndCreatedDate(string sourceCode, string createdDate)
        {
            return Find(sourceCode, attribute => DateTime.Parse(attribute.addedToCatalogDate) >= DateTime.Parse(createdDate));
        }

        /// <summary>
        /// Task form of getItemsBySourceAndCreatedDate.
        /// </summary>
        public Task<feedCatalog> getItemsBySourceAndCreatedDateAsync(string sourceCode, string createdDate)
        {
            return Task.FromResult(getItemsBySourceAndCreatedDate(sourceCode, createdDate));
        }

        /// <summary>
        /// All attributes of the source code.
        /// </summary>
        public feedCatalog getItemsBySourceCode(string sourceCode)
        {
            return Find(sourceCode, attribute => true);
        }

        /// <summary>
        /// Task form of getItemsBySourceCode.
        /// </summary>
        public Task<feedCatalog> getItemsBySourceCodeAsync(string sourceCode)
        {
            return Task.FromResult(getItemsBySourceCode(sourceCode));
        }

        /// <summary>
        /// Attributes with the given catalog item number.
        /// </summary>
        public feedCatalog getItemsBySourceCodeAndCatalogItem(string sourceCode, string catalogItem)
        {
            return Find(sourceCode, attribute => attribute.catalogItemNumber == catalogItem);
        }

        /// <summary>
        /// Task form of getItemsBySourceCodeAndCatalogItem.
        /// </summary>
        public Task<feedCatalog> getItemsBySourceCodeAndCatalogItemAsync(string sourceCode, string catalogItem)
        {
            return Task.FromResult(getItemsBySourceCodeAndCatalogItem(sourceCode, catalogItem));
        }

        /// <summary>
        /// Attributes last updated between the two dates, both included.
        /// </summary>
        public feedCatalog getItemsBySourceAndLastUpdate(string sourceCode, string startDate, string endDate)
        {
            return Find(sourceCode, attribute => DateTime.Parse(attribute.lastUpdatedDate) >= DateTime.Parse(startDate) &&
                                                 DateTime.Parse(attribute.lastUpdatedDate) <= DateTime.Parse(endDate));
        }

        /// <summary>
        /// Task form of getItemsBySourceAndLastUpdate.
        /// </summary>
        public Task<feedCatalog> getItemsBySourceAndLastUpdateAsync(string sourceCode, string startDate, string endDate)
        {
            return Task.FromResult(getItemsBySourceAndLastUpdate(sourceCode, startDate, endDate));
        }

        private feedCatalog Find(string sourceCode, Func<feedItemAttribute, bool> matches)
        {
            feedCatalog catalog;
            using (var stream = File.OpenRead(catalogFile))
            {
                catalog = (feedCatalog)serializer.Deserialize(stream);
            }

            var items = catalog.items ?? new feedItem[0];
            if (!items.Any(item => item.attributes != null && item.attributes.Any(attribute => attribute.catalogCode == sourceCode)))
            {
                return new feedCatalog { items = new feedItem[0], errorCode = "100", errorInformation = "Unknown source code " + sourceCode };
            }

            var found = new List<feedItem>();
            foreach (var item in items.Where(item => item.attributes != null))
            {
                item.attributes = item.attributes.Where(attribute => attribute.catalogCode == sourceCode && matches(attribute)).ToArray();
                if (item.attributes.Length > 0)
                {
                    found.Add(item);
                }
            }

            return new feedCatalog { items = found.ToArray(), errorCode = "0" };
        }
    }
}
