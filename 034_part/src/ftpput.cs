/*
 * Uploads a local file to an FTP server by copying it into the request stream in 2048-byte chunks,
 * then prints the server's closing status.
 */
using System;
using System.Net;
using System.IO;

class FtpPut
{
    static void Main()
    {
        string ftpserver = "ftp://www.myftpsite.example/MyFile.txt";
        string filename = "MyFile.txt";
        string ftpusername = "username";
        string ftppassword = "password";

        FtpWebRequest reqFTP = WebRequest.Create(ftpserver) as FtpWebRequest;
        reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
        reqFTP.Credentials = new NetworkCredential(ftpusername, ftppassword);

        using (Stream ftpStream = reqFTP.GetRequestStream())
        {
            byte[] buffer = new byte[2048];
            int total_bytes = 0;
            int bytesRead = 0;

            using (FileStream fs = File.OpenRead(filename))
            {

                do
                {
                    // Read returns 0 at end of file, so a 5000-byte file takes passes of 2048,
                    // 2048, 904 and 0 bytes, the last writing nothing.
                    bytesRead = fs.Read(buffer, 0, 2048);
                    ftpStream.Write(buffer, 0, bytesRead);
                    total_bytes += bytesRead;


                } while (bytesRead != 0);
            }
            reqFTP.ContentLength = total_bytes;
        }

        // The response is requested only after the request stream's using block has closed it.
        using (FtpWebResponse response = reqFTP.GetResponse() as FtpWebResponse)
        {
            Console.WriteLine("Upload File Complete, status {0}", response.StatusDescription);
        }
    }
}
