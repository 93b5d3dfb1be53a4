using System;
using Elrarel.Share.Extensions;

namespace Elrarel.Share
{
    /// <summary>The answer of every service call: success, a message for the user, a title, and the value.</summary>
    public class ServiceResult
    {
        public bool IsSuccessful { get; set; }
        public string Message { get; set; }
        public string ResultMessageTitle { get; set; }
        public object ReturnValue { get; set; }
        public bool IsDeveloper { get; set; }
        /// <summary>Set when the failure came from the system (an outside service or an exception), not from the user's input.</summary>
        public bool UnhandledError { get; set; }

        public static ServiceResult GetSuccessful(string message = null, object returnValue = null, string resultMessageTitle = null, bool isDeveloper = false)
        {
            return new ServiceResult { IsSuccessful = true, Message = message, ReturnValue = returnValue, ResultMessageTitle = resultMessageTitle, IsDeveloper = isDeveloper };
        }

        public static ServiceResult GetUnSuccessful(string message = null, object returnValue = null, string resultMessageTitle = null, bool isDeveloper = false)
        {
            return new ServiceResult { IsSuccessful = false, Message = message, ReturnValue = returnValue, ResultMessageTitle = resultMessageTitle, IsDeveloper = isDeveloper };
        }

        /// <summary>A failure of the system: the user sees the given message only when DisplayMessagesUnSuccess is set, else the general one.</summary>
        public static ServiceResult GetUnSuccessfulSystemMessage(string message, object returnValue = null, string resultMessageTitle = null, bool DisplayMessagesUnSuccess = false)
        {
            var result = GetUnSuccessful(DisplayMessagesUnSuccess ? message : Web.Share.Const.MESSAGE_UN_SUCCESS, returnValue, resultMessageTitle ?? Web.Share.Const.MESSAGE_SYSTEM);
            result.UnhandledError = true;
            return result;
        }

        public static ServiceResult GetUnSuccessfulSystemMessage(Enum message, object returnValue = null, string resultMessageTitle = null, bool DisplayMessagesUnSuccess = false)
        {
            return GetUnSuccessfulSystemMessage(message.GetDisplayName(), returnValue, resultMessageTitle, DisplayMessagesUnSuccess);
        }

        /// <summary>As above, with a detail added to the message when one is given (006 FennodexPaymentService passes "").</summary>
        public static ServiceResult GetUnSuccessfulSystemMessage(Enum message, object returnValue, string resultMessageTitle, string detail, bool DisplayMessagesUnSuccess)
        {
            var text = string.IsNullOrWhiteSpace(detail) ? message.GetDisplayName() : message.GetDisplayName() + " " + detail;
            return GetUnSuccessfulSystemMessage(text, returnValue, resultMessageTitle, DisplayMessagesUnSuccess);
        }
    }
}
