/*
 * Exposes endpoints that store and read binary attachments keyed by a foreign-key id and an
 * attachment type id. An upload arrives either as a multipart file or as a body that already holds
 * the bytes. Both paths build a FileAttachments entity and return FileAttachmentService.Save's
 * result unchanged, while the two GET actions pass the id pair to the service.
 */
using Elrarel.Models.Core;
using Elrarel.Share;
using Elrarel.Web.DAL;
using PA.Framework;
using System;
using System.Data.Entity;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.UI;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class FileAttachmentsController : ApiController
    {
        [HttpPost]
        public ServiceResult PostFile([FromUri] int foreignKeyId, [FromUri] int typeId)
        {
            HttpContent httpContent = Request.Content;
            // Non-multipart requests get an unsuccessful result before the file collection is
            // touched.
            if (!httpContent.IsMimeMultipartContent())
                return ServiceResult.GetUnSuccessful("خطا در دریافت فایل ", null, "پيام سيستم");

            // The file is read from the ASP.NET request's Files collection rather than the Web API
            // content, and only the first posted file is saved.
            HttpRequest httpRequest = HttpContext.Current.Request;
            ServiceResult result = ServiceResult.GetSuccessful("OK", null, "پيام سيستم");
            System.Web.HttpPostedFile fFile = httpRequest.Files[0];
            Stream fStream = fFile.InputStream;
            string fileExtension = Path.GetExtension(fFile.FileName);
            byte[] fileBytes;
            FileAttachments fileAttachment;
            using (var binaryReader = new BinaryReader(fStream))
            {
                // Reads ContentLength bytes; disposing the reader also closes the posted file's
                // input stream.
                fileBytes = binaryReader.ReadBytes(fFile.ContentLength);
            }
            // The extension is stored without its dot, so "report.pdf" gives ".pdf" from
            // Path.GetExtension and is stored as "pdf".
            fileAttachment = new FileAttachments
            {
                FnId = foreignKeyId,
                FileAttachmentTypeId = typeId,
                FileContent = fileBytes,
                Extension = fileExtension.Replace(".", ""),
            };
            result = FileManager.Services.FileAttachmentService.Save(fileAttachment);
            return result;
        }

        [HttpPost]
        public ServiceResult PostFileWithModel([FromBody] FileAttachmentModel param)
        {
                // The extension is taken from the body as sent, with no dot stripping, and the
                // requesting user name is carried over.
                FileAttachments fileAttachment = new FileAttachments
                {
                    FnId = param.ForeignKeyId,
                    FileAttachmentTypeId = param.FileAttachmentTypeId,
                    FileContent = param.FileContent, 
                    Extension = param.Extension,
                    RequestByUserName = param.RequestByUserName
                };
                ServiceResult result = FileManager.Services.FileAttachmentService.Save(fileAttachment);

            return result;
        }


        [HttpGet]
        public byte[] GetByDetailsId([FromUri] int foreignKeyId, [FromUri] int typeId)
        {
            return FileManager.Services.FileAttachmentService.GetByDetailsId(foreignKeyId, typeId);

        }


        [HttpGet]
        public async Task<ServiceResult> FileDetailsById([FromUri] int foreignKeyId, [FromUri] int typeId)
        {
            return await FileManager.Services.FileAttachmentService.FileDetailsByIdAsync(foreignKeyId, typeId);
        }


    }
}
