/*
 * Records a user's deactivation and reactivation dates, with name fields and a nullable user id.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class DeActiveUsers
{

    public int DeActiveUserId { get; set; }

    public string UserName { get; set; }

    public Nullable<System.DateTime> DeActiveDate { get; set; }

    public Nullable<System.DateTime> ActiveDate { get; set; }

    public string FullName { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public Nullable<int> UserId { get; set; }

    /// <summary>
    /// A non-nullable int, not a bool, so an unset instance holds 0.
    /// </summary>
    public int IsDeActivated { get; set; }

    public string CodeMapper { get; set; }

}

}
