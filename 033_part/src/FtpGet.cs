using System.IO;
using System.Net;

class FtpGet {
  static void Main (string[] args) {
    string source = "ftp://www.files.example/MyFile.txt";
    string target = "MyFile.txt";

    string username = "username";
    string password = "password";

    // Create the FtpWebRequest and configure it 

    FtpWebRequest ftp = WebRequest.Create(source) as FtpWebRequest;
    // Credentials must be set before GetResponse sends the request.
    ftp.Credentials = new NetworkCredential(username, password);

    // Get the FtpWebResponse and its stream

    FtpWebResponse ftpResp = ftp.GetResponse() as FtpWebResponse;    
    using (Stream stream = ftpResp.GetResponseStream()) {
    
      // An empty target selects the text branch, which reads the whole file into memory and
      // discards the result.
      if (target.Length == 0) {
        // Read remote file as text

        using (StreamReader reader = new StreamReader(stream)) {
          reader.ReadToEnd();
        }
      }
      else {
        // Read remote file and copy to local file

        using (FileStream fs = File.Create(target)) {
      
          byte[] bytes = new byte[1024];

          while (true) {
            // Read may return fewer bytes than the buffer holds; zero means the stream has ended,
            // so only the first n bytes are written each pass.
            int n = stream.Read(bytes, 0, bytes.Length);
            if (n == 0) break;
            fs.Write(bytes, 0, n);
          }
        }
      }
    }
  }
}
