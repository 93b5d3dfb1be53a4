/*
 * Keeps one configured HttpClient for each name and hands it out on request. GetHttpClient is the
 * only entry point. It builds a client on first use through CreateClient and returns that same
 * instance on every later call for the name. Settings are read only when the client is built, so
 * appSettings edited afterwards are not picked up until the process restarts.
 */
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Elrarel.Web.Share.Core.HttpClientFactory
{
    /// <summary>
    /// One HttpClient per name, kept for the life of the program. Its settings come from appSettings:
    /// HttpClient.{name}.BaseAddress, and optionally HttpClient.{name}.UserName / .Password (basic authentication)
    /// and HttpClient.{name}.TimeoutSeconds.
    /// </summary>
    public static class HttpClientFactoryManager
    {
        /// <summary>
        /// Keyed by the exact name string with the default comparer, so names differing in case get
        /// separate clients.
        /// </summary>
        private static readonly ConcurrentDictionary<string, HttpClient> Clients = new ConcurrentDictionary<string, HttpClient>();

        public static HttpClient GetHttpClient(string name)
        {
            // Under concurrent first calls for one name, GetOrAdd can run CreateClient more than
            // once, but only one result is stored and returned to all callers.
            return Clients.GetOrAdd(name, CreateClient);
        }

        private static HttpClient CreateClient(string name)
        {
            var settings = ConfigurationManager.AppSettings;
            var client = new HttpClient();
            var baseAddress = settings[$"HttpClient.{name}.BaseAddress"];
            if (!string.IsNullOrWhiteSpace(baseAddress))
                client.BaseAddress = new Uri(baseAddress);
            var userName = settings[$"HttpClient.{name}.UserName"];
            if (!string.IsNullOrWhiteSpace(userName))
            {
                // A missing password concatenates as empty, so user "a" with no password encodes
                // "a:".
                var credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + settings[$"HttpClient.{name}.Password"]));
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", credentials);
            }
            // A missing or non-numeric value leaves the HttpClient default timeout of 100 seconds.
            if (int.TryParse(settings[$"HttpClient.{name}.TimeoutSeconds"], out var timeout))
                client.Timeout = TimeSpan.FromSeconds(timeout);
            return client;
        }
    }
}
