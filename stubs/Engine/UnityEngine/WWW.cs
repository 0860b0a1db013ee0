// Stand-in for Unity's WWW: an HTTP GET started on construction (the game reads no answer).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		public WWW(string url)
		{
			Task.Run(async () =>
			{
				try { await client.GetStringAsync(url); }
				// The URL may carry secrets, so only the failure is logged.
				catch (Exception e) { Debug.LogWarning("WWW request failed: " + e.Message); }
			});
		}
	}
}
