/*
 * Sends a fire-and-forget usage ping carrying a caller-supplied token, unless a per-user registry
 * flag turns it off. Ping queues its work on the thread pool, where it first asks IsInactive and
 * then posts an empty HTTP request; any exception from either step is swallowed there, so callers
 * never see one.
 */
namespace WelmeTra.Ping
{
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.Net;
    using System.Threading;

    public class Perform
    {
        /// <summary>
        /// True only when HKCU\Software\Solvonix.Net\Ping holds an integer "Inactive" value equal
        /// to 1; a missing key or value, or a string "1", counts as active.
        /// </summary>
        private static bool IsInactive()
        {
            try
            {
                RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey("Software");
                if (softwareKey == null)
                {
                    return false;
                }
                RegistryKey companyKey = softwareKey.OpenSubKey("Solvonix.Net");
                if (companyKey == null)
                {
                    softwareKey.Close();
                    return false;
                }
                RegistryKey pingKey = companyKey.OpenSubKey("Ping");
                // Each early return closes the keys already opened.
                if (pingKey == null)
                {
                    companyKey.Close();
                    softwareKey.Close();
                    return false;
                }
                object value = pingKey.GetValue("Inactive");
                pingKey.Close();
                companyKey.Close();
                softwareKey.Close();
                if ((value == null) || ((value.GetType() != typeof(int)) && (value.GetType() != typeof(long))))
                {
                    return false;
                }
                // A QWORD outside int range makes Convert.ToInt32 throw, which the catch below
                // logs and rethrows.
                return (Convert.ToInt32(value) == 1);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
                // The rethrow reaches Ping's catch, so a registry failure skips the request.
                throw;
            }
        }

        public static void Ping(string token)
        {
            ThreadPool.QueueUserWorkItem(delegate (object x) {
                try
                {
                    if (IsInactive())
                    {
                        Debug.WriteLine("Solvonix.Net Ping has been deactivated via registry");
                    }
                    else
                    {
                        WebRequest request = WebRequest.Create(string.Format("http://ping.usagecounter.example/Ping?T={0}", token));
                        request.Method = "POST";
                        request.ContentLength = 0L;
                        // The response is closed without reading its content.
                        request.GetResponse().Close();
                        Debug.WriteLine("Solvonix.Net Ping has been performed for " + token);
                    }
                }
                catch (Exception)
                {
                }
            });
        }
    }
}
