/*
 * Logs one change to a licensing object. It stores object and licensing ids, the licensing type, a
 * new status id, a change description, the requesting user, the creation date, registration year,
 * month and day, and DevCode and DevDesc.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class LicensingLogs
{

    public  int Id { get; set; }

    public  Nullable<int> ObjectId { get; set; }

    public  Nullable<int> ObjectLicensingId { get; set; }

    public  Nullable<int> LicensingTypeId { get; set; }

    public  Nullable<System.DateTime> CreateDate { get; set; }

    public  string RequestByUser { get; set; }

    public  Nullable<int> RegYear { get; set; }

    public  Nullable<int> RegMonth { get; set; }

    public  Nullable<int> RegDay { get; set; }

    public  Nullable<int> NewLicensingStatusId { get; set; }

    public  Nullable<int> DevCode { get; set; }

    public  string DevDesc { get; set; }

    public  string ChangeDesc { get; set; }

    public  string CodeMapper { get; set; }

}

}
