/*
 * Creates and soft-deletes vehicle-to-company requests in the CompanyVehicles table. Each change
 * is saved first. Only when the save writes rows does the code queue a background tracking record
 * and write a log entry. SaveRequest refuses to add a second live request for the same vehicle and
 * company. A request removed by DeleteRequest no longer counts as live, so SaveRequest can add a
 * new one for that pair. Results go back as ServiceResult values carrying message text.
 */
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.DAL;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CVehicleRequestLicenseOwner
    {
        /// <summary>
        /// A new context is built on every access; reading it twice in one method would give two
        /// contexts, and changes made through one would not be saved by the other.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static ServiceResult SaveRequest(int licenseOwnerID, int vehicleID)
        {
            var db = DbInstance;

            // A request is live when it has a create or accept date and has no rejected date and
            // no deletion date from either party; any such row blocks a new one.
            var cat = db.CompanyVehicles.Where(p => p.VehicleId == vehicleID && p.CompanyId == licenseOwnerID && (p.CreateDate != null || p.AcceptedDate != null) && (p.RejectedDate == null && p.DeletedByHolderDate == null && p.DeletedByNavyDate == null)).FirstOrDefault();
            if (cat == null)
            {
                CompanyVehicles item = new CompanyVehicles()
                {
                    VehicleId = vehicleID,
                    CompanyId = licenseOwnerID,
                    CreateDate = DateTime.Now,
                };
                db.CompanyVehicles.Add(item);
                // SaveChanges returns the number of rows written, so a positive count means the
                // insert reached the database.
                int todoUncommprd = db.SaveChanges();
                if (todoUncommprd > 0)
                {
                    // The tracking save runs in the background and is not awaited, so the result
                    // is returned before it finishes and its failure does not change that result.
                    Task.Run(async () =>
                   {
                       await CVehicleTracking.SaveTracking(new VehiclesTracking()
                       {
                           State = 21,
                           VehicleId = vehicleID,
                           ToCompanyId = licenseOwnerID
                       });
                   });
                    
                    item.InsertLog();
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                }
            }
            else
            {
                return ServiceResult.GetUnSuccessful("درخواست مشابه وجود دارد");
            }
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_SUCCESS);
        }
        public static ServiceResult DeleteRequest(int licenseOwnerVehicleId)
        {
            var db = DbInstance;

            var seletedRequest = db.CompanyVehicles.Where(p => p.CompanyVehicleId == licenseOwnerVehicleId).FirstOrDefault();
            if (seletedRequest == null)
                return ServiceResult.GetUnSuccessful("درخواست یافت نشد ");

            // Soft delete: the row stays, and only its DeletedByNavyDate is stamped, which makes
            // SaveRequest's duplicate check skip it.
            seletedRequest.DeletedByNavyDate = DateTime.Now;

            int todoUncommprd = db.SaveChanges();
            if (todoUncommprd > 0)
            {
                // Tracking uses the loaded request's vehicle and company ids and is queued without
                // awaiting, as in SaveRequest.
                Task.Run(async () =>
               {
                   await CVehicleTracking.SaveTracking(new VehiclesTracking()
                   {
                       State = 24,
                       VehicleId = seletedRequest.VehicleId,
                       ToCompanyId = seletedRequest.CompanyId
                   });
               });
                seletedRequest.DeleteLog();

                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_SUCCESS);
        }

       

        public static IQueryable GetListByLicenseOwnerId()
        {
            var db = DbInstance;
            var licenseOwnerId = 0;
            // The company is matched to the signed-in user by user name, and only for security
            // groups 1 and 2.
            if (CurrentUser.CurrentUserInfo.SecurityGroupId == 2 || CurrentUser.CurrentUserInfo.SecurityGroupId == 1)
            {
                var companyItem = db.Companies.Where(p => p.UserName == CurrentUser.CurrentUserInfo.UserName).FirstOrDefault();
                licenseOwnerId = companyItem.CompanyId;
            }
           

            return null;

           
           
         
        }

       
       

    }

}
