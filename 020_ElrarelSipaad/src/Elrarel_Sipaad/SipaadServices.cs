/*
 * Sends JSON requests to the remote service's named endpoints and wraps each reply in a
 * ServiceResult. SipaadVoucherServices builds each URL from the configured base plus an endpoint
 * name and hands the model to SipaadServiceCall<T>. That class stamps the company code, a random
 * salt and the derived hash onto the model. GetResult posts synchronously through HttpWebRequest
 * and hashes afresh on each call. GetNewResultAsync posts through the supplied HttpClient and
 * reuses a salt and hash cached in static fields. Both treat a body containing ErrCode as an error
 * and turn exceptions into unsuccessful results.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;
using System.ServiceModel.Dispatcher;
using Elrarel.Share;
using System.Net;
using System.IO;
using System.Data.Entity;
using Elrarel.Sipaad.Model;
using Elrarel.Sipaad.HttpClientManagers;
using Elrarel.Sipaad.SipaadWebServices;
using Elrarel.Web.DAL;

namespace Elrarel.Sipaad.Services
{
	/// <summary>
	/// Static fields of a generic class exist once per closed type, so
	/// SipaadServiceCall&lt;WS01_InsertBOL_Model&gt; and
	/// SipaadServiceCall&lt;WS08_InsertBOLDaily_Model&gt; each keep their own cached Salt and
	/// HashedValue.
	/// </summary>
	public class SipaadServiceCall<T> where T : BaseSipaad
	{
		public static string CompanyCode = "<company-code>";
		public static string Pass = "<password>";
		/// <summary>
		/// A Salt of 0 means GetNewResultAsync has not yet cached a hash for this T; GetResult
		/// never reads or writes these two fields.
		/// </summary>
		public static int Salt = 0;
		public static string HashedValue = "";
		/// <summary>
		/// Posts json synchronously and returns the whole response body as text. GetResponse throws
		/// WebException on an error status, and the catch in GetResult turns that into a failure.
		/// </summary>
		public static string CallREST(string url, string json)
		{
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
			httpWebRequest.Method = "POST";
			httpWebRequest.ContentType = "application/json; charset=utf-8";
			httpWebRequest.Accept = "application/json; charset=utf-8";
			using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
			{
				streamWriter.Write(json);
				streamWriter.Flush();
				streamWriter.Close();
			}
			HttpWebResponse httpWebResponse = ((HttpWebResponse)httpWebRequest.GetResponse());
			string result = "";
			using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
			{
				result = streamReader.ReadToEnd();
			}
			return result;
		}
		public static void GetSHA512Hash(string CompanyCode, string password, out int salt, out string hashedValue)
		{
			var saltBytes = new byte[4];
			using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
			{
				rng.GetBytes(saltBytes);
			}
			// For example, the bytes FF FF FF FF read as -1, and the mask turns that into
			// 2147483647.
			salt = BitConverter.ToInt32(saltBytes, 0) & int.MaxValue;
			// create salted password hash
			var saltedPasswordBytes = System.Text.Encoding.Unicode.GetBytes(password);
			var sha512 = new System.Security.Cryptography.SHA512Managed();
			var passwordHash = sha512.ComputeHash(saltedPasswordBytes);
			var saltedPasswordBase64 = Convert.ToBase64String(passwordHash);

			// create hashed value
			var saltedPasswordHashedValue = System.Text.Encoding.Unicode.GetBytes(CompanyCode + saltedPasswordBase64 + salt.ToString());
			sha512 = new System.Security.Cryptography.SHA512Managed();
			var hashedValueByte = sha512.ComputeHash(saltedPasswordHashedValue);
			hashedValue = Convert.ToBase64String(hashedValueByte);
		}

		/// <summary>
		/// Synchronous path used by most SipaadVoucherServices methods. It fills in credentials,
		/// posts, and classifies the reply; on success ReturnValue is the raw response text, not
		/// deserialized.
		/// </summary>
		public static ServiceResult GetResult(T model, String url)
		{

			try
			{
				GetSHA512Hash(CompanyCode, Pass, out int salt, out string hashedValue);
				
				model.CompanyCode = CompanyCode;
				model.Salt = salt;
				model.HashedValue = hashedValue;

				// The setting is process-wide, so it also applies to other
				// ServicePointManager-based connections made afterwards.
				System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

				var jsonModel = JsonConvert.SerializeObject(model);
				var result = CallREST(url, jsonModel);
				// An empty body skips the check and counts as success. The check needs an index
				// above 0, so {"ErrCode":3,...} (index 2) is an error, and so is any body
				// containing that text further in.
				if (!String.IsNullOrEmpty(result))
					if (result.IndexOf("ErrCode") > 0)
					{
						ExceptionCnt exceptionCnt = JsonConvert.DeserializeObject<ExceptionCnt>(result);
						return ServiceResult.GetUnSuccessful("خطا در ثبت اطلاعات", exceptionCnt);
					}

				return ServiceResult.GetSuccessful("عملیات موفق", result);
			}
			catch (Exception ex)
			{
				return ServiceResult.GetUnSuccessful(ex.Message);
			}

		}

		/// <summary>
		/// Asynchronous path: after the first call for this T it reuses the cached credentials,
		/// posts through the given client, and on OK expects the body to be a JSON string literal.
		/// </summary>
		public static async Task<ServiceResult> GetNewResultAsync(T model, String url, HttpClient client)
		{
			try
			{
				// On the first call the hash is computed and copied to both the model and the
				// static cache; later calls copy the cached salt and hash onto the model instead.
				if (Salt == 0)
				{
					int salt;
					string hashedValue;
					GetSHA512Hash(CompanyCode, Pass, out salt, out hashedValue);
					model.CompanyCode = CompanyCode;
					model.Salt = salt;
					model.HashedValue = hashedValue;
					Salt = salt;
					HashedValue = hashedValue;
				}
				else
				{
					model.CompanyCode = CompanyCode;
					model.Salt = Salt;
					model.HashedValue = HashedValue;
				}
				var content = JsonConvert.SerializeObject(model);
				var requestContent = new StringContent(content, Encoding.UTF8, "application/json");
				
				var result = await client.PostAsync(url, requestContent);
				if (result.StatusCode == System.Net.HttpStatusCode.OK)
				{
					string authResult = (await result.Content.ReadAsStringAsync());
					if (authResult.IndexOf("ErrCode") > 0)
					{
						ExceptionCnt exceptionCnt = JsonConvert.DeserializeObject<ExceptionCnt>(authResult);
						return ServiceResult.GetUnSuccessful("خطا در ثبت اطلاعات", exceptionCnt);
					}

					// For example, the body "ABC" in quotes yields ABC; any non-string JSON makes
					// deserialization throw, and the catch reports a failure.
					return ServiceResult.GetSuccessful("عملیات موفق", JsonConvert.DeserializeObject<string>(authResult));
				}
				else
				{
					// A non-OK reply returns the numeric status as the message, for example 404
					// gives "404", with the HttpResponseMessage as the payload.
					return ServiceResult.GetUnSuccessful(Convert.ToInt32(result.StatusCode).ToString(), result);
				}

			}
			catch (Exception ex)
			{
				return ServiceResult.GetUnSuccessful(ex.Message, ex);
			}

		}


	}

	/// <summary>
	/// Each method maps one endpoint name to a model type; only WS01 and WS08 use the asynchronous
	/// HttpClient path, and the rest use GetResult.
	/// </summary>
	public static class SipaadVoucherServices
	{
		public static async Task<ServiceResult> WS01_InsertBOLAsync(WS01_InsertBOL_Model model)
		{
			String url = SipaadClientManager.RetBaseUrl() + "/WS01_InsertBOL";

			//prepare json request
			ServiceResult result = await SipaadServiceCall<WS01_InsertBOL_Model>.GetNewResultAsync(model, url, SipaadClientManager.RetClient());
			return result;
		}
		public static async Task<ServiceResult> WS08_InsertBOLDaily(WS08_InsertBOLDaily_Model model)
		{
			String url = SipaadClientManager.RetBaseUrl() + "/WS08_InsertBOLDaily";
			ServiceResult result = await SipaadServiceCall<WS08_InsertBOLDaily_Model>.GetNewResultAsync(model, url,SipaadClientManager.RetClient());
			return result;
		}
		/// <summary>
		/// This overload takes WS15_InquiryBOL_Model and posts to WS10_GetBOL, the same endpoint as
		/// the next method; the WS15_InquiryBOLModel overload further down posts to
		/// WS15_InquiryBOL.
		/// </summary>
		public static Object WS15_InquiryBOL(WS15_InquiryBOL_Model model)
		{
			String url = SipaadClientManager.RetBaseUrl() + "/WS10_GetBOL";
			return SipaadServiceCall<WS15_InquiryBOL_Model>.GetResult(model, url);
		}
		public static Object WS10_GetBOL(WS15_InquiryBOL_Model model)
		{
			String url = SipaadClientManager.RetBaseUrl() + "/WS10_GetBOL";
			return SipaadServiceCall<WS15_InquiryBOL_Model>.GetResult(model, url);
		}


		public static ServiceResult WS02_UpdateBOL(WS02_UpdateBOLModel model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS02_UpdateBOL";
			ServiceResult result = SipaadServiceCall<WS02_UpdateBOLModel>.GetResult(model, url);
			return result;
		}
		public static ServiceResult WS03_StartBOL(WS03_StartBOLModel model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS03_StartBOL";
			ServiceResult result = SipaadServiceCall<WS03_StartBOLModel>.GetResult(model, url);
			return result;
		}
		public static ServiceResult WS04_EndBOL(WS04_EndBOLModel model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS04_EndBOL";
			ServiceResult result = SipaadServiceCall<WS04_EndBOLModel>.GetResult(model, url);
			return result;
		}
		public static ServiceResult WS05_CancelBOL(WS05_CancelBOLModel model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS05_CancelBOL";
			ServiceResult result = SipaadServiceCall<WS05_CancelBOLModel>.GetResult(model, url);
			return result;
		}
		public static ServiceResult WS06_InserBOLTrack(WS06_InserBOLTrackModel model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS06_InserBOLTrack";
			ServiceResult result = SipaadServiceCall<WS06_InserBOLTrackModel>.GetResult(model, url);
			return result;
		}
		public static ServiceResult WS09_CancelBOLDaily(WS09_CancelBOLDailyModel model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS09_CancelBOLDaily";
			ServiceResult result = SipaadServiceCall<WS09_CancelBOLDailyModel>.GetResult(model, url);
			return result;
		}
		public static ServiceResult WS21_GetRegisterUserInfo(WS21_GetRegisterUserInfoModel model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS21_GetRegisterUserInfo";
			ServiceResult result = SipaadServiceCall<WS21_GetRegisterUserInfoModel>.GetResult(model, url);
			return result;
		}
		/// <summary>
		/// WS22 and WS31 through WS34 send only the inherited credential fields, so a bare
		/// BaseSipaad is enough; its fields are overwritten before the post.
		/// </summary>
		public static ServiceResult WS22_GetSystemOptions(BaseSipaad model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS22_GetSystemOptions";
			ServiceResult result = SipaadServiceCall<BaseSipaad>.GetResult(model, url);
			return result;
		}
		public static ServiceResult WS23_UpdateFrighterDriver(WS23_UpdateFrighterDriverModel model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS23_UpdateFrighterDriver";
			ServiceResult result = SipaadServiceCall<WS23_UpdateFrighterDriverModel>.GetResult(model, url);
			return result;
		}
		public static ServiceResult WS31_GetBaseInfoGoodType(BaseSipaad model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS31_GetBaseInfoGoodType";
			ServiceResult result = SipaadServiceCall<BaseSipaad>.GetResult(model, url);
			return result;
		}
		public static ServiceResult WS32_GetBaseInfoLoadingType(BaseSipaad model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS32_GetBaseInfoLoadingType";
			ServiceResult result = SipaadServiceCall<BaseSipaad>.GetResult(model, url);
			return result;
		}
		public static ServiceResult WS33_GetBaseInfoPackingType(BaseSipaad model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS33_GetBaseInfoPackingType";
			ServiceResult result = SipaadServiceCall<BaseSipaad>.GetResult(model, url);
			return result;
		}
		public static ServiceResult WS34_GetBaseInfoGood(BaseSipaad model)
		{

			String url = SipaadClientManager.RetBaseUrl() + "/WS34_GetBaseInfoGood";
			ServiceResult result = SipaadServiceCall<BaseSipaad>.GetResult(model, url);
			return result;
		}

		/// <summary>
		/// Chosen for WS15_InquiryBOLModel arguments; the plate fields go out together with the
		/// credentials.
		/// </summary>
		public static ServiceResult WS15_InquiryBOL(WS15_InquiryBOLModel model)
		{
			String url = SipaadClientManager.RetBaseUrl() + "/WS15_InquiryBOL";
			ServiceResult result = SipaadServiceCall<WS15_InquiryBOLModel>.GetResult(model, url);
			return result;
		}
	}
}
