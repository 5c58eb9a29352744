// Stand-in for the host framework's entity library (Obvifen.MMS.Entities.Core): the status of an
// answer, and the per-client application data.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Obvifen.MMS.Entities.Core
{
    /// <summary>
    /// The outcome of a request: a code, a message and details.
    /// </summary>
    public class ServiceStatus
    {
        /// <summary>The status code; 0 is success.</summary>
        public int StatusCode { get; set; }
        /// <summary>The status message.</summary>
        public string StatusMessage { get; set; }
        /// <summary>The detailed messages.</summary>
        public Collection<string> DetailedMessage { get; set; }
    }

    /// <summary>
    /// The client's application data: attribute values by code.
    /// </summary>
    public class ApplicationData
    {
        private readonly IDictionary<string, string> attributes;

        /// <summary>
        /// Holds the given attribute values by code.
        /// </summary>
        public ApplicationData(IDictionary<string, string> attributes)
        {
            this.attributes = attributes;
        }

        /// <summary>
        /// The value of the attribute with that code, or null when there is none.
        /// </summary>
        public string GetAttributeValueByCd(string code)
        {
            string value;
            return attributes.TryGetValue(code, out value) ? value : null;
        }
    }
}
