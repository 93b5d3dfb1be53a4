/*
 * Lists, fetches and saves version settings keyed by customer name. SaveVersionSettings finds the
 * row with the same trimmed name, or starts a new one, and saves it. After a successful save it
 * stores two background images against that row's id.
 */
using Elrarel.Share;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;
using System;
using System.Data.Entity;
using System.Linq;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CVersionSettings
    {
        public static IQueryable GetAllCity(string name)
        {
            var db = new ElrarelEntities();
            // A null or empty name returns every row; otherwise Contains keeps names holding the
            // text, and the query runs when the caller enumerates it.
            var result = db.VersionSettings.AsQueryable();
            if (!string.IsNullOrEmpty(name))
            {
                result = result.Where(x => x.CustomerName.Contains(name));
            }

            return result;
        }

        public static object GetById(int id)
        {
            var db = new ElrarelEntities();
            // Returns null when no row has this id.
            var result = db.VersionSettings.Where(x => x.VersionSettingId == id).FirstOrDefault();
            return result;
        }


        public static ServiceResult SaveVersionSettings(VersionSettingsModel model)
        {
            var db = new ElrarelEntities();
            VersionSettings entity = null;
            // The name is trimmed outside the try, so a null CustomerName throws to the caller
            // instead of giving an unsuccessful result.
            entity = db.VersionSettings.Where(x => x.CustomerName == model.CustomerName.Trim()).FirstOrDefault();
            if (entity == null) entity = new VersionSettings();

            entity.CustomerName = model.CustomerName.Trim();
            try
            {
                // Only CustomerName is copied from the model; an id of 0 means a new row to
                // insert.
                if (entity.VersionSettingId == 0)
                {
                    db.Entry(entity).State = EntityState.Added;
                }
                else
                {

                    db.Entry(entity).State = EntityState.Modified;
                }

                // Any nonzero change count counts as success, and the id is read only after the
                // save, so an inserted row's store-generated key is the one used.
                if (Convert.ToBoolean(db.SaveChanges()))
                {
                    var resultActivityLicensing = ImageUtilities.SaveImages(model.ActivityLicensingBackgroundImage, entity.VersionSettingId, 148);
                    var resultDriverLicensing = ImageUtilities.SaveImages(model.DriverLicensingBackgroundImage, entity.VersionSettingId, 149);
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد",entity.VersionSettingId);
                }
                return ServiceResult.GetUnSuccessful("ذخیره سازی با موفقیت انجام نشد", null);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("ذخیره سازی با موفقیت انجام نشد", null);
            }
        }
    }
}
