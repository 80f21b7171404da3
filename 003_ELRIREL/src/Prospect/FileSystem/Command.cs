using System;

namespace ELRIREL.Prospect.FileSystem
{
    public class Command
    {
        #region Methods

        /// <summary>
        /// Runs the executable with stdout captured and returns that output once it exits within
        /// the limit, else throws TimeoutException.
        /// </summary>
        public static string Run(string pathAndExename, string arguments, int timeoutMilliSeconds)
        {
            string result = "";

            bool exited = false;
            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = pathAndExename;
                p.StartInfo.Arguments = arguments;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardOutput = true;
                
                p.Start();
                
                // The argument is multiplied by 1000, so it acts as seconds; e.g. 5 waits 5000 ms.
                exited = p.WaitForExit(timeoutMilliSeconds*1000);
                if (exited)
                {
                    
                    // Output is only read after exit, so a process writing more than the pipe
                    // buffer can block until the limit runs out.
                    using (System.IO.StreamReader sr = p.StandardOutput)
                    {
                        result = sr.ReadToEnd();
                    }
                }
                else
                {
                    throw new Exception.TimeoutException(timeoutMilliSeconds);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            return result;
        }
        #endregion
    }
}
