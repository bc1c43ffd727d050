/*
 * Reports this add-in's version, the user code from settings, Word's major version, the process
 * and system bitness and the OS version by sending them as query parameters in HTTPS requests to a
 * ribbon service. pripojeno tells the user when that request fails, while logovani ignores
 * failures. The remaining methods turn the same version and bitness data into readable text and
 * compare the built-in version with the newest version stored in settings. The constructor reads
 * Word's version from the running add-in, so an instance can only be created once
 * Globals.ThisAddIn.Application is available.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Citace
{
    class TestPripojeni
    {
        /// <summary>
        /// Built-in version of the add-in. It is sent with each request and compared with the
        /// stored aktualniVerze.
        /// </summary>
        private static String verze = "4.0.6";
		private string verzeWordu;

        public TestPripojeni()
        {
			// Keeps only the major part of Word's version string, for example "16.0" becomes "16".
			verzeWordu = Globals.ThisAddIn.Application.Version.Split('.')[0];
		}

		public bool pripojeno(String parametry)
        {
            try
            {
                // Sets TLS 1.2 on the process-wide ServicePointManager before the request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://ribbon-service.example/ribbon?verze="+verze+"&uzivatel="+Properties.Settings.Default.kodUzivatele1+"&office="+ verzeWordu + "&officeBit="+getBituWord()+"&system="+Environment.OSVersion.ToString() + "&systemBit="+getBituSystem()+"&" +parametry);
				// GetResponse throws on a network failure or an error status, which sends control
				// to the catch block. Closing the response releases the connection.
				request.GetResponse().Close();
				return true;
                
			}
			catch (Exception ex) {
                // Any failure is shown to the user as a warning and the method returns false.
                MessageBox.Show(ex.Message, "Není dostupné internetové připojení", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

			return false;
		}

        //odeslani logu na server
        public void logovani(String parametry)
        {
            // Same request as pripojeno but with the caller's parameters first. Every exception is
            // swallowed, so logging never interrupts the user.
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://ribbon-service.example/ribbon?" + parametry + "&verze=" + verze + "&uzivatel=" + Properties.Settings.Default.kodUzivatele1+"&office=" + verzeWordu + "&officeBit=" + getBituWord() + "&system=" + Environment.OSVersion.ToString() + "&systemBit=" + getBituSystem());
                request.GetResponse().Close();
            }
            catch (Exception ex)
            {
            }
        }

		public String getVerze()
        {
            return verze;
        }

		public int getVerzeCislo()
		{
			// Removes the dots and parses the rest, so "4.0.6" becomes 406. A result above 32767
			// would overflow Int16 and throw.
			return Convert.ToInt16(verze.Replace(".", ""));
		}

		public String getVerzeWordu()
		{
			return verzeWordu;
		}

		public String getBituSystem()
		{
			if (Environment.Is64BitOperatingSystem)
				return "64";
			else
				return "32";
		}

		public String getBituWord()
		{
			// The add-in runs inside Word's process, so this reports whether Word itself is
			// 64-bit.
			if (Environment.Is64BitProcess)
				return "64";
			else
				return "32";
		}

        public String getOfficeVerzeText()
        {
            string verzeOfficu = string.Empty;
            // Maps Word's major version to a release year. "16" is the last mapped value, and any
            // other value is returned as the raw major number.
            switch(verzeWordu)
            {
                case "12":
                    verzeOfficu = "2007";
                    break;
                case "14":
                    verzeOfficu = "2010";
                    break;
                case "15":
                    verzeOfficu = "2013";
                    break;
                case "16":
                    verzeOfficu = "2016";
                    break;
                default:
                    verzeOfficu = verzeWordu;
                    break;
            }
            return verzeOfficu;
        }

		public String getWindowsVerze()
		{
			System.OperatingSystem os = System.Environment.OSVersion;
			System.Version verzeSystemu = os.Version;
			int build = os.Version.Build;

			String verzeWindows = "";

			// Only the NT platform is named. Any other platform returns an empty string.
			if (os.Platform == PlatformID.Win32NT)
			{
				switch (verzeSystemu.Major)
				{
					case 5:
						if (verzeSystemu.Minor == 0)
							verzeWindows = "2000";
						else if (verzeSystemu.Minor == 1)
							verzeWindows = "XP";
						else if (verzeSystemu.Minor == 2)
							verzeWindows = "Server 2003";
						else
							verzeWindows = Environment.OSVersion.ToString();
						break;
					case 6:
						if (verzeSystemu.Minor == 0)
							verzeWindows = "Vista";
						else if (verzeSystemu.Minor == 1)
							verzeWindows = "7";
						else if (verzeSystemu.Minor == 2)
                            verzeWindows = "8";
                        else if (verzeSystemu.Minor == 3)
                            verzeWindows = "8.1";
                        else
							verzeWindows = Environment.OSVersion.ToString();
						break;
                    case 10:
                        if(verzeSystemu.Minor == 0)
                        {
                            // Windows 11 still reports version 10.0, so the build number separates
                            // the two. For example, build 22631 gives "11" and build 19045 gives
                            // "10".
                            verzeWindows = build >= 22000 ? "11" : "10";
                        }
                        else
                            verzeWindows = Environment.OSVersion.ToString();
                        break;
					default:
						verzeWindows = Environment.OSVersion.ToString();
						break;
				}
			}

			// The service pack name is appended only when a version name was found and the OS
			// reports one.
			if (verzeWindows != "" && os.ServicePack != "")
				verzeWindows += " "+os.ServicePack;

			return verzeWindows;
		}

		public String getSystemInfo()
		{
			return "Windows "+getWindowsVerze()+" "+ getBituSystem()+ " bitů a Office "+getOfficeVerzeText()+" "+getBituWord()+" bitů";
		}

		public bool novejsiVerze()
		{
			if (Properties.Settings.Default.aktualniVerze != "")
				try
				{
					// Both strings are parsed as Version values, so "4.1.0" compared with "4.0.6"
					// gives true. An empty or malformed stored value returns false.
					return new Version(Properties.Settings.Default.aktualniVerze) > new Version(verze);
				}
				catch (Exception ex)
				{
				}

			return false;
		}

		public String textAktualizace()
		{
			String text = "";
			if (Properties.Settings.Default.aktualniVerze != "")
				try
				{
					// Uses the same comparison as novejsiVerze. An empty or unparsable stored
					// version leaves the text empty.
					if (new Version(Properties.Settings.Default.aktualniVerze) > new Version(verze))
						text = "(nová verze " + Properties.Settings.Default.aktualniVerze + " je k dispozici)";
					else
						text = "(aktuální verze)";
				}
				catch (Exception ex)
				{
				}
			return text;
		}
		
	}
}
