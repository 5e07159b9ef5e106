using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;

class MoneyServer
{

    static void Main()
    {
        //IP address and port to listen on
        //Initialize byte array to IP address of machine
        //127.0.0.1

        byte[] ip = { 127, 0, 0, 1 };
        IPAddress PortIP = new IPAddress(ip);

        //List of sayings we'll send to clients
        List<string> Sayings = new List<string>() { "A penny saved is too small, make it a buck.",
                                                 "Keep your wooden nickel. It'll be worth something someday.",
                                                 "It's your dime, but you're better off dialing 10-10-XXX."};

        MoneyServer myServer = new MoneyServer();
        ASCIIEncoding encoder = new ASCIIEncoding();
        byte[] bytes = new byte[256];
        byte[] saying = new byte[256];
        // A new clock-seeded Random is made for each client. Clients served in quick succession
        // can get the same saying.
        Random myRandom = null;
        string str = String.Empty;
        int Rand = 0;
        //Starts a new TCP Listener
        TcpListener myList = new TcpListener(PortIP, 2010);
        myList.Start();
        Console.WriteLine("Server is Running...");

        // The exit test runs after every client. It only matches when a whole message decodes to
        // exactly "bye". If a socket error occurs, str keeps the previous client's text.
        do
        {

            Socket SocketProcess = null;
            try
            {
                //Open a new socket for a client listener process
                SocketProcess = myList.AcceptSocket();

                //Receive the client’s request
                int receivedbytes = SocketProcess.Receive(bytes, bytes.Length, SocketFlags.None);

                //Decode the received request into ASCII
                str = encoder.GetString(bytes, 0, receivedbytes);
                // A single Receive reads at most 256 bytes. Only the first receivedbytes are
                // decoded because the buffer is reused between clients.
                Console.WriteLine(str);

                //Generate a random saying
                myRandom = new Random();
                // Gives an index from 0 to Count - 1, here 0 to 2.
                Rand = myRandom.Next(Sayings.Count);

                //Encode the saying into ASCII
                saying = encoder.GetBytes(Sayings[Rand]);

                //Send the encoded saying
                SocketProcess.Send(saying, saying.Length, SocketFlags.None);

            }
            catch (System.Net.Sockets.SocketException e) //Exception catch for listener/network errors.
            {
                Console.WriteLine("Generic Exception Message: {0}", e.ToString());
            }
            finally
            {
                // Closing ends the client's connection, so its read of the saying completes.
                if (SocketProcess != null) SocketProcess.Close();
            }
        } while (str != "bye");//Continue looping accepting client connections until client terminates server

        myList.Stop(); // Stop and close server

    }//end main
}//end class
