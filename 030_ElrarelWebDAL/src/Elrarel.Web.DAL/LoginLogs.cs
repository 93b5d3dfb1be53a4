/*
 * Logs one login attempt: user id and name, login time, IP address, success flag, error title and
 * id, extra info, DevCode and DevDesc, and registration year, month and day.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class LoginLogs
{

    public  long LoginLogId { get; set; }

    public  Nullable<int> UserId { get; set; }

    public  string UserName { get; set; }

    public  Nullable<System.DateTime> LoginDate { get; set; }

    public  string IpAddress { get; set; }

    /// <summary>
    /// IsSuccessfull is nullable, so an attempt with no recorded outcome reads as null.
    /// </summary>
    public  Nullable<bool> IsSuccessfull { get; set; }

    public  string LoginErrorTitle { get; set; }

    public  Nullable<int> LoginErrorId { get; set; }

    public  Nullable<int> DevCode { get; set; }

    public  string DevDesc { get; set; }

    public  Nullable<int> RegYear { get; set; }

    public  Nullable<int> RegMonth { get; set; }

    public  Nullable<int> RegDay { get; set; }

    public  string LoginMoreInfo { get; set; }

    public  string CodeMapper { get; set; }

}

}
