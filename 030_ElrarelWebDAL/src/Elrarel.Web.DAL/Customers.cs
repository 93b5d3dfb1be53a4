/*
 * Represents a customer with identity and contact fields, active and deleted flags, creation data,
 * a link to its CustomerTypes category and a collection of its CustomerAddresses. The category
 * holds customers and each address points back to its customer, so the object graph has cycles.
 * Any code that follows every reference, such as a serializer, must stop on one side.
 */
namespace Elrarel.Web.DAL
{
    using System;
    using System.Collections.Generic;
    
public class Customers
{

    public Customers()
    {

        // Starts empty, so addresses can be added to a new customer without a null check.
        this.CustomerAddresses = new HashSet<CustomerAddresses>();

    }


    public int CustomerId { get; set; }

    public Nullable<System.Guid> CustomerGUID { get; set; }

    public string FullName { get; set; }

    public string NationalCode { get; set; }

    public string MobileNumber { get; set; }

    public Nullable<System.DateTime> BirthDate { get; set; }

    public Nullable<int> CustomerTypeId { get; set; }

    public Nullable<bool> IsActive { get; set; }

    /// <summary>
    /// Three states: null, true and false. Test it with == true, because reading .Value on null
    /// throws InvalidOperationException.
    /// </summary>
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



    public virtual ICollection<CustomerAddresses> CustomerAddresses { get; set; }

    public virtual CustomerTypes CustomerTypes { get; set; }

}

}
