/*
 * A child item of a DevelopRequests entry, with its own title, requester, acceptor, dates and
 * TimeConsume figure.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class DevelopSubRequests
{

    public int SubRequestId { get; set; }

    public Nullable<int> RequestId { get; set; }

    public string Title { get; set; }

    public string RequestBy { get; set; }

    public Nullable<System.DateTime> CreateDate { get; set; }

    public string AcceptBy { get; set; }

    public Nullable<System.DateTime> AcceptDate { get; set; }

    public Nullable<int> TimeConsume { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }



    /// <summary>
    /// The parent reference. RequestId carries the same link as a plain value, and this class does
    /// not keep the two in sync.
    /// </summary>
    public virtual DevelopRequests DevelopRequests { get; set; }

}

}
