/*
 * Stores one wallet decrease request: user, amount, bill number and date, tracking values, payment
 * and product type ids, transaction state, plate number, and success and done flags.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class DecreaseWalletRequests
{

    public int RequestId { get; set; }

    public string UserName { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// A nullable long, so an amount can exceed the int range; null is distinct from 0.
    /// </summary>
    public Nullable<long> Amount { get; set; }

    public Nullable<long> BillNo { get; set; }

    public Nullable<System.DateTime> BillDate { get; set; }

    public Nullable<bool> IsSuccessful { get; set; }

    public string TrackId { get; set; }

    public string TrackKey { get; set; }

    public Nullable<int> RegDay { get; set; }

    public Nullable<int> RegMonth { get; set; }

    public Nullable<int> RegYear { get; set; }

    public Nullable<int> PaymentTypeId { get; set; }

    public Nullable<int> ProductTypeId { get; set; }

    public Nullable<int> TransactionState { get; set; }

    /// <summary>
    /// Stored as an int, so any leading zeros in a plate number are not kept.
    /// </summary>
    public Nullable<int> PlateNo { get; set; }

    public Nullable<bool> IsDone { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
