// Stand-in for the host framework's call data: what the host hands to a plug-in's method.
using Obvifen.MMS.Entities.Core;
using Obvifen.MMS.Entities.Performance.Interfaces;

namespace MarsFramework.Entities
{
    /// <summary>
    /// The data of one call: the client's application data, the method's request and the event.
    /// </summary>
    public class ImplementationDataObject
    {
        /// <summary>The client's application data.</summary>
        public ApplicationData appData { get; set; }
        /// <summary>The method's request.</summary>
        public object MethodData { get; set; }
        /// <summary>The event of the call.</summary>
        public IEvent iEvent { get; set; }
    }
}
