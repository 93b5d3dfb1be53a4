/*
 * Supplies the base URL, read once from the Sipaad_EndPoint app setting at class initialization,
 * and the factory's client named Sipaad.
 */
using System;
using System.Net.Http;
using Elrarel.Web.Share.Core.HttpClientFactory;

namespace Elrarel.Sipaad.HttpClientManagers
{
	public static class SipaadClientManager
	{
		static String baseUrl = System.Configuration.ConfigurationManager.AppSettings["Sipaad_EndPoint"];

		public static HttpClient RetClient()
		{
			return HttpClientFactoryManager.GetHttpClient("Sipaad");
		}
		public static string RetBaseUrl()
		{
			return baseUrl;
		}
	}
}
