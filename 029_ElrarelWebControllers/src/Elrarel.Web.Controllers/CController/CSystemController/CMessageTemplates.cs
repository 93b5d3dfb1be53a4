/*
 * Reads and maintains message templates shown in the admin panel: list by subsystem, fetch one,
 * delete one, and insert or update one. InsertUpdate chooses between inserting and updating by
 * TemplateId. On both paths it forces fixed values for the panel flag and the setting, type and
 * deletion fields. Each method opens its own context through DbInstance.
 */
using System.Linq;
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CMessageTemplates
    {
        private static ElrarelEntities DbInstance
        {
            get { return new ElrarelEntities(); }
        }


        /// <summary>
        /// A subSystemId of 0 lists visible templates of every subsystem; any other value restricts
        /// the list to that subsystem. Either way, only templates with ShowInAdminPanel set are
        /// returned.
        /// </summary>
        public static object GetTitleList(int subSystemId)
        {
            var db = DbInstance;

            if (subSystemId == 0)
            {
                return db.MessageTemplates.Where(p => p.ShowInAdminPanel == true).AsQueryable();
            }

            return db.MessageTemplates.Where(p => p.SubSystemId == subSystemId && p.ShowInAdminPanel == true)
                .AsQueryable();
        }

        public static object GetMessage(int templateId)
        {
            var db = DbInstance;

            var message = db.MessageTemplates.FirstOrDefault(p => p.TemplateId == templateId);

            return message;
        }


        public static ServiceResult DeleteByTemplateId(int templateId)
        {
            var db = DbInstance;

            var record = db.MessageTemplates.FirstOrDefault(p => p.TemplateId == templateId);

            // A missing template yields null rather than an unsuccessful result, so callers have
            // to handle null. No delete log is written on this path.
            if (record == null) return null;

            db.MessageTemplates.Remove(record);

            var result = db.SaveChanges();

            if (result > 0) return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
        }


        public static ServiceResult InsertUpdate(MessageTemplates item)
        {
            var db = DbInstance;

            // A non-zero TemplateId updates the stored template in place; zero inserts item as a
            // new row.
            if (item.TemplateId != 0)
            {
                var message = db.MessageTemplates.FirstOrDefault(p => p.TemplateId == item.TemplateId);


                message.TemplateId = item.TemplateId;
                message.Title = item.Title;
                message.FullMessage = item.FullMessage;
                message.SubSystemId = item.SubSystemId;
                message.SettingId = 0;
                message.ShowInAdminPanel = true;
                message.SystemMessageTypeId = 0;
                message.IsDeleted = false;
            }

            else
            {
                item.SettingId = 0;
                item.ShowInAdminPanel = true;
                item.SystemMessageTypeId = 0;
                item.IsDeleted = false;

                db.MessageTemplates.Add(item);
            }

            // When an update changes no column, SaveChanges reports zero rows and the unsuccessful
            // result is returned.
            var result = db.SaveChanges();

            if (result > 0)
            {                
                // The log is written for item, which on the update path is the caller's object
                // rather than the tracked entity.
                item.InsertLog();

                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            }

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
        }
    }
}
