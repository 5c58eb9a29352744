// Stand-in for the host framework's entity library (Obvifen.MMS.Entities.Performance): the events
// that the framework's event service records.
using System;
using Obvifen.MMS.Entities.Performance.Interfaces;

namespace Obvifen.MMS.Entities.Performance.Interfaces
{
    /// <summary>
    /// An event recorded by the event service.
    /// </summary>
    public interface IEvent
    {
        /// <summary>The event this one belongs to.</summary>
        IEvent ParentEvent { get; set; }
        /// <summary>The event's id.</summary>
        Guid EventID { get; set; }
        /// <summary>The transaction the event belongs to.</summary>
        Guid TransactionID { get; set; }
        /// <summary>The id of the service called.</summary>
        int ServiceID { get; set; }
        /// <summary>The client's name.</summary>
        string ClientName { get; set; }
        /// <summary>When the event started.</summary>
        DateTime StartDateTime { get; set; }
        /// <summary>When the event ended.</summary>
        DateTime EndDateTime { get; set; }
        /// <summary>Where the event stands.</summary>
        Mode Mode { get; set; }
        /// <summary>The status code of the service called.</summary>
        string StatusCode { get; set; }
    }
}

namespace Obvifen.MMS.Entities.Performance
{
    /// <summary>
    /// Where an event stands.
    /// </summary>
    public enum Mode
    {
        /// <summary>Started.</summary>
        Start,
        /// <summary>Ended well.</summary>
        Pass,
        /// <summary>Failed.</summary>
        Fail
    }

    /// <summary>
    /// The severity of a log entry.
    /// </summary>
    public enum Severity
    {
        /// <summary>Information.</summary>
        INFO,
        /// <summary>An error.</summary>
        ERROR
    }

    /// <summary>
    /// The framework's event.
    /// </summary>
    public class MMSEvent : IEvent
    {
        /// <summary>The event this one belongs to.</summary>
        public IEvent ParentEvent { get; set; }
        /// <summary>The event's id.</summary>
        public Guid EventID { get; set; }
        /// <summary>The transaction the event belongs to.</summary>
        public Guid TransactionID { get; set; }
        /// <summary>The id of the service called.</summary>
        public int ServiceID { get; set; }
        /// <summary>The client's name.</summary>
        public string ClientName { get; set; }
        /// <summary>When the event started.</summary>
        public DateTime StartDateTime { get; set; }
        /// <summary>When the event ended.</summary>
        public DateTime EndDateTime { get; set; }
        /// <summary>Where the event stands.</summary>
        public Mode Mode { get; set; }
        /// <summary>The status code of the service called.</summary>
        public string StatusCode { get; set; }
    }
}
