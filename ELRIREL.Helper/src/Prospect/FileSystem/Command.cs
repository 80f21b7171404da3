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
                
                // The output is read while waiting, so a process can write more than the pipe holds.
                System.Threading.Tasks.Task<string> output = p.StandardOutput.ReadToEndAsync();
                exited = p.WaitForExit(timeoutMilliSeconds);
                if (exited)
                {
                    result = output.Result;
                }
                else
                {
                    // The child is stopped, so its handles and pipes close with it.
                    p.Kill();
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
