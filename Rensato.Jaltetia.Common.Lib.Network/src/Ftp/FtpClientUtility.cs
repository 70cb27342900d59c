/*
 * Uploads and downloads whole files over FTP through FtpWebRequest, passing a user name and
 * password as network credentials. The upload helpers turn a local file into bytes, as ASCII text
 * or raw binary, and hand them to UploadFileContent, which sends them as the request body.
 * DownloadFileContent buffers the entire response in memory and returns it.
 */
using System.IO;
using System.Net;
using System.Text;

namespace Rensato.Jaltetia.Common.Lib.Network.Ftp
{
    public static class FtpClientUtility
    {
        public static void UploadFileContent(string destinationFileName, byte[] fileContent, string username, string password)
        {
            // The address must be an ftp URI, since WebRequest.Create picks the request type from
            // its scheme and the cast fails for any other.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(destinationFileName);
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Credentials = new NetworkCredential(username, password);

            request.ContentLength = fileContent.Length;
            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(fileContent, 0, fileContent.Length);
            }

            // The upload only completes, and the server status is only known, once the response is
            // fetched; server failures are thrown here.
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();

            System.Console.WriteLine("Upload File Complete, status {0}", response.StatusDescription);

            response.Close();
        }

        public static void UploadAsciiFile(string destinationFileName, string sourceFileName, string username, string password)
        {
            byte[] fileContent = null;
            using (StreamReader sourceStream = new StreamReader(sourceFileName))
            {
                // Characters outside ASCII turn into question marks.
                fileContent = Encoding.ASCII.GetBytes(sourceStream.ReadToEnd());
            }
            if (fileContent != null)
            {
                UploadFileContent(destinationFileName, fileContent, username, password);
            }
        }
        public static void UploadBinaryFile(string destinationFileName, string sourceFileName, string username, string password)
        {
            // The whole file is held in memory before sending.
            byte[] fileContent = File.ReadAllBytes(sourceFileName);
            UploadFileContent(destinationFileName, fileContent, username, password);
        }

        /// <summary>
        /// The body comes back byte for byte, text or binary.
        /// </summary>
        public static byte[] DownloadFileContent(string destinationFileName, string username, string password)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(destinationFileName);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.Credentials = new NetworkCredential(username, password);

            // Read the contents of the file from the response stream.
            byte[] content;
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (Stream responseStream = response.GetResponseStream())
            using (MemoryStream reader = new MemoryStream())
            {
                // Copies until the data stream ends, so the entire file ends up in memory.
                responseStream.CopyTo(reader);
                content = reader.ToArray();
            }

            return content;
        }

    }
}
