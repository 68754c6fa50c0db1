/*
 * Reaches the licence server over HTTP(S) and downloads files. Get appends a relative path to each
 * configured base address in turn and returns the first body that isn't the failure marker "-1".
 * request returns that marker for any exception, after saving the exception in last_error.
 * Download fetches a file with caching disabled and shows failures in a message box, and
 * DownloadCAB builds its address from a fixed downloads root.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;


namespace Licences
{
	public static class HTTP
	{
		// The "LicenceServer" setting of the program's .config, when given, takes the place of
		// the licence server's address (runs here point it at this machine, where none listens).
		private static string[] base_urls = System.Configuration.ConfigurationManager.AppSettings["LicenceServer"] != null
			? new[] { System.Configuration.ConfigurationManager.AppSettings["LicenceServer"] }
			: new[] { "https://activation.example/api/" };
		/// <summary>
		/// Holds the exception from the latest failed request; it isn't cleared on success, so it
		/// can describe an earlier call.
		/// </summary>
		public static System.Exception last_error;

		public static string Get(string url)
		{
			string res = "";

			for (int i = 0; i < base_urls.Length; i++)
			{
				res = request(base_urls[i] + url);
				if (res != "-1") { break; }
			}

			// An empty body is also reported as "-1", so callers test only one failure value; a
			// server that replies "-1" itself looks the same as a failure.
			if (res == string.Empty) { res = "-1"; }

			return res;
		}

		private static string request(string url)
		{
			string result = "";
			try
			{
				// This callback is process-wide on ServicePointManager, so from here on it applies
				// to every HTTPS request the program makes.
				ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(AcceptAllCertifications);


				System.Net.WebResponse response = WebRequest.Create(url).GetResponse();
				System.IO.Stream stream = response.GetResponseStream();
				System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream());
				result = reader.ReadToEnd();

				stream.Close();
				reader.Close();
				response.Close();
			}
			catch (Exception e)
			{
				last_error = e;
				result = "-1";
			}

			return result;
		}


		public static bool Download(string url, string file)
		{
			bool result = true;
			try
			{
				System.Random rnd = new System.Random();
				// A random query string makes each address unique, so no cache along the way can
				// return an older copy.
				url += "?" + rnd.Next().ToString();

				var dld = new WebClient();
				dld.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
				dld.DownloadFile(url, file);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message + "\n" + url + "\n" + file);
				result = false;
			}
			return result;
		}



		public static bool DownloadCAB(string path, string filename)
		{
			string url = "https://activation.example/downloads/cabs/" + filename;
			// path is joined to filename with no separator, so it must already end in one.
			return Download(url, path + filename);
		}



		public static bool AcceptAllCertifications(object sender, X509Certificate certification, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			// Accepts the server certificate only when the platform's own checks reported no
			// policy error.
			return sslPolicyErrors == SslPolicyErrors.None;
		}
	}
}
