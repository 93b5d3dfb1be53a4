/*
 * Web API endpoints that store, fetch and delete company attachment files, each first turning a
 * company GUID into an integer id through CompaniesService. Uploads read the first file of the
 * current multipart request into a byte array, wrap it in a FileAttachments entity keyed by that
 * id, and hand it to FileAttachmentService or EduAttachmentsService for saving. Reads pass the
 * same id and an attachment type id to those services. Deleting an education file is allowed only
 * while CompaniesService reports the company info as editable.
 */
using Elrarel.Companies.Services;
using Elrarel.FileManager.Services;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace Elrarel.Companies.Controllers
{
    /// <summary>
    /// Every action here requires an authenticated caller, because none of them carries
    /// AllowAnonymous.
    /// </summary>
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class AttachmentsController : ApiController
    {
        /// <summary>
        /// Stores one uploaded file under the company resolved from the GUID, using the attachment
        /// type the caller gives.
        /// </summary>
        [HttpPost]

        public async Task<ServiceResult> PostFileByGUID([FromUri] string guid, [FromUri]  int attachmentTypeId)
        {
            int companyId = await CompaniesService.CompanyIdByGuidAsync(guid);

            // Non-multipart bodies are turned away before the code reads HttpContext files.
            if (!Request.Content.IsMimeMultipartContent())
                return ServiceResult.GetUnSuccessful("خطا در دریافت فایل ", null);

            var httpRequest = HttpContext.Current.Request;

            ServiceResult result = ServiceResult.GetSuccessful("OK", null);

            // A multipart body with no file parts gets the same failure message as a non-multipart
            // body.
            if (httpRequest.Files.Count == 0)
            {
                return ServiceResult.GetUnSuccessful("خطا در دریافت فایل ", null);
            }

            // Only the first file is stored and any further files in the request are ignored.
            var file = httpRequest.Files[0];

            var fileStream = file.InputStream;

            // Path.GetExtension keeps the leading dot, so "report.pdf" gives ".pdf", and the dot
            // is stripped below to store "pdf".
            var fileExtension = Path.GetExtension(file.FileName);

            byte[] fileData;

            // Disposing the BinaryReader also closes the file's InputStream, so the stream can't
            // be read again after this block.
            using (var binaryReader = new BinaryReader(fileStream))
            {
                // ReadBytes returns at most ContentLength bytes, and a shorter array if the stream
                // ends early.
                fileData = binaryReader.ReadBytes(file.ContentLength);
            }

            // FnId carries the company id, which is the key the Get and FileDetails actions later
            // query by.
            var fileAttachment = new FileAttachments
            {
                FnId = companyId,
                FileAttachmentTypeId = attachmentTypeId,
                FileContent = fileData,
                Extension = fileExtension.Replace(".", "")
            };

            result = FileAttachmentService.Save(fileAttachment);

            return result;
        }

        /// <summary>
        /// Returns the stored bytes themselves rather than a ServiceResult, looked up by company
        /// and attachment type.
        /// </summary>
        [HttpGet]
        public async Task<byte[]> GetFileByGUID([FromUri] string guid, [FromUri]  int attachmentTypeId)
        {
            int companyId = await CompaniesService.CompanyIdByGuidAsync(guid);

            return FileAttachmentService.GetByDetailsId(companyId, attachmentTypeId);
        }

        [HttpGet]
        public async Task<ServiceResult> FileDetailsByGUID([FromUri] string guid, [FromUri]  int attachmentTypeId)
        {
            int companyId = await CompaniesService.CompanyIdByGuidAsync(guid);

            return await FileAttachmentService.FileDetailsByIdAsync(companyId, attachmentTypeId);
        }


        /// <summary>
        /// Same upload steps as PostFileByGUID, but the entity is saved through the education
        /// attachment service together with fileAttachId.
        /// </summary>
        [HttpPost]

        public async Task<ServiceResult> PostEducationFileByGUID([FromUri] string guid, [FromUri] int typeId, [FromUri] int fileAttachId)
        {
            int companyId = await CompaniesService.CompanyIdByGuidAsync(guid);
            if (!Request.Content.IsMimeMultipartContent())
                return ServiceResult.GetUnSuccessful("خطا در دریافت فایل ", null);

            var httpRequest = HttpContext.Current.Request;

            ServiceResult result = ServiceResult.GetSuccessful("OK", null);

            if (httpRequest.Files.Count == 0)
            {
                return ServiceResult.GetUnSuccessful("خطا در دریافت فایل ", null);
            }

            var file = httpRequest.Files[0];

            var fileStream = file.InputStream;

            var fileExtension = Path.GetExtension(file.FileName);

            byte[] fileData;

            using (var binaryReader = new BinaryReader(fileStream))
            {
                fileData = binaryReader.ReadBytes(file.ContentLength);
            }

            // The attachment type is fixed at 117 rather than taken from the request.
            var fileAttachment = new FileAttachments
            {
                FnId = companyId,
                FileAttachmentTypeId = 117,
                FileContent = fileData,
                Extension = fileExtension.Replace(".", "")
            };

            result = EduAttachmentsService.SaveEducationFiles(fileAttachment, fileAttachId);

            return result;
        }


        [HttpGet]
        [Authorize]
        public async Task<object> GetEducationFilesByGUID([FromUri] string guid)
        {
            int companyId = await CompaniesService.CompanyIdByGuidAsync(guid);

            return EduAttachmentsService.GetEduFiles(companyId);
        }


        /// <summary>
        /// The editability check takes no company or file argument, so the gate does not depend on
        /// fileId.
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> DeleteEducationFile([FromUri] int fileId)
        {
            bool isEditable = await CompaniesService.CompanyInfoIsEditableAsync();

            if (!isEditable)
            {
                return ServiceResult.GetUnSuccessful("امکان ویرایش برای شما در این مرحله از درخواست وجود ندارد", null);
            }
            return EduAttachmentsService.DeleteEduFile(fileId);
        }


    }
}
