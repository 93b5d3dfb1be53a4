/*
 * Tracks one company licence through its approval steps: a required CompanyId; the licence number
 * and dates; the latest rejection; two staged acceptances, each with a flag, a date and an actor;
 * then the final acceptance, payment and request data. It carries plain values only. No code here
 * enforces that the second stage follows the first or that the dates run in order.
 */
using System;
namespace Elrarel.Web.DAL
{
    
    
public class CompanyLicensing {
    
    public int CompanyLicensingId {get; set;}    
    
    public Nullable<System.Guid> CompanyLicensingGUID {get; set;}    
    
    /// <summary>
    /// Required int, unlike the optional CompanyId in CompanyEduFileAttachments, so an unset
    /// instance holds 0 rather than null.
    /// </summary>
    public int CompanyId {get; set;}    
    
    public string LicenseNumber {get; set;}    
    
    public Nullable<System.DateTime> LicenseExpireDate {get; set;}    
    
    public Nullable<System.DateTime> LicenseDate {get; set;}    
    
    public Nullable<System.DateTime> LastModified {get; set;}    
    
    public Nullable<int> LicenseStatusId {get; set;}    
    
    public string LastRejectDesc {get; set;}    
    
    public Nullable<System.DateTime> LastRejectDatetime {get; set;}    
    
    public string LastRejectBy {get; set;}    
    
    /// <summary>
    /// Nullable, so each stage has three states. Testing IsFirstStateAccepted == true treats null
    /// and false alike.
    /// </summary>
    public Nullable<bool> IsFirstStateAccepted {get; set;}    
    
    public Nullable<System.DateTime> FirstStateAcceptedDate {get; set;}    
    
    public string FirstStateChangeBy {get; set;}    
    
    public Nullable<bool> IsSecondStateAccepted {get; set;}    
    
    public Nullable<System.DateTime> SecondStateAcceptedDate {get; set;}    
    
    public string SecondStateChangeBy {get; set;}    
    
    public Nullable<System.DateTime> AcceptedDate {get; set;}    
    
    public string AcceptedBy {get; set;}    
    
    public Nullable<bool> IsNewLicense {get; set;}    
    
    public Nullable<bool> IsPaid {get; set;}    
    
    public Nullable<System.DateTime> RequestDate {get; set;}    
    
    public Nullable<int> RegYear {get; set;}    
    
    public Nullable<int> RegMonth {get; set;}    
    
    public Nullable<int> RegDay {get; set;}    
    
    public Nullable<int> DevCode {get; set;}    
    
    public string DevDesc {get; set;}    
    
    /// <summary>
    /// Nullable&lt;short&gt; tops out at 32767. Incrementing past that wraps to -32768 in an
    /// unchecked context and throws OverflowException in a checked one.
    /// </summary>
    public Nullable<short> SentExpireMessageCnt {get; set;}    
    
    public Nullable<short> LastWorkFlowActionTypeId {get; set;}    
    
    public Nullable<int> CompanyGradeId {get; set;}    
    
    public Nullable<int> LicensePeriodId {get; set;}    
    
    public Nullable<long> TransactionId {get; set;}    
    
    public Nullable<System.DateTime> UtcmsCreateDate {get; set;}    
    
    public Nullable<System.DateTime> ElrarelCreateDate {get; set;}    
    
    public Nullable<System.DateTime> ElrarelUpdateDate {get; set;}    
    
    public Nullable<System.DateTime> UtcmsAcceptDate {get; set;}    
    
    public Nullable<bool> IsDeleted {get; set;}    
    
    public string RequestedBy_OfficeUsername {get; set;}    
    
    public string CodeMapper {get; set;}    
}

}
