/*
 * Stores one logged error: application, host, type, source, message, user, status code, time,
 * sequence and the full XML text.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class ELMAH_Error
{

    /// <summary>
    /// The non-nullable Guid, int and DateTime members hold their type defaults when unset, never
    /// null.
    /// </summary>
    public System.Guid ErrorId { get; set; }

    public string Application { get; set; }

    public string Host { get; set; }

    public string Type { get; set; }

    public string Source { get; set; }

    public string Message { get; set; }

    public string User { get; set; }

    public int StatusCode { get; set; }

    public System.DateTime TimeUtc { get; set; }

    public int Sequence { get; set; }

    public string AllXml { get; set; }

    public string CodeMapper { get; set; }

}

}
