/*
 * A console menu client that, on each pass, opens a new TCP connection to port 2010 on localhost.
 * If the user chose "1" it sends a fixed question, reads the reply until the server closes the
 * connection and prints it; otherwise it sends "bye". The socket is closed after every pass, and
 * errors are printed rather than thrown.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Net;

class MoneyClient
{
    static void Main()
    {
        IPEndPoint ep = new IPEndPoint(new IPAddress(new byte[4] {127,0,0,1}), 2010);
        ASCIIEncoding aEncoding = new ASCIIEncoding();
        byte[] sendBytes = new byte[256];
        byte[] receiveBytes = new byte[256];
        String received, choice;
        choice = "Q";
        do
        {
            TcpClient mcSocket = null;
            try
            {
                Console.WriteLine("\nMoney Line\n");
                Console.WriteLine("1 - Get Advice");
                Console.WriteLine("Q - Quit");
                Console.Write("\nPlease Choose:  ");
                choice = Console.ReadLine();
                Console.WriteLine();

                // The connection is made before the choice is checked, so quitting also connects
                // and sends a message.
                mcSocket = new TcpClient("localhost", 2010);
                NetworkStream nStream = mcSocket.GetStream();

                sendBytes = aEncoding.GetBytes("What is the secret of making money?");

                if (choice == "1")
                {
                    //Send the message.

                    nStream.Write(sendBytes, 0, sendBytes.Length);
                    // Reads until the server closes the connection, taking at most 256 bytes of
                    // the reply; only the bytes read are decoded.
                    int count = 0, read;
                    while ((read = nStream.Read(receiveBytes, count, receiveBytes.Length - count)) > 0)
                        count += read;
                    received = aEncoding.GetString(receiveBytes, 0, count);
                    Console.WriteLine("Server Response: {0}", received);
                }
                else
                {
                    // Any input other than "1", including null at end of input, sends "bye" and
                    // also ends the loop.
                    sendBytes = aEncoding.GetBytes("bye");
                    nStream.Write(sendBytes, 0, sendBytes.Length);
                }
            }
            catch (InvalidOperationException oEx)
            {
                Console.WriteLine("Invalid Operation Message: {0}", oEx.Message);
            }
            catch (Exception eX)
            {
                Console.WriteLine("Generic Exception Message: {0}", eX.Message);
            }
            finally
            {
                // Closing in finally releases the socket after errors too; a failed connect leaves
                // it null, so nothing is closed.
                if (mcSocket != null) mcSocket.Close();
            }
        } while (choice == "1");
    }
}
