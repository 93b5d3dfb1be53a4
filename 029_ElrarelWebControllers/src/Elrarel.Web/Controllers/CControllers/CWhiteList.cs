/*
 * Builds a deferred query over the whitelist view, filtering by plate number when one is given and
 * always by the voucher's calendar day.
 */
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using System;
using System.Data.Entity;
using System.Linq;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CWhiteList
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// لیست سفید
        /// </summary>
        /// <param name="plateNo"></param>
        /// <param name="voucherDate"></param>
        /// <returns></returns>
        public static IQueryable GetList(string plateNo, DateTime? voucherDate)
        {
            var db = DbInstance;

            var dbList = db.vwElrarelWhiteList.AsQueryable();

            if (!plateNo.IsNullOrEmptyOrWhiteSpace())
            {
                // The plate text is converted to an integer because the view stores Plate as a
                // number.
                var intPlatNo = plateNo.ToInt32();
                dbList = dbList.Where(p => p.Plate == intPlatNo);
            }
            // With no date, the day before today is used; a call at 09:00 on the 10th selects
            // vouchers from the 9th.
            if (voucherDate == null) voucherDate = DateTime.Now.AddDays(-1);
            var selectedDateTime = voucherDate.Value.Date;
            // TruncateTime drops the time part in SQL, so any voucher time on the selected day
            // matches its midnight value.
            dbList = dbList.Where(p => (DbFunctions.TruncateTime(p.VoucherDate) == selectedDateTime));

            return dbList;
        }



    }



}
