/*
 * Stores one line of an invoice: an optional product id and amount, a creation date, an IsDeleted
 * flag and CodeMapper. It also has a navigation property to its Invoices row.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class InvoiceItems
{

    public  int InvoiceItemId { get; set; }

    public  Nullable<int> InvoiceId { get; set; }

    public  Nullable<int> ProductId { get; set; }

    public  Nullable<System.DateTime> CreateDate { get; set; }

    public  Nullable<int> Amount { get; set; }

    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }



    public virtual Invoices Invoices { get; set; }

}

}
