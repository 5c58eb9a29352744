/*
 * Contract for recording an error message, with placeholder values, on a response.
 */
using System.Collections.Generic;

namespace TorleFen.Utilities
{
    public interface IErrorHandler
    {
        void AppendError(string errorMessage, Dictionary<string, string> parameters);
    }
}
