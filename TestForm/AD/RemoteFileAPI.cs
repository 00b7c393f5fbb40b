/*
 * Fetches remote files over HTTP with HttpWebRequest: a HEAD status code, the body as lines
 * (platform default or caller's encoding), the body as one UTF-8 string, the length the server
 * reports, and the raw bytes. Each call opens its own request and keeps no state between calls, so
 * they may come in any order. Most methods turn a failure into a fallback result (the exception
 * message, an empty array, null or 0); GetUrlFileToBytes instead throws an IOException that wraps
 * the cause. ManageAD reads its advert list through the encoding overload and each image through
 * GetUrlFileToBytes.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Threading;

namespace TestForm.AD
{
    /// <summary>
    /// 远程文件访问
    /// </summary>
    public class RemoteFileAPI
    {

        #region 获取Url的访问状态码
        /// <summary>
        /// 获取Url的访问状态码
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string GetWebStatusCode(string url, int timeout)
        {
            // Declared outside the try so the finally can abort the request however the call ends.
            HttpWebRequest request = null;
            try
            {
                request = (HttpWebRequest)WebRequest.CreateDefault(new Uri(url));
                // HEAD asks only for the status line and headers, so no body is downloaded.
                request.Method = "HEAD";
                // Milliseconds; a request that runs past it ends in the catch.
                request.Timeout = timeout;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // The status enum becomes its number, e.g. OK gives "200". Error statuses such as
                // 404 make GetResponse throw a WebException, so they come back through the catch
                // instead.
                return Convert.ToInt32(response.StatusCode).ToString();
            }
            catch (Exception ex)
            {
                // The caller gets the message text in place of a code, so the result holds only
                // digits when a response came back without an error status; the tests find "404"
                // inside such a message.
                return ex.Message;
            }
            finally
            {
                if (request != null)
                {
                    // Aborting releases the connection whether or not a response was read.
                    request.Abort();
                    request = null;
                }
            }
        }
        #endregion

        #region 访问URL并获取文本数据(字符串数组)
        /// <summary>
        /// 访问URL并获取文本数据(字符串数组)
        /// </summary>
        /// <param name="strURL">path</param>
        /// <returns>Data String </returns>
        public static string[] getUrlFileToStringArray(string strURL)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            // Lines are collected in an ArrayList because their count is unknown until the stream
            // ends.
            ArrayList files = new ArrayList();
            string eachLine = null;
            StreamReader stream = null;
            try
            {
                // Get the Web response.
                request = (HttpWebRequest)HttpWebRequest.Create(strURL);
                // GetResponse throws for error statuses and unreachable hosts, e.g. a refused
                // connection, which reach the catch with files still empty.
                response = (HttpWebResponse)request.GetResponse();

                // Open response stream reader.
                stream = new StreamReader(response.GetResponseStream(), Encoding.Default);
                // ReadLine strips "\n" or "\r\n" and returns null at the end, so a body "a\n\nb\n"
                // gives "a", "" and "b", with no empty last line.
                while ((eachLine = stream.ReadLine()) != null)
                {
                    files.Add(eachLine);
                }
                stream.Close();
            }
            catch
            {
                // A list that broke off midway is not returned as if it were whole.
                files.Clear();
                // The inner catch absorbs whatever closing throws, including when stream or
                // response was never assigned because the failure came first.
                try
                {
                    stream.Close();
                    response.Close();
                }
                catch
                { }
            }
            // An empty list gives a zero-length array, never null, so callers can test Length.
            return (string[])files.ToArray(typeof(string));
        }
        /// <summary>
        /// 访问URL并获取文本数据(字符串数组)
        /// </summary>
        /// <param name="strURL">path</param>
        /// <param name="encoder"> Encoding</param>
        /// <returns>Data String </returns>
        public static string[] getUrlFileToStringArray(string strURL, Encoding encoder)
        {
            // Same steps as the overload above, except that the caller's encoding decodes the
            // bytes; ManageAD passes UTF-8.
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            ArrayList files = new ArrayList();
            string eachLine = null;
            StreamReader stream = null;
            try
            {
                // Get the Web response.
                request = (HttpWebRequest)HttpWebRequest.Create(strURL);
                response = (HttpWebResponse)request.GetResponse();

                // Open response stream reader.
                stream = new StreamReader(response.GetResponseStream(), encoder);
                while ((eachLine = stream.ReadLine()) != null)
                {
                    files.Add(eachLine);
                }
                stream.Close();
            }
            catch
            {
                // A list that broke off midway is not returned as if it were whole.
                files.Clear();
                try
                {
                    stream.Close();
                    response.Close();
                }
                catch
                { }
            }
            return (string[])files.ToArray(typeof(string));
        }
        #endregion

        #region 访问URL并获取文本数据(单个字符串)
        /// <summary>
        /// 访问URL并获取文本数据(单个字符串)
        /// </summary>
        /// <param name="strURL">path</param>
        /// <returns>Data String </returns>
        public static string getUrlFileToString(string strURL)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamReader stream = null;
            // Stays null unless ReadToEnd finishes, so null marks a failure while an empty body
            // gives "".
            String response_data = null;
            try
            {

                request = (HttpWebRequest)HttpWebRequest.Create(strURL);
                response = (HttpWebResponse)request.GetResponse();

                // Open response stream reader.
                stream = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                // Unlike the array methods, ReadToEnd keeps the line breaks inside the string.
                response_data = stream.ReadToEnd();
                stream.Close();
            }
            catch
            {
                // Null when GetResponse itself was what failed.
                if (response != null)
                    response.Close();
            }
            return response_data;
        }
        #endregion

        #region 获取远程文件内容长度(文件大小)
        /// <summary>
        /// 获取远程文件内容长度(文件大小)
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static uint GetUrlFileContentLength(string url)
        {
            System.Net.WebResponse myrp = null;
            System.IO.Stream stream = null;
            // Kept as long because ContentLength is long and reports -1 when the header is
            // missing.
            long filelength = 0;
            try
            {
                HttpWebRequest wr = (HttpWebRequest)System.Net.WebRequest.Create(url);
                myrp = wr.GetResponse();
                stream = myrp.GetResponseStream();
                // The length comes from the header alone; the body is never read before the stream
                // is closed.
                filelength = myrp.ContentLength;
                stream.Close();
            }
            catch
            {
                // A failure reports 0, like a missing length, so callers see 0 for both.
                filelength = 0;
            }
            // A response without a length reports -1, which is no size.
            return filelength < 0 ? 0 : (uint)filelength;
        }

        #endregion

        #region 访问URL并获取二进制数据(字节数组)
        /// <summary>
        /// 访问URL并获取二进制数据(字节数组)
        /// </summary>
        /// <param name="Url"></param>
        /// <returns></returns>
        public static Byte[] GetUrlFileToBytes(String Url)
        {
            System.Net.WebResponse myrp = null;
            System.IO.Stream stream = null;
            // One 1 KB buffer is reused for every read; its size only limits how many bytes one
            // Read can hand back.
            byte[] btContent = new byte[1024];
            int intRead = 0;
            try
            {
                HttpWebRequest wr = (System.Net.HttpWebRequest)WebRequest.Create(Url);
                myrp = wr.GetResponse();
                stream = myrp.GetResponseStream();
                // The bytes are collected as they come, as a server may send no length or a body
                // that differs from it.
                MemoryStream body = new MemoryStream();

                do
                {
                    // Read returns up to 1024 bytes and 0 at the end, e.g. a 2500-byte body may
                    // arrive as 1024, 1024 and 452, and the next 0 ends the loop.
                    intRead = stream.Read(btContent, 0, btContent.Length);

                    if (intRead > 0)
                    {
                        // Only intRead bytes are copied, as the rest of the buffer may still hold
                        // an earlier read.
                        body.Write(btContent, 0, intRead);
                    }

                } while (intRead > 0);

                stream.Close();
                myrp.Close();
                // ToArray copies exactly the bytes written, whatever length the server reported.
                return body.ToArray();
            }
            catch (Exception ex)
            {
                // Null when Create or GetResponse failed before a response existed.
                if (myrp != null)
                    myrp.Close();
                // Every failure, e.g. the WebException of a 404, surfaces as IOException with the
                // original as inner exception; ManageAD.GetImage catches it and returns null.
                throw new System.IO.IOException(ex.Message, ex);
            }
        }
        #endregion  
    }
}
