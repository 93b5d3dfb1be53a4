/*
 * Adds a DriverId to VoucherModel.
 */
using Elrarel.Vouchers.Models;

namespace Elrarel.Web.Controllers.Model
{
    public class VoucherWebModel: VoucherModel
    {
        public int DriverId { get; set; }
    }
}
