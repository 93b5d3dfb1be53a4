/*
 * Records one letter: an optional GUID, type id, FnKey, number, requester, creation and
 * ValidToDate dates, and registration year, month and day. It also carries IsExpired and IsDeleted
 * flags.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class Letters
{

    public  int LetterId { get; set; }

    public  Nullable<System.Guid> LetterGUID { get; set; }

    public  Nullable<int> LetterTypeId { get; set; }

    public  Nullable<int> FnKey { get; set; }

    public  string LetterNumber { get; set; }

    public  Nullable<System.DateTime> CreateDate { get; set; }

    public  Nullable<System.DateTime> ValidToDate { get; set; }

    public  string RequestedByUserName { get; set; }

    public  Nullable<int> RegYear { get; set; }

    public  Nullable<int> RegMonth { get; set; }

    public  Nullable<int> RegDay { get; set; }

    /// <summary>
    /// IsExpired is stored rather than derived from ValidToDate, so the two agree only if the
    /// writer updates both.
    /// </summary>
    public  Nullable<bool> IsExpired { get; set; }

    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }

}

}
