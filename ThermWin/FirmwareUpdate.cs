/*
 * Talks to the firmware update web server for the thermostat: fetches a news text, asks which
 * firmware version is available, and downloads a firmware image. Each request URL is built from
 * the configured home URL, a language path prefix, and the hardware, bootloader, firmware and
 * software versions read from ThermostatData. Every web call first passes its request through
 * SetProxy and returns without contacting the server when that fails. The checked version number
 * is kept in shared static state, and downloaded bytes go into the shared static image object that
 * the FirmwareImage property exposes.
 */
using System;
using System.Net;
using System.IO;
using System.Windows.Forms;

namespace ThermWin
{
	class FirmwareUpdate
	{
		private const string ProductName = "ICY3825TT";
		/// <summary>
		/// Read on each access, so a changed setting applies to the next URL that is built.
		/// </summary>
		private static string homeurl { get { return Properties.Settings.Default.HomeUrl; } }

        /// <summary>
        /// Downloads write into this instance, so replacing it through the setter changes where
        /// later downloads land.
        /// </summary>
        private static FirmwareImage image = new FirmwareImage();
        public static FirmwareImage FirmwareImage
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }

		/// <summary>
		/// Reset to 0 at the start of each check and left at 0 when the check fails, so 0 means no
		/// usable answer.
		/// </summary>
		private static int newVersionNumber = 0;
		public static int NewVersionNumber
		{
			get
			{
				return newVersionNumber;
			}
		}

        
        /// <summary>
        /// Haalt met een http request de nieuwsinformatie voor de thermostaat op : GET-NEWS
        /// </summary>
        /// <returns></returns>
        public static string CheckWebForUpdateString()
        {
			string uri = AssembleNewsRequestString();
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
			StreamReader sr = null;			
			// Stays empty when the proxy step fails, the status is NotFound, the content type or
			// length doesn't match, or a WebException occurs, so callers get "" in all these
			// cases.
			string reply = "";

			if (!SetProxy(request))
			{
				return reply;
			}

			HttpWebResponse response = null;
			try
			{
				response = (HttpWebResponse)request.GetResponse();
				// ContentLength must be positive, so a response that reports no length (-1) is
				// skipped.
				if (response.StatusCode != HttpStatusCode.NotFound && (response.ContentType.CompareTo("text/plain") == 0 && response.ContentLength > 0))
				{
					sr = new StreamReader(response.GetResponseStream());
					if (sr != null)
					{
						reply = sr.ReadToEnd();
						sr.Close();
					}
				}
			}
			catch (WebException)
			{
				reply = "";
			}
			finally
			{
				// Covers the exception path; closing a StreamReader that was already closed on
				// success does no harm.
				if (sr != null)
					sr.Close();
				if (response != null)
					response.Close();
			}
			return reply;
        }
        
        /// <summary>
        /// Zet het taalnummer van de thermostaat om naar het taalprefix van de Url
        /// </summary>
        /// <returns></returns>
        private static string getLanguagePrefix(int lang)
        {
            // 31 = NL
            if (lang == 31)          
            {
                return "";
            }
            else if (lang == 49) // 49 = DE
            {
                return "de/";
            }
            else if (lang == 44) // 44 = UK
            {
				return "en/";
			}
			else if (lang == 33) // 33 = FR
			{
				return "fr/";
			}
            // Any other language number falls back to the unprefixed path, the same as 31.
            return "";
        }

		private static string getTAVersion()
		{
			// Major and minor are joined without a separator: major 2 and minor 5 give "25", major
			// 1 and minor 12 give "112".
			return ThermostatData.SoftwareVersionMajor.ToString() + ThermostatData.SoftwareVersionMinor.ToString();
		}

		private static string AssembleNewsRequestString()
		{
            int langNum = ThermostatData.FirmwareImage.LanguageVersion;
            string versionNum = ThermostatData.FirmwareImage.FirmwareVersionInternet;
            string languagePrefix = getLanguagePrefix(langNum);
            // Unlike the check and download URLs, this one uses the image's internet version even
            // when the stored and calculated CRCs differ.
            string uri = homeurl + languagePrefix + "firmware/get-news/" + ProductName + "/"
                + ThermostatData.HardwareVersion + "/"
                + ThermostatData.BootloaderVersion.ToString() + "/"
                + versionNum + "/" + getTAVersion();  

			return uri;
		}

