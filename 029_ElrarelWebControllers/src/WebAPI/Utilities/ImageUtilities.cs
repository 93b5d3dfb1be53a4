/*
 * Decodes a data-URI image and saves it as a FileAttachments row with a creation time, through
 * FileAttachmentService. Empty or comma-less input returns false without logging. Other failures
 * are logged and also return false. A second overload takes a nullable attachment type and
 * forwards to the first only when the type has a value.
 */
using System;
using Elrarel.FileManager.Services;

using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;

namespace Elrarel.Web.Controllers
{
    public class ImageUtilities
    {
        public static bool SaveImages(string base64Image, int imageId, int fileAttachmentTypeId)
        {
            if (string.IsNullOrEmpty(base64Image))
                return false;

            try
            {
                var dataArray = base64Image.Split(',');
                // Only the first two comma parts are used. Any text after a second comma is
                // ignored.
                if (dataArray.Length < 2)
                    return false;
                var extension = dataArray[0].Split('/')[1].Split(';')[0];
                var fileContent = Convert.FromBase64CharArray(dataArray[1].ToCharArray(), 0, dataArray[1].Length);

                // CreateDateTime uses local server time.
                FileAttachments fileAttachment = new FileAttachments
                {
                    FnId = imageId,
                    FileAttachmentTypeId = fileAttachmentTypeId,
                    FileContent = fileContent,
                    Extension = extension,
                    CreateDateTime = DateTime.Now
                };

                var result = FileAttachmentService.Save(fileAttachment);

                return result.IsSuccessful;
            }
            catch (Exception exc)
            {
                exc.ElmahLog();
                return false;
            }
        }

        /// <summary>Saves a picture whose attachment type the caller gives as its picture version number (e.g. 120: the white-list exception letter).</summary>
        public static bool SaveImages(string base64Image, int imageId, int? pictureVersionNumber)
        {
            // A null version returns false without saving or logging. pictureVersionNumber.Value
            // is an int, so this call resolves to the int overload above rather than to itself.
            return pictureVersionNumber.HasValue && SaveImages(base64Image, imageId, pictureVersionNumber.Value);
        }
    }
}
