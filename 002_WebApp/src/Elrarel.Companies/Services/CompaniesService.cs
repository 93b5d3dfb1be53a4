/*
 * Runs the company licensing workflow: companies save their registration details and a licence
 * request, staff move the request through workflow states, and acceptance charges the company
 * wallet and issues a numbered licence with an expiry date. Workflow transitions are written
 * through CompanySetEvent, which records a WorkFlowEvents row and copies the new status onto both
 * the licensing row and its company. companyChangeSecurityGroup then switches the company user's
 * security group according to whether a current accepted licence exists. Each method opens its own
 * context through DbInstance, and so do the helpers it calls, so changes a helper saves are not
 * seen by the caller's already loaded entities. The logged-in user from CurrentUser and the
 * database switches in SystemSettings decide access, external lookups and which SMS notifications
 * go out.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utility;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share.Security;
using Elrarel.WorkFlow.Services;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Web.Controllers.Model;
using Elrarel.ProxyServices.Services;
using Newtonsoft.Json;
using Elrarel.Share.Utility;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Payment.Services;
using Elrarel.Models.SMS;
using Elrarel.Models.Workflow;
using Elrarel.Models.Payment;
using Elrarel.Monitoring;
using Elrarel.Web.DAL;
using Elrarel.ValsaVanAPIProxy.Models;

namespace Elrarel.Companies.Services
{
    /// <summary>
    /// All members are static; the class holds no state of its own and reads the current user and
    /// the settings from shared static sources on every call.
    /// </summary>
    public class CompaniesService
    {
        /// <summary>
        /// Every read of this property builds a new ElrarelEntities context. Methods therefore copy
        /// it into a local once, so that their loads and SaveChanges go through the same change
        /// tracker; a second read would give a context that tracks nothing the first one loaded.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        #region پروانه


        /// <summary>
        /// Flips the request between new licence and renewal. IsNewLicense is nullable, so the
        /// lifted negation leaves a null as null; nothing then changes, SaveChanges returns 0 and
        /// the caller gets the unchanged message rather than success.
        /// </summary>
        public async static Task<ServiceResult> CompanyLicensingChangeRequestTypeAsync(int companyLicensingId)
        {
            ElrarelEntities db = DbInstance;
            CompanyLicensing selectedItem = db.CompanyLicensing.FirstOrDefault(p => p.CompanyLicensingId == companyLicensingId);
            if (selectedItem == null)
            {
                return ServiceResult.GetUnSuccessful("پروانه مورد نظر یافت نشد");
            }
            selectedItem.IsNewLicense = !selectedItem.IsNewLicense;
            // SaveChanges returns the number of rows written, so 0 here means the stored value did
            // not actually change.
            var result = db.SaveChanges();
            if (result > 0)
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            else
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_Changed);

        }

        /// <summary>
        /// Sets the grade on both the company and the licensing request, then writes a
        /// system-action workflow event whose from and to status are the same, so the request stays
        /// in its current state while its history records the grade approval.
        /// </summary>
        public async static Task<ServiceResult> AcceptGradeAsync(int companyLicensingId, int companyGradeId)
        {
            // The setting is checked before any database access; when grading is switched off no
            // row is touched.
            if (!SystemSettings.DbSettingItems.IsCompanyGradable)
            {
                return ServiceResult.GetUnSuccessful("رتبه بندی غیر فعال است");
            }

            ElrarelEntities db = DbInstance;
            // Grade ids must be positive; 0 or a negative value is rejected before any lookup.
            if (companyGradeId <= 0)
            {
                return ServiceResult.GetUnSuccessful("رتبه انتخاب شده نا معتبر است");
            }

            var selectedCompanyLicense = db.CompanyLicensing.FirstOrDefault(p => p.CompanyLicensingId == companyLicensingId);
            if (selectedCompanyLicense == null)
            {
                return ServiceResult.GetUnSuccessful("خطا در بازیابی اطلاعات درخواست پروانه ، صفحه جاری را مجدد بازنمایی نمایید");
            }
            var selectedCompany = db.Companies.FirstOrDefault(p => p.CompanyId == selectedCompanyLicense.CompanyId);
            if (selectedCompany == null)
            {
                return ServiceResult.GetUnSuccessful("خطا در بازیابی اطلاعات شرکت ، صفحه جاری را مجدد بازنمایی نمایید");
            }
            selectedCompany.CompanyGradeId = companyGradeId;
            selectedCompanyLicense.CompanyGradeId = companyGradeId;
            WorkFlowEvents wfParam = new WorkFlowEvents
            {
                FnId = companyLicensingId,
                StatusIdChangedFrom = selectedCompanyLicense.LicenseStatusId,
                StatusIdChangedTo = selectedCompanyLicense.LicenseStatusId,
                WorkFlowActionTypeId = (int)Share.Utility.Enums.WorkFlowActionType.SystemAction,
                ActionDescription = "تایید رتبه"
            };
            // CompanySetEvent saves the event in its own context before this context saves the
            // grades, so the event is stored even if the later save fails. It also rewrites
            // LastWorkFlowActionTypeId; this context has only the grade columns marked as
            // modified, so its save does not overwrite that value.
            CompanySetEvent(wfParam, selectedCompanyLicense.CompanyId, selectedCompanyLicense.CompanyLicensingId);
            // Persists both CompanyGradeId assignments in one call; success is returned whenever
            // no exception is thrown, whatever count this save reports.
            db.SaveChanges();

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
        }


        /// <summary>
        /// Returns the same database setting that AcceptGradeAsync tests before changing any grade.
        /// </summary>
        public static bool IsCompanyGradable()
        {
            return SystemSettings.DbSettingItems.IsCompanyGradable;
        }

        /// <summary>
        /// تغییر وضعیت نمایش شعبه در پروانه صادر شده
        /// </summary>
        /// <param name="companyLicensingId"></param>
        /// <returns></returns>
        public async static Task<ServiceResult> IsPrintBranchChanged(int companyLicensingId, bool isPrintBranch)
        {
            // The flag is stored on the company, not on the licence, so it applies to every
            // licence printed for that company; PrintCompanyLicensingCertByGUIDAsync reads
            // IsPrintBranch through vwCompanyLicensing to choose the printed address.
            ElrarelEntities db = DbInstance;
            // The licence is needed only for its company id and status, so it is loaded untracked;
            // the id must exist, since the next line dereferences the result.
            var selectedLic = db.CompanyLicensing.AsNoTracking().FirstOrDefault(p => p.CompanyLicensingId == companyLicensingId);
            var selectedCompany = db.Companies.FirstOrDefault(p => p.CompanyId == selectedLic.CompanyId);
            selectedCompany.IsPrintBranch = isPrintBranch;
            // When the flag already had the requested value no column changes, SaveChanges returns
            // 0 and the method reports failure without writing a workflow event.
            if (db.SaveChanges() > 0)
            {
                // The event keeps the status unchanged and only records the selection in the
                // licence history.
                var wfParam = new WorkFlowEvents
                {
                    FnId = companyLicensingId,
                    StatusIdChangedFrom = selectedLic.LicenseStatusId,
                    StatusIdChangedTo = selectedLic.LicenseStatusId,
                    WorkFlowActionTypeId = (int)Share.Utility.Enums.WorkFlowActionType.SystemAction,
                    ActionDescription = (isPrintBranch ? "انتخاب" : "عدم انتخاب") + " شعبه جهت نمایش در چاپ پروانه : "
                };
                CompanySetEvent(wfParam, selectedLic.CompanyId, selectedLic.CompanyLicensingId);
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }



        /// <summary>
        /// Returns the matching view row, or null when none matches; callers receive it as an
        /// untyped object.
        /// </summary>
        public static object CompanyLicensingInfoById(int companyLicensingId)
        {
            ElrarelEntities db = DbInstance;
            var q = db.vwCompanyLicensing.FirstOrDefault(p => p.CompanyLicensingId == companyLicensingId);
            return q;
        }


        /// <summary>
        /// Applies one workflow action to a licensing request. It checks that the user may act on
        /// the current status and asks StatesService for the next state. Moving to Accepted or
        /// LackOfCredit prices the licence, charges the company wallet when the request is unpaid
        /// and issues the licence on success; Denied stores the rejection reason; any other state
        /// just records the transition. A second switch sends the matching SMS, and the returned
        /// message describes the outcome.
        /// </summary>
        public async static Task<ServiceResult> CompanyLicensingWorkFlowActionAsync(int companyLicensingId, int actionType, string actionDesc)
        {
            ElrarelEntities db = DbInstance;
            // Starts as a fresh result and is replaced only by wallet debits; the LackOfCredit SMS
            // check below reads its IsSuccessful, so it is declared outside the payment loop.
            var decreaseWalletResult = new ServiceResult();
            // Holds the licence price once the request is known to be unpaid; on other paths it
            // stays 0. The LackOfCredit SMS quotes this value.
            var amount = 0;

            // Both lookups expect the id to exist; later lines dereference the licence and the
            // company without a null check.
            var selectedLic = db.CompanyLicensing.FirstOrDefault(p => p.CompanyLicensingId == companyLicensingId);
            var company = db.Companies.FirstOrDefault(p => p.CompanyId == selectedLic.CompanyId);

            // This context keeps the status unchanged for the rest of the method, because
            // CompanySetEvent saves status changes through its own context. Every
            // StatusIdChangedFrom below and the check before the last SMS therefore see the status
            // the request had on entry.
            int currentState = selectedLic.LicenseStatusId.Value;
            // تطابق بررسی دسترسی
            var accessList = await CUserAccessControl.AccessLicenseStatuseIdsAsync((int)Elrarel.Web.Share.SubSystems.Lis_Licensing, true);
            // A refused attempt is logged with the licence, its status and the allowed list, and
            // the failure is returned before anything is changed.
            if (!accessList.Contains(currentState))
            {
                var x = new { selectedLic, currentState, accessList, MethodName = "CompanyLicensingWorkFlowActionAsync" };
                x.InsertLog();
                return ServiceResult.GetUnSuccessful("شما به این وضعیت درخواست دسترسی ندارید");
            }

            // Only the next-state lookup uses the substituted Acceptance value; the events written
            // below still record the stored NewRequest status as their from value.
            if (currentState == (int)Share.Utility.Enums.WorkFlowState.NewRequest)
            {
                currentState = (int)Share.Utility.Enums.WorkFlowState.Acceptance;
            }

            // The lookup is keyed by workflow type, current state and the action type the user
            // chose; the result can also report that the flow is final or that no next state
            // exists.
            WorkFlowNextStateModel nextState = StatesService.NextState((int)Share.Utility.Enums.WorkFlowType.Company, currentState, actionType);

            // Final states and a NextState of -1 both return here before any write, so a refused
            // action leaves no event behind.
            if (nextState.IsFinal)
            {
                var msg = nextState.FinalMessage.IsNullOrEmptyOrWhiteSpace() ? "پایان فرایند - برای این قرایند مرحله بعدی تعریف نشده است" : nextState.FinalMessage;
                return ServiceResult.GetUnSuccessful(msg);
            }

            if (nextState.NextState == -1)
            {
                return ServiceResult.GetUnSuccessful("مرحله بعدی برای این وضعیت تعریف نشده است ");
            }

            // A blank description is allowed only when the transition does not ask for one; the
            // state's system text then takes its place, so every recorded event carries a
            // description.
            if (actionDesc.IsNullOrEmptyOrWhiteSpace())
            {
                if (nextState.IsNeedUserDescription)
                {
                    return ServiceResult.GetUnSuccessful("توضبحات خود را برای این عملیات وارد سازید");
                }
                else
                {
                    actionDesc = nextState.SystemDescription;
                }
            }

            var message = "";
            // Accepted and LackOfCredit share the payment path. Even when the state table leads to
            // LackOfCredit, the wallet is checked and charged, and enough credit moves the request
            // to Accepted and issues the licence.
            switch (nextState.NextState)
            {
                case (int)Share.Utility.Enums.WorkFlowState.Accepted:
                case (int)Share.Utility.Enums.WorkFlowState.LackOfCredit:
                    {
                        // The price depends on new versus renewal, the period, the company grade
                        // and the request itself; IsNewLicense, LicensePeriodId and CompanyGradeId
                        // must all be set, or .Value throws.
                        var productInq = ProductService.CompanyLicensePrice(selectedLic.IsNewLicense.Value, selectedLic.LicensePeriodId.Value,
                            company.CompanyGradeId.Value, selectedLic.CompanyLicensingId);

                        // A pricing failure is returned as it is, before any event or debit.
                        if (!productInq.IsSuccessful)
                        {
                            return productInq;
                        }
                        var product = (ProductModel)productInq.ReturnValue;
                        // A null IsPaid counts as unpaid. A request already marked paid skips the
                        // wallet entirely and goes straight to issuing.
                        if (!selectedLic.IsPaid.HasValue || !selectedLic.IsPaid.Value)
                        {
                            amount = (int)product.Amount;
                            // The balance is looked up by the company user name in lower case.
                            var walletInq = await WalletService.BalanceAsync(company.UserName.ToLower());
                            if (!walletInq.IsSuccessful)
                            {
                                return walletInq;
                            }
                            var balance = walletInq.ReturnValue.ToInt64();
                            // Example: a price of 5,000,000 and a balance of 4,000,000 takes this
                            // branch. The request is moved to LackOfCredit, the message quotes the
                            // balance, and no debit is attempted.
                            if (balance < amount)
                            {
                                CompanySetEvent(
                                    new WorkFlowEvents
                                    {
                                        SubSystemId = (int)Elrarel.Web.Share.SubSystems.Lis_Licensing,
                                        FnId = companyLicensingId,
                                        StatusIdChangedFrom = selectedLic.LicenseStatusId,
                                        StatusIdChangedTo = (int)Share.Utility.Enums.WorkFlowState.LackOfCredit,
                                        WorkFlowActionTypeId = (int)Share.Utility.Enums.WorkFlowActionType.ConfirmAndReject,
                                        ActionDescription = "کمبود اعتبار برای پرداخت هزینه صدور پروانه"
                                    }, selectedLic.CompanyId, selectedLic.CompanyLicensingId);
                                message = "کمبود اعتبار برای پرداخت هزینه صدور پروانه - موجودی کیف پول  : " + balance + " ریال ";

                                // Rewriting NextState makes the second switch take its
                                // LackOfCredit case, which builds the recharge SMS from the price
                                // held in amount.
                                nextState.NextState = (int)Share.Utility.Enums.WorkFlowState.LackOfCredit;
                            }
                            else
                            {
                                // The invoice splits the price into product lines. Each line is
                                // debited as its own wallet transaction carrying the product ids,
                                // the company user, the office user making the request and the
                                // company national id.
                                var resultPriceDetails = ProductService.CompanyLicensePriceInvoiceDetails(selectedLic.IsNewLicense.Value, selectedLic.LicensePeriodId.Value, company.CompanyGradeId.Value, selectedLic.CompanyLicensingId);
                                var invoiceDetails = (List<ProductModel>)resultPriceDetails.ReturnValue;

                                var payIsSucceed = true;
                                // A failed debit records a LackOfCredit event and marks the
                                // payment as failed, and the loop still goes on to the remaining
                                // lines.
                                foreach (var item in invoiceDetails)
                                {
                                    var param = new TransactionModel
                                    {
                                        Amount = (long?)item.Amount,
                                        RequestedByUser = company.UserName,
                                        FnId = companyLicensingId,
                                        RequestedBy_OfficeUsername = CurrentUser.CurrentUserInfo.UserName,
                                        ProductId = item.ProductId,
                                        ProductTypeId = item.ProductTypeId,
                                        MoreDetails = "شناسه ملی : " + company.NationalId
                                    };
                                    // decreaseWalletResult keeps the result of the last line, and
                                    // that is what the LackOfCredit SMS check reads.
                                    decreaseWalletResult = await WalletService.DecreaseWalletAsync(param);
                                    if (!decreaseWalletResult.IsSuccessful)
                                    {
                                        CompanySetEvent(
                                            new WorkFlowEvents
                                            {
                                                FnId = companyLicensingId,
                                                StatusIdChangedFrom = selectedLic.LicenseStatusId,
                                                StatusIdChangedTo = (int)Share.Utility.Enums.WorkFlowState.LackOfCredit,
                                                WorkFlowActionTypeId = (int)Share.Utility.Enums.WorkFlowActionType.ConfirmAndReject,
                                                ActionDescription = "پرداخت ناموفق"
                                            }, selectedLic.CompanyId, selectedLic.CompanyLicensingId);
                                        message = "پرداخت ناموفق";
                                        payIsSucceed = false;
                                    }
                                }
                                // The request moves to Accepted and is marked paid only when every
                                // line was debited.
                                if (payIsSucceed)
                                {
                                    CompanySetEvent(
                                        new WorkFlowEvents
                                        {
                                            FnId = companyLicensingId,
                                            StatusIdChangedFrom = selectedLic.LicenseStatusId,
                                            StatusIdChangedTo = (int)Share.Utility.Enums.WorkFlowState.Accepted,
                                            WorkFlowActionTypeId = (int)Share.Utility.Enums.WorkFlowActionType.SystemAction,
                                            ActionDescription = "پرداخت موفق"
                                        }, selectedLic.CompanyId, selectedLic.CompanyLicensingId);
                                    // This context marks only IsPaid as modified, so its save does
                                    // not undo the Accepted status that CompanySetEvent has just
                                    // written through its own context.
                                    selectedLic.IsPaid = true;
                                    int changedCnt = db.SaveChanges();
                                    // Issuing runs after IsPaid is saved; generateCompanyLicense
                                    // reloads the row in a fresh context and writes a second
                                    // Accepted event.
                                    generateCompanyLicense(companyLicensingId);

                                    message = $"پروانه مورد نظر با موفقیت صادر شد";

                                }
                            }
                        }
                        else //اگر درخواست پرداخت داشته
                        {
                            // With the fee already paid, the request is accepted and issued
                            // without touching the wallet.
                            CompanySetEvent(
                                       new WorkFlowEvents
                                       {
                                           FnId = companyLicensingId,
                                           StatusIdChangedFrom = selectedLic.LicenseStatusId,
                                           StatusIdChangedTo = (int)Share.Utility.Enums.WorkFlowState.Accepted,
                                           WorkFlowActionTypeId = (int)Share.Utility.Enums.WorkFlowActionType.Confirmation,
                                           ActionDescription = "پروانه صادر شد"
                                       }, selectedLic.CompanyId, selectedLic.CompanyLicensingId);

                            generateCompanyLicense(companyLicensingId);

                            message = $"پروانه مورد نظر با موفقیت صادر شد";

                        }

                        break;
                    }
                // The rejection time and reason are saved on the licence before the event is
                // written, through this method's own context.
                case (int)Share.Utility.Enums.WorkFlowState.Denied:
                    selectedLic.LastRejectDatetime = DateTime.Now;
                    selectedLic.LastRejectDesc = actionDesc;
                    db.SaveChanges();

                    CompanySetEvent(
                        new WorkFlowEvents
                        {
                            FnId = companyLicensingId,
                            StatusIdChangedFrom = selectedLic.LicenseStatusId,
                            StatusIdChangedTo = nextState.NextState,
                            WorkFlowActionTypeId = actionType,
                            ActionDescription = actionDesc
                        }, selectedLic.CompanyId, selectedLic.CompanyLicensingId);

                    message = Const.MESSAGE_SUCCESS;
                    break;
                // Every other next state is recorded as a plain transition, using the action type
                // and the description the user supplied or the system default.
                default:

                    CompanySetEvent(
                       new WorkFlowEvents
                       {
                           FnId = companyLicensingId,
                           StatusIdChangedFrom = selectedLic.LicenseStatusId,
                           StatusIdChangedTo = nextState.NextState,
                           WorkFlowActionTypeId = actionType,
                           ActionDescription = actionDesc
                       }, selectedLic.CompanyId, selectedLic.CompanyLicensingId);

                    message = Const.MESSAGE_SUCCESS;
                    break;
            }

            // This switch reads nextState.NextState, which the credit shortfall branch may have
            // changed to LackOfCredit; each SMS is also gated by its own database switch.
            switch (nextState.NextState)
            {
                case (int)Share.Utility.Enums.WorkFlowState.Accepted:
                    var msg1 = $"پروانه بهره برداری شرکت {company.CompanyName} صادر شد. جهت چاپ نسخه صادر شده به آدرس زیر مراجعه فرمایید";
                    // The issue SMS goes out only when its switch is on; the result of the send is
                    // not checked and does not change the returned message.
                    if (SystemSettings.DbSettingItems.SMS_CompanyLicensingIssue)
                    {
                        await Elrarel.ProxyServices.Services.SmsProxyService.SendSaveSmsAsync(new SendSmsModel
                        {
                            MessageBody = msg1,
                            MobileNumber = company.ManagerMobilePhone.ToLong(),
                            SystemMessageId = (int)ElrarelSystemMessageTemplate.MsgID_ElrarelLicensingSMS,
                            ToUserName = company.UserName,
                            FnKeyId = selectedLic.CompanyLicensingId,
                            PlateNo = 0,
                            NationalId = company.NationalId,
                            ExtraInfo = null,
                            WithHeader = true,
                            WithRef = true,
                            SubSystemId = (int)Elrarel.Web.Share.SubSystems.Lis_Licensing
                        });
                    }
                    break;
                case (int)Share.Utility.Enums.WorkFlowState.Denied:
                    var msg2 = $"درخواست پروانه بهره برداری شرکت {company.CompanyName} رد شد. جهت دریافت اطلاعات بیشتر به آدرس زیر مراجعه فرمایید";

                    if (SystemSettings.DbSettingItems.SMS_CompanyLicensingReject)
                    {
                        await Elrarel.ProxyServices.Services.SmsProxyService.SendSaveSmsAsync(new SendSmsModel
                        {
                            MessageBody = msg2,
                            MobileNumber = company.ManagerMobilePhone.ToLong(),
                            SystemMessageId = (int)ElrarelSystemMessageTemplate.MsgID_ElrarelLicensingSMS,
                            ToUserName = company.UserName,
                            FnKeyId = selectedLic.CompanyLicensingId,
                            PlateNo = 0,
                            NationalCode = null,
                            ExtraInfo = null,
                            WithHeader = true,
                            WithRef = true,
                            SubSystemId = (int)Elrarel.Web.Share.SubSystems.Lis_Licensing
                        });
                    }

                    break;
                case (int)Share.Utility.Enums.WorkFlowState.LackOfCredit:
                    // N0 formatting groups thousands with no decimals, so a price of 5000000
                    // appears as 5,000,000, using the current culture's separator.
                    string msg3 = $"کیف پول خود را جهت صدور پروانه بهره برداری شرکت  {company.CompanyName} به مبلغ {amount.ToString("N0")} ریال شارژ نمایید .";
                    // When the state table led to LackOfCredit but the payment succeeded,
                    // decreaseWalletResult is successful and no recharge SMS is sent.
                    if (!decreaseWalletResult.IsSuccessful && SystemSettings.DbSettingItems.SMS_CompanyLicensingLackOfWalletCredit)  // پرداخت ناموفق است
                    {
                        await Elrarel.ProxyServices.Services.SmsProxyService.SendSaveSmsAsync(new SendSmsModel
                        {
                            MessageBody = msg3,
                            MobileNumber = company.ManagerMobilePhone.ToLong(),
                            SystemMessageId = (int)ElrarelSystemMessageTemplate.MsgID_ElrarelLicensingLackOfCreditSMS,
                            ToUserName = company.UserName,
                            FnKeyId = selectedLic.CompanyLicensingId,
                            PlateNo = 0,
                            NationalCode = company.NationalId,
                            ExtraInfo = null,
                            WithHeader = true,
                            WithRef = true,
                            SubSystemId = (int)Elrarel.Web.Share.SubSystems.Lis_Licensing
                        });
                    }
                    break;
                default:
                    break;
            }

            // selectedLic still holds the status from entry, so this fires when the request was
            // not Accepted before the action, the user confirmed, and the switch is on. It can
            // fire in addition to an SMS from the switch above.
            if (selectedLic.LicenseStatusId != (int)Share.Utility.Enums.WorkFlowState.Accepted &&
                actionType == (int)Share.Utility.Enums.WorkFlowActionType.Confirmation &&
                SystemSettings.DbSettingItems.SMS_CompanyLicensingAccept)
            {
                var msg3 = $"درخواست پروانه بهره برداری شرکت {company.CompanyName} برای تایید به مرحله بعد ارجاع شد. جهت دریافت اطلاعات بیشتر به آدرس زیر مراجعه فرمایید";
                await Elrarel.ProxyServices.Services.SmsProxyService.SendSaveSmsAsync(new SendSmsModel
                {
                    MessageBody = msg3,
                    MobileNumber = company.ManagerMobilePhone.ToLong(),
                    SystemMessageId = (int)ElrarelSystemMessageTemplate.MsgID_ElrarelLicensingSubSystemSMS,
                    ToUserName = company.UserName,
                    FnKeyId = selectedLic.CompanyLicensingId,
                    PlateNo = 0,
                    NationalCode = null,
                    ExtraInfo = null,
                    WithHeader = true,
                    WithRef = true,
                    SubSystemId = (int)Elrarel.Web.Share.SubSystems.Lis_Licensing
                });
            }

            // Every path that reaches here reports success, including a short or failed payment;
            // the outcome is told only by the message text.
            return ServiceResult.GetSuccessful(message);

        }

        /// <summary>
        /// Issues the licence: it writes the number, issue date and expiry, copies the period onto
        /// the company, refreshes the user's security group and records an Accepted event.
        /// </summary>
        private static void generateCompanyLicense(int companyLicensingId)
        {
            ElrarelEntities db = DbInstance;
            var selectedLic = db.CompanyLicensing.FirstOrDefault(p => p.CompanyLicensingId == companyLicensingId);
            var company = db.Companies.FirstOrDefault(p => p.CompanyId == selectedLic.CompanyId);
            // Example: with three licensing rows for the company, this one included, the number is
            // the current Shamsi year, then the company national id, then 03. The 00 format pads
            // to two digits but does not truncate, so a hundredth row appends 100. Rows of every
            // status are counted.
            var countLicense = db.CompanyLicensing.Count(p => p.CompanyId == selectedLic.CompanyId);
            selectedLic.LicenseNumber = DateTime.Now.ToShamsiYear().ToString() + company.NationalId + countLicense.ToString("00");//تاریخ ثبت + کدملی + شمارنده
            selectedLic.LicenseDate = DateTime.Now;
            var period = db.ProductsPeriods.FirstOrDefault(p => p.PeriodId == selectedLic.LicensePeriodId);
            // The expiry is the issue moment plus the period's FixedYear whole years; a missing
            // period row or a null FixedYear makes this line throw.
            selectedLic.LicenseExpireDate = DateTime.Now.AddYears(period.FixedYear.Value);
            // The company takes over the period of the licence just issued.
            company.LicensePeriodId = selectedLic.LicensePeriodId;
            // The expiry must be saved first, because companyChangeSecurityGroup reads the view
            // through a new context and decides on LicenseExpireDate.
            db.SaveChanges();
            companyChangeSecurityGroup(company.CompanyId);
            // Both callers have already saved an Accepted event before calling here, so this event
            // records Accepted to Accepted.
            CompanySetEvent(new WorkFlowEvents
            {
                FnId = companyLicensingId,
                StatusIdChangedFrom = selectedLic.LicenseStatusId,
                StatusIdChangedTo = (int)Share.Utility.Enums.WorkFlowState.Accepted,
                WorkFlowActionTypeId = (int)Share.Utility.Enums.WorkFlowActionType.Confirmation,
                ActionDescription = "پروانه صادر شد"
            }, selectedLic.CompanyId, selectedLic.CompanyLicensingId);

        }


        /// <summary>
        /// Writes every status change. It stamps the event with the licensing subsystem, the
        /// current time, the Shamsi year, month and day, and the acting user, preferring the office
        /// user name when one is set. It adds the event and sets LicenseStatusId on both the
        /// licence and its company to StatusIdChangedTo, all in one SaveChanges of its own context.
        /// The company is found through the licence row.
        /// </summary>
        private static void CompanySetEvent(WorkFlowEvents param, int companyId, int companyLicensingId)
        {
            ElrarelEntities db = DbInstance;
            var selectedLic = db.CompanyLicensing.FirstOrDefault(p => p.CompanyLicensingId == companyLicensingId);
            var company = db.Companies.FirstOrDefault(p => p.CompanyId == selectedLic.CompanyId);
            param.SubSystemId = (int)Elrarel.Web.Share.SubSystems.Lis_Licensing;
            param.EventDate = DateTime.Now;
            param.RegYear = DateTime.Now.ToShamsiYear();
            param.RegMonth = DateTime.Now.ToShamsiMonth();
            param.RegDay = DateTime.Now.ToShamsiDay();
            param.ExecuteBy = CurrentUser.CurrentUserInfo.OfficeUsername.IsNullOrEmptyOrWhiteSpace() ? CurrentUser.CurrentUserInfo.UserName : CurrentUser.CurrentUserInfo.OfficeUsername;
            db.WorkFlowEvents.Add(param);
            // The company status mirrors the licence status, so company-level queries such as
            // GetSimpleLicensedCompanyListAsync can filter on it.
            selectedLic.LicenseStatusId = param.StatusIdChangedTo;
            company.LicenseStatusId = param.StatusIdChangedTo;
            // A null WorkFlowActionTypeId throws at .Value, and Convert.ToInt16 throws
            // OverflowException for ids outside the short range, so every caller must set a small
            // action type.
            selectedLic.LastWorkFlowActionTypeId = Convert.ToInt16(param.WorkFlowActionTypeId.Value);
            int res = db.SaveChanges();

            // The log entry is written only after SaveChanges returns, so a failing save leaves no
            // log entry.
            param.InsertLog();
        }

        /// <summary>
        /// Cancels an issued licence. A reason is required, and only an Accepted licence can be
        /// cancelled. The number, date and expiry are cleared and the status becomes PlateCanceled.
        /// No workflow event is written here; the change is recorded in the rejection fields.
        /// </summary>
        public async static Task<ServiceResult> CancelCompanyLicensingIdAsync(int companyLicensingId, string rejectDesc)
        {
            if (rejectDesc.IsNullOrEmptyOrWhiteSpace())
            {
                return ServiceResult.GetUnSuccessful("علت رد درخواست را وارد سازید");
            }
            ElrarelEntities db = DbInstance;
            // The id must exist, since the status check dereferences the row.
            var selectedLic = db.CompanyLicensing.FirstOrDefault(p => p.CompanyLicensingId == companyLicensingId);
            if (selectedLic.LicenseStatusId != (int)Share.Utility.Enums.WorkFlowState.Accepted)
            {
                return ServiceResult.GetUnSuccessful("امکان ابطال  کردن پروانه فقط برای پروانه های صادر شده وجود دارد .");
            }

            selectedLic.LastRejectDesc = rejectDesc;
            selectedLic.LastRejectBy = CurrentUser.CurrentUserInfo.UserName;
            selectedLic.LastRejectDatetime = DateTime.Now;
            // The number is kept before it is cleared so that the SMS can still quote it; an empty
            // number is shown as a dash.
            var canceledLicenseNumber = selectedLic.LicenseNumber;
            selectedLic.LicenseStatusId = (int)Share.Utility.Enums.WorkFlowState.PlateCanceled;
            selectedLic.LicenseDate = null;
            selectedLic.LicenseExpireDate = null;
            selectedLic.LicenseNumber = null;
            selectedLic.LastRejectDatetime = DateTime.Now;

            // The SMS and the security group change follow only when the save wrote something.
            int changedCnt = db.SaveChanges();
            if (changedCnt > 0)
            {
                #region SMS

                var selectedCompany = db.Companies.FirstOrDefault(p => p.CompanyId == selectedLic.CompanyId);
                var licenseNumber = canceledLicenseNumber.IsNullOrEmptyOrWhiteSpace() ? " -  " : canceledLicenseNumber;
                await Elrarel.ProxyServices.Services.SmsProxyService.SendSaveSmsAsync(new SendSmsModel
                {
                    MessageBody = $"پروانه بهره برداری با شماره {licenseNumber}باطل شد.",
                    MobileNumber = selectedCompany.ManagerMobilePhone.ToLong(),
                    SystemMessageId = (int)ElrarelSystemMessageTemplate.MsgID_ElrarelLicensingCancelSMS,
                    ToUserName = selectedCompany.UserName,
                    FnKeyId = selectedLic.CompanyLicensingId,
                    PlateNo = 0,
                    NationalCode = null,
                    ExtraInfo = null,
                    WithHeader = true,
                    WithRef = true,
                    SubSystemId = (int)Elrarel.Web.Share.SubSystems.Lis_Licensing
                });

                #endregion

                // With this licence no longer Accepted, the user keeps the show group only if
                // another accepted, unexpired licence remains, and otherwise drops to the
                // request-management group.
                companyChangeSecurityGroup(selectedLic.CompanyId);
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            else
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }


        /// <summary>
        /// Returns the licence's event history, oldest first, as a deferred query bound to this
        /// method's context; it runs when the caller enumerates it.
        /// </summary>
        public async static Task<IQueryable> EventsByCompanyLicensingIdAsync(int companyLicensingId)
        {
            ElrarelEntities db = DbInstance;
            var r = db.vwCompanyLicensingEvents.Where(p => p.CompanyLicensingId == companyLicensingId).OrderBy(p => p.EventDate);
            var r2 = r.AsQueryable();
            return r2;
        }

        /// <summary>
        /// با توجه به وضعیت پروانه های شرکت گروه امنیتی کاربر را تغییر می دهد
        /// </summary>
        /// <param name="companyId"></param>
        private static void companyChangeSecurityGroup(int companyId)
        {
            // Chooses the company user's security group. The user gets the show group if any
            // licence of the company is Accepted and expires after now, and the manage-request
            // group otherwise. Example: one Accepted licence that expired yesterday plus one
            // Denied request gives the manage group.
            ElrarelEntities db = DbInstance;
            var cnt = db.vwCompanyLicensing.Where(p => p.CompanyId == companyId).ToList();
            bool showAll = cnt.Any(p => p.LicenseStatusId == (int)Share.Utility.Enums.WorkFlowState.Accepted &&
                p.LicenseExpireDate > DateTime.Now);
            // The user name comes from the first view row, so the company must have at least one
            // licensing row; an empty list gives null here and the property access throws.
            var companyUserName = cnt.FirstOrDefault().UserName;
            var user = db.Users.FirstOrDefault(p => p.UserName == companyUserName);
            user.SecurityGroupId = showAll ? (int)Elrarel.Web.Share.Security.Util.CustomSecuritySection.GroupName.Company_Show_Company_LicenseRequest : (int)Elrarel.Web.Share.Security.Util.CustomSecuritySection.GroupName.Company_ManageLicenseRequest;
            db.SaveChanges();
        }

        /// <summary>
        /// Builds the licence list for the current user. Members of the two company security groups
        /// see only rows with their own user name, and everyone else sees rows whose status is in
        /// their access list. Extra filters apply only when given: licenseStatusId above 0,
        /// isNewLicense 1 for new licences or any other value above -1 for renewals, and
        /// activityTypeId above 0. The newest requests come first, and the query is returned
        /// unexecuted.
        /// </summary>
        public async static Task<IQueryable> CompanyLicensingListAsync(int licenseStatusId, int isNewLicense, int activityTypeId)
        {
            ElrarelEntities db = DbInstance;
            var q = db.vwCompanyLicensing.AsQueryable();
            List<int> accessStatuses = await CUserAccessControl.AccessLicenseStatuseIdsAsync((int)Elrarel.Web.Share.SubSystems.Lis_Licensing, false);
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case (int)Elrarel.Web.Share.Security.Util.CustomSecuritySection.GroupName.Company_ManageLicenseRequest:
                case (int)Elrarel.Web.Share.Security.Util.CustomSecuritySection.GroupName.Company_Show_Company_LicenseRequest:
                    q = q.Where(p => p.UserName == CurrentUser.CurrentUserInfo.UserName);
                    break;
                default:
                    q = q.Where(p => accessStatuses.Contains(p.LicenseStatusId.Value));
                    break;
            }
            if (licenseStatusId > 0) q = q.Where(p => p.LicenseStatusId == licenseStatusId);
            if (isNewLicense > -1)
            {
                bool isNewLicParam = isNewLicense == 1 ? true : false;
                q = q.Where(p => p.IsNewLicense == isNewLicParam);
            }
            if (activityTypeId > 0) q = q.Where(p => p.CompanyActivityTypeId == activityTypeId);

            var r = q.OrderByDescending(p => p.CompanyLicensingCreateDate);
            return r;
        }

        /// <summary>
        /// Prices a licence request. Null grade and period are replaced by 0 on the tracked row
        /// before pricing, and the row is not saved, so these defaults feed only this calculation.
        /// IsNewLicense gets no default, and a null value throws.
        /// </summary>
        public async static Task<ServiceResult> LicensePriceAsync(int companyLicensingId)
        {
            ElrarelEntities db = DbInstance;
            var selectedLic = db.CompanyLicensing.FirstOrDefault(p => p.CompanyLicensingId == companyLicensingId);
            if (selectedLic == null) return ServiceResult.GetUnSuccessful("درخواست مورد نظر یافت نشد");
            selectedLic.CompanyGradeId = selectedLic.CompanyGradeId.ToDefaultZero();
            selectedLic.LicensePeriodId = selectedLic.LicensePeriodId.ToDefaultZero();

            var r = ProductService.CompanyLicensePrice(selectedLic.IsNewLicense.Value, selectedLic.LicensePeriodId.Value, selectedLic.CompanyGradeId.Value, companyLicensingId);
            return r;
        }

        public async static Task<ServiceResult> LicensePriceByGuidAsync(string companyLicensingGuid)
        {
            var g = new Guid(companyLicensingGuid);
            // A GUID that matches nothing yields id 0, which then goes through the not-found check
            // in LicensePriceAsync; a malformed string throws from the Guid constructor before any
            // query runs.
            var id = DbInstance.CompanyLicensing.Where(p => p.CompanyLicensingGUID == g).Select(p => p.CompanyLicensingId).FirstOrDefault();
            return await LicensePriceAsync(id);
        }


        #endregion


        #region شرکت

        /// <summary>
        /// Creates or updates the current user's company, matched by national id. The record is
        /// saved only after the external checks pass: the company registry lookup when it is
        /// enabled, the manager's national code with birth date, and the manager's mobile number.
        /// With the registry switch on, registry values replace the name, registration data,
        /// national id, postal code and address the user typed. Returns the company id.
        /// </summary>
        public static async Task<ServiceResult> SaveCompanyInfoAsync(CompaniesRequestLicenseModel company)
        {
            try
            {
                ElrarelEntities db = DbInstance;
                DbSet<Web.DAL.Companies> tbl = db.Companies;
                bool isNewRecord = true;
                Web.DAL.Companies selectedCompany = new Web.DAL.Companies();
                // The Shamsi birth date with its slashes removed becomes one number, so a date
                // written YYYY/MM/DD is passed as the eight digits YYYYMMDD. A non-numeric result
                // throws here and ends in the generic failure of the catch block.
                var managerBirthDateShamsi = Convert.ToInt32(company.ManagerBirthDate.ToShamsiShortDateString().Replace("/", ""));//تاریخ شمسی تولد به صورت پشت سرهم به عدد تبدیل شده - به سرویس پسخوانی مدیرعامل پاس داده می شه
                var selectedCompanyFromDb = await tbl.FirstOrDefaultAsync(p => p.NationalId == CurrentUser.CurrentUserInfo.NationalId);
                if (selectedCompanyFromDb != null)
                {
                    // An existing company can be edited only while CompanyInfoIsEditableAsync
                    // allows it, which depends on the states of its licences.
                    var isEditable = await CompanyInfoIsEditableAsync();
                    if (!isEditable)
                    {
                        return ServiceResult.GetUnSuccessful("امکان ویرایش برای شما در این مرحله از درخواست وجود ندارد");
                    }
                    isNewRecord = false;
                    selectedCompany = selectedCompanyFromDb;
                }
                //شرکت
                var companyInfo = new EstelamSabtSherkatModel();
                if (SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive)
                {
                    ServiceResult companyInfoResult = await GsbProxyService.SabtSherkat_CompanyInfoAsync(CurrentUser.CurrentUserInfo.NationalId, true);

                    if (!companyInfoResult.IsSuccessful)
                    {
                        return ServiceResult.GetUnSuccessful(companyInfoResult.Message);
                    }

                    // The registry answer arrives as JSON text, and its own successful flag is
                    // checked separately from the transport result.
                    companyInfo = JsonConvert.DeserializeObject<EstelamSabtSherkatModel>(companyInfoResult.ReturnValue.ToString());

                    if (!companyInfo.successful)
                    {
                        return ServiceResult.GetUnSuccessful("خطای دریافت اطلاعات از ثبت اسناد کشور . از طریق منوی پشتیبانی تیکت ارسال کنید ");
                    }
                }

                //ثبت احوال (کدملی + تاریخ تولد)
                ServiceResult managerResult = await GsbProxyService.SabtAhval_PersonInfoAsync(managerBirthDateShamsi, company.ManagerNationalCode, true);
                if (!managerResult.IsSuccessful)
                {
                    return ServiceResult.GetUnSuccessful(managerResult.Message + " (کدملی و تاریخ تولد مدیرعامل) ");
                }
                // The reply is parsed with JalaliDateTimeConverter; the manager's name, father's
                // name and issuing office are taken from it rather than from user input.
                var managerInfo = JsonConvert.DeserializeObject<NationalCodeServiceResultModel>(managerResult.ReturnValue.ToString(), new JalaliDateTimeConverter());

                //سامانه شاهکار
                ServiceResult mobileValidResult = await GsbProxyService.Shahkar_MobileValidationAsync(company.ManagerMobilePhone, company.ManagerNationalCode, true);
                if (!mobileValidResult.IsSuccessful)
                {
                    return ServiceResult.GetUnSuccessful(mobileValidResult.Message + " (شماره موبایل مدیرعامل) ");
                }

                // A GUID is assigned once and kept on later edits.
                if (selectedCompany.CompanyGUID == null)
                {
                    selectedCompany.CompanyGUID = Guid.NewGuid();
                }

                selectedCompany.CompanyName = SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive ? companyInfo.name : company.CompanyName;
                // The record is tied to the logged-in user name, and CompanyInfoAsync later finds
                // it by that name.
                selectedCompany.UserName = CurrentUser.CurrentUserInfo.UserName;
                selectedCompany.PersianRegDate = SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive ? companyInfo.establishmentDate : null;
                selectedCompany.PersianCompanyLastChangeDate = SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive ? companyInfo.lastChangeDate : null;
                selectedCompany.RegNo = SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive ? companyInfo.registerNumber : company.RegNo;
                selectedCompany.CompanyState = SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive ? companyInfo.state : company.State;
                selectedCompany.NationalId = SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive ? companyInfo.nationalCode : company.NationalId;
                selectedCompany.EconomicCode = company.EconomicCode;
                selectedCompany.PostalCode = SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive ? companyInfo.postCode : company.PostalCode;
                selectedCompany.ManagerName = managerInfo.FirstName + " " + managerInfo.LastName;
                selectedCompany.ManagerNationalCode = company.ManagerNationalCode;
                selectedCompany.ManagerBirthDate = company.ManagerBirthDate;
                // Replace removes each run of two spaces entirely instead of shortening it to one,
                // so A followed by two spaces and B becomes AB.
                selectedCompany.ManagerDocFrom = managerInfo.OfficeName.Replace("  ", "");
                selectedCompany.ManagerFatherName = managerInfo.FatherName;
                selectedCompany.ManagerMobilePhone = company.ManagerMobilePhone;
                selectedCompany.Phone = company.Phone;
                selectedCompany.Email = company.Email;
                selectedCompany.Address = SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive ? companyInfo.address : company.Address;
                selectedCompany.LastUpdateDate = DateTime.Now;
                selectedCompany.BrandName = company.BrandName;
                selectedCompany.CompanyActivityTypeId = company.CompanyActivityTypeId;
                selectedCompany.BranchAddress = company.BranchAddress;
                selectedCompany.BranchEmail = company.BranchEmail;
                selectedCompany.BranchPhone = company.BranchPhone;
                selectedCompany.BranchPostalCode = company.BranchPostalCode;
                selectedCompany.CompanyGradeId = company.CompanyGradeId;
                // The creation date and its Shamsi parts are set only on the first save.
                if (selectedCompany.CreateDate == null)
                {
                    selectedCompany.CreateDate = DateTime.Now;
                    selectedCompany.RegYear = DateTime.Now.ToShamsiYear();
                    selectedCompany.RegMonth = DateTime.Now.ToShamsiMonth();
                    selectedCompany.RegDay = DateTime.Now.ToShamsiDay();
                }

                // CompanyId 0 means the entity was never stored, so only a new one is added to the
                // set; an existing one is already tracked.
                if (selectedCompany.CompanyId == 0)
                {
                    db.Companies.Add(selectedCompany);
                }

                int resultCount = db.SaveChanges();
                // A save that writes nothing, as when no field changed, is reported as failure
                // together with the company id.
                if (resultCount > 0)
                {
                    if (isNewRecord)
                    {
                        selectedCompany.InsertLog();
                    }
                    else
                    {
                        selectedCompany.UpdateLog();
                    }
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, selectedCompany.CompanyId);
                }
                else
                {
                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, selectedCompany.CompanyId);
                };
            }
            catch (Exception ex)
            {
                // Any exception, including those from the external lookups, is logged through
                // Elmah and turned into the generic failure message.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        /// <summary>
        /// Creates or reopens a company's licence request. Rows whose expiry has passed are first
        /// relabelled Expired, and the request counts as a renewal when any row is Accepted or
        /// Expired. The first row in NewRequest or Denied is reused as a modification; otherwise a
        /// new row is added. Either way the row is reset to NewRequest with every approval field
        /// cleared, and a workflow event follows the save.
        /// </summary>
        public async static Task<ServiceResult> SaveLicenseRequestDetailsAsync(int companyId, int licensePeriodId)
        {
            try
            {
                ElrarelEntities db = DbInstance;
                var licenses = db.CompanyLicensing.AsQueryable();
                bool isNewRecord = true;
                bool isNewLicense = true;
                int oldLicenseStateId = 0;
                var dbCompanyLicensing = new CompanyLicensing();
                dbCompanyLicensing.LastWorkFlowActionTypeId = (short)Share.Utility.Enums.WorkFlowActionType.NewRequest;
                //حالت های صف انتظار تایید - منقضی ، رد شده ، پرداخت ناموفق
                var selectedLics = db.CompanyLicensing.Where(p => p.CompanyId == companyId).ToList();

                var expiredLic = selectedLics.Where(p => p.LicenseExpireDate.HasValue && p.LicenseExpireDate.Value < DateTime.Now).ToList();
                if (expiredLic.Count > 0)
                {
                    expiredLic.ForEach(p => p.LicenseStatusId = (int)Share.Utility.Enums.WorkFlowState.Expired);
                }

                var acceptedOldLicStates = new List<int>();
                acceptedOldLicStates.Add((int)Share.Utility.Enums.WorkFlowState.Accepted);
                acceptedOldLicStates.Add((int)Share.Utility.Enums.WorkFlowState.Expired);
                // The Expired relabelling runs first, so a licence that lapsed just now also makes
                // the request a renewal.
                var acceptedOldLics = selectedLics.Any(p => acceptedOldLicStates.Contains(p.LicenseStatusId.Value));
                if (acceptedOldLics)
                {
                    isNewLicense = false;
                }

                var accpetUpdateStates = new List<int>();
                accpetUpdateStates.Add((int)Share.Utility.Enums.WorkFlowState.NewRequest);
                accpetUpdateStates.Add((int)Share.Utility.Enums.WorkFlowState.Denied);
                // A Denied request is reused rather than duplicated, and its old status is kept as
                // the from value of the event.
                var accpetUpdateStatLic = selectedLics.FirstOrDefault(p => accpetUpdateStates.Contains(p.LicenseStatusId.Value));
                if (accpetUpdateStatLic != null)
                {
                    dbCompanyLicensing = accpetUpdateStatLic;
                    isNewRecord = false;
                    oldLicenseStateId = accpetUpdateStatLic.LicenseStatusId.Value;
                    dbCompanyLicensing.LastWorkFlowActionTypeId = (short)Share.Utility.Enums.WorkFlowActionType.ModificationRequest;
                }
                else
                {
                    var activeLic = selectedLics.FirstOrDefault(p => p.LicenseStatusId == (int)Share.Utility.Enums.WorkFlowState.Accepted);
                    if (activeLic != null)
                    {
                        if (activeLic.LicenseExpireDate.Value < DateTime.Now.AddDays(-30))
                        {
                            return ServiceResult.GetUnSuccessful("امکان ویرایش پروانه صادر شده وجود ندارد");
                        }

                    }
                }

                // An existing GUID is kept, so a reused request keeps its identity.
                dbCompanyLicensing.CompanyLicensingGUID = dbCompanyLicensing.CompanyLicensingGUID == null ? Guid.NewGuid() : dbCompanyLicensing.CompanyLicensingGUID;
                dbCompanyLicensing.LastModified = DateTime.Now;
                dbCompanyLicensing.LicenseStatusId = (int)Share.Utility.Enums.WorkFlowState.NewRequest;

                dbCompanyLicensing.CompanyId = companyId;
                dbCompanyLicensing.IsFirstStateAccepted = null;
                dbCompanyLicensing.FirstStateAcceptedDate = null;
                dbCompanyLicensing.FirstStateChangeBy = null;
                dbCompanyLicensing.IsSecondStateAccepted = null;
                dbCompanyLicensing.SecondStateAcceptedDate = null;
                dbCompanyLicensing.SecondStateChangeBy = null;
                dbCompanyLicensing.AcceptedDate = null;
                dbCompanyLicensing.AcceptedBy = null;
                dbCompanyLicensing.IsNewLicense = isNewLicense;
                dbCompanyLicensing.LicensePeriodId = licensePeriodId;
                // The request date and its Shamsi parts are set once; a reused request keeps its
                // first request date.
                if (dbCompanyLicensing.RequestDate == null)
                {
                    dbCompanyLicensing.RequestDate = DateTime.Now;
                    dbCompanyLicensing.RegYear = dbCompanyLicensing.RequestDate.Value.ToShamsiYear();
                    dbCompanyLicensing.RegMonth = dbCompanyLicensing.RequestDate.Value.ToShamsiMonth();
                    dbCompanyLicensing.RegDay = dbCompanyLicensing.RequestDate.Value.ToShamsiDay();
                }



                if (isNewRecord)
                {
                    db.CompanyLicensing.Add(dbCompanyLicensing);
                }

                var selectedCompany = db.Companies.FirstOrDefault(p => p.CompanyId == companyId);
                // The new row's CompanyLicensingId is only known after this save, so the events
                // below must come after it.
                int resultCount = db.SaveChanges();
                if (resultCount > 0)
                {
                    if (isNewRecord)
                    {
                        dbCompanyLicensing.InsertLog();
                        // CompanySetEvent reloads the licence in its own context; for a new row
                        // the event records the change from New to NewRequest.
                        CompanySetEvent(
                            new WorkFlowEvents
                            {
                                FnId = dbCompanyLicensing.CompanyLicensingId,
                                StatusIdChangedFrom = (int)Share.Utility.Enums.WorkFlowState.New,
                                StatusIdChangedTo = dbCompanyLicensing.LicenseStatusId,
                                WorkFlowActionTypeId = (int)Share.Utility.Enums.WorkFlowActionType.NewRequest,
                                ActionDescription = $"ثبت درخواست {(isNewLicense ? "صدور" : "تمدید")}"
                            },
                            dbCompanyLicensing.CompanyId,
                            dbCompanyLicensing.CompanyLicensingId);
                    }
                    else
                    {

                        CompanySetEvent(new WorkFlowEvents
                        {
                            FnId = dbCompanyLicensing.CompanyLicensingId,
                            StatusIdChangedFrom = oldLicenseStateId,
                            StatusIdChangedTo = dbCompanyLicensing.LicenseStatusId,
                            WorkFlowActionTypeId = (int)Share.Utility.Enums.WorkFlowActionType.ModificationRequest,
                            ActionDescription = $"ویرایش درخواست {(isNewLicense ? "صدور" : "تمدید")}"
                        }, dbCompanyLicensing.CompanyId, dbCompanyLicensing.CompanyLicensingId);
                        dbCompanyLicensing.UpdateLog();
                    }
                    db.SaveChanges();
                    // The company GUID is returned, not the licence id.
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, selectedCompany.CompanyGUID);
                }
                else
                {
                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, selectedCompany.CompanyGUID);
                };
            }
            catch (Exception)
            {
                // Any exception ends here as the generic failure message.
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        /// <summary>
        /// Returns 0 when no company has the GUID; a malformed string throws from the Guid
        /// constructor.
        /// </summary>
        public async static Task<int> CompanyIdByGuidAsync(string guid)
        {
            var db = DbInstance;
            var g = new Guid(guid);
            var selectedCompany = db.Companies.FirstOrDefault(p => p.CompanyGUID == g);
            if (selectedCompany == null)
            {
                return 0;
            }
            return selectedCompany.CompanyId;
        }


        /// <summary>
        /// Returns the current user's company, matched by user name. With the registry switch on,
        /// it refreshes the stored registry fields from a live lookup and saves them. A ReturnValue
        /// of 500 instead returns the stored record unchanged, or an empty company object when none
        /// exists. Without the switch the stored record is returned as it is, possibly null.
        /// </summary>
        public async static Task<ServiceResult> CompanyInfoAsync()
        {
            ElrarelEntities db = DbInstance;
            var result = db.Companies.FirstOrDefault(x => x.UserName == CurrentUser.CurrentUserInfo.UserName);

            var companyInfo = new EstelamSabtSherkatModel();
            if (SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive)
            {
                ServiceResult companyInfoResult = await GsbProxyService.SabtSherkat_CompanyInfoAsync(CurrentUser.CurrentUserInfo.NationalId, true);
                // Any other unsuccessful lookup is returned as failure before the stored record is
                // used.
                if (!companyInfoResult.IsSuccessful && companyInfoResult.ReturnValue.ToString() != "500")
                {
                    return ServiceResult.GetUnSuccessful(companyInfoResult.Message);
                }

                if (companyInfoResult.ReturnValue.ToString() == "500")
                {
                    if (result == null)
                    {
                        return ServiceResult.GetSuccessful("Ok", new Web.DAL.Companies());
                    }
                    return ServiceResult.GetSuccessful("Ok", result);
                }

                companyInfo = JsonConvert.DeserializeObject<EstelamSabtSherkatModel>(companyInfoResult.ReturnValue.ToString());

                if (!companyInfo.successful)
                {
                    return ServiceResult.GetUnSuccessful("خطای دریافت اطلاعات از ثبت اسناد کشور . از طریق منوی پشتیبانی تیکت ارسال کنید ");
                }
            }
            if (result != null)
            {
                // The phone becomes a leading 0 plus Right(10) of the stored value; the entity is
                // tracked, so when the registry branch below saves, this form is written back too.
                result.ManagerMobilePhone = $"0{result.ManagerMobilePhone.Right(10)}";
            }
            if (SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive && result != null)
            {
                result.CompanyName = companyInfo.name;
                result.PersianRegDate = companyInfo.registerDate;
                result.RegNo = companyInfo.registerNumber;
                result.NationalId = companyInfo.nationalCode;
                result.PostalCode = companyInfo.postCode;
                result.Address = companyInfo.address;
                result.CompanyState = companyInfo.state;
                result.PersianCompanyLastChangeDate = companyInfo.lastChangeDate;
                if (result != null)
                {
                    result.LastUpdateDate = DateTime.Now;
                    db.SaveChanges();
                }
            }
            return ServiceResult.GetSuccessful("Ok", result);
        }

        /// <summary>
        /// بررسی امکان ویرایش اطلاعات شرکت
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> CompanyInfoIsEditableAsync()
        {
            // Editing is allowed when the user has no company, when the company has no licensing
            // rows, or when any of its rows is in one of the listed states. A company whose every
            // row is in some other state, such as Acceptance or LackOfCredit, is locked.
            ElrarelEntities db = DbInstance;
            var selectedCompany = db.Companies.FirstOrDefault(p => p.NationalId == CurrentUser.CurrentUserInfo.NationalId);
            if (selectedCompany == null)
            {
                return true;
            }
            var companyId = selectedCompany.CompanyId;
            // The array holds int? values so that Contains can be compared with the nullable
            // LicenseStatusId column inside the database query.
            var accpetUpdateStates = new int?[]
            {
                 (int)Share.Utility.Enums.WorkFlowState.Accepted,
                 (int)Share.Utility.Enums.WorkFlowState.NewRequest,
                 (int)Share.Utility.Enums.WorkFlowState.PlateCanceled,
                 (int)Share.Utility.Enums.WorkFlowState.Denied,
                 (int)Share.Utility.Enums.WorkFlowState.Expired
            };
            if (!db.CompanyLicensing.Any(p => p.CompanyId == companyId))
            {
                return true;
            }
            if (db.CompanyLicensing.Any(p => p.CompanyId == companyId && accpetUpdateStates.Contains(p.LicenseStatusId)))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region مشترک

        /// <summary>
        /// درخواست دریافت پروانه
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public async static Task<ServiceResult> PrintCompanyLicensingCertByGUIDAsync(string guid)
        {
            // Returns the data for printing a licence by its GUID. Issued and cancelled licences
            // print for anyone. Other statuses are refused for anonymous, company and citizen
            // users, while other signed-in users get them as drafts, with placeholder text instead
            // of the missing number and date. A malformed GUID or any other exception is returned
            // as a failure carrying the exception message.
            try
            {
                ElrarelEntities db = DbInstance;
                var dbGuid = Guid.Parse(guid);
                // Only the printed fields are projected, so the query reads just these columns
                // from the view.
                var selectedLicense = await db.vwCompanyLicensing.Where(p => p.CompanyLicensingGUID == dbGuid).Select(p => new
                {
                    p.CompanyId,
                    p.LicenseNumber,
                    p.LicenseDate,
                    p.LicenseStatusId,
                    p.CompanyName,
                    p.RegNo,
                    p.NationalId,
                    p.Address,
                    p.ManagerName,
                    p.ManagerNationalCode,
                    p.ManagerFatherName,
                    p.ManagerDocFrom,
                    p.BranchAddress,
                    p.IsPrintBranch,
                    p.LicenseExpireDate,
                    p.CompanyActivityTitle,
                    p.LicensePeriodTitle,
                    p.CompanyGradeTitle
                }).FirstOrDefaultAsync();

                if (selectedLicense == null)
                {
                    return ServiceResult.GetUnSuccessful("پروانه مورد نظر یافت نشد");
                }
                // The parentheses group the viewer test: a refusal needs both a status other than
                // issued or cancelled and a viewer who is anonymous, a company or a citizen.
                if (selectedLicense.LicenseStatusId != (int)Share.Utility.Enums.WorkFlowState.Accepted &&
                    selectedLicense.LicenseStatusId != (int)Share.Utility.Enums.WorkFlowState.PlateCanceled &&   // ابطال پروانه
                    (!CurrentUser.IsAuthenticated || CurrentUser.CurrentUserInfo.PersonalityGroupId == (int)Elrarel.Web.Share.Security.Util.CustomSecuritySection.PersonalityGroup.Company ||
                    CurrentUser.CurrentUserInfo.PersonalityGroupId == (int)Elrarel.Web.Share.Security.Util.CustomSecuritySection.PersonalityGroup.Citizen)) //نمایش پروانه در بازه زمانی مشخص شده بر اساس وضعیت اشخاص
                {
                    return ServiceResult.GetUnSuccessful("این درخواست هنوز منجر به صدور پروانه نشده است");
                }

                // The image is the company's attachment with FileAttachmentTypeId 99; without one,
                // LicenseImage is null.
                var licenseImage = await db.FileAttachments
                    .FirstOrDefaultAsync(x => x.FnId == selectedLicense.CompanyId &&
                    x.FileAttachmentTypeId == 99);

                // Address is the branch address when IsPrintBranch is true and the main address
                // otherwise; a null flag counts as false.
                var d = new
                {
                    selectedLicense.CompanyId,
                    LicenseNumber = selectedLicense.LicenseNumber.IsNullOrEmptyOrWhiteSpace() ? "پیش نویس" : selectedLicense.LicenseNumber,
                    LicenseDate = !selectedLicense.LicenseDate.HasValue ? "پیش نویس" : selectedLicense.LicenseDate.ToShamsiShortDateString(),
                    selectedLicense.LicenseStatusId,
                    selectedLicense.CompanyName,
                    selectedLicense.RegNo,
                    selectedLicense.NationalId,
                    Address = selectedLicense.IsPrintBranch.GetValueOrDefault() ? selectedLicense.BranchAddress : selectedLicense.Address,
                    selectedLicense.ManagerName,
                    selectedLicense.ManagerNationalCode,
                    selectedLicense.ManagerFatherName,
                    selectedLicense.ManagerDocFrom,
                    selectedLicense.CompanyActivityTitle,
                    selectedLicense.LicensePeriodTitle,
                    selectedLicense.CompanyGradeTitle,
                    Customize = SystemSettings.Customize.ToString(),
                    LicenseImage = licenseImage?.FileContent

                };
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, d);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

        /// <summary>
        /// Loads every company row into memory.
        /// </summary>
        public static object CompaniesList()
        {
            ElrarelEntities db = DbInstance;
            return db.Companies.ToList();
        }

        /// <summary>
        /// A non-zero top returns the first top companies by CompanyId. A non-blank qParam then
        /// rebuilds the query from the whole table, matching name, brand or user name, so the top
        /// limit does not apply to searches.
        /// </summary>
        public static object CompaniesQueryableList(string qParam, int top)
        {
            ElrarelEntities db = DbInstance;
            var q = db.Companies.AsQueryable();
            if (top != 0)
            {
                q = db.Companies.OrderBy(p => p.CompanyId).Take(top).AsQueryable();
            }
            if (!qParam.IsNullOrEmptyOrWhiteSpace())
            {
                q = db.Companies.Where(p => p.CompanyName.Contains(qParam) || p.BrandName.Contains(qParam) || p.UserName.Contains(qParam)).AsQueryable();
            }
            return q.ToList();
        }

        /// <summary>
        /// Lists companies whose own LicenseStatusId is Accepted, the value CompanySetEvent copies
        /// from each licence event, giving each company's GUID and a name-brand label.
        /// </summary>
        public async static Task<IQueryable> GetSimpleLicensedCompanyListAsync()
        {
            ElrarelEntities db = DbInstance;
            var q = db.Companies.AsNoTracking().Where(p => p.LicenseStatusId == (int)Share.Utility.Enums.WorkFlowState.Accepted)
                .Select(p => new
                {
                    CompanyGUID = p.CompanyGUID,
                    FullCompanyName = p.CompanyName + "-" + p.BrandName
                });
            // The query is returned unexecuted and untracked; it runs when the caller enumerates
            // it.
            return q.AsQueryable();
        }

        #endregion

    }
}
