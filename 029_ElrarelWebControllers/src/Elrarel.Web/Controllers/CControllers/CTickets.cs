/*
 * Creates, lists, filters, answers and forwards support tickets through an Entity Framework
 * context, reading the signed-in user's details from CurrentUser. Each method takes its own fresh
 * context from DbInstance and uses it for all of its work. SaveTicket builds a daily tracking
 * number and fills sender fields according to the user's security group. SaveResponse records a
 * reply and can text it to the ticket's phone. Both write methods, and SetIsForwarded, write a log
 * entry only after the database reports changed rows.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Utility;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Share.Extensions;
using Elrarel.Monitoring;
using Elrarel.ProxyServices.Services;
using Elrarel.Web.Share.Security;
using System.Data.Entity;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CTickets
    {
        /// <summary>
        /// Each access builds a new context, so each method reads this once into a local and keeps
        /// all its queries and saves on that single instance; returned IQueryable results are
        /// deferred and run against that context when enumerated.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static ServiceResult SaveTicket(Tickets ticket)
        {
            var db = DbInstance;
            var today = DateTime.Now.Date;
            // TruncateTime runs on the database, so tickets created at any time today are counted
            // and the time part of CreateDate is ignored.
            var tCount = db.Tickets.Count(p => DbFunctions.TruncateTime(p.CreateDate) == today);

            // ایجاد شماره پیگیری
            string ticketNo = DateTime.Now.ToString("yyMMdd") + (tCount + 1).ToString("0000");

            // The number is the six-digit date followed by today's count plus one, padded to at
            // least four digits: with 7 tickets already today the suffix is 0008, and the 10000th
            // ticket of a day gets a five-digit suffix.
            ticket.TicketNo = ticketNo;
            ticket.CreateDate = DateTime.Now;

            // Groups 1 and 2 set only FromUser, groups 6, 7 and 9 set both UserName and FromUser,
            // and groups 3, 4, 5, 8 and any unlisted id leave both fields exactly as the caller
            // passed them.
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case 1:
                case 2:
                    ticket.FromUser = CurrentUser.CurrentUserInfo.UserName;
                    break;
                case 6:
                case 7:
                case 9:
                    ticket.UserName = CurrentUser.CurrentUserInfo.UserName;
                    ticket.FromUser = CurrentUser.CurrentUserInfo.UserName;
                    break;
                case 12:
                    // With an office username, the ticket belongs to the user but is sent as from
                    // the office account; without one, only FromUser is set to the user's own
                    // name.
                    if (!CurrentUser.CurrentUserInfo.OfficeUsername.IsNullOrEmptyOrWhiteSpace())
                    {
                        ticket.UserName = CurrentUser.CurrentUserInfo.UserName;
                        ticket.FromUser = CurrentUser.CurrentUserInfo.OfficeUsername;
                    }
                    else
                        ticket.FromUser = CurrentUser.CurrentUserInfo.UserName;
                    break;
                case 3:
                case 4:
                case 5:
                case 8:
                    break;
            }

            // A caller-supplied phone is kept; the user's cell phone fills in only a blank one.
            if (ticket.Phone.IsNullOrEmptyOrWhiteSpace())
            {
                ticket.Phone = CurrentUser.CurrentUserInfo.CellPhone;
            }

            ticket.FromUserSecurityGroupId = CurrentUser.CurrentUserInfo.SecurityGroupId;

            db.Tickets.Add(ticket);
            var resultCount = db.SaveChanges();
            // The log entry is written only when the insert affected at least one row.
            if (resultCount == 0)
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            ticket.InsertLog();

            // TicketId is read after SaveChanges, so it reflects the values of the saved entity.
            return ServiceResult.GetSuccessful("درخواست بررسی شما با موفقیت ثبت شد - کد پیگیری " + ticketNo, ticket.TicketId);
        }

        public static IQueryable GetTicketLists()
        {

            var db = DbInstance;
            // Only unanswered tickets, meaning rows with a null Response.
            return db.vwTickets.Where(p => p.Response == null).AsQueryable();
        }

        /// <summary>
        /// A zero argument skips that filter, and the filters that apply are combined with AND; for
        /// answeredState and forwardState the value 1 selects answered or forwarded rows and any
        /// other nonzero value selects the opposite.
        /// </summary>
        public static IQueryable GetTicketsListFiltered(int subSystemId, int securityGroupId, int answeredState, int forwardState)
        {
            var db = DbInstance;
            IQueryable<vwTickets> result = db.vwTickets.AsQueryable();
            if (subSystemId != 0)
            {
                result = result.Where(p => p.SubSystemId == subSystemId);
            }
            if (securityGroupId != 0)
            {
                result = result.Where(p => p.FromUserSecurityGroupId == securityGroupId);
            }
            if (answeredState != 0)
            {
                if (answeredState == 1)
                {
                    result = result.Where(p => p.Response != null);
                }
                else
                {
                    result = result.Where(p => p.Response == null);
                }
            }
            if (forwardState != 0)
            {
                if (forwardState == 1)
                {
                    result = result.Where(p => p.IsForwarded == true);
                }
                else
                {
                    result = result.Where(p => p.IsForwarded == false);
                }
            }
            return result;
        }

        public static IQueryable GetIsForwardedTicketsList()
        {

            var db = DbInstance;
            return db.vwTickets.Where(p => p.IsForwarded == true).AsQueryable();
        }

        public static object GetTicketSubSystems()
        {
            var db = DbInstance;
            // Only active subsystems flagged for tickets, ordered by ItemOrder; ToList runs the
            // query here, so the caller receives a materialized list of Title and SubSystemId
            // pairs.
            var result = db.SubSystems.OrderBy(p => p.ItemOrder).Where(p => p.IsActive == true && p.TicketShow == true).Select(p => new
            {
                Title = p.Title,
                SubSystemId = p.SubSystemId
            }).ToList();

            return result;
        }

        public static object GetTicketCategories()
        {
            var db = DbInstance;
            // Runs the same query and projection as GetTicketSubSystems.
            var result = db.SubSystems.OrderBy(p => p.ItemOrder).Where(p => p.IsActive == true && p.TicketShow == true).Select(p => new
            {
                Title = p.Title,
                SubSystemId = p.SubSystemId
            }).ToList();

            return result;
        }
        public static IQueryable GetIsAnswaredTicketsList()
        {

            var db = DbInstance;
            // Answered tickets are those with a non-null Response.
            return db.vwTickets.Where(p => p.Response != null);
        }

        /// <summary>
        /// Returns a flat anonymous object for a single view row, or null when the id is not found.
        /// </summary>
        public static object GetByTicketId(int ticketId)
        {

            var db = DbInstance;
            var selectedItem = db.vwTickets.FirstOrDefault(p => p.TicketId == ticketId);
            if (selectedItem != null)
            {
                var result = new
                {
                    selectedItem.IsDeleted,
                    selectedItem.Title,
                    selectedItem.SecurityGroupTitle,
                    selectedItem.TicketId,
                    selectedItem.CreateDate,
                    selectedItem.VIN,
                    selectedItem.PlateNo,
                    PlateNoStr = selectedItem.PlateNo.HasValue ? selectedItem.PlateNo.Value.Plate2HumanRead() : "",
                    selectedItem.UserName,
                    selectedItem.NationalCode,
                    selectedItem.Phone,
                    selectedItem.Description,
                    selectedItem.ResponseDate,
                    selectedItem.TicketNo,
                    selectedItem.Response,
                    selectedItem.IsForwarded,
                    selectedItem.DevCode,
                    selectedItem.DevDesc,
                    selectedItem.ForwardDate,
                    selectedItem.FromUser,
                    selectedItem.FromUserSecurityGroupId,
                    selectedItem.LicensingId,
                    selectedItem.DriverId,
                    selectedItem.DriverlicensingId,
                    selectedItem.SubSystemId,
                    selectedItem.IsSentSms,
                    selectedItem.ResponseBy,
                    selectedItem.CompanyId,
                    selectedItem.CompanyLicensingId,
                    selectedItem.CatName,
                    selectedItem.TicketGUID,
                    selectedItem.RegYear,
                    selectedItem.RegMonth,
                    selectedItem.RegDay

                };
                return result;
            }
            return null;
        }

        public static async Task<ServiceResult> SaveResponse(TicketReply ticket)
        {
            var db = DbInstance;
            // Loads the tracked entity from Tickets rather than the view, so the changes below are
            // saved by SaveChanges.
            var selectedItem = db.Tickets.FirstOrDefault(p =>p.TicketId == ticket.TicketId);

            if (selectedItem == null)
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);

            selectedItem.Response = ticket.Response;
            selectedItem.ResponseDate = DateTime.Now;
            selectedItem.ResponseBy = CurrentUser.CurrentUserInfo.UserName;
            var mobileNumber = selectedItem.Phone;
            // When requested, the reply text is sent to the ticket's stored phone, converted to a
            // number by ToLong, and addressed to the ticket's FromUser with the ticket id as its
            // key.
            if (ticket.IsSendSms)
            {
                await SmsProxyService.SendSaveSmsAsync(new Models.SMS.SendSmsModel
                {
                    MessageBody = ticket.Response,
                    MobileNumber = mobileNumber.ToLong(),
                    SystemMessageId = 602,
                    ToUserName = selectedItem.FromUser,
                    FnKeyId = ticket.TicketId,
                    PlateNo = 0,
                    NationalCode = null,
                    ExtraInfo = null,
                    WithHeader = true,
                    WithRef = true,
                    SubSystemId = 11
                });
            }

            var resultCount = db.SaveChanges();
            if (resultCount == 0)
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            selectedItem.InsertLog();

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
        }

        public static IQueryable GetListByUserName()
        {
            var db = DbInstance;
            // Filters on UserName, so tickets where SaveTicket set only FromUser do not appear for
            // that user.
            return db.Tickets.Where(t => t.UserName == CurrentUser.CurrentUserInfo.UserName).AsQueryable();
        }

        public static async Task<bool> SetIsForwarded(int ticketID)
        {
            var db = DbInstance;
           
            // The lookup runs synchronously and only the save is awaited.
            var ticket = (from t in db.Tickets where t.TicketId == ticketID select t).FirstOrDefault();
            if (ticket != null)
            {
                ticket.IsForwarded = true;
                // The state is set explicitly so the entity is written as modified.
                db.Entry(ticket).State = EntityState.Modified;
                int result = await db.SaveChangesAsync();
                if(result > 0)
                {
                    ticket.UpdateLog();
                }
                
                // Any nonzero row count converts to true and zero converts to false; a missing
                // ticket also returns false.
                return Convert.ToBoolean(result);
            }
            return false;
            
        }
    }
    /// <summary>
    /// Carries the reply input for SaveResponse: the target ticket id, the response text, and
    /// whether to send it by SMS.
    /// </summary>
    public class TicketReply
    {
        public int TicketId { get; set; }
        public string Response { get; set; }
        public bool IsSendSms { get; set; }

    }
}
