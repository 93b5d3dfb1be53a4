/*
 * Defines a customer category with a title, a deleted flag and the collection of Customers linked
 * to it.
 */
namespace Elrarel.Web.DAL
{
    using System;
    using System.Collections.Generic;
    
public class CustomerTypes
{

    public CustomerTypes()
    {

        // A new instance starts with an empty set, so Add needs no null check.
        this.Customers = new HashSet<Customers>();

    }


    public int CustomerTypeId { get; set; }

    public string Title { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }



    public virtual ICollection<Customers> Customers { get; set; }

}

}
