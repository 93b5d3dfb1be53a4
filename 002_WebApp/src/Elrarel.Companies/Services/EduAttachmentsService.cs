/*
 * Saves, deletes and lists a company's education file attachments through link rows. Saving first
 * deletes the file with the given id, then stores a link row with the company id and reads back
 * its CompanyManagerId. It then stores the file with FnId set to that key. Listing follows the
 * same link back, from company to link keys to files of the CompanyEdu type.
 */
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Source;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elrarel.Companies.Services
{
    public class EduAttachmentsService
    {
        /// <summary>
        /// A new context is built on every read, so each method keeps one in a local and uses it
        /// for all its steps.
        /// </summary>
        static ElrarelEntities DbInstance => new ElrarelEntities();

        public static ServiceResult SaveEducationFiles(FileAttachments attachInput, int fileAttachId)
        {
            // A missing file counts as success, so an id that matches nothing does not block the
            // save.
            var deleteResult = DeleteEduFile(fileAttachId);
            if (!deleteResult.IsSuccessful)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, "UnDeletePre");
            }

            var dbInstance = DbInstance;
            var relation = new CompanyEduFileAttachments()
            {
                CompanyId = attachInput.FnId
            };
            relation = dbInstance.CompanyEduFileAttachments.Add(relation);
            // Zero rows written means the link row was not stored, so the file is never added.
            int res = dbInstance.SaveChanges();
            if (res == 0)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, "FirsrtStep");
            }
            attachInput.CreateDateTime = DateTime.Now;
            // FnId holds the company id on input, but the stored file keeps the link row's key
            // instead.
            attachInput.FnId = relation.CompanyManagerId;
            dbInstance.FileAttachments.Add(attachInput);
            int ret = dbInstance.SaveChanges();
            if (ret == 0) return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, "SecondStep");

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, attachInput.FileAttachmentId);
        }

        public static ServiceResult DeleteEduFile(int fileId)
        {
            var dbInstance = DbInstance;
            var attach = dbInstance.FileAttachments.FirstOrDefault(p => p.FileAttachmentId == fileId);
            if (attach == null) return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, "ImageNotExist");
            dbInstance.FileAttachments.Remove(attach);
            int rs = dbInstance.SaveChanges();
            if (rs == 0) return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, "Fail");

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
        }


        public static object GetEduFiles(long licenseOwnerID)
        {
            var dbInstance = DbInstance;
            // The link keys are loaded into a list first and then matched with Contains in the
            // file query.
            var foreingKeis = dbInstance.CompanyEduFileAttachments.Where(x => x.CompanyId == licenseOwnerID).Select(x => x.CompanyManagerId).ToList();
            return dbInstance.FileAttachments.Where(c => foreingKeis.Contains(c.FnId)).Where(c => c.FileAttachmentTypeId == (int)AttachmentTypeEnum.CompanyEdu).Select(c => new { Content = c.FileContent, Id = c.FileAttachmentId }).ToList();
        }
    }
}
