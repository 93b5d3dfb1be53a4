/*
 * Lookup of request states with a title, a deleted flag and the DevelopRequests that reference
 * each state.
 */
namespace Elrarel.Web.DAL
{
    using System;
    using System.Collections.Generic;
    
public class DevelopStates
{

    public DevelopStates()
    {

        // Empty set on construction; it stays non-null until a caller assigns null through the
        // setter.
        this.DevelopRequests = new HashSet<DevelopRequests>();

    }


    public int DevelopStateId { get; set; }

    public string Title { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }



    public virtual ICollection<DevelopRequests> DevelopRequests { get; set; }

}

}
