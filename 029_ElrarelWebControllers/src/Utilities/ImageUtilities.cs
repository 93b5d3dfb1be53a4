/*
 * Decodes a data-URI image and stores it as a FileAttachments row linked to foreignKeyId through
 * FileAttachmentService. It returns whether the save succeeded, and false on any exception.
 */
using System;
using Elrarel.FileManager.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;
namespace Elrarel.Web.Controllers.Utilities
{
    public class ImageUtilities
    {
        public static bool SaveImages(string base64Image, int foreignKeyId, int fileAttachmentTypeId)
        {
            try
            {
                var dataArray = base64Image.Split(',');
                // For example, "data:image/png;base64,iVBOR..." splits on ',' into a header and a
                // payload. The header then yields "png;base64", and the part before ';' gives
                // "png". Input without a comma or a '/' throws an index error.
                var extension = dataArray[0].Split('/')[1].Split(';')[0];
                var fileContent = Convert.FromBase64CharArray(dataArray[1].ToCharArray(), 0, dataArray[1].Length);

                FileAttachments fileAttachment = new FileAttachments
                {
                    FnId = foreignKeyId,
                    FileAttachmentTypeId = fileAttachmentTypeId,
                    FileContent = fileContent,
                    Extension = extension
                };

                var result = FileAttachmentService.Save(fileAttachment);

                return result.IsSuccessful;
            }
            catch (Exception exc)
            {
                // The exception is logged before returning false. This includes a null input or a
                // bad Base64 payload.
                exc.ElmahLog();
                return false;
            }
        }
    }
}
