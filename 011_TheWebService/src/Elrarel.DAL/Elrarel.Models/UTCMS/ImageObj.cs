/*
 * ImageObjModel holds one file's name, suffix, type id, attach date and content, both as a string
 * and as a byte array. CartableImageModel wraps one of them with a result code and message.
 */
using System;

namespace Elrarel.Models.UTCMS
{
    public class ImageObjModel
    {
        public string FileBody { get; set; }
        public int FilesId { get; set; }
        public string FileName { get; set; }
        public byte[] FileValue { get; set; }
        public string FileSuffix { get; set; }
        public int FileTypeId { get; set; }
        public DateTime AttachDate { get; set; }
    }

    public class CartableImageModel
    {
        public int ResultCode { get; set; }
        public string ResultMessage { get; set; }
        public ImageObjModel Obj { get; set; }
    }
}
