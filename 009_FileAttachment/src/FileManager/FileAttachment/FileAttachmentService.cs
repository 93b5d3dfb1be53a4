/*
 * Stores and reads file attachments keyed by an FnId and an attachment type id. Save first removes
 * any existing row for that key through Delete and then inserts the new one, so saving again for
 * the same key replaces the earlier file. Every method opens its own database context through
 * DbInstance, so no tracked state is shared between calls. The read methods return the first match
 * for the key, either as raw bytes or wrapped in a ServiceResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System.Threading.Tasks;
using System.Data.Entity;


namespace Elrarel.FileManager.Services
{
    public class FileAttachmentService
    {

        /// <summary>
        /// Each access builds a new context, so Delete commits its removal before Save starts its
        /// insert in a separate context.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }
        public static ServiceResult Save(FileAttachments attachInput)
        {

            // If the delete fails, the new attachment is not added and the failure result is
            // returned.
            var res = Delete(attachInput.FnId, attachInput.FileAttachmentTypeId);

            if (!res.IsSuccessful)
                return res;
            var db = DbInstance;

            attachInput.CreateDateTime = DateTime.Now;
            db.FileAttachments.Add(attachInput);
            var result = db.SaveChanges();
            // SaveChanges returns the number of rows written, and zero is reported as a 500
            // failure.
            if (result == 0)
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, 500);
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, 202);
        }

        private static ServiceResult Delete(int FnId, int typeId)
        {
            var db = DbInstance;
            FileAttachments attachInput = db.FileAttachments.FirstOrDefault(p => p.FileAttachmentTypeId == typeId && p.FnId == FnId);
            // A missing row counts as success, so the first upload for a key still proceeds.
            if (attachInput == null)
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);

            db.FileAttachments.Remove(attachInput);
            var result = db.SaveChanges();
            if (result == 0)
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);

        }

        public static byte[] GetByDetailsId(int FnId, int typeId)
        {
            var db = DbInstance;

            var result = db.FileAttachments.FirstOrDefault(c => c.FnId == FnId && c.FileAttachmentTypeId == typeId);


            // Returns null when nothing matches, so callers must check before using the bytes.
            if (result != null)
            {
                return result.FileContent;
            }

            return null;

        }



        public static async Task<ServiceResult> FileDetailsByIdAsync(int FnId, int typeId)
        {
            var db = DbInstance;

            var result = db.FileAttachments.FirstOrDefault(c => c.FnId == FnId && c.FileAttachmentTypeId == typeId);


            if (result != null)
            {
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);
            }
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);

        }

        public static byte[] FileContextById(int FnId, int typeId)
        {
            var db = DbInstance;

            var result = db.FileAttachments.FirstOrDefault(c => c.FnId == FnId && c.FileAttachmentTypeId == typeId);


            if (result != null)
            {
                return result.FileContent;
            }

            return null;
        }

    }


}
