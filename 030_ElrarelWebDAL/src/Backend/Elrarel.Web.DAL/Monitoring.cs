/*
 * Records one logged request. It stores the user, the operation, the path, the raw URL, headers
 * and body as text, an error description and category ids, a job id, and registration year, month
 * and day.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class Monitoring
{

    /// <summary>
    /// Id is a long, so row counts beyond the int limit of 2,147,483,647 still fit.
    /// </summary>
    public  long Id { get; set; }

    public  string UserName { get; set; }

    public  string OperationName { get; set; }

    public  Nullable<System.DateTime> RequestDate { get; set; }

    public  string RawData { get; set; }

    public  string DataType { get; set; }

    public  string Path { get; set; }

    public  string RawUrl { get; set; }

    public  string RawHeader { get; set; }

    public  Nullable<int> DevCode { get; set; }

    public  string DevDesc { get; set; }

    public  Nullable<long> JobId { get; set; }

    public  Nullable<int> RegYear { get; set; }

    public  Nullable<int> RegMonth { get; set; }

    public  Nullable<int> RegDay { get; set; }

    public  Nullable<long> FnId { get; set; }

    public  string ErrorDesc { get; set; }

    public  Nullable<int> ErrorCategoryId { get; set; }

    public  Nullable<int> ServiceCategoryId { get; set; }

    public  Nullable<int> LogsTypeId { get; set; }

    public  string CodeMapper { get; set; }

}

}
