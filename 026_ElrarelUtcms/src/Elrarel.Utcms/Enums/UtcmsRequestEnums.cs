namespace Elrarel.Utcms.Enums
{
    // UTCMS request and licence codes, as LmsServices.RetUtmsLicenseStatus / RetUtmsRequestType
    // and UtcmsExtensions.UtcmsToElrarelLicenseStatusMap read them:
    // 2 under review, 3 accepted, 4 rejected, 5 issued, 6 extended, 7 expired, 8 cancelled;
    // request types 1 issue, 2 edit, 3 extend.

    /// <summary>وضعیت درخواست پروانه اشتغال راننده در UTCMS</summary>
    public enum UTCMSDriverRequestStatus : byte
    {
        Accepted = 3,
        Rejected = 4
    }

    /// <summary>وضعیت درخواست پروانه اشتغال راننده در UTCMS، پیش از صدور</summary>
    public enum UTCMS_DriverLicense_Request_Status
    {
        Inspection = 2,
        Editable = 3
    }

    /// <summary>نوع درخواست پروانه اشتغال راننده در UTCMS</summary>
    public enum UTCMS_DriverLicense_Request_Type
    {
        Reissuance = 1,
        Edit = 2,
        Extend = 3
    }

    /// <summary>نوع عملیات LMS_SendDriverData (LMSDriverRequestInputViewModel.LMSRequestType); LmsServices sends 6 for an issue.</summary>
    public enum LMSRequestType : byte
    {
        LicenceInspectionRequest = 4,
        RejectRequest = 5,
        ReissueLicenceRequest = 6,
        ExtendLicenseRequest = 7
    }

    /// <summary>نوع عملیات درخواست پروانه خودرو در UTCMS (LMS_RequestLicense.OperationId)</summary>
    public enum UTCMSRequestOperationType
    {
        جایگزینی = 1,
        ریپلیس_کردن_مالکیت = 2
    }

    /// <summary>نوع ابطال (Cancel_Params.CancelType)</summary>
    public enum UTCMSCancelRequestType : byte
    {
        Error = 1
    }

    /// <summary>علت ابطال (Cancel_Params.cancelReasonId)</summary>
    public enum UTCMSCancelRequestReason : byte
    {
        Technical = 1
    }

    /// <summary>نوع کاربری پروانه خودرو (Extends_Params.licenseUsageTypeList)</summary>
    public enum LMSVehicleLicenceUsageType
    {
        Rental = 1
    }
}
