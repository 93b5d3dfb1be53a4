/*
 * Reads people, vehicles and picture files from the picture database for the controller. Lookups
 * first find a person by national code or a vehicle by plate number. They then follow link rows to
 * fetch thumbnail bytes and file ids. A file id can then be passed to LargPic for the full image.
 * Every method except Test builds a fresh context, so no state is shared between calls.
 */
using Elrarel.SMS.Providers.Services;
using Elrarel.Share;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Elrarel.Customize.Talmetor.Services
{
    public static class OldPicsService
    {
        /// <summary>
        /// Each read of this property builds a new context, so each method reads it once and runs
        /// all its queries on that one instance.
        /// </summary>
        private static DbTalmetorCustomizeEntities DbInstance
        {
            get => new DbTalmetorCustomizeEntities();
        }
        public static object SmallPicsByNationalCode(string nationalCode)
        {
            var Db = DbInstance;
            // If several people share a code, only the first match's pictures are returned.
            var person = Db.Shakhs.FirstOrDefault(p => p.Code == nationalCode);
            if (person == null) return null;

            // The projection runs in SQL, so only thumbnail bytes and ids are fetched, and the
            // list is empty when the person has no links.
            var res = Db.BayganiElektoronik.Where(p => p.PID == person.ID).Select(p => new { Pic = p.File_Bar.Tasvirak, Id = p.File_Bar.Id }).ToList();
            return res;
        }

        public static object SmallPicsByPlates(int plateNo)
        {
            var Db = DbInstance;
            var vehicle = Db.Khodru_Bar.FirstOrDefault(p => p.PlateNo == plateNo);
            if (vehicle == null) return null;

            // Id comes from the link's IdFile here, so it can be null where a link has no file.
            var res = Db.BayganiElektoronik.Where(p => p.MID == vehicle.ID).Select(p => new { Pic = p.File_Bar.Tasvirak, Id = p.IdFile }).ToList();
            return res;
        }

        public static ServiceResult NationalCodeDetails(string nationalCode)
        {
            var Db = DbInstance;
            var sh = Db.Shakhs.FirstOrDefault(p => p.Code == nationalCode);
            if (sh == null) return ServiceResult.GetUnSuccessful("کد ملی یافت نشد");

            // These short property names become the JSON keys clients read, so renaming them
            // changes the response.
            var res = new
            {
                id = sh.ID,
                scode = sh.Code,
                sfirstname = sh.FirstName,
                slastname = sh.LastName,
                sf = sh.Father,
                sb = sh.BirthSHDate,
            };
            return ServiceResult.GetSuccessful("ok", res);
        }

        public static ServiceResult PlateDatails(int plateNo)
        {
            var Db = DbInstance;
            var veh = Db.Khodru_Bar.FirstOrDefault(p => p.PlateNo == plateNo);
            if (veh == null) return ServiceResult.GetUnSuccessful("پلاک یافت نشد");

            var res = new
            {
                id = veh.ID,
                t = veh.Type,
                s = veh.System,
                p = veh.Plaque,
                m = veh.MotorNo,
                c = veh.ChassisNo,
                cl = veh.Color,
                v = veh.VIN,
                pn = veh.PlateNo,
            };

            return ServiceResult.GetSuccessful("ok", res);
        }

        public static object LargPic(int fileId)
        {
            var Db = DbInstance;
            var query = Db.File_Bar.Where(p => p.Id == fileId).Select(p => new { Pic = p.FileTasvir, Id = p.Id }).AsQueryable();
            // Null when no file has this Id.
            return query.FirstOrDefault();
        }
        public static object Test()
        {
            // Returns a constant without touching the database.
            return "OK";
        }
    }
}
