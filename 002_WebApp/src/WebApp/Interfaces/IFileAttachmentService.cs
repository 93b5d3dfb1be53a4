/*
 * Contract for saving an attachment and reading its bytes or details by company id and attachment
 * type id.
 */
using Elrarel.Share;
using Elrarel.Web.DAL;
using System.Threading.Tasks;

namespace Elrarel.FileManager.Interfaces
{
    public interface IFileAttachmentService
    {
        ServiceResult Save(FileAttachments fileAttachment);

        byte[] GetByDetailsId(int companyId, int attachmentTypeId);

        Task<ServiceResult> FileDetailsByIdAsync(int companyId, int attachmentTypeId);
    }
}
