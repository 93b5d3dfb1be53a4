// Stand-in for UTCMS, the national transport-licence system whose WCF services part 026 calls (basicHttpBinding, the
// client endpoints of the site's Web.config): it listens on http://127.0.0.1:8091/ (or the base address given as
// argument) at ManageRequestService.svc, OTHService.svc and InternetPublicService.svc, and answers only the operations
// that the jobs of parts 026, 031 and 018 reach before the database, in the message shapes of 026's data contracts:
//   ManageRequestService  GetLicenseList, GetRequestLicenseList, GetDriverRequestList_LMS, GetDriverLicenseList_LMS
//                         (filtered by tracking code, status, type, national code and date, rows startIndex..+pageSize),
//                         GetAllCancelReasonList, GetAllUsageTypeList, GetAllProvinceList, GetCarGroupListByFleetTypeId;
//   OTHService            OTH_GetLicenseStatus (by plate) and OTH_GetLicenseStatusByVin (by plate, telling whether the
//                         VIN is the licence's): the plate's latest licence and request;
//   InternetPublicService InternetPublic_GetDriverLicenseId_ByNationalCode: the person's latest driver licence and request.
// Its records are read from utcms-data.json beside it (licences, requests, driver licences and requests, base tables).
// What it doesn't hold gets UTCMS's own empty answer: no rows (TotalCount 0), a null ObjList/Obj with ResultCode 0,
// or, for a national code, a null ObjList with a message. Credentials are not checked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.OTHService;
using Elrarel.Utcms.PublicService;
using Newtonsoft.Json;

namespace Utcms
{
    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IManageRequestService
    {
        [OperationContract]
        LMS_LicenseResult GetLicenseList(string username, string password, int startIndex, int pageSize, DateTime? startDate, DateTime? endDate, byte? status, decimal? trackingCode);

        [OperationContract]
        LMS_RequestLicenseResult GetRequestLicenseList(string username, string password, int startIndex, int pageSize, DateTime? startDate, DateTime? endDate, byte? status, byte? type, decimal? trackingCode);

        [OperationContract]
        LMS_DriverRequestBMResult GetDriverRequestList_LMS(string _username, string _password, int startIndex, int pageSize, DateTime? startDate, DateTime? endDate, byte? requestStatus, byte? requestType, decimal? trackingCode);

        [OperationContract]
        LMS_DriverLicenseBMResult GetDriverLicenseList_LMS(string _username, string _password, int startIndex, int pageSize, string _nationalCode, byte? _licenseStatus, DateTime? _registerFromDate, DateTime? _registerToDate, decimal? trackingCode);

        [OperationContract]
        CancelReasonBMResult GetAllCancelReasonList(string username, string password);

        [OperationContract]
        UsageTypeBMResult GetAllUsageTypeList(string username, string password);

        [OperationContract]
        ProvinceBMResult GetAllProvinceList(string username, string password);

        [OperationContract]
        CarGroupBMResult GetCarGroupListByFleetTypeId(string username, string password, byte fleetTypeId);
    }

    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IOTHService
    {
        [OperationContract]
        OGALicenseStatusBMResult OTH_GetLicenseStatus(string _username, string _password, bool? _hasFreeZoneCarTag, byte? _freeZoneId, int? _freeZoneCarTag, byte? _FreeZoneTwoDigit, byte? _iRCarTagPart1, byte? _iRCarTagPart2, byte? _iRCarTagPart3, short? _iRCarTagPart4);

        [OperationContract]
        SingleResultOfGetLicenseStatusByVin_VMTWD4OKf1 OTH_GetLicenseStatusByVin(string _username, string _password, bool? _hasFreeZoneCarTag, byte? _freeZoneId, int? _freeZoneCarTag, byte? _FreeZoneTwoDigit, byte? _iRCarTagPart1, byte? _iRCarTagPart2, byte? _iRCarTagPart3, short? _iRCarTagPart4, string _VIN);
    }

    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IInternetPublicService
    {
        [OperationContract]
        InternetPublic_DriverLicenseBMResult InternetPublic_GetDriverLicenseId_ByNationalCode(string _username, string _password, string _nationalCode);
    }

