/*
 * Models a development request with subsystem, type and state ids, requester and acceptor data and
 * a TimeConsume figure. It is linked to its DevelopStates and DevelopTypes rows and holds its
 * DevelopSubRequests children.
 */
namespace Elrarel.Web.DAL
{
    using System;
    using System.Collections.Generic;
    
public class DevelopRequests
{

    public DevelopRequests()
    {

        // Starts empty, so sub-requests can be added to a new request directly.
        this.DevelopSubRequests = new HashSet<DevelopSubRequests>();

    }


    public int RequestId { get; set; }

    public Nullable<int> SubSystemId { get; set; }

    public Nullable<int> DevelopTypeId { get; set; }

    public Nullable<int> DevelopStateId { get; set; }

    public string Title { get; set; }

    public string RequestBy { get; set; }

    public Nullable<System.DateTime> CreateDate { get; set; }

    public Nullable<int> TimeConsume { get; set; }

    public string AcceptBy { get; set; }

    public Nullable<System.DateTime> AcceptDate { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }



    /// <summary>
    /// Independent of DevelopStateId in this class; changing one does not update the other.
    /// </summary>
    public virtual DevelopStates DevelopStates { get; set; }

    public virtual DevelopTypes DevelopTypes { get; set; }

    public virtual ICollection<DevelopSubRequests> DevelopSubRequests { get; set; }

}

}
