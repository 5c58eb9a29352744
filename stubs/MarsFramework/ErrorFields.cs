// Stand-in for the host framework's error catalog. Each entry is "code|detail|message", and the
// detail may name parameters in braces.
namespace MarsFramework
{
    /// <summary>
    /// The error catalog, each entry "code|detail|message".
    /// </summary>
    public static class ErrorFields
    {
        /// <summary>The request was processed.</summary>
        public const string SUCCESS = "0|Request processed successfully|Success";
        /// <summary>A required field is missing.</summary>
        public const string MISSING_REQUIRED_FIELD = "1001|{RequiredFieldName} is missing|Missing required field";
        /// <summary>A date does not parse.</summary>
        public const string INVALID_DATE_FORMAT = "1002|{RequiredFieldName} is not a valid date|Invalid date format";
        /// <summary>The request is not valid.</summary>
        public const string INVALID_REQUEST = "1003|The request is not valid|Invalid request";
        /// <summary>The start date is later than the end date.</summary>
        public const string INVALID_DATES = "1004|The start date is later than the end date|Invalid dates";
        /// <summary>The external service timed out.</summary>
        public const string TIMEOUT = "2001|The external service did not answer in time|Timeout";
        /// <summary>The external service failed.</summary>
        public const string SUBSYTEM_EXCEPTION = "2002|The external service failed|Subsystem exception";
        /// <summary>The processing failed.</summary>
        public const string PROCESS_FAILURE = "3001|{ExternalServiceCallName} failed with error {ErrorCode}: {ErrorDescription}|Process failure";
    }
}
