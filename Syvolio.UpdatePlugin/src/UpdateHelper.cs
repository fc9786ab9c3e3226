/*
 * Provides the file, network and process operations that the update flow uses. These include
 * decoding the Jce-encoded update arguments, MD5 hashing to validate a cached package, HTTP
 * download and 7z extraction with progress, recursive copying, exclusive-open checks, and stopping
 * or starting processes. The methods keep no state apart from two progress events, which are
 * raised synchronously on the calling thread. Failures are caught and turned into an ErrorType, an
 * empty string, false or a console line instead of exceptions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ZENTERIX;
using SevenZip;
using Wup.Jce;

namespace Syvolio.UpdatePlugin
{
    public class UpdateHelper
    {
        /// <summary>
        /// Helper-level results; UpdateFlow maps each of these onto its own ErrorType.
        /// </summary>
        public enum ErrorType
        {
            NO_ERROR,
            FAILED_DOWNLOAD_TBZERO,
            FAILED_DOWNLOAD_EXCEPTION,
            FAILED_UC_EXCEPTION,
        }
        
        public UpdateHelper()
        {
        }

        /// <summary>
        /// Returns the text after the last '/', so "a/b/pkg.7z" gives "pkg.7z". A query string
        /// stays in the name, a trailing '/' gives "", and a null URL is caught and also gives "".
        /// </summary>
        public String GetFileNameByUrl(String url)
        {
            try
            {
                return url.Split('/').Last();

            }
            catch (Exception e)
            {
            }
            return "";
        }

        /// <summary>
        /// Decodes the Base64 text into bytes and reads them as a Jce stream into a new UpdateArgs;
        /// returns null when either step throws, for example on invalid Base64 or truncated data.
        /// </summary>
        static public UpdateArgs ParseUpdateInfo(String base64Info)
        {
            try
            {
                var retInfo = new UpdateArgs();
                var buf = Convert.FromBase64String(base64Info);
                var input = new JceInputStream(buf);
                retInfo.ReadFrom(input);
                return retInfo;
            }
            catch (Exception e)
            {
                return null;
            }
        }

//String转MD5 32位
        public String String2MD5(String content)
        {
            var MD5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] buf = System.Text.Encoding.Default.GetBytes(content);
            byte[] hash = MD5.ComputeHash(buf);
            string str = string.Empty;
            for (int i = 0; i < hash.Length; i++)
            {
                // Each byte becomes lowercase hex padded to two digits, so 0x0a gives "0a" and the
                // result is always 32 characters, matching File2MD5.
                str += hash[i].ToString("x").PadLeft(2, '0');
            }

            return str;
        }

//文件转MD5 32位
        public String File2MD5(String filePath)
        {
            System.IO.FileStream fs = null;
            try
            {
                // A FileStream given only a FileMode asks for read and write access, so a file
                // that cannot be opened that way gives "" instead of a hash.
                fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open);
                System.Security.Cryptography.MD5 md5 = new
                    System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(fs);
                fs.Close();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // Lowercase hex pairs, 32 characters in total; callers compare the result
                    // ignoring case.
                    sb.Append(retVal[i].ToString("x2"));
                }

                return sb.ToString();
            }
            catch (Exception)
            {
                if (fs != null)
                {
                    fs.Close();
                }

                return "";
            }
        }

        public bool IsNeedDownloadFile(String cache_file, String md5)
        {
            // Without an expected hash a cached file cannot be validated, so a download is always
            // requested.
            if (String.IsNullOrEmpty(md5))
                return true;
            if (!System.IO.File.Exists(cache_file))
            {
                return true;
            }

            if (string.Equals(File2MD5(cache_file), md5, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }

        public event Action<long, long> DownloadProgressChangedEventHandler;

        public ErrorType DownloadFile(String url, String filePath)
        {
            ErrorType result = ErrorType.NO_ERROR;
            System.Net.HttpWebRequest httpWebRequest = null;
            System.Net.HttpWebResponse httpWebResponse = null;
            Stream responseStream = null, stream = null;
            try
            {
                httpWebRequest = (System.Net.HttpWebRequest) System.Net.WebRequest.Create(url);
                // The 6000 ms limit applies to getting the response; the same limit is set on
                // stream reads below.
                httpWebRequest.Timeout = 6000;
                httpWebResponse = (System.Net.HttpWebResponse) httpWebRequest.GetResponse();
                long totalBytes = httpWebResponse.ContentLength;
                // ContentLength is -1 when the server sends no length, so such responses are
                // refused along with empty ones, before any file is created.
                if (totalBytes <= 0)
                {
                    return ErrorType.FAILED_DOWNLOAD_TBZERO;
                }

                // Progress starts at (0, total) and then reports the running count after each
                // write; for example, 25000 bytes read in full 10 KB chunks reports 10240, 20480
                // and 25000.
                OnDownloadProgressChangedEventHandler(0, totalBytes);

                responseStream = httpWebResponse.GetResponseStream();
                if (responseStream != null)
                {
                    if (responseStream.CanTimeout)
                    {
                        responseStream.ReadTimeout = 6000;
                    }

                    // FileMode.Create truncates any earlier file at this path; a download that
                    // fails leaves the partial file on disk.
                    stream = new System.IO.FileStream(filePath, System.IO.FileMode.Create);
                    long totalDownloadedByted = 0;
                    byte[] buffer = new byte[1024 * 10];
                    int readSize = responseStream.Read(buffer, 0, buffer.Length);
                    while (readSize > 0)
                    {
                        stream.Write(buffer, 0, readSize);
                        totalDownloadedByted = readSize + totalDownloadedByted;
                        OnDownloadProgressChangedEventHandler(totalDownloadedByted, totalBytes);
                        readSize = responseStream.Read(buffer, 0, buffer.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a timeout or a network or disk error, becomes
                // FAILED_DOWNLOAD_EXCEPTION. The byte count is not compared with ContentLength, so
                // the caller's MD5 check is the only check on the content.
                result = ErrorType.FAILED_DOWNLOAD_EXCEPTION;
            }
            finally
            {
                // Resources are released in the reverse order of their creation, and the request
                // is aborted last.
                if (stream != null)
                {
                    stream.Close();
                }

                if (responseStream != null)
                {
                    responseStream.Close();
                }

                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }

                if (httpWebRequest != null)
                {
                    httpWebRequest.Abort();
                }
            }

            return result;
        }

        protected virtual void OnDownloadProgressChangedEventHandler(long cur, long max)
        {
            DownloadProgressChangedEventHandler?.Invoke(cur, max);
        }

        public event Action<double> UncompressProgressChangedEventHandler;

        public ErrorType UncompressFile(String file_path, String save_path)
        {
            try
            {
                // Removing the target folder first keeps files from an earlier extraction out of
                // the copy that follows.
                if (Directory.Exists(save_path))
                {
                    Directory.Delete(save_path, true);
                }

                using SevenZipExtractor extractor = new SevenZipExtractor(file_path);
                // The extractor's PercentDone is forwarded unchanged, on the thread that is doing
                // the extraction.
                extractor.Extracting += (object sender, ProgressEventArgs e) =>
                {
                    OnUncompressProgressChangedEventHandler(
                        e.PercentDone);
                };
                extractor.ExtractArchive(save_path);
                extractor.Dispose();
            }
            catch (Exception)
            {
                // Any failure opening or extracting the archive becomes FAILED_UC_EXCEPTION.
                return ErrorType.FAILED_UC_EXCEPTION;
            }

            return ErrorType.NO_ERROR;
        }

        protected virtual void OnUncompressProgressChangedEventHandler(double percent_done)
        {
            UncompressProgressChangedEventHandler?.Invoke(percent_done);
        }

        public void KillZenterixExe()
        {
            try
            {
                // Kills every process named obs64 and waits up to one second for each; an
                // exception on any one of them silently ends the loop.
                var process = Process.GetProcessesByName("obs64");
                foreach (var p in process)
                {
                    p.Kill();
                    p.WaitForExit(1000);
                }
            }
            catch (Exception e)
            {
            }
        }

        public void KillZenterixServiceExe()
        {
            try
            {
                // Same as KillZenterixExe, for processes named obs.
                var process = Process.GetProcessesByName("obs");
                foreach (var p in process)
                {
                    p.Kill();
                    p.WaitForExit(1000);
                }
            }
            catch (Exception e)
            {
            }
        }

        public void KillProcess(string processName)
        {
            try
            {
                // Names are given without ".exe". Because the try wraps the whole loop, one
                // process that cannot be killed stops the attempt on all the remaining ones.
                var process = Process.GetProcessesByName(processName);
                foreach (var p in process)
                {
                    p.Kill();
                    p.WaitForExit(1000);
                }
            }
            catch (Exception e)
            {
            }
        }

        public void KillAllProcess(string path)
        {
            try
            {
                // Matches any process whose main module path contains path, ignoring case; an
                // empty path would match every process whose module can be read.
                var process = Process.GetProcesses();
                foreach (var p in process)
                {
                    // Reading MainModule throws for processes this one cannot inspect, so each
                    // process has its own try and a failure only skips that process.
                    try
                    {
                        if (p.MainModule.FileName.ToLower().Contains(path.ToLower()))
                        {
                            p.Kill();
                            p.WaitForExit(1000);
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        public void StartProcess(string processName)
        {
            try
            {
                var startInfo = new ProcessStartInfo();
                // With UseShellExecute set, the relative file name is resolved in this working
                // directory, the same parent folder that UpdateFlow uses as the app folder.
                startInfo.WorkingDirectory = Path.GetFullPath("..");
                startInfo.FileName = processName + ".exe";
                startInfo.UseShellExecute = true;
                startInfo.CreateNoWindow = false;

                Process.Start(startInfo);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        public void StartZenterixClient()
        {
            try
            {
                // Launches syvolio.exe from the same parent folder; errors are only written to the
                // console.
                var startInfo = new ProcessStartInfo();
                startInfo.WorkingDirectory = Path.GetFullPath("..");
                startInfo.FileName = "syvolio.exe";
                startInfo.UseShellExecute = true;
                startInfo.CreateNoWindow = false;

                Process.Start(startInfo);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        public void StartZenterixService()
        {
            try
            {
                // Launches Zenterix.exe from the same parent folder with the "/s" argument; errors
                // are only written to the console.
                var startInfo = new ProcessStartInfo();
                startInfo.WorkingDirectory = Path.GetFullPath("..");
                startInfo.FileName = "Zenterix.exe";
                startInfo.UseShellExecute = true;
                startInfo.CreateNoWindow = false;
                startInfo.Arguments = "/s";

                Process.Start(startInfo);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        public void AddZenterixServiceAutoStart()
        {
        }


        public bool CopyDirectory(string src_path, string target_path)
        {
            bool iRet = true;
            try
            {
                // A missing source folder is created empty, so copying it succeeds with nothing
                // copied.
                if (!Directory.Exists(src_path))
                {
                    Directory.CreateDirectory(src_path);
                }

                if (!Directory.Exists(target_path))
                {
                    Directory.CreateDirectory(target_path);
                }

                iRet = _copyFiles(src_path, target_path);
                string[] directories = Directory.GetDirectories(src_path);
                foreach (string subDir in directories)
                {
                    string dir = target_path + "\\" + subDir.Substring(src_path.Length + 1);
                    // The recursive call comes first in the &&, so it still runs after an earlier
                    // failure; the result is false if any file or folder at any depth failed.
                    iRet = CopyDirectory(subDir, dir) && iRet;
                }
            }
            catch (Exception)
            {
                // Exceptions from listing or creating folders end this level with false.
                iRet = false;
            }

            return iRet;
        }

        private bool _copyFiles(string src_dir, string target_dir)
        {
            bool iRet = true;
            string[] files = Directory.GetFiles(src_dir);
            foreach (string srcFile in files)
            {
                string targetFile = target_dir + "\\" + srcFile.Substring(src_dir.Length + 1);
                try
                {
                    // Existing files are overwritten; a file that cannot be copied makes the
                    // result false, but the loop continues with the rest.
                    File.Copy(srcFile, targetFile, true);
                }
                catch (Exception e)
                {
                    iRet = false;
                }
            }

            return iRet;
        }

        /// <summary>
        /// Tries to open the file for read and write with no sharing. Any exception, including
        /// access denied, counts as in use, and a missing file counts as not in use.
        /// </summary>
        public bool FileInUsed(String filePath)
        {
            bool inUse = false;

            if (!File.Exists(filePath))
            {
                inUse = false;
            }
            else
            {
                FileStream fs = null;

                try
                {
                    fs = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                    inUse = false;
                }
                catch (IOException ex)
                {
                    inUse = true;
                }
                catch (Exception ex)
                {
                    inUse = true;
                }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
            }

            return inUse;
        }
    }
}
