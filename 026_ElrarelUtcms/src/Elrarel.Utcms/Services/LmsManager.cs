/*
 * Pulls driver and vehicle license requests and their images from the UTCMS ManageRequestService
 * and stores them through the shared DbInstance context. DriverRequestDetailsAsync fetches one
 * request by tracking code, resolves or registers the local user, saves a DriverRequestLicense row
 * with any validation problems recorded on it, and returns a UserRegistrationModel.
 * ImportLmsDriverImagesAsync resolves a DriverLicensing row and passes its driver and tracking
 * code to ImportDriverImagesAsync, which saves each image as a FileAttachments record. The
 * tracking-code list methods page through the service 300 rows at a time over a normalized date
 * range and let exceptions propagate, while the import methods turn exceptions into unsuccessful
 * ServiceResult values.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Elrarel.Customize.Fennodex.Services;
using Elrarel.FileManager.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.Models;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;
using Elrarel.Web.Users.Models;
using Newtonsoft.Json;

namespace Elrarel.Utcms.Services
{
	public partial class LmsManager
	{
		/// <summary>
		/// Validation problems do not stop the import. They collect in err and are stored as JSON
		/// in ImportErrors, and the method still saves the row and returns a successful result, so
		/// callers must read ImportErrors to tell a clean import from a flagged one. Only a missing
		/// request or an exception yields an unsuccessful result.
		/// </summary>
		public static async Task<ServiceResult> DriverRequestDetailsAsync(LicenseInquiryImportAndResultModel param, bool updateLicensing = true, bool isJustTrackingCode = false, bool validateData = false)
		{
			try
			{
				List<string> err = new List<string>();
				ElrarelEntities db = DbInstance;
				// Convert.ToDecimal throws FormatException for a non-numeric code, and the general
				// catch returns that exception's message. A null string converts to 0 and is sent
				// as tracking code 0.
				decimal tc                                = Convert.ToDecimal(param.TrackingCode);
				ManageRequestServiceClient  svcClient     = client;
				string                      svcUserName   = SystemSettings.UTCMS_UserName;
				string                      svcPassword   = SystemSettings.UTCMS_Password;
				// Asks for rows 0 to 100 with no date bounds, filtering only by tracking code.
				int                         svcFromRow    = 0;
				int                         svcToRow      = 100;
				DateTime?                   svcFromDate   = null;
				DateTime?                   svcToDate     = null;
				decimal?                    svcTrackingCode = (decimal?)tc;
				LMS_DriverRequestBMResult receivedData = await svcClient.GetDriverRequestList_LMSAsync(svcUserName, svcPassword, svcFromRow, svcToRow, svcFromDate, svcToDate, null, null, svcTrackingCode);

				if (receivedData.ObjList == null || receivedData.ObjList.Count == 0)
				{
					return ServiceResult.GetUnSuccessful("درخواستی با این کد پیگیری یافت نشد");
				}

				// Only the first match is imported; any further rows returned for the same code
				// are ignored.
				var item = receivedData.ObjList[0];

				// The local user is matched by the national code the service returned, not by
				// param.NationalCode. The two codes are compared below only when a user is found.
				Users selectedUser = db.Users.FirstOrDefault(p => p.NationalCode == item.NationalCode);

				//اگر کاربر در نظر موجود نبود باید فعالسازی صورت بگیرد
				if (selectedUser == null)
				{
					// Missing users are handled per deployment. Fennodex registers a user by
					// mobile number, and the listed customizations record an error. Any other
					// Customize value falls through with no error and selectedUser still null, so
					// the row is saved with a null RequestByUser.
					switch (SystemSettings.Customize)
					{
						
						case CustomizeEnums.Fennodex:
							// MobileNumber is numeric, so "0" is prepended before registration;
							// 9123456789 is sent as "09123456789". On failure an error is recorded
							// and selectedUser stays null. On success ReturnValue is cast to
							// Users, and that cast throws if it holds another type.
							var userService = await FennodexAccountService.RegisterLocalUserViaMobileNumberAsync("0" + item.MobileNumber.ToString(), 0);

							if (!userService.IsSuccessful)
							{
								err.Add("کاربری با این کد ملی یافت نشد");
							}
							else
							{
								selectedUser = (Users)userService.ReturnValue;
							}

							break;
						case CustomizeEnums.Abyek:
						case CustomizeEnums.Chabahar:
						case CustomizeEnums.Dano:
						case CustomizeEnums.Ilam:
						case CustomizeEnums.KishIsland:
						case CustomizeEnums.Mehran:
						case CustomizeEnums.Abadan:
						case CustomizeEnums.Tabriz:
						case CustomizeEnums.Khalkhal:
						
							err.Add("کاربری با این کد ملی یافت نشد");
							break;
					}
				}
				else if (item.NationalCode != param.NationalCode)
				{
					//اگر کدملی جستوجوشده با کدملی دریافتی همسان نبود
					err.Add("کد ملی و کد رهگیری با هم همخوانی ندارد");
				}

				string stringTC = item.TrackingCode.ToString();

				// Copies the service item field by field. Nullable numeric ids are passed through
				// as int?, so a null stays null rather than becoming 0.
				DriverRequestLicense driverRequestObj = new DriverRequestLicense()
				{
					Address                     = item.Address,
					AddressCityName             = item.AddressCityName,
					AddressProvinceName         = item.AddressProvinceName,
					AddressTownshipName         = item.AddressTownshipName,
					BirthDate                   = item.BirthDate,
					BirthPlaceCityId            = item.BirthPlaceCityId,
					BirthPlaceProvinceId        = item.BirthPlaceProvinceId,
					CertificateBackImageId      = item.CertificateBackImageId,
					CertificateFrontImageId     = item.CertificateFrontImageId,
					CertificateP1               = item.CertificateP1,
					CertificateP2               = item.CertificateP2,
					CertificateP3               = item.CertificateP3,
					CertificateVIP              = item.CertificateVIP,
					CreationDate                = item.CreationDate,
					DriveSmartCardNumber        = item.DriveSmartCardNumber,
					DriverLicenseExpirePeriodId = item.DriverLicenseExpirePeriodId != null ? (int?)item.DriverLicenseExpirePeriodId : null,
					DriverRequestId             = item.DriverRequestId,
					DrivingLicenseIssueDate     = item.DrivingLicenseIssueDate,
					DrivingLicenseNumber        = item.DrivingLicenseNumber,
					DrivingLicenseValidationPeriodId = item.DrivingLicenseValidationPeriodId != null ? (int?)item.DrivingLicenseValidationPeriodId : null,
					EducationDegreeId                = item.EducationDegreeId != null ? (int?)item.EducationDegreeId : null,
					EmailField                       = item.Email,
					ExpertDescription                = item.ExpertDescription,
					Family                           = item.Family,
					FatherName                       = item.FatherName,
					Gender                           = item.Gender != null ? (int?)item.Gender : null,
					HasDriveSmartCard                = item.HasDriveSmartCard,
					HasInsurance                     = item.HasInsurance,
					HealthCardExpiredDate            = item.HealthCardExpiredDate,
					HealthCardImageId                = item.HealthCardImageId,
					HealthCardIssueDate              = item.HealthCardIssueDate,
					IdentityNo                       = item.IdentityNo,
					InsuranceNumber                  = item.InsuranceNumber,
					InsuranceTypeId                  = item.InsuranceTypeId != null ? (int?)item.InsuranceTypeId : null,
					JobDoneImageId                   = item.JobDoneImageId,
					LastConfirmDate                  = item.LastConfirmDate,
					LastEditDate                     = item.LastEditDate,
					LastEditExpertId                 = item.LastEditExpertId,
					LastEditLicenseDate              = item.LastEditLicenseDate,
					LastEditLicenseExpertId          = item.LastEditLicenseExpertId,
					LicenseIssueDate                 = item.DrivingLicenseIssueDate,
					LicenseIssueExpertId             = item.LicenseIssueExpertId,
					LicenseNumber                    = item.LicenseNumber,
					LicenseSerialNumber              = item.LicenseSerialNumber,
					LicenseStartDate                 = item.LicenseStartDate,
					MisdiagnosisImageId              = item.MisdiagnosisImageId,
					MobileNumber                     = item.MobileNumber,
					MunicipalityId                   = item.MunicipalityId,
					Name                             = item.Name,
					NationalCode                     = item.NationalCode,
					PersonPicId                      = item.PersonPicId,
					PhoneNumber                      = item.PhoneNumber,
					PhysicalConditionId              = item.PhysicalConditionId != null ? (int?)item.PhysicalConditionId : null,
					PostalCode                       = item.PostalCode,
					ProvinceId                       = item.ProvinceId,
					RequestInsurance                 = item.RequestInsurance,
					RequestStatus                    = (int)item.RequestStatus,
					RequestType                      = (int)item.RequestType,
					SacrificeStatusId                = item.SacrificeStatusId != null ? (int?)item.SacrificeStatusId : null,
					ServiceCityName                  = item.ServiceCityName,
					SoldershipImageId                = item.SoldershipImageId,
					SoldiershipStatusId              = item.SoldiershipStatusId != null ? (int?)item.SoldiershipStatusId : null,
					TrackingCode                     = item.TrackingCode
				};

				// Car info is kept as a JSON string. A non-null but empty list is still
				// serialized, unlike FleetTypeList below, which stores null when it is empty.
				driverRequestObj.LstLMS_CarInfo = (item.lstLMS_CarInfo != null) ? JsonConvert.SerializeObject(item.lstLMS_CarInfo) : null;

				// The insert time is local server time, and RegYear, RegMonth and RegDay hold its
				// Shamsi calendar parts.
				driverRequestObj.InsertDate = DateTime.Now;
				driverRequestObj.RegYear = DateTime.Now.ToShamsiYear();
				driverRequestObj.RegMonth = DateTime.Now.ToShamsiMonth();
				driverRequestObj.RegDay = DateTime.Now.ToShamsiDay();
				driverRequestObj.TotalCount = item.TotalCount;
				driverRequestObj.RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername;

				driverRequestObj.FleetTypeList = (item.FleetTypeList != null && item.FleetTypeList.Count>0) ? JsonConvert.SerializeObject(item.FleetTypeList) : null;
				driverRequestObj.RequestByUser =  (selectedUser != null) ? selectedUser.UserName : null;

				// A missing or empty fleet type list is flagged, but the row is still saved.
				if (item.FleetTypeList == null || item.FleetTypeList.Count == 0)
				{
					err.Add("نوع کاربری پروانه نامعتبر است");
				}

				// A municipality other than the configured UTCMS_MunicipalityId is flagged. A null
				// MunicipalityId makes .Value throw, which ends in the general catch before
				// anything is saved.
				if (item.MunicipalityId.Value != SystemSettings.UTCMS_MunicipalityId)
				{
					err.Add("شهر مورد تقاضای پروانه اشتباه انتخاب شده است");
				}

				// Errors are serialized as a JSON string array, so two problems become a
				// two-element array. With no errors the column is null.
				driverRequestObj.ImportErrors = (err.Count > 0) ? JsonConvert.SerializeObject(err) : null;

				// The row is committed synchronously on the shared context before the return model
				// is built. A constraint failure here surfaces through the general catch.
				db.DriverRequestLicense.Add(driverRequestObj);
				db.SaveChanges();



				// Password is set to the national code. UserName and LocalUserId fall back to ""
				// and 0 when no local user was resolved. FleetOwnershipTypeId and
				// SecurityGroupTypeId are fixed at 1 and 0.
				UserRegistrationModel retModel = new UserRegistrationModel
				{
					Name                            = item.Name,
					Family                          = item.Family,
					FullName                        = item.Name + " " + item.Family,
					BirthDate                       = item.BirthDate,
					FatherName                      = item.FatherName,
					Address                         = item.Address,
					Phone                           = item.PhoneNumber.ToString(),
					IsPersonalUser                  = true,
					IsValidateNationalCodeNeeded    = false,
					IsValidateCellPhoneNeeded       = false,
					IsActive                        = true,
					NationalCode                    = item.NationalCode,
					MobileNumber                    = "0" + item.MobileNumber.ToString(),
					UserName                        = (selectedUser != null) ? selectedUser.UserName : "",
					LocalUserId                     = (selectedUser != null) ? selectedUser.UserId : 0,
					FleetOwnershipTypeId            = 1,
					TrackingCode                    = param.TrackingCode,
					Password                        = item.NationalCode,
					RequestedBy_OfficeUsername      = param.RequestedBy_OfficeUsername,
					SecurityGroupTypeId             = 0,
					CreateDate                      = DateTime.Now


				};

				return ServiceResult.GetSuccessful("Ok", retModel);
			}

			
			catch (EndpointNotFoundException eend)
			{
				// WCF raises EndpointNotFoundException when the service endpoint cannot be
				// reached, and this catch returns a fixed message for it. It must stay ahead of
				// the general Exception catch.
				return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
			}
			catch (Exception ex)
			{
				return ServiceResult.GetUnSuccessful(ex.Message);
			}
		}
		
		/// <summary>
		/// Downloads all images for a tracking code and saves each one as an attachment tied to
		/// driverId, with the attachment type taken from the image's ImageTypeId. The loop stops at
		/// the first failed save and returns unsuccessful. Attachments passed to Save in earlier
		/// iterations are not reversed here.
		/// </summary>
		public static async Task<ServiceResult> ImportDriverImagesAsync(int driverLicensingId, int driverId, string trackingCode)
		{
			try
			{


				ElrarelEntities db = DbInstance;

				var result                    = await LmsServices.GetDriverRequestImageListAsync(trackingCode); //پروانه
				int  foreignKeyId             = 0; //راننده
				int  fileAttachmentTypeId     = 0;
				
				string extension              = "";
				// Zero images counts as a failure, so the method does not return an empty success.
				if (result.ObjList == null || result.ObjList.Count == 0)
				{
					return ServiceResult.GetUnSuccessful("خطای دریافت تصاویر");
				}

				foreach (var img in result.ObjList)
				{
					extension = retImageExtentionType(img.ImageExtentionId);
					// Each ImageTypeId from 1 to 10 selects a fixed attachment type, and every
					// case uses driverId as the foreign key. foreignKeyId and fileAttachmentTypeId
					// are declared outside the loop, so an id outside 1 to 10 reuses the previous
					// image's values, or 0 and 0 on the first image.
					switch (img.ImageTypeId)
					{

						case 1:
							foreignKeyId = driverId;
							fileAttachmentTypeId = 133;
							break;
						case 2:
							foreignKeyId = driverId;
							fileAttachmentTypeId = 134;
							break;
						case 3:
							foreignKeyId = driverId;
							fileAttachmentTypeId = 160;
							break;
						case 4:
							foreignKeyId = driverId;
							fileAttachmentTypeId = 145;
							break;
						case 5:
							foreignKeyId = driverId;
							fileAttachmentTypeId = 137;
							break;
						case 6:
							foreignKeyId = driverId;
							fileAttachmentTypeId = 144;
							break;
						case 7:
							foreignKeyId = driverId;
							fileAttachmentTypeId = 161;
							break;
						case 8:
							foreignKeyId = driverId;
							fileAttachmentTypeId = 162;
							break;
						case 9:
							foreignKeyId = driverId;
							fileAttachmentTypeId = 132;
							break;
						case 10:
							foreignKeyId = driverId;
							fileAttachmentTypeId = 163;
							break;

					}

					FileAttachments param = new FileAttachments();
					param.FnId = foreignKeyId;
					param.FileAttachmentTypeId = fileAttachmentTypeId;
					param.CreateDateTime = DateTime.Now;
					param.FileContent = img.Image;
					param.Extension = extension;
					// Every attachment is recorded as requested by the fixed user name
					// "LMSSystem".
					param.RequestByUserName = "LMSSystem";

					var saveResult = FileAttachmentService.Save(param);

					if (!saveResult.IsSuccessful)
					{
						return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_Added);
					}
				}

				return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
			}
			catch (EndpointNotFoundException eend)
			{
				return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
			}
			catch (Exception ex)
			{
				return ServiceResult.GetUnSuccessful(ex.Message);
			}


		}


		/// <summary>
		/// Looks up the license by id and forwards its DriverLicenseId, DriverId and
		/// UTCMSTrackingCode. A missing license returns unsuccessful before any service call is
		/// made. ImportDriverImagesAsync has its own catch blocks, so these catches mainly cover
		/// the database lookup.
		/// </summary>
		public static async Task<ServiceResult> ImportLmsDriverImagesAsync(int driverLicensingId)
		{
			try
			{


				ElrarelEntities db = DbInstance;
				DriverLicensing selectedLic = db.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == driverLicensingId);

				if (selectedLic == null)
				{
					return ServiceResult.GetUnSuccessful("پروانه یافت نشد");
				}

				return await ImportDriverImagesAsync(selectedLic.DriverLicenseId, selectedLic.DriverId, selectedLic.UTCMSTrackingCode);

			}
			catch (EndpointNotFoundException eend)
			{
				return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
			}
			catch (Exception ex)
			{
				return ServiceResult.GetUnSuccessful(ex.Message);
			}
		}



		/// <summary>
		/// Lists a driver's assigned vehicles with plate, readable plate from Plate2HumanRead, and
		/// category title. Each vehicle uses the first Licensing row matching its VehicleId, and
		/// vehicles without one are skipped. A driver whose vehicles are all unlicensed gets an
		/// empty list, while a driver with no VehicleDrivers rows gets one placeholder entry with
		/// an empty PlateNo.
		/// </summary>
		private static List<VehicleInfoResultModel> retVehicleType(int driverId)
		{

			ElrarelEntities i = DbInstance;

			List<VehicleDrivers> vehicles = i.VehicleDrivers.Where(p => p.DriverId == driverId).ToList();

			List<VehicleInfoResultModel> retList = new List<VehicleInfoResultModel>();

			if (vehicles != null && vehicles.Count>0)	
			{ 
				foreach(VehicleDrivers item in vehicles)
				{

					Licensing lic = i.Licensing.FirstOrDefault(p => p.VehicleId == item.VehicleId);
					if (lic != null)
					{
						// A license whose CarCategoryId has no category row gets a fixed fallback
						// title instead of failing.
						CarCategories cat = i.CarCategories.FirstOrDefault(p => p.CarCategoryId == lic.CarCategoryId);

						retList.Add(new VehicleInfoResultModel
						{
							PlateNo = lic.PlateNo.ToString(),
							MisPlate = lic.PlateNo.Plate2HumanRead(),
							VType = (cat != null) ? cat.Title : "ناشناسخته - با پشتیبانی تماس بگیرید"
						});
					}
				}
				return retList;
			}
			else
			{
				retList.Add(new VehicleInfoResultModel
				{
					PlateNo = "",
					MisPlate = "هیچ خودرویی به این راننده انتساب داده نشده است",
					VType = "ناشناخته - در صورتیکه اطلاعات برگشتی اشتباه است با پشتیبانی تماس بگیرید"
				});

				return retList;
			}
		}

		/// <summary>
		/// Builds the same result shape from plate strings. A plate with no Licensing row still
		/// produces an entry built from the raw string, so each input plate yields exactly one
		/// entry. An empty input list yields the single placeholder entry.
		/// </summary>
		private static List<VehicleInfoResultModel> retVehicleType(List<string> platesNo)
		{

			ElrarelEntities i = DbInstance;


			List<VehicleInfoResultModel> retList = new List<VehicleInfoResultModel>();

			if (platesNo.Count > 0)
			{
				foreach (string s in platesNo)
				{
					// Convert.ToInt32 throws on a non-numeric or out-of-range plate string, and
					// nothing in this method catches it.
					int intPlate = Convert.ToInt32(s);
					Licensing lic = i.Licensing.FirstOrDefault(p => p.PlateNo == intPlate);
					if (lic != null)
					{
						CarCategories cat = i.CarCategories.FirstOrDefault(p => p.CarCategoryId == lic.CarCategoryId);

						retList.Add(new VehicleInfoResultModel
						{
							PlateNo = lic.PlateNo.ToString(),
							MisPlate = lic.PlateNo.Plate2HumanRead(),
							VType = (cat != null) ? cat.Title : "ناشناسخته"
						});
					}
					else
					{
						retList.Add(new VehicleInfoResultModel
						{
							PlateNo = s,
							MisPlate = s.Plate2HumanRead(),
							VType = "این خودرو در سامانه بار ثبت نشده است"
						});
					}
					
				}



				return retList;
			}
			else
			{
				retList.Add(new VehicleInfoResultModel
				{
					PlateNo = "",
					MisPlate = "هیچ خودرویی به این راننده انتساب داده نشده است",
					VType = "ناشناخته - در صورتیکه اطلاعات برگشتی اشتباه است با پشتیبانی تماس بگیرید"
				});

				return retList;
			}
		}



		/// <summary>
		/// Maps the service's image extension id to a file suffix that includes the dot. Ids other
		/// than 1 to 5 return an empty string.
		/// </summary>
		private static string retImageExtentionType(int i)
		{
			switch (i)
			{
				case 1:
					return ".jpg";

				case 2:
					return ".jpeg";
				case 3:
					return ".zip";
				case 4:
					return ".pdf";
				case 5:
					return ".png";
					
				default:
					return "";
			}
		}



		/// <summary>
		/// Looks up license status by plate. It returns unsuccessful only when the inquiry
		/// succeeded with LicenseStatus 0, and null in every other case, including a failed
		/// inquiry, so callers must check for null.
		/// </summary>
		public static async Task<ServiceResult> Cartable_ImportVehicleLicenseByPlateNoFromAsync(int param)
		{
			try
			{
				ElrarelEntities db = DbInstance;
				LicenseInquiryResult othInq = await OthServices.GetLicenseStatusByPlateNoAsync(param.ToString());

				if (othInq.IsSucceed && othInq.LicenseStatus == 0)
				{
					return ServiceResult.GetUnSuccessful("خودرویی با این پلاک یافت نشد. ابتدا نسبت به ثبت درخواست صدور پروانه فعالیت در سامانه UTCMS اقدام نمایید ");
				}
				
				return null;
			}

			catch (EndpointNotFoundException eend)
			{
				return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
			}

			
			catch (Exception ex)
			{
				return ServiceResult.GetUnSuccessful(ex.Message);
			}

		}

		


		public static async Task<ServiceResult> Cartable_ImportImages(string fileId, int vehicleId, int licensingId)
		{
			return null;
		}

		/// <summary>
		/// Collects request tracking codes for the date range. A null bound defaults to now before
		/// ToStartTimeOfDate and ToEndTimeOfDate are applied. The end is then capped at the current
		/// time.
		/// </summary>
		public static async Task<List<string>> VehiclesRequestLicenseTrackingCodeListAsync(DateTime? fromDate, DateTime? toDate)
		{
			List<string> resultList = new List<string>();

			if (fromDate == null)
				fromDate = DateTime.Now;

			if (toDate == null)
				toDate = DateTime.Now;

			fromDate = fromDate.ToStartTimeOfDate();
			toDate = toDate.ToEndTimeOfDate();

			if (toDate > DateTime.Now)
				toDate = DateTime.Now;

			// Each call asks for rows row to row + 300, and row then advances by 300, so requests
			// go 0–300, 300–600 and so on. Paging stops when a page comes back null or empty, so
			// one final empty call is always made. The byte argument is fixed at 2.
			int row                                 = 0;
			LMS_RequestLicenseResult vehicleReposne = new LMS_RequestLicenseResult();
			do
			{
				vehicleReposne = await client.GetRequestLicenseListAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, row, row + 300, fromDate.Value, toDate.Value, (byte)2, null, null);


				if (vehicleReposne.ObjList != null && vehicleReposne.ObjList.Count > 0)
				{
					foreach (var lic in vehicleReposne.ObjList)
					{
						resultList.Add(lic.rqsTrackingCode.ToString());
					}
				}



				row = row + 300;
			}

			while (vehicleReposne.ObjList != null && vehicleReposne.ObjList.Count > 0);

			return resultList;

		}

		/// <summary>
		/// Uses the same range handling and paging as VehiclesRequestLicenseTrackingCodeListAsync,
		/// run twice against GetLicenseListAsync with byte values 5 and 6. Both passes append to
		/// one list, so codes from the first pass come first, and a code returned by both passes
		/// appears twice.
		/// </summary>
		public static async Task<List<string>> VehiclesLicenseTrackingCodeListAsync(DateTime? fromDate, DateTime? toDate)
		{
			List<string> resultList = new List<string>();

			if(fromDate == null)
				fromDate = DateTime.Now;

			if(toDate == null)
				toDate = DateTime.Now;

			fromDate = fromDate.ToStartTimeOfDate();
			toDate   = toDate.ToEndTimeOfDate();

			if(toDate > DateTime.Now)
				toDate = DateTime.Now;

			int row = 0;
			LMS_LicenseResult vehicleReposne = new LMS_LicenseResult();
			do
			{
				vehicleReposne = await client.GetLicenseListAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, row, row + 300, fromDate.Value, toDate.Value, (byte)5, null);

				if(vehicleReposne.ObjList != null && vehicleReposne.ObjList.Count > 0)
				{
					foreach(var lic in vehicleReposne.ObjList)
					{
						resultList.Add(lic.TrackingCode.ToString());
					}
				}

				row = row + 300;
			}

			while(vehicleReposne.ObjList != null && vehicleReposne.ObjList.Count > 0);

			// row must restart at 0; otherwise the second pass would begin at the offset where the
			// first pass ended.
			row = 0;

			do
			{
				vehicleReposne = await client.GetLicenseListAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, row, row + 300, fromDate.Value, toDate.Value, (byte)6, null);

				if(vehicleReposne.ObjList != null && vehicleReposne.ObjList.Count > 0)
				{
					foreach(var lic in vehicleReposne.ObjList)
					{
						resultList.Add(lic.TrackingCode.ToString());
					}
				}

				row = row + 300;
			}

			while(vehicleReposne.ObjList != null && vehicleReposne.ObjList.Count > 0);

			return resultList;
		}
	}
}