    /// <summary>The records of utcms-data.json.</summary>
    public sealed class UtcmsData
    {
        public List<LMS_License> Licenses = new List<LMS_License>();
        public List<LMS_RequestLicense> RequestLicenses = new List<LMS_RequestLicense>();
        public List<LMS_DriverLicenseViewModel> DriverLicenses = new List<LMS_DriverLicenseViewModel>();
        public List<LMS_DriverRequestViewModel> DriverRequests = new List<LMS_DriverRequestViewModel>();
        public List<CancelReasonBusinessModel> CancelReasons = new List<CancelReasonBusinessModel>();
        public List<UsageTypeBusinessModel> UsageTypes = new List<UsageTypeBusinessModel>();
        public List<ProvinceBusinessModel> Provinces = new List<ProvinceBusinessModel>();
        public List<CarGroupBusinessModel> CarGroups = new List<CarGroupBusinessModel>();
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class Program : IManageRequestService, IOTHService, IInternetPublicService
    {
        public const string DefaultBaseAddress = "http://127.0.0.1:8091/";
        private readonly UtcmsData data;

        private Program(UtcmsData data)
        {
            this.data = data;
        }

        public static void Main(string[] args)
        {
            string baseAddress = args.Length > 0 ? args[0] : DefaultBaseAddress;
            var data = JsonConvert.DeserializeObject<UtcmsData>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "utcms-data.json")));
            var host = new ServiceHost(new Program(data), new Uri(baseAddress));
            host.AddServiceEndpoint(typeof(IManageRequestService), new BasicHttpBinding(), "ManageRequestService.svc");
            host.AddServiceEndpoint(typeof(IOTHService), new BasicHttpBinding(), "OTHService.svc");
            host.AddServiceEndpoint(typeof(IInternetPublicService), new BasicHttpBinding(), "InternetPublicService.svc");
            host.Open();
            Console.WriteLine("UTCMS stand-in listening on " + baseAddress);
            Thread.Sleep(Timeout.Infinite);
        }

        public LMS_LicenseResult GetLicenseList(string username, string password, int startIndex, int pageSize, DateTime? startDate, DateTime? endDate, byte? status, decimal? trackingCode)
        {
            var rows = data.Licenses.Where(p => (status == null || p.Status == status) && Matches(p.TrackingCode, trackingCode) && Within(p.CreationDate, startDate, endDate)).ToList();
            return new LMS_LicenseResult { ObjList = Page(rows, startIndex, pageSize), TotalCount = rows.Count };
        }

        public LMS_RequestLicenseResult GetRequestLicenseList(string username, string password, int startIndex, int pageSize, DateTime? startDate, DateTime? endDate, byte? status, byte? type, decimal? trackingCode)
        {
            var rows = data.RequestLicenses.Where(p => (status == null || p.Status == status) && (type == null || p.rqsRequestType == type)
                                                      && Matches(p.TrackingCode, trackingCode) && Within(p.CreationDate, startDate, endDate)).ToList();
            return new LMS_RequestLicenseResult { ObjList = Page(rows, startIndex, pageSize), TotalCount = rows.Count };
        }

        public LMS_DriverRequestBMResult GetDriverRequestList_LMS(string _username, string _password, int startIndex, int pageSize, DateTime? startDate, DateTime? endDate, byte? requestStatus, byte? requestType, decimal? trackingCode)
        {
            var rows = data.DriverRequests.Where(p => (requestStatus == null || p.RequestStatus == requestStatus) && (requestType == null || p.RequestType == requestType)
                                                     && Matches(p.TrackingCode, trackingCode) && Within(p.CreationDate, startDate, endDate)).ToList();
            return new LMS_DriverRequestBMResult { ObjList = Page(rows, startIndex, pageSize), TotalCount = rows.Count };
        }

        public LMS_DriverLicenseBMResult GetDriverLicenseList_LMS(string _username, string _password, int startIndex, int pageSize, string _nationalCode, byte? _licenseStatus, DateTime? _registerFromDate, DateTime? _registerToDate, decimal? trackingCode)
        {
            var rows = data.DriverLicenses.Where(p => (string.IsNullOrEmpty(_nationalCode) || p.NationalCode == _nationalCode) && (_licenseStatus == null || p.LicenseStatus == _licenseStatus)
                                                     && Matches(p.TrackingCode, trackingCode) && Within(p.RegisterDate, _registerFromDate, _registerToDate)).ToList();
            return new LMS_DriverLicenseBMResult { ObjList = Page(rows, startIndex, pageSize), TotalCount = rows.Count };
        }

        public CancelReasonBMResult GetAllCancelReasonList(string username, string password)
        {
            return new CancelReasonBMResult { ObjList = data.CancelReasons, TotalCount = data.CancelReasons.Count };
        }

        public UsageTypeBMResult GetAllUsageTypeList(string username, string password)
        {
            return new UsageTypeBMResult { ObjList = data.UsageTypes, TotalCount = data.UsageTypes.Count };
        }

        public ProvinceBMResult GetAllProvinceList(string username, string password)
        {
            return new ProvinceBMResult { ObjList = data.Provinces, TotalCount = data.Provinces.Count };
        }

        public CarGroupBMResult GetCarGroupListByFleetTypeId(string username, string password, byte fleetTypeId)
        {
            var rows = data.CarGroups.Where(p => p.FleetTypeId == fleetTypeId).ToList();
            return new CarGroupBMResult { ObjList = rows, TotalCount = rows.Count };
        }

        public OGALicenseStatusBMResult OTH_GetLicenseStatus(string _username, string _password, bool? _hasFreeZoneCarTag, byte? _freeZoneId, int? _freeZoneCarTag, byte? _FreeZoneTwoDigit, byte? _iRCarTagPart1, byte? _iRCarTagPart2, byte? _iRCarTagPart3, short? _iRCarTagPart4)
        {
            var status = PlateStatus(_iRCarTagPart1, _iRCarTagPart2, _iRCarTagPart3, _iRCarTagPart4, out _);
            return new OGALicenseStatusBMResult { ResultCode = 0, ResultMessage = status == null ? "پروانه یا درخواستی برای این پلاک یافت نشد" : "", ObjList = status == null ? null : new List<OGALicenseStatusBusinessModel> { status } };
        }

        public SingleResultOfGetLicenseStatusByVin_VMTWD4OKf1 OTH_GetLicenseStatusByVin(string _username, string _password, bool? _hasFreeZoneCarTag, byte? _freeZoneId, int? _freeZoneCarTag, byte? _FreeZoneTwoDigit, byte? _iRCarTagPart1, byte? _iRCarTagPart2, byte? _iRCarTagPart3, short? _iRCarTagPart4, string _VIN)
        {
            var status = PlateStatus(_iRCarTagPart1, _iRCarTagPart2, _iRCarTagPart3, _iRCarTagPart4, out string vin);
            var answer = new SingleResultOfGetLicenseStatusByVin_VMTWD4OKf1 { ResultCode = 0, ResultMessage = status == null ? "پروانه یا درخواستی برای این پلاک یافت نشد" : "" };
            if (status != null)
                answer.Obj = new GetLicenseStatusByVin_VM
                {
                    ExpireDate = status.ExpireDate, ExpireDateShamsi = status.ExpireDateShamsi, HasLicense = status.HasLicense, LicenseCodeMapper = status.LicenseCodeMapper,
                    LicenseNumber = status.LicenseNumber, LicenseStatus = status.LicenseStatus, LicenseTrackingCode = status.LicenseTrackingCode,
                    RequestCodeMapper = status.RequestCodeMapper, RequestTrackingCode = status.RequestTrackingCode, RequestType = status.RequestType, ReuquestStatus = status.ReuquestStatus,
                    msg = string.Equals(vin, _VIN?.Trim(), StringComparison.OrdinalIgnoreCase) ? "1" : "0"
                };
            return answer;
        }

        public InternetPublic_DriverLicenseBMResult InternetPublic_GetDriverLicenseId_ByNationalCode(string _username, string _password, string _nationalCode)
        {
            var license = data.DriverLicenses.Where(p => p.NationalCode == _nationalCode).OrderBy(p => p.RegisterDate).LastOrDefault();
            var request = data.DriverRequests.Where(p => p.NationalCode == _nationalCode).OrderBy(p => p.CreationDate).LastOrDefault();
            if (license == null && request == null)
                return new InternetPublic_DriverLicenseBMResult { ResultMessage = "اطلاعاتی برای این کد ملی یافت نشد" };
            return new InternetPublic_DriverLicenseBMResult
            {
                ResultMessage = "",
                ObjList = new List<InternetPublic_DriverLicenseBusinessModel>
                {
                    new InternetPublic_DriverLicenseBusinessModel
                    {
                        StatusId = license?.LicenseStatus,
                        ExpirDate = license?.ExpireDate,
                        LicenseId = license?.DriverLicenseId,
                        IsActive = license?.ExpireDate >= DateTime.Today,
                        rqsStatusId = request != null ? request.RequestStatus : license.LicenseStatus,
                        TrackingCode = request != null ? request.TrackingCode : license.TrackingCode,
                        CodeMapper = (request != null ? request.MunicipalityId : license.MunicipalityId)?.ToString()
                    }
                }
            };
        }

        /// <summary>The plate's latest licence and latest request as OTH reports them; null when it has neither.</summary>
        private OGALicenseStatusBusinessModel PlateStatus(byte? irTwoNo, byte? firstTwoNo, byte? characterNo, short? secondThreeNo, out string vin)
        {
            var license = data.Licenses.Where(p => p.rqsIRTwoNo == irTwoNo && p.rqsFirstTwoNo == firstTwoNo && p.rqsCharacterNo == characterNo && p.rqsSecondThreeNo == secondThreeNo)
                .OrderBy(p => p.StartDate).LastOrDefault();
            var request = data.RequestLicenses.Where(p => p.rqsIRTwoNo == irTwoNo && p.rqsFirstTwoNo == firstTwoNo && p.rqsCharacterNo == characterNo && p.rqsSecondThreeNo == secondThreeNo)
                .OrderBy(p => p.CreationDate).LastOrDefault();
            vin = license?.VIN ?? request?.VIN;
            if (license == null && request == null)
                return null;
            return new OGALicenseStatusBusinessModel
            {
                HasLicense = license != null,
                LicenseID = license?.LicenseId ?? 0,
                LicenseNumber = license?.LicenseNumber,
                LicenseStatus = license?.Status,
                LicenseTrackingCode = license?.TrackingCode,
                LicenseCodeMapper = license?.MunicipalityId,
                ExpireDate = license?.ExpireDate,
                ExpireDateShamsi = license?.ExpireDate == null ? null : license.ExpireDate.Value.ToShamsiShortDateString(),
                RequestTrackingCode = request?.TrackingCode,
                RequestCodeMapper = request?.rqsMinicipalityId,
                RequestType = request?.rqsRequestType,
                ReuquestStatus = request?.Status
            };
        }

        private static bool Matches(decimal? value, decimal? trackingCode)
        {
            return trackingCode == null || trackingCode == 0 || value == trackingCode;
        }

        private static bool Within(DateTime? date, DateTime? from, DateTime? to)
        {
            return (from == null || date >= from) && (to == null || date <= to);
        }

        private static List<T> Page<T>(List<T> rows, int startIndex, int pageSize)
        {
            return rows.Skip(Math.Max(startIndex, 0)).Take(Math.Max(pageSize, 0)).ToList();
        }
    }
}
