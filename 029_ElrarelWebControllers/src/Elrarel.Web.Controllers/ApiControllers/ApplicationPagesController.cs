/*
 * Serves application page records, menu trees and page access checks by delegating each action to
 * CApplicationPages. Two list actions return IQueryable with PaQueryable, and the others return
 * objects or ServiceResults. Save and remove need only the class-level Authorize.
 */
using Elrarel.Web.DAL;
using Elrarel.Share;
using PA.Framework;
using System.Linq;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class ApplicationPagesController : ApiController
    {
        [PaQueryable]
        [HttpGet]
        public IQueryable PagesList()
        {
            return CControllers.CApplicationPages.PagesList();
        }

        [PaQueryable]
        [HttpGet]
        public IQueryable ParentList()
        {
            return CControllers.CApplicationPages.ParentList();
        }

        [HttpGet]
        public object PagesTagGroups()
        {
            return CControllers.CApplicationPages.PagesTagGroups();
        }

        [HttpGet]
        public object GenerateMenuTree()
        {
            return CControllers.CApplicationPages.GenerateMenuTree();
        }

        /// <summary>
        /// The menu manager tree is built for a security group id, while the access pages list is
        /// built for a user id.
        /// </summary>
        [HttpGet]
        public object GenerateMenuManagerTree([FromUri]int securityGroupId)
        {
            return CControllers.CApplicationPages.GenerateMenuManagerTree(securityGroupId);
        }

        [HttpGet]
        public object GenerateAccessPagesList([FromUri]int userId)
        {
            return CControllers.CApplicationPages.GenerateAccessPagesList(userId);
        }

        [HttpPost]
        public ServiceResult PagesSave([FromBody] ApplicationPages applicationPages)
        {
            return CControllers.CApplicationPages.PagesSave(applicationPages);
        }

        /// <summary>
        /// Removal is exposed as a GET, not a POST.
        /// </summary>
        [HttpGet]
        public ServiceResult PagesRemove([FromUri] int applicationPageId)
        {
            return CControllers.CApplicationPages.PagesRemove(applicationPageId);
        }

        [HttpGet]
        public object PagesGetById([FromUri] int applicationPageId)
        {
            return CControllers.CApplicationPages.PagesGetById(applicationPageId);
        }

        /// <summary>
        /// Despite the action's name, this calls CheckRestrictWebAccess; the SPA variant below
        /// calls CheckRestrictSpaAccess with the same path.
        /// </summary>
        [HttpGet]
        public object CheckRestrictAccess([FromUri]  string path)
        {
            return CControllers.CApplicationPages.CheckRestrictWebAccess(path);
        }

        [HttpGet]
        public object CheckRestrictSpaAccess([FromUri]  string path)
        {
            return CControllers.CApplicationPages.CheckRestrictSpaAccess(path);
        }
    }
}
