/*
 * Forwards an order that arrives over the relay to a local listener on port 9100, as UTF-16 text
 * ending with a data_end marker. If something is listening on port 4000, it then sends two fixed
 * bytes and the marker, and waits for a "Printed" reply. It returns 1 on success and 0 otherwise.
 */
using System;
using System.Data;
using System.Text;
using System.ServiceModel;
using OnPremiseOrderProcess;
using AlriNoAzure;

namespace FoodServerIPUpdater
{
   public class OrderManager:IOrderManager
    {
        public int ProcessOrder(string ordeString)
        {
            bool success = false;
            ClientSocket client = new ClientSocket();
            try
            {
                client.Connect("127.0.0.1", 9100);
                byte[] data = Encoding.Unicode.GetBytes(ordeString);
                client.Send(data);
                client.Send(Encoding.Unicode.GetBytes("<data_end>"));
                // The pauses give the listener time to read the data before the socket closes and
                // before port 4000 is tried.
                System.Threading.Thread.Sleep(500);
                success = true;
                client.Disconnect();
            }
            catch(Exception ex)
            {
                // A failed send leaves the socket unconnected, so this only closes it.
                client.Disconnect();
            }
            System.Threading.Thread.Sleep(500);
            bool port4000Open = false;
            ClientSocket client4000 = new ClientSocket();
            try
            {
                client4000.Connect("127.0.0.1", 4000);
                port4000Open=true;
            }
            catch (Exception ex2)
            {
            }
            if (port4000Open)
            {
                // When port 4000 answers, only its reply decides the result. Otherwise the result
                // reflects just the port 9100 send.
                success = false;
                // A dropped connection or a failed send or receive counts as not printed.
                try
                {
                    client4000.Send(new byte[2] { 27, 64 });
                    client4000.Send(Encoding.Unicode.GetBytes("<data_end>"));
                    byte[] data;
                    client4000.Receive(out data);
                    string received = Encoding.Unicode.GetString(data);
                    if (received == "Printed")
                        success = true;
                }
                catch(Exception ex)
                {
                    
                }
                client4000.Disconnect();
            }
            if (success)
                return 1;
            else
                return 0;
        }

        public int ConnectionCheck()
        {
            // Always returns 1, so reaching this method shows that the relay path works.
            return 1;
        }
    }
}
