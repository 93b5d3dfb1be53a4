using Elrarel.Http.Services.Services;
using Elrarel.Models.Base.Entities;
using Elrarel.Web.DAL;
using Elrarel.Web.Models.ViewModels;
using Elrarel.Web.Share.Security.Account;
using Elrarel.Web.Share.Services;
using Elrarel.Web.Share.Settings;
using Elrarel.Web.Share.Tools;
using Elrarel.Web.Share.Tools.Extensions;
using System.Data.SqlClient;
using System.Linq;

namespace MotorcycleProxy.Services
{
    public class MotorcycleHolderRequestService
    {
        ElrarelEntities db;

        public MotorcycleHolderRequestService()
        {
            db = new ElrarelEntities();
        }

        public IQueryable GetMotorcycleSupportCompany(string searchQuery)
        {
            return null;
        }

    }
}
