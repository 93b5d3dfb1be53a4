/*
 * Holds one company's registration, manager, contact, branch and licence fields as plain
 * properties with no logic. Registration and change dates appear as text, while creation appears
 * as a DateTime plus separate year, month and day integers. Nothing keeps these forms consistent,
 * so writers must update every form they rely on.
 */
using System;
namespace Elrarel.Web.DAL
{
    
    
public class Companies {
    
    public int CompanyId {get; set;}    
    
    public Nullable<System.Guid> CompanyGUID {get; set;}    
    
    public string CompanyName {get; set;}    
    
    public string UserName {get; set;}    
    
    public string PersianRegDate {get; set;}    
    
    public string PersianCompanyLastChangeDate {get; set;}    
    
    public string RegNo {get; set;}    
    
    /// <summary>
    /// Held as text, so leading zeros are kept, unlike numeric members such as VehicleCapacity or
    /// the Id fields.
    /// </summary>
    public string NationalId {get; set;}    
    
    public string CompanyState {get; set;}    
    
    public string EconomicCode {get; set;}    
    
    public string PostalCode {get; set;}    
    
    public string ManagerName {get; set;}    
    
    public string ManagerNationalCode {get; set;}    
    
    public Nullable<System.DateTime> ManagerBirthDate {get; set;}    
    
    public string ManagerMobilePhone {get; set;}    
    
    public string ManagerFatherName {get; set;}    
    
    public string ManagerDocFrom {get; set;}    
    
    public string Phone {get; set;}    
    
    public string Email {get; set;}    
    
    public string Address {get; set;}    
    
    public Nullable<System.DateTime> LastUpdateDate {get; set;}    
    
    public string BrandName {get; set;}    
    
    public Nullable<int> CompanyActivityTypeId {get; set;}    
    
    public Nullable<int> VehicleCapacity {get; set;}    
    
    public Nullable<int> CompanyGradeId {get; set;}    
    
    public Nullable<int> DevCode {get; set;}    
    
    public string DevDesc {get; set;}    
    
    public Nullable<System.DateTime> CreateDate {get; set;}    
    
    /// <summary>
    /// RegYear, RegMonth and RegDay are three independent nullable ints with no validation. Month
    /// 13 or day 0 can be stored, and they need not agree with CreateDate.
    /// </summary>
    public Nullable<int> RegYear {get; set;}    
    
    public Nullable<int> RegMonth {get; set;}    
    
    public Nullable<int> RegDay {get; set;}    
    
    public Nullable<int> LicenseStatusId {get; set;}    
    
    public Nullable<int> LicensePeriodId {get; set;}    
    
    public string BranchAddress {get; set;}    
    
    public string BranchPostalCode {get; set;}    
    
    public string BranchPhone {get; set;}    
    
    public string BranchEmail {get; set;}    
    
    public Nullable<bool> IsPrintBranch {get; set;}    
    
    /// <summary>
    /// Three-state flag: a filter on IsDeleted == false skips rows where it is null, because null
    /// == false evaluates to false in C#.
    /// </summary>
    public Nullable<bool> IsDeleted {get; set;}    
    
    public string RequestedBy_OfficeUsername {get; set;}    
    
    public string CodeMapper {get; set;}    
}

}
