/*
 * Serves files under the web application's root folder as downloads to authenticated callers over
 * HTTP GET. Both actions map a caller-supplied name to a physical path and normalize it with
 * Path.GetFullPath. They answer 404 unless that path stays under the allowed folder and the file
 * exists; otherwise the whole file is returned as an attachment typed by its extension.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using System.IO;
namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class FileAPIController : ApiController
    {
        [HttpGet]
        public HttpResponseMessage GetFile(string fileName)
        {
            HttpResponseMessage result = Request.CreateResponse(HttpStatusCode.OK);
            // Resolving to a full path collapses any . or .. segments, so the prefix test below
            // compares real locations.
            string filePath = Path.GetFullPath(HttpContext.Current.Server.MapPath("~" + fileName));
            // A failed prefix check and a missing file give the same 404, thrown so Web API sends
            // the prepared response.
            if (!filePath.StartsWith(Path.GetFullPath(HttpContext.Current.Server.MapPath("~/")), StringComparison.OrdinalIgnoreCase) || !File.Exists(filePath))
            {
                result.StatusCode = HttpStatusCode.NotFound;
                result.ReasonPhrase = string.Format("File not found: {0} .", fileName);
                throw new HttpResponseException(result);
            }
            // The whole file is buffered in memory, which lets ContentLength be set exactly.
            byte[] buffer = File.ReadAllBytes(filePath);
            result.Content = new ByteArrayContent(buffer);
            result.Content.Headers.ContentLength = buffer.Length;
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            // The MIME type comes from the requested name's extension, not the file contents.
            result.Content.Headers.ContentType = new MediaTypeHeaderValue(MimeMapping.GetMimeMapping(fileName));
            return result;
        }

        [HttpGet]
        public HttpResponseMessage GetFileByType(string type, string fileName)
        {
            HttpResponseMessage result = Request.CreateResponse(HttpStatusCode.OK);
            // baseDir ends in a separator, so a sibling such as docs2 fails the check against
            // docs.
            string baseDir = Path.GetFullPath(HttpContext.Current.Server.MapPath("~/" + type + "/"));
            string filePath = Path.GetFullPath(baseDir + fileName);
            if (!filePath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) || !File.Exists(filePath))
            {
                result.StatusCode = HttpStatusCode.NotFound;
                result.ReasonPhrase = string.Format("File not found: {0} .", fileName);
                throw new HttpResponseException(result);
            }
            byte[] buffer = File.ReadAllBytes(filePath);
            result.Content = new ByteArrayContent(buffer);
            result.Content.Headers.ContentLength = buffer.Length;
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            result.Content.Headers.ContentType = new MediaTypeHeaderValue(MimeMapping.GetMimeMapping(fileName));
            return result;
        }
    }
}
