/*
 * Answers vehicle and driver inquiries against the entity context and wraps each outcome in a
 * ServiceResult, either a failure message or the found data. The vehicle inquiry checks the plate
 * number first, then pairs the vehicle with its latest voucher.
 */
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;

namespace Elrarel.Web.Controllers.CControllers
{
    public class PoliceInquiryService
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();
 public static async Task<ServiceResult> VehicleInquiryAsync(int plateNo)
        {
            // Invalid plates are rejected before any database access.
            if (!plateNo.PlateValidation())
            {
                return ServiceResult.GetUnSuccessful("پلاک نامعتبر است");
            }

            var db = DbInstance;
            // A null IsDeleted passes this filter, so only vehicles flagged true are excluded.
            var vehicle = db.Vehicles.FirstOrDefault(p => p.PlateNo == plateNo && p.IsDeleted != true);
            if (vehicle == null)
            {
                return ServiceResult.GetUnSuccessful("مشخصات این خودرو در سامانه ثبت نشده است");
            }

            // Descending VoucherDate makes the first match the newest voucher; it stays null when
            // the vehicle has none.
            var voucher = db.VoucherInformations.OrderByDescending(p=>p.VoucherDate).FirstOrDefault(p => p.VehicleId == vehicle.VehicleId);



            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new { vehicle,voucher });
        }

        public static async Task<ServiceResult> DriverInquiryAsync(string nationalCode)
        {
            var db = DbInstance;
            // The national code is matched exactly as passed, with no validation step.
            var driver = db.Drivers.FirstOrDefault(p => p.NationalCode == nationalCode);
            if (driver == null)
            {
                return ServiceResult.GetUnSuccessful("مشخصات این راننده در سامانه ثبت نشده است");
            }

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, driver);
        }
    }
}
