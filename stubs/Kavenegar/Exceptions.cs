// Part of the Kavenegar SDK replacement (see KavenegarApi.cs): the SDK's two exceptions.
using System;

namespace Kavenegar.Exceptions
{
    /// <summary>The web service answered with a status other than 200.</summary>
    public class ApiException : Exception
    {
        public int Code { get; }

        public ApiException(string message, int code) : base(message)
        {
            Code = code;
        }
    }

    /// <summary>The web service could not be reached or answered with an HTTP error.</summary>
    public class HttpException : Exception
    {
        public int Code { get; }

        public HttpException(string message, int code) : base(message)
        {
            Code = code;
        }
    }
}
