/*
 * Driver licensing and vehicle assignment operations, each taking its own context from DbInstance
 * and returning a ServiceResult instead of throwing for expected failures. Vehicle assignment
 * syncs a driver's valid VehicleDrivers rows with a selected set of vehicle GUIDs. Licensing
 * records are confirmed, either directly or through ConfirmLMSByDriverLicensingIdAsync for
 * CardSmart records. That method checks the record against the UTCMS inquiry, numbers and dates
 * the license, charges the wallet if unpaid and hands the record to LmsManager for issuing. The
 * two reject methods differ: one delegates CardSmart records to LmsManager, the other marks the
 * record Rejected locally.
 */
using Elrarel.Customize.Fennodex.Services;
using Elrarel.Models.Payment;
using Elrarel.Payment.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.Services;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;
using static Elrarel.Web.Share.Security.CurrentUser;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Monitoring;

namespace Elrarel.Web.Controllers.CControllers
{
	public partial class CDriver
	{
		#region Methods
		/// <summary>
		/// Syncs assignments per GUID in VehicleGuids: a valid existing row that is also in
		/// SelectedVehicleGuids stays as is, one that is not selected is soft-deleted, a selected
		/// GUID with no row gets a new owner-added row, and an unselected GUID with no row is
		/// ignored. All changes are written by the single SaveChangesAsync at the end, so any
		/// exception leaves nothing saved and returns the generic failure message.
		/// </summary>
		public static async Task<ServiceResult> DriverVehiclesAssingmentAsync(DriverVehiclesAssignmentModel param)
		{
			try
			{
				ElrarelEntities db = DbInstance;
				// Read without tracking because only DriverId is used afterwards; the driver
				// entity itself is never modified.
				Drivers driver =
					await db.Drivers.AsNoTracking().FirstOrDefaultAsync(p => p.UserName == param.DriverUserName);

				// Assignments are refused outright unless the driver's license status is
				// Confirmed.
				if (driver.LicenseStatusId != (int)EnumLmsDriverLicenseStatus.Confirmed)
				{
					return ServiceResult.GetUnSuccessful("پروانه اشتغال راننده مورد نظر تایید نشده است !");
				}

				foreach (string guid in param.VehicleGuids)
				{
					int vehicleId = CCar.VehicleGuidToId(guid);

					// GUIDs that CCar.VehicleGuidToId cannot resolve come back as -1 and are
					// skipped without failing the whole request.
					if (vehicleId == -1)
					{
						continue;
					}

					// Only rows with IsValid true count as existing; the query runs against the
					// database on both Any and the foreach below.
					IQueryable<VehicleDrivers> existAssignmentList = db.VehicleDrivers.Where(p =>
						p.DriverId == driver.DriverId &&
						p.VehicleId == vehicleId &&
						p.IsValid == true);

					bool hasExist = existAssignmentList.Any();
					bool isAssigned = param.SelectedVehicleGuids.Contains(guid);

					if (hasExist && isAssigned)
					{
						continue;
					}

					if (hasExist && !isAssigned) // قبلا وجود داشته اما الان نمی خواهد تایید کند
					{
						// Matching rows are flagged deleted and stamped with the owner-deletion
						// date rather than removed, so history stays in the table.
						foreach (VehicleDrivers vd in existAssignmentList)
						{
							vd.IsDeleted = true;
							vd.DeletedByVehicleOwnerDate = DateTime.Now;
						}
					}
					else if (!hasExist && isAssigned) // قبلا وحود نداشته اما الان می خواهد تایید کند
					{
						// A new row is created already accepted, with CreateDate and AcceptedDate
						// both now, and its Description records the current user's name.
						db.VehicleDrivers.Add(new VehicleDrivers
						{
							VehicleId = vehicleId,
							DriverId = driver.DriverId,
							CreateDate = DateTime.Now,
							AcceptedDate = DateTime.Now,
							RejectedDate = null,
							IsAddedByOwner = true,
							Description = "توسط کاربر " + CurrentUserInfo.UserName
						});
					}
				}

				int cnt = await db.SaveChangesAsync();

				return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
			}
			catch (Exception)
			{
				return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
			}
		}
		//=======================================================
		/// <summary>
		///     وضعیت مهر پلیس برای کارت هوشمند راننده را تایید می کند
		/// </summary>
		/// <param name="driverLicensingId">پرونده صدور یا تمدید</param>
		public static async Task<ServiceResult> AcceptedStatusAsync(int driverLicensingId)
		{
			// The call and its argument are logged before any lookup, so even not-found requests
			// leave a trace.
			MonitoringExtensions.InsertLog(new { driverLicensingId });
			ElrarelEntities db = DbInstance;

			DriverLicensing driverLicense =
				await db.DriverLicensing.Where(x => x.DriverLicenseId == driverLicensingId).FirstOrDefaultAsync();

			if (driverLicense == null)
			{
				return ServiceResult.GetUnSuccessful("مورد یافت نشد");
			}

			// CardSmart records take the full confirmation path, including inquiry, numbering and
			// payment; any other service type is just marked Confirmed below.
			if (driverLicense.UTCMSServiceTypeId == (int)UTCMS_ServiceTypes.CardSmart)
			{
				return await ConfirmLMSByDriverLicensingIdAsync(driverLicense.DriverLicenseId);
			}

			try
			{
				driverLicense.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.Confirmed;
				driverLicense.LastAcceptedDate = DateTime.Now;
				driverLicense.LastAcceptedByUser = CurrentUserInfo.UserName;
				db.Entry(driverLicense).State = EntityState.Modified;

				// SaveChangesAsync returns the number of written rows, so zero becomes false and
				// yields the retry message instead of success.
				if (Convert.ToBoolean(await db.SaveChangesAsync()))
				{
					return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد ");
				}
				else
				{
					return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد لطفا مجددا اقدام کنید");
				}
			}
			catch (Exception)
			{
				return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
			}
		}
		//=======================================================
		/// <summary>
		///     دستور صدور پروانه در سیستم تایید نهایی
		/// </summary>
		/// <param name="driverLicensingId">پرونده صدور یا تمدید</param>
		public static async Task<ServiceResult> ConfirmLMSByDriverLicensingIdAsync(int driverLicensingId, bool byService = false)
		{
			MonitoringExtensions.InsertLog(new { driverLicensingId, byService });
			ElrarelEntities db = DbInstance;

			DriverLicensing selectedLic = db.DriverLicensing.Where(p => p.DriverLicenseId == driverLicensingId).FirstOrDefault();

			// Counts rows in Licensing, not DriverLicensing, sharing this national code; the count
			// feeds the two-digit suffix of the new license number.
			int licensesCount = db.Licensing.Count(p => p.NationalCode == selectedLic.NationalCode);
			Drivers selectedDriver = db.Drivers.Where(p => p.DriverId == selectedLic.DriverId).FirstOrDefault();
			DAL.Users selectedUser = db.Users.Where(p => p.NationalCode == selectedLic.NationalCode).FirstOrDefault();
			// A licensing record whose national code has no user account gets one created from its
			// mobile number before it can be confirmed.
			if (selectedUser == null)
			{
				#region اگر کاربر ثبت نام نکرده باشد ، باید به سايت ها هدايت شود و ثبت نام کند
				// The stored number goes through ToLong and gets a single "0" prefixed before it
				// is used for registration.
				string mobileNumber = "0" + selectedLic.MobileNumber.ToLong();

				switch (SystemSettings.Customize)
				{
					case CustomizeEnums.Fennodex:
						ServiceResult regUser = await FennodexAccountService.RegisterLocalUserViaMobileNumberAsync(mobileNumber);
						if (!regUser.IsSuccessful)
						{
							return regUser;
						}

						selectedUser = (DAL.Users)regUser.ReturnValue;
						break;
					// Only the Fennodex customization can register users here; every other setting
					// throws NotSupportedException.
					default:
						throw new NotSupportedException();
				}
				#endregion
			}


			// Driver and licensing are tied to the found or newly registered user; these changes
			// are saved by whichever SaveChangesAsync runs next, including the early-exit ones.
			selectedDriver.UserName = selectedUser.UserName;
			selectedLic.RequestByUser = selectedUser.UserName;
			selectedLic.LastAcceptedByUser = !byService ? CurrentUserInfo.UserName : "Service";

			LicenseInquiryResult othResult = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(selectedLic.NationalCode);

			// RequestStatus 4 marks the record Rejected, 8 and 9 mark it CanceledByUtcms, each
			// saved with "System" as rejector; 11 fails without saving anything; 3 only fails when
			// the request's code mapper differs from this system's UTCMS_CodeMapper. Any other
			// status falls through to numbering.
			switch (othResult.RequestStatus)
			{
				case 4:
					selectedLic.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.Rejected;
					selectedLic.LastRejectedDesc = "درخواست مورد نظر در UTCMS رد شده است";
					selectedLic.LastRejectedDate = DateTime.Now;
					selectedLic.LastRejectedBy = "System";
					await db.SaveChangesAsync();
					return ServiceResult.GetUnSuccessful("درخواست مورد نظر در UTCMS رد شده است");
				case 9:
					selectedLic.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.CanceledByUtcms;
					selectedLic.LastRejectedDesc = "درخواست مورد نظر در UTCMS حذف شده است";
					selectedLic.LastRejectedDate = DateTime.Now;
					selectedLic.LastRejectedBy = "System";
					await db.SaveChangesAsync();
					return ServiceResult.GetUnSuccessful("درخواست مورد نظر در UTCMS حذف شده است");
				case 8:
					selectedLic.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.CanceledByUtcms;
					selectedLic.LastRejectedDesc = "درخواست مورد نظر در UTCMS باطل شده است";
					selectedLic.LastRejectedDate = DateTime.Now;
					selectedLic.LastRejectedBy = "System";
					await db.SaveChangesAsync();
					return ServiceResult.GetUnSuccessful("درخواست مورد نظر در UTCMS باطل شده است");
				case 11:
					return ServiceResult.GetUnSuccessful("درخواست مورد نظر در UTCMS در انتظار استعلام می باشد");
				case 3:
					if (othResult.RequestCodeMapper != SystemSettings.UTCMS_CodeMapper)
					{
						selectedLic.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.CanceledByUtcms;
						selectedLic.LastRejectedDesc = "درخواست در شهر دیگری تایید شده ، امکان صدور یا تمدید ندارید";
						selectedLic.LastRejectedDate = DateTime.Now;
						selectedLic.LastRejectedBy = "System";
						await db.SaveChangesAsync();
						return ServiceResult.GetUnSuccessful("درخواست در شهر دیگری تایید شده ، امکان صدور یا تمدید ندارید");
					}
					break;
			}

			// Prefix, national code, then licensesCount plus one formatted "00": with 2 existing
			// rows the suffix is "03"; with 0 it is "01"; from 99 rows on it grows to three
			// digits.
			string licensingNumber = $"{SystemSettings.DbSettingItems.LicenseNumber_BaseLeftChars}{selectedLic.NationalCode}{++licensesCount:00}";

			//در صورتی که استعلام سایت موفق باشد و کارت هایش فعال باشند
			if (othResult.IsSucceed && (othResult.LicenseStatus == 5 || othResult.LicenseStatus == 6) && othResult.LicenseCodeMapper == SystemSettings.UTCMS_CodeMapper)
			{
				// Inquiry says the card is active (LicenseStatus 5 or 6) for this mapper; if it
				// expires more than 9 months from now it is only accepted when already paid,
				// otherwise error 101 is returned.
				if (othResult.ExpireDate > DateTime.Now.AddMonths(9))
				{
					if (selectedLic.IsPaid.HasValue && selectedLic.IsPaid.Value)
					{
						selectedLic.LicenseNumber = licensingNumber;

						if (!selectedLic.LicenseDate.HasValue)
						{
							// Issue date is taken as one year before expiry, e.g. expiry 11 months
							// ahead gives an issue date about one month ago; it is only used when
							// the record has no LicenseDate yet.
							DateTime issueDate = othResult.ExpireDate.HasValue ? othResult.ExpireDate.Value.AddYears(-1) : DateTime.Now;

							// A derived date that BetweenFromToday(-15, 80) rejects stops the
							// confirmation with error 102 and nothing saved.
							if (!issueDate.BetweenFromToday(-15, 80))
							{
								return ServiceResult.GetUnSuccessful("کد خطای 102 - به پشتیبانی اطلاع دهید");
							}

							selectedLic.LicenseDate = issueDate;
						}

						selectedLic.UTCMSResult = "عملیات با موفقیت انجام شد";
						// Result code 0 is set here and the method returns before the issuing
						// step, so this paid, long-valid case never reaches LmsManager.
						selectedLic.UTCMSResultCode = 0;
						selectedLic.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.Confirmed;
						selectedLic.LastRejectedDesc = null;
						selectedLic.UTCMSExpireDate = othResult.ExpireDate;
						selectedLic.IsPaid = true;

						await db.SaveChangesAsync();
						return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
					}

					return ServiceResult.GetUnSuccessful("کد خطای 101 - به پشتیبانی اطلاع دهید");
				}

				// Card active but expiring within 9 months: the new license starts the day after
				// the current expiry, e.g. expiry on the 10th gives a start on the 11th.
				selectedLic.LicenseDate = othResult.ExpireDate.Value.AddDays(1);
			}
			else
			{
				// Failed inquiry, inactive card or another city's mapper: the license starts
				// today.
				selectedLic.LicenseDate = DateTime.Now;
			}

			selectedLic.LicenseNumber = licensingNumber;
			selectedLic.UTCMSResult = null;
			selectedLic.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.Confirmed;
			selectedLic.LastAcceptedDate = DateTime.Now;
			// Under byService this keeps the "Service" value set earlier; otherwise the current
			// user is written again.
			selectedLic.LastAcceptedByUser = byService ? selectedLic.LastAcceptedByUser : CurrentUserInfo.UserName;
			ServiceResult resultPrice = await ProductService.DriverLicensePriceAsync(
				selectedLic.FleetTypeId.Value, selectedLic.IsNewLicense.Value, selectedLic.DriverLicenseId);

			ProductModel productDetails;
			if (resultPrice.IsSuccessful)
			{
				productDetails = (ProductModel)resultPrice.ReturnValue;
			}
			else
			{
				// Without a price the number and date assigned above are cleared and the record is
				// parked as SentToLmsIsFailure with code -2.
				selectedLic.LicenseDate = null;
				selectedLic.LicenseNumber = null;
				selectedLic.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.SentToLmsIsFailure;
				selectedLic.UTCMSResult = $"خطای کاربری پروانه";
				selectedLic.UTCMSResultCode = -2;

				await db.SaveChangesAsync();

				return ServiceResult.GetUnSuccessful("خطای کاربری پروانه");
			}

			// Unpaid records are charged from the wallet of RequestByUser, which at this point is
			// the linked user's name.
			if (!(selectedLic.IsPaid.HasValue && selectedLic.IsPaid.Value))
			{
				ServiceResult walletServiceResult = await WalletService.BalanceAsync(selectedLic.RequestByUser);

				// A failed wallet call yields -1, which is below any non-negative price, so it
				// takes the insufficient-balance branch with the connection message.
				int balance = walletServiceResult.IsSuccessful ? walletServiceResult.ReturnValue.ToInt32() : -1;

				// E.g. balance 50000 against a price of 80000 clears number and date, sets
				// WaitingForPayment and stores a message quoting the 50000 balance.
				if (balance < productDetails.Amount.Value)
				{
					selectedLic.LicenseDate = null;
					selectedLic.LicenseNumber = null;
					selectedLic.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.WaitingForPayment;
					selectedLic.LastRejectedDesc = balance == -1 ? "ارتباط با کیف پول برقرار نشد" : $"کیف پول کمبود اعتبار دارد - اعتبار موجود  :" + balance.ToString() + "ریال";
					selectedLic.UTCMSResultCode = null;
					selectedLic.UTCMSResult = null;

					await db.SaveChangesAsync();

					return ServiceResult.GetUnSuccessful(selectedLic.LastRejectedDesc);
				}

				// Latest successful Decrease or FrontOfficeProductPaymentAssignment transaction of
				// this user, by highest TransactionId, used only to inherit its office username.
				Transactions lastTransaction = await db.Transactions.Where(
						p => (p.TransactionTypeId == (int)TransactionTypeEnum.Decrease ||
							  p.TransactionTypeId == (int)TransactionTypeEnum.FrontOfficeProductPaymentAssignment) &&
							  p.IsSuccessful == true &&
							  p.UserId == selectedUser.UserId)
					.OrderByDescending(p => p.TransactionId)
					.FirstOrDefaultAsync();

				string requestByOfficeUserName = selectedLic.RequestedBy_OfficeUsername;

				// The office username is copied from that transaction only when the licensing
				// record has none of its own, so an existing value is never overwritten.
				if (lastTransaction is object && !lastTransaction.RequestedBy_OfficeUsername.IsNullOrEmptyOrWhiteSpace() &&
					selectedLic.RequestedBy_OfficeUsername.IsNullOrEmptyOrWhiteSpace())
				{
					requestByOfficeUserName = lastTransaction.RequestedBy_OfficeUsername;
					selectedLic.RequestedBy_OfficeUsername = lastTransaction.RequestedBy_OfficeUsername;
				}

				ServiceResult resultPriceDetails = await ProductService.DriverLicensePriceInvoiceDetailsAsync(
					selectedLic.FleetTypeId.Value, selectedLic.IsNewLicense.Value, selectedLic.DriverLicenseId);
				List<ProductModel> invoiceDetails = (List<ProductModel>)resultPriceDetails.ReturnValue;

				// Each invoice line is charged as its own ProductPayment transaction linked by
				// FnId to this licensing record; the loop stops at the first failed decrease.
				foreach (ProductModel item in invoiceDetails)
				{
					TransactionModel transaction = new TransactionModel
					{
						Amount = item.Amount,
						TransactionTypeId = (int)TransactionTypeEnum.ProductPayment,
						ProductTypeId = item.ProductTypeId.Value,
						ProductId = item.ProductId,
						RequestedByUser = selectedLic.RequestByUser,
						RequestedBy_OfficeUsername = requestByOfficeUserName,
						FnId = selectedLic.DriverLicenseId,
						MoreDetails = "کد ملی : " + selectedUser.NationalCode
					};

					ServiceResult decreaseWalletResult = await WalletService.DecreaseWalletAsync(transaction, byService);

					// A failed decrease clears number and date, sets WaitingForPayment with code
					// -3 and passes the wallet's own result back to the caller.
					if (!decreaseWalletResult.IsSuccessful)
					{
						selectedLic.LicenseDate = null;
						selectedLic.LicenseNumber = null;
						selectedLic.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.WaitingForPayment;
						selectedLic.UTCMSResult = "خطای کیف پول";
						selectedLic.UTCMSResultCode = -3;

						await db.SaveChangesAsync();

						return decreaseWalletResult;
					}
				}

				// Marked paid only after every invoice line has been charged successfully.
				selectedLic.IsPaid = true;

				await db.SaveChangesAsync();
			}

			// A null or nonzero result code means the record has not been issued yet; a record
			// still holding 0 is instead flagged -1 below for manual checking.
			if (!selectedLic.UTCMSResultCode.HasValue || selectedLic.UTCMSResultCode != 0)
			{
				// Pending changes are saved before the issuing call, which receives only the
				// record id.
				await db.SaveChangesAsync();
				ServiceResult result = await LmsManager.IssueDriverLicenseAsync(selectedLic.DriverLicenseId);
				if (result.IsSuccessful)
				{
					// After a successful issue, other Confirmed licensings of the same driver
					// become Canceled, so only this one stays Confirmed.
					List<DriverLicensing> oldLicList = db.DriverLicensing.Where(p =>
						p.DriverId == selectedLic.DriverId &&
						p.LicenseStatusId == (int)EnumLmsDriverLicenseStatus.Confirmed &&
						p.DriverLicenseId != selectedLic.DriverLicenseId)
						.ToList();
					foreach (DriverLicensing item in oldLicList)
					{
						item.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.Canceled;
					}

					// Pending requests of the same driver in CaseRegistration, SentToLmsIsFailure
					// or WaitingForPayment are rejected by "Service" as duplicates of this one.
					oldLicList = db.DriverLicensing.Where(p =>
						p.DriverId == selectedLic.DriverId &&
						(p.LicenseStatusId == (int)EnumLmsDriverLicenseStatus.CaseRegistration ||
						 p.LicenseStatusId == (int)EnumLmsDriverLicenseStatus.SentToLmsIsFailure ||
						 p.LicenseStatusId == (int)EnumLmsDriverLicenseStatus.WaitingForPayment) &&
						p.DriverLicenseId != selectedLic.DriverLicenseId)
						.ToList();
					foreach (DriverLicensing req in oldLicList)
					{
						req.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.Rejected;
						req.LastRejectedDate = DateTime.Now;
						req.LastRejectedBy = "Service";
						req.LastRejectedDesc = "درخواست مشابه";
					}

					db.SaveChanges();
				}
				return result;
			}
			selectedLic.UTCMSResultCode = -1;

			await db.SaveChangesAsync();
			return ServiceResult.GetUnSuccessful("خطا - جهت بررسی ");
		}
		//=======================================================
		/// <summary>
		///     وضعیت مهر پلیس برای کارت هوشمند راننده را رد می کند
		/// </summary>
		/// <param name="driverLicensingId">پرونده صدور یا تمدید</param>
		/// <param name="rejectDesc">شرح رد منتناسب با مغایرت پرونده</param>
		/// <param name="byService">در صورتی که از وب سرویس تایید شود باید مقدار این فیلد فعال گردد</param>
		public static async Task<ServiceResult> RejectedStatusAsync(int driverLicensingId, string rejectDesc, bool byService = false)
		{
			// An empty or whitespace reason is refused before logging or any database access.
			if (rejectDesc.IsNullOrEmptyOrWhiteSpace())
			{
				return ServiceResult.GetUnSuccessful("علت عدم تایید پروانه را وارد سازید");
			}

			MonitoringExtensions.InsertLog(new { driverLicensingId, rejectDesc, byService });

			ElrarelEntities db = DbInstance;
			DriverLicensing driverLicense =
					await db.DriverLicensing.Where(x => x.DriverLicenseId == driverLicensingId).FirstOrDefaultAsync();

			if (driverLicense == null)
			{
				return ServiceResult.GetUnSuccessful("مورد یافت نشد");
			}

			// Only CardSmart records are rejected, through LmsManager; for other types nothing is
			// changed and a successful result carrying a status message is returned.
			if (driverLicense.UTCMSServiceTypeId == (int)UTCMS_ServiceTypes.CardSmart)
			{
				return await LmsManager.RejectDriverRequestLicenseAsync(driverLicensingId, rejectDesc);
			}

			return ServiceResult.GetSuccessful("وضعیت پروانه نامشخص است");
		}
		//=======================================================
		/// <summary>
		///     وضعیت درخواست داخلی پلیس برای برای کارت هوشمند راننده را رد می کند
		/// </summary>
		/// <param name="driverLicensingId">پرونده صدور یا تمدید</param>
		/// <param name="rejectDesc">شرح رد منتناسب با مغایرت پرونده</param>
		/// <param name="byService">در صورتی که از وب سرویس تایید شود باید مقدار این فیلد فعال گردد</param>
		public static async Task<ServiceResult> RejectRecordInternalRequestAsync(int driverLicensingId, string rejectDesc, bool byService = false)
		{
			if (rejectDesc.IsNullOrEmptyOrWhiteSpace())
			{
				return ServiceResult.GetUnSuccessful("علت عدم تایید پروانه را وارد سازید");
			}

			MonitoringExtensions.InsertLog(new { driverLicensingId, rejectDesc, byService });

			ElrarelEntities db = DbInstance;
			DriverLicensing driverLicense =
					await db.DriverLicensing.Where(x => x.DriverLicenseId == driverLicensingId)
						.FirstOrDefaultAsync();

			if (driverLicense == null)
			{
				return ServiceResult.GetUnSuccessful("مورد یافت نشد");
			}

			// A record already Rejected is not rejected again, so its existing reason and fields
			// stay untouched.
			if (driverLicense.LicenseStatusId == (int)EnumLmsDriverLicenseStatus.Rejected)
			{
				return ServiceResult.GetUnSuccessful("پروانه قبلا رد شده است");
			}

			try
			{
				// Clearing date and number removes the issued identity; the reject text is stored
				// with a fixed suffix appended.
				driverLicense.LicenseDate = null;
				driverLicense.LicenseNumber = null;
				driverLicense.LicenseStatusId = (int)EnumLmsDriverLicenseStatus.Rejected;
				driverLicense.LastRejectedDesc = rejectDesc + "عدم تایید داخلی - ";
				db.Entry(driverLicense).State = EntityState.Modified;

				// As in AcceptedStatusAsync, zero written rows is reported as a failed save rather
				// than success.
				if (Convert.ToBoolean(await db.SaveChangesAsync()))
				{
					return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد ");
				}
				else
				{
					return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد لطفا مجددا اقدام کنید");
				}
			}
			catch (Exception)
			{
				return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
			}
		}
		//=======================================================
		#endregion
	}
}
