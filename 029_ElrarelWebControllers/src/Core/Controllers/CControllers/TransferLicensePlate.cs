/*
 * Lists, soft-deletes and records requests to move a licence plate from one vehicle to another. A
 * single context, created per instance, is shared by every method. GetAll gives security groups 1
 * and 2 every request and other users only their own undeleted ones. It enriches each request with
 * vehicle details from vwLicensing. DeleteRequest marks a request deleted with state 13, which
 * GetAll shows through its matching case. SaveAsync checks both vehicles and reuses a pending
 * request for the same pair. Once the save succeeds, it stores the attached document images under
 * that request's id.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using PA.Framework;
using Elrarel.Web.Share.Security;
using Elrarel.Web.Share.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using System.Linq;
using System.Web;
using System.Web.Http;

namespace Elrarel.Web.Controllers.CControllers
{
	public class CTransferLicensePlate
	{
		/// <summary>
		/// One context for the object's lifetime, so entities loaded in one call stay tracked for
		/// later calls on the same instance.
		/// </summary>
		private ElrarelEntities db;

		public CTransferLicensePlate()
		{
			db = new ElrarelEntities();
		}

		[PaQueryable]
		public object GetAll(string plateNo, int state)
		{
			List<TransferPlateRequests> plateRequests = new List<TransferPlateRequests>();
			IQueryable<TransferPlateRequests> requests = db.TransferPlateRequests.OrderByDescending(x => x.RequestDate).AsQueryable();
			// A state of 0 or less applies no state filter.
			if (state > 0)
			{
				requests = requests.Where(x => x.RequestState == state).AsQueryable();
			}
			// Groups 1 and 2 get every request, deleted ones included. Any other user gets only
			// requests they made that are not flagged deleted (false or null).
			if (CurrentUser.CurrentUserInfo.SecurityGroupId == 2 ||
				CurrentUser.CurrentUserInfo.SecurityGroupId == 1)
			{
				plateRequests = requests.ToList();
			}
			else
			{
				plateRequests = requests.Where(x => x.RequestByUserName == CurrentUser.CurrentUserInfo.UserName &&
								  (x.IsDeleted == false || x.IsDeleted == null)).OrderByDescending(x => x.RequestDate).ToList();
			}
			var returnValue = new List<TransferPlateRequestListModel>();
			// Each request runs two more queries to look up its source and target vehicles in
			// vwLicensing.
			plateRequests.ForEach(request =>
			{
				var fromVehicle = db.vwLicensing.Where(x => x.VehicleId == request.FromTransferPlateVehiceId).FirstOrDefault();
				var toVehicle = db.vwLicensing.Where(x => x.VehicleId == request.ToTransferPlateVehiceId).FirstOrDefault();
				string Requeststate = "";
				// Codes 1, 2, 3 and 13 have their own labels. Any other value gets the fallback
				// label.
				switch (request.RequestState.Value)
				{
					case 1:
						Requeststate = "در حال بررسی";
						break;
					case 2:
						Requeststate = "تایید شد";
						break;
					case 3:
						Requeststate = "رد شد";
						break;
					case 13:
						Requeststate = "حذف شد";
						break;
					default:
						Requeststate = "عدم تایید مدارک ارسال شده";
						break;
				}
				returnValue.Add(new TransferPlateRequestListModel()
				{
					FromTransferPlateVehicleId = fromVehicle.VehicleId.Value,
					ToTransferPlateVehicleId = toVehicle.VehicleId.Value,
					FromPlateNo = fromVehicle.PlateNo.ToString(),
					ToPlateNo = toVehicle.PlateNo.ToString(),
					TransferPlateRequestId = request.TransferPlateRequestId,
					FromVin = fromVehicle.Vin,
					FromPlate = fromVehicle.MISPlate != null ? fromVehicle.MISPlate : fromVehicle.PlateNo.Plate2HumanRead(),
					ToVin = toVehicle.Vin,
					ToPlate = toVehicle.MISPlate != null ? toVehicle.MISPlate : toVehicle.PlateNo.Plate2HumanRead(),
					State = Requeststate,
					StateValue = request.RequestState.Value,
					RequestDate = request.RequestDate.Value
				});
			});
			// The plate filter runs in memory after the list is built. It keeps a row when its
			// from or to plate text appears inside plateNo, e.g. plateNo "12345" keeps a row whose
			// FromPlateNo is "234".
			if (!string.IsNullOrEmpty(plateNo))
			{
				returnValue = returnValue.Where(x => plateNo.Contains(x.FromPlateNo) || plateNo.Contains(x.ToPlateNo)).ToList();
			}
			return returnValue;
		}
		public ServiceResult DeleteRequest(int requestId)
		{
			var request = db.TransferPlateRequests.Where(x => x.TransferPlateRequestId == requestId).FirstOrDefault();
			// A request owned by another user, when the caller is outside groups 1 and 2, gets the
			// same result as a missing request.
			if (request == null || (CurrentUser.CurrentUserInfo.SecurityGroupId != 2 && CurrentUser.CurrentUserInfo.SecurityGroupId != 1 &&
				request.RequestByUserName != CurrentUser.CurrentUserInfo.UserName))
			{
				return ServiceResult.GetUnSuccessful("درخواست یافت نشد");
			}
			request.IsDeleted = true;
			// State 13 is the value GetAll labels through its case 13 branch.
			request.RequestState = 13;
			db.Entry(request).State = System.Data.Entity.EntityState.Modified;
			int status = db.SaveChanges();
			if (status > 0)
			{
				return ServiceResult.GetSuccessful("حذف با موفقیت انجام شد");
			}
			return ServiceResult.GetUnSuccessful("متاسفانه حذف انجام نشد");
		}

		/// <summary>
		/// درخواست انتقال پلاک از خودروی اول به خودروی دوم را با مدارک آن ثبت می کند
		/// </summary>
		public async Task<ServiceResult> SaveAsync(TransferPlateModel dataModel)
		{
			if (dataModel == null)
			{
				return ServiceResult.GetUnSuccessful("خطا در داده های ارسالی");
			}
			// Both plates must be numeric, because vehicles are matched on the integer PlateNo.
			if (!dataModel.FirstVehiclePlateNo.IsNumeric() || !dataModel.SecondVehiclePlateNo.IsNumeric())
			{
				return ServiceResult.GetUnSuccessful("شماره پلاک نامعتبر است");
			}
			int fromPlateNo = dataModel.FirstVehiclePlateNo.ToInt32();
			int toPlateNo = dataModel.SecondVehiclePlateNo.ToInt32();
			try
			{
				// A vehicle matches only when both plate and VIN agree and it is not flagged
				// deleted.
				var fromVehicle = await db.Vehicles.FirstOrDefaultAsync(x => x.PlateNo == fromPlateNo && x.VIN == dataModel.FirstVehicleVIN && x.IsDeleted != true);
				if (fromVehicle == null)
				{
					return ServiceResult.GetUnSuccessful("خودروی اول یافت نشد");
				}
				var toVehicle = await db.Vehicles.FirstOrDefaultAsync(x => x.PlateNo == toPlateNo && x.VIN == dataModel.SecondVehicleVIN && x.IsDeleted != true);
				if (toVehicle == null)
				{
					return ServiceResult.GetUnSuccessful("خودروی دوم یافت نشد");
				}
				// A pending (state 1), undeleted request for the same vehicle pair is reused
				// instead of adding a duplicate.
				var request = await db.TransferPlateRequests.FirstOrDefaultAsync(x => x.FromTransferPlateVehiceId == fromVehicle.VehicleId &&
					x.ToTransferPlateVehiceId == toVehicle.VehicleId && x.RequestState == 1 && x.IsDeleted != true);
				if (request == null)
				{
					var now = DateTime.Now;
					request = new TransferPlateRequests
					{
						TransferPlateRequestGUID = Guid.NewGuid(),
						FromTransferPlateVehiceId = fromVehicle.VehicleId,
						ToTransferPlateVehiceId = toVehicle.VehicleId,
						RequestDate = now,
						RequestState = 1,
						RegYear = now.ToShamsiYear(),
						RegMonth = now.ToShamsiMonth(),
						RegDay = now.ToShamsiDay(),
						RequestByUserName = CurrentUser.CurrentUserInfo.UserName,
						IsDeleted = false
					};
					db.TransferPlateRequests.Add(request);
				}
				// Touching LastChangeDate gives a reused request a changed column, so
				// SaveChangesAsync can report a written row.
				request.LastChangeDate = DateTime.Now;
				// Images are stored only after a successful save, so a newly added request already
				// carries its database id.
				if (await db.SaveChangesAsync() > 0)
				{
					// انواع پیوست 121 تا 127 : مدارک درخواست انتقال پلاک
					ImageUtilities.SaveImages(dataModel.SecondVehicleOwnershipCertificateImage, request.TransferPlateRequestId, 121);
					ImageUtilities.SaveImages(dataModel.TransferPlateTechnicalLicensingImage, request.TransferPlateRequestId, 122);
					ImageUtilities.SaveImages(dataModel.TransferPlateTehranemanTaxImage, request.TransferPlateRequestId, 123);
					ImageUtilities.SaveImages(dataModel.TransferPlateDriverLicensingImage, request.TransferPlateRequestId, 124);
					ImageUtilities.SaveImages(dataModel.TransferPlateNationalCardImage, request.TransferPlateRequestId, 125);
					ImageUtilities.SaveImages(dataModel.TransferPlatePoliceClearanceCertificateImage, request.TransferPlateRequestId, 126);
					ImageUtilities.SaveImages(dataModel.TransferPlateNonAddictionImage, request.TransferPlateRequestId, 127);
					return ServiceResult.GetSuccessful("درخواست شما با موفقیت ثبت شد", request.TransferPlateRequestId);
				}
				return ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد");
			}
			catch (Exception ex)
			{
				// Any exception is logged and turned into a generic failure result instead of
				// being rethrown.
				ex.ElmahLog();
				return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی اطلاعات لطفا مجددا اقدام کنید");
			}
		}
	}
}
