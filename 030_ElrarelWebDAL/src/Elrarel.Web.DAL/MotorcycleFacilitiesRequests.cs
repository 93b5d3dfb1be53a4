/*
 * Records one user's request for a motorcycle facility. It holds creation, view, accept, reject
 * and delete timestamps, registration year, month and day, and an IsDeleted flag.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class MotorcycleFacilitiesRequests
{

    public  int MotorcycleFacilitiesRequestId { get; set; }

    public  string UserName { get; set; }

    public  Nullable<int> MotorcycleFacilitiesId { get; set; }

    public  Nullable<System.DateTime> CreateDate { get; set; }

    /// <summary>
    /// ViewDate, AcceptedDate and RejectedDate are independent nullable values. Each stays null
    /// until it is set, and any mix of them can be stored, so the request's state comes from which
    /// of them are non-null.
    /// </summary>
    public  Nullable<System.DateTime> ViewDate { get; set; }

    public  Nullable<System.DateTime> AcceptedDate { get; set; }

    public  Nullable<System.DateTime> RejectedDate { get; set; }

    public  Nullable<int> RegYear { get; set; }

    public  Nullable<int> RegMonth { get; set; }

    public  Nullable<int> RegDay { get; set; }

    public  Nullable<System.DateTime> DeletedDate { get; set; }

    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }

}

}
