// Stand-in for the host framework's event service: it writes each log entry and each event as
// one line to standard error instead of sending it to the service.
using System;
using System.Collections.Generic;
using Obvifen.MMS.Entities.Performance;
using Obvifen.MMS.Entities.Performance.Interfaces;

namespace MarsFramework.Helpers
{
    /// <summary>
    /// Records log entries and events.
    /// </summary>
    public static class EventServiceHelper
    {
        private static readonly Dictionary<string, int> serviceIds = new Dictionary<string, int>();

        /// <summary>
        /// Logs an exception; the event may be null.
        /// </summary>
        public static void MakeLogEntry(string message, IEvent iEvent, Exception exception, string source, Severity severity)
        {
            WriteEntry(message, iEvent, source + ": " + exception.GetType().Name + ": " + exception.Message, severity);
        }

        /// <summary>
        /// Logs a detail; the event may be null.
        /// </summary>
        public static void MakeLogEntry(string message, IEvent iEvent, string source, object detail, Severity severity)
        {
            WriteEntry(message, iEvent, source + ": " + detail, severity);
        }

        /// <summary>
        /// Records an event in its present state.
        /// </summary>
        public static void CreateEvent(MMSEvent mmsEvent)
        {
            Console.Error.WriteLine("EVENT {0} transaction={1} service={2} client={3} mode={4} status={5} start={6:o} end={7:o}",
                                    mmsEvent.EventID, mmsEvent.TransactionID, mmsEvent.ServiceID, mmsEvent.ClientName,
                                    mmsEvent.Mode, mmsEvent.StatusCode, mmsEvent.StartDateTime, mmsEvent.EndDateTime);
        }

        /// <summary>
        /// The id of a service code: a number of its own, the same each time.
        /// </summary>
        public static int GetServiceIdFromServiceCode(string serviceCode)
        {
            lock (serviceIds)
            {
                int id;
                if (!serviceIds.TryGetValue(serviceCode, out id))
                {
                    id = serviceIds.Count + 1;
                    serviceIds.Add(serviceCode, id);
                }
                return id;
            }
        }

        private static void WriteEntry(string message, IEvent iEvent, string detail, Severity severity)
        {
            Console.Error.WriteLine("{0} {1} service={2} client={3} {4}", severity, message,
                                    iEvent == null ? "" : iEvent.ServiceID.ToString(),
                                    iEvent == null ? "" : iEvent.ClientName, detail);
        }
    }
}