        /// <summary>
        /// Informatie ophalen thermostaat: CHECK-FOR-UPDATE
        /// </summary>
        /// <returns></returns>
        public static int CheckWebForFirmwareUpdate()
        {
			string uri = AssembleRequestString("check-for-update");
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
			StreamReader sr = null;
			newVersionNumber = 0;

			if (!SetProxy(request))
			{
				return newVersionNumber;
			}

			HttpWebResponse response = null;
			try
			{
				response = (HttpWebResponse)request.GetResponse();

				if (response.StatusCode != HttpStatusCode.NotFound && response.ContentType.CompareTo("text/plain") == 0)
				{
					// Only a one- or two-character body is accepted, and it is read as
					// hexadecimal: "1A" gives 26, "7" gives 7.
					if (response.ContentLength == 1 || response.ContentLength == 2)
					{
						sr = new StreamReader(response.GetResponseStream());
						if (sr != null)
						{
							newVersionNumber = Convert.ToInt32(sr.ReadToEnd(), 16);
							sr.Close();
						}
					}
				}
			}
			catch (WebException)
			{
				newVersionNumber = 0;
			}
			finally
			{
				if (sr != null)
					sr.Close();
				if (response != null)
					response.Close();
			}
			return newVersionNumber;
		}


        /// <summary>
        /// Opbouw Url voor CHECK-FOR-UPDATE of GET-UPDATE; bij een ongeldige CRC wordt versie "00" gevraagd
        /// </summary>
        /// <param name="checkOrGet"></param>
        /// <returns></returns>
		private static string AssembleRequestString(string checkOrGet)
		{
            // Shared by the check and the download, so both report the same version to the server.
            if (ThermostatData.FirmwareImage.StoredCRC != ThermostatData.FirmwareImage.CalculatedCRC)
            {
                return AssembleRequestString(checkOrGet, "00");
            }
			return AssembleRequestString(checkOrGet, ThermostatData.FirmwareImage.FirmwareVersionInternet);
		}

		private static string AssembleRequestString(string checkOrGet, string firmwareVersionInternet)
		{
            // Converts language number to string
            string languagePrefix = getLanguagePrefix(ThermostatData.FirmwareImage.LanguageVersion);

            // Opbouw URL waarmee updates gedownload kunnen worden.
            string uri = homeurl + languagePrefix + "firmware/" + checkOrGet + "/" + ProductName + "/" + ThermostatData.HardwareVersion + "/" + ThermostatData.BootloaderVersion + "/" + firmwareVersionInternet +  "/" + getTAVersion();

			return uri;
		}

        //Download naar pc
		public static void DownloadUpdate()
		{
			string uri;
			
			uri = AssembleRequestString("get-update");

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
			BinaryReader br = null;
			if (!SetProxy(request))
			{
				// Cleared so the caller sees no image; the "no update" message is not shown
				// because the method returns before that check.
				image.FirmwareImageBytes = null;
				return;
			}
			HttpWebResponse response = null;
			try
			{
				response = (HttpWebResponse)request.GetResponse();
				if (response.StatusCode != HttpStatusCode.NotFound)
				{
                    if (response.ContentType.CompareTo("application/octet-stream") == 0)
					{
						br = new BinaryReader(response.GetResponseStream());
						if (br != null)
						{
							// ReadBytes returns at most the image size, so a shorter body gives a
							// shorter array and anything beyond that size is not read.
							image.FirmwareImageBytes = br.ReadBytes(FirmwareImage.ImageSize);
							br.Close();
						}
					}
				}
			}
			catch (WebException e)
			{
				// Errors are shown to the user and not passed on; callers learn the outcome only
				// from image.FirmwareImageBytes.
				System.Windows.Forms.MessageBox.Show("WebException: " + e.Message + "\nResponse: " + e.Response + "\nStatus: " + e.Status);
			}
			finally
			{
				if (br != null)
					br.Close();
				if (response != null)
					response.Close();
			}
			// Also reached after a WebException, so the user may see both messages.
			if (image.FirmwareImageBytes == null)
			{
				System.Windows.Forms.MessageBox.Show("Page not found (Status: 404)\n There is no update available!");
			}
        }
        /// <summary>
        /// Methode om zijn connectie met proxy te checken.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private static bool SetProxy(HttpWebRequest request)
		{
			// When the default proxy bypasses the server's URI, the request goes out unchanged and
			// true is returned.
			bool result = request.Proxy.IsBypassed(request.RequestUri);
			if (!result)
			{
				// Otherwise the request's proxy is replaced; a null from GetProxy means no usable
				// proxy, so the user is told and false is returned.
				request.Proxy = GetProxy();
				result = (request.Proxy != null);
				if (!result)
				{
					MessageBox.Show("De update server is niet toegankelijk. \n" +
						"Voor internet toegang heeft u een proxy server die authenticatie vereist.\n" +
						"Vraag uw systeembeheerder om internet toegang zonder proxy server.");
				}
			}
			return result;
       }

        public static System.Net.WebProxy GetProxy()
        {
            System.Net.WebProxy p = null;
            string proxy = "http://proxy:8080/";
            // The true argument makes local addresses bypass this proxy.
            p = new WebProxy(proxy, true);

            string username = "";
            string password = "";

            p.Credentials = new System.Net.NetworkCredential(username, password);

            // The proxy is returned only when a username is set; otherwise the result is null,
            // which SetProxy treats as failure.
            return ((username.Length > 0) ? p : null);

        }
	}
}
