/*
 * Posts a daily insert request with its own static credentials and cached salt and hash, which are
 * separate from those in SipaadServiceCall<T>. The first call derives a salt and hash with
 * GetSHA512Hash and stores them in the static fields. Later calls copy the cached values onto the
 * model. The model goes as JSON to the base URL plus /WS08_InsertBOLDaily through the shared named
 * client, and the reply is classified as an error body, a success or an HTTP failure.
 */
using Elrarel.Sipaad.HttpClientManagers;
using Elrarel.Sipaad.Model;
using Elrarel.Share;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Elrarel.Sipaad.Services
{
	public static class SipaadVoucherServices2
	{
		public static string CompanyCode = "<company-code>";
		public static string Pass = "<password>";
		public static int Salt = 0;
		public static string HashedValue = "";
		public static void GetSHA512Hash(string CompanyCode, string password, out int salt, out string hashedValue)
		{
			var saltBytes = new byte[4];
			using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
			{
				rng.GetBytes(saltBytes);
			}
			// Masking with int.MaxValue clears the sign bit, keeping the salt in 0..2147483647.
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

		public static async Task<ServiceResult> WS08_InsertBOLDailyAsync(WS08_InsertBOLDaily_Model model)
		{
			try
			{
				String url = SipaadClientManager.RetBaseUrl() + "/WS08_InsertBOLDaily";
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
				var client = SipaadClientManager.RetClient();
				var result = await client.PostAsync(url, requestContent);
				if (result.StatusCode == System.Net.HttpStatusCode.OK)
				{
					string authResult = (await result.Content.ReadAsStringAsync());
					// A body containing ErrCode after its first character is parsed as an
					// ExceptionCnt and returned as a failure with a fixed message.
					if (authResult.IndexOf("ErrCode") > 0)
					{
						ExceptionCnt exceptionCnt = JsonConvert.DeserializeObject<ExceptionCnt>(authResult);
						return ServiceResult.GetUnSuccessful("خطا در ثبت اطلاعات", exceptionCnt);
					}

					return ServiceResult.GetSuccessful("عملیات موفق", JsonConvert.DeserializeObject<string>(authResult));
				}
				else
				{
					// A non-OK status returns its number as text; for example 500 gives "500".
					return ServiceResult.GetUnSuccessful(Convert.ToInt32(result.StatusCode).ToString(), result);
				}

			}
			catch (Exception ex)
			{
				return ServiceResult.GetUnSuccessful(ex.Message, ex);
			}
		}


	}
}
