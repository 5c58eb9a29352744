/*
 * Runs GetItemsBySourceCode of RENRIVEXCatalogService once from the command line and prints the
 * result as XML. Each argument holding '=' becomes an application-data attribute. The others are
 * positional: the source code, then an optional start date and end date. These fill an
 * ImplementationDataObject along with a new event in Start mode. The service is disposed after its
 * single call, and the result goes to standard output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using MarsFramework.Entities;
using Obvifen.MMS.Entities.Catalog;
using Obvifen.MMS.Entities.Core;
using Obvifen.MMS.Entities.Performance;
using TorleFen;

namespace Example
{
    /// <summary>
    /// Does the host's part: Example.exe SOURCECODE [STARTDATE [ENDDATE]] [Code=Value ...]
    /// calls GetItemsBySourceCode and writes the result as XML to standard output.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Builds the call data from the arguments, calls the plug-in and prints its answer.
        /// </summary>
        public static void Main(string[] args)
        {
            // An argument is positional only when it has no '=', and positional order survives
            // interleaved attributes: "A X=1 B" gives positional A and B.
            var positional = args.Where(arg => !arg.Contains("=")).ToArray();
            if (positional.Length < 1 || positional.Length > 3)
            {
                Console.Error.WriteLine("Usage: Example.exe SOURCECODE [STARTDATE [ENDDATE]] [Code=Value ...]");
                // Exiting here, with code 2, keeps an empty argument list from reaching
                // positional[0].
                Environment.Exit(2);
            }

            var attributes = new Dictionary<string, string>();
            foreach (var arg in args.Where(arg => arg.Contains("=")))
            {
                // Splits at the first '=', so "Url=a=b" gives key Url and value "a=b", and a
                // repeated code keeps its last value.
                attributes[arg.Substring(0, arg.IndexOf('='))] = arg.Substring(arg.IndexOf('=') + 1);
            }

            var data = new ImplementationDataObject
            {
                appData = new ApplicationData(attributes),
                MethodData = new CatalogSourceItemSearchOptions
                {
                    sourceCode = positional[0],
                    startDate = positional.Length > 1 ? positional[1] : null,
                    endDate = positional.Length > 2 ? positional[2] : null
                },
                iEvent = new MMSEvent
                {
                    EventID = Guid.NewGuid(),
                    TransactionID = Guid.NewGuid(),
                    ClientName = "Example",
                    Mode = Mode.Start,
                    StartDateTime = DateTime.Now
                }
            };

            CatalogSourceItemSearchResult result;
            // The using block disposes the service even when the call throws.
            using (var service = new RENRIVEXCatalogService())
            {
                result = service.GetItemsBySourceCode(data);
            }

            new XmlSerializer(typeof(CatalogSourceItemSearchResult)).Serialize(Console.Out, result);
            Console.WriteLine();
        }
    }
}
