/*
 * Describes one customer address: its long key, a nullable Guid, customer and city ids, address
 * and contact strings, main and self address flags, deletion and creation data, and a reference
 * back to the owning Customers object.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class CustomerAddresses
{

    public long CustomerAddressId { get; set; }

    public Nullable<System.Guid> CustomerAddressGUID { get; set; }

    public Nullable<int> CustomerId { get; set; }

    public Nullable<int> CityId { get; set; }

    public string Address { get; set; }

    public string PostalCode { get; set; }

    public string MobileNumber { get; set; }

    public string Phone { get; set; }

    public Nullable<bool> IsMainAddress { get; set; }

    public Nullable<bool> IsSelfAddress { get; set; }

    public string Description { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public Nullable<System.DateTime> DeletedDate { get; set; }

    public string CreatedBy { get; set; }

    public Nullable<System.DateTime> CreatedDate { get; set; }

    public Nullable<int> RegYear { get; set; }

    public Nullable<int> RegMonth { get; set; }

    public Nullable<int> RegDay { get; set; }

    public Nullable<int> DevCode { get; set; }

    public string DevDesc { get; set; }

    public string CodeMapper { get; set; }



    /// <summary>
    /// Virtual, so a derived type can override it. Assigning this reference does not change
    /// CustomerId, and setting CustomerId does not fill it: this class keeps the two independent.
    /// </summary>
    public virtual Customers Customers { get; set; }

}

}
