namespace WelmeTra.Ping
{
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.Net;
    using System.Threading;

    public class Perform
    {
        private static bool IsInactive()
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey("Software");
                if (key == null)
                {
                    return false;
                }
                RegistryKey key2 = key.OpenSubKey("Solvonix.Net");
                if (key2 == null)
                {
                    key.Close();
                    return false;
                }
                RegistryKey key3 = key2.OpenSubKey("Ping");
                if (key3 == null)
                {
                    key2.Close();
                    key.Close();
                    return false;
                }
                object val = key3.GetValue("Inactive");
                key3.Close();
                key2.Close();
                key.Close();
                // Only DWORD or QWORD values count, so a string "1" leaves reporting on; a missing
                // key or value also leaves it on.
                if ((val == null) || ((val.GetType() != typeof(int)) && (val.GetType() != typeof(long))))
                {
                    return false;
                }
                // A QWORD outside the Int32 range makes this throw, which reaches the catch in
                // Ping and so skips the request.
                return (Convert.ToInt32(val) == 1);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
                // The exception is written out and then rethrown, leaving the decision to the
                // caller.
                throw;
            }
        }

        public static void Ping(string token)
        {
            // The work runs on a pool thread so the caller never waits on the registry or the
            // network.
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
                        // A POST with no body still needs an explicit zero length.
                        request.ContentLength = 0L;
                        // Closing the response frees the connection for reuse.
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
