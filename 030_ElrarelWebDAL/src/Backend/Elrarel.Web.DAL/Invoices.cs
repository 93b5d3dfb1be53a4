/*
 * Holds an invoice header: owner user name, plate number, amount, status, bill and payment
 * identifiers, and registration year, month and day fields. Its lines are in the InvoiceItems
 * collection.
 */
namespace Elrarel.Web.DAL
{
    using System;
    using System.Collections.Generic;
    
public class Invoices
{

    public Invoices()
    {

        // With an empty set, a new invoice can take items at once. InvoiceItems does not override
        // equality, so the set compares items by reference.
        this.InvoiceItems = new HashSet<InvoiceItems>();

    }


    public  int InvoiceId { get; set; }

    public  Nullable<System.Guid> InvoiceGUID { get; set; }

    /// <summary>
    /// Amount is stored on its own, and nothing here sums it from InvoiceItems, so the caller keeps
    /// the two in step.
    /// </summary>
    public  Nullable<int> Amount { get; set; }

    public  Nullable<System.DateTime> CreateDate { get; set; }

    public  string OwnerUserName { get; set; }

    public  Nullable<int> PlateNo { get; set; }

    public  Nullable<int> RegYear { get; set; }

    public  Nullable<int> RegMonth { get; set; }

    public  Nullable<int> RegDay { get; set; }

    public  Nullable<int> InvoiceStatusId { get; set; }

    public  Nullable<int> FnId { get; set; }

    public  Nullable<int> ProductTypeId { get; set; }

    public  string BillSerial { get; set; }

    public  string BillId { get; set; }

    public  string PayId { get; set; }

    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }



    public virtual ICollection<InvoiceItems> InvoiceItems { get; set; }

}

}
