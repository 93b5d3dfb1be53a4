/*
 * Stores file attachments keyed by an FnId and an attachment type id. Save first removes a
 * matching existing attachment through deleteFile, then inserts the new one. GetByDetailsId reads
 * back the stored bytes for the same key. Each database step gets a new context from DbInstance,
 * so the removal and the insert are saved separately.
 */
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using System;
using System.Linq;

namespace Elrarel.MotorcycleProxy.Services
{
	public class CFileAttachments
	{
		/// <summary>
		/// Every read creates a new context. Each method therefore keeps one in a local variable,
		/// so the add or remove and its SaveChanges run on the same instance.
		/// </summary>
		private static ElrarelEntities DbInstance => new ElrarelEntities();

		public static ServiceResult Save(FileAttachments attachInput, string userName = null)
		{
			// When no user name is given, it falls back to the signed-in user's name.
			if (userName == null)
				userName = CurrentUser.CurrentUserInfo.UserName;

			// Removal must succeed before inserting. A failed removal is returned unchanged and
			// nothing is added.
			var deleteResult = deleteFile(attachInput.FnId, attachInput.FileAttachmentTypeId, userName);
			if (!deleteResult.IsSuccessful)
				return deleteResult;

			var result = DbInstance;
			attachInput.CreateDateTime = DateTime.Now;
			result.FileAttachments.Add(attachInput);
			var iResult = result.SaveChanges();

			if (iResult == 0)
				return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);

			// After SaveChanges the entity carries its database-assigned FileAttachmentId, which
			// is returned as the result payload.
			return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, attachInput.FileAttachmentId);
		}

		private static ServiceResult deleteFile(int FnId, int typeId, string userName = null)
		{
			if (userName == null)
				userName = CurrentUser.CurrentUserInfo.UserName;

			var entities = DbInstance;

			// Only the first match is removed, so a single call deletes at most one row.
			var file = entities.FileAttachments.FirstOrDefault(
								p => p.FileAttachmentTypeId == typeId && p.FnId == FnId);

			// Having nothing to remove counts as success, so Save goes on to insert.
			if (file == null)
				return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);

			entities.FileAttachments.Remove(file);
			var iResult = entities.SaveChanges();
			if (iResult == 0)
				return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
			// The delete log is written only after the removal has been saved.
			file.DeleteLog(userName);

			return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
		}

		public static byte[] GetByDetailsId(int FnId, int typeId)
		{
			// Returns null when no attachment matches the FnId and type pair.
			return DbInstance.FileAttachments
				.Where(c => c.FnId == FnId && c.FileAttachmentTypeId == typeId)
				.Select(c => c.FileContent).FirstOrDefault();
		}
	}
}
