using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using PA.Framework;
using Elrarel.Web.Share.Security;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;

namespace Elrarel.Web.Controllers.CControllers
{
	public class CTransferLicensePlate
	{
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
			if (state > 0)
			{
				requests = requests.Where(x => x.RequestState == state).AsQueryable();
			}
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
			plateRequests.ForEach(request =>
			{
				var fromVehicle = db.vwLicensing.Where(x => x.VehicleId == request.FromTransferPlateVehiceId).FirstOrDefault();
				var toVehicle = db.vwLicensing.Where(x => x.VehicleId == request.ToTransferPlateVehiceId).FirstOrDefault();
				string Requeststate = "";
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
			if (!string.IsNullOrEmpty(plateNo))
			{
				returnValue = returnValue.Where(x => plateNo.Contains(x.FromPlateNo) || plateNo.Contains(x.ToPlateNo)).ToList();
			}
			return returnValue;
		}
		public ServiceResult DeleteRequest(int requestId)
		{
			var request = db.TransferPlateRequests.Where(x => x.TransferPlateRequestId == requestId).FirstOrDefault();
			if (request == null)
			{
				return ServiceResult.GetUnSuccessful("درخواست یافت نشد");
			}
			request.IsDeleted = true;
			request.RequestState = 13;
			db.Entry(request).State = System.Data.Entity.EntityState.Modified;
			int status = db.SaveChanges();
			if (status > 0)
			{
				return ServiceResult.GetSuccessful("حذف با موفقیت انجام شد");
			}
			return ServiceResult.GetUnSuccessful("متاسفانه حذف انجام نشد");
		}
	}
}
