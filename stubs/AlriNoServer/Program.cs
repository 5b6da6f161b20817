// Stand-in for the ordering platform (the AlriNoService web service) and the public-address echo
// service, which can't be had here.
//   AlriNoServer.exe DATAFILE          hosts AlriNoService at the ServerURL setting, keeping the
//                                      food servers in DATAFILE, and answers the IpFinderURL
//                                      setting with the caller's address
//   AlriNoServer.exe --order CODE FILE sends the order in FILE through the relay to the food
//                                      server's OrderManager and prints the number it returns
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using FoodServerIPUpdater.AlriNoService;
using Microsoft.ServiceBus;
using OnPremiseOrderProcess;
using RedirectPrintout.AlriNoService;

namespace AlriNoServer
{
    /// <summary>
    /// The data file: one FoodServer element a code, in the service reference's namespace.
    /// </summary>
    [XmlRoot(Namespace = FoodServers.XmlNamespace)]
    public class FoodServers
    {
        public const string XmlNamespace = "http://schemas.datacontract.org/2004/07/AlriNoAzure.Web";

        [XmlElement("FoodServer")]
        public List<FoodServer> Items = new List<FoodServer>();
    }

    [XmlType(Namespace = FoodServers.XmlNamespace)]
    public class FoodServer
    {
        [XmlAttribute]
        public string Code;
        [XmlAttribute]
        public string RelayService;
        public FoodServerConnectionData ConnectionData;
        public FoodServerData Data;
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class Platform : AlriNoService
    {
        static readonly XmlSerializer Serializer = new XmlSerializer(typeof(FoodServers));
        readonly string DataFile;

        public Platform(string dataFile)
        {
            DataFile = dataFile;
        }

        FoodServers Load()
        {
            using (FileStream stream = File.OpenRead(DataFile))
                return (FoodServers)Serializer.Deserialize(stream);
        }

        /// <summary>
        /// Changes the code's entry, when there is one, and writes the file back.
        /// </summary>
        void Change(string code, Action<FoodServer> change)
        {
            FoodServers servers = Load();
            FoodServer server = servers.Items.FirstOrDefault(item => item.Code == code);
            if (server == null) return;
            change(server);
            using (FileStream stream = File.Create(DataFile))
                Serializer.Serialize(stream, servers);
        }

        public FoodServerConnectionData GetFoodSreverConnectionData(string foodServerUID)
        {
            FoodServer server = Load().Items.FirstOrDefault(item => item.Code == foodServerUID);
            return server == null ? null : server.ConnectionData;
        }

        public FoodServerData GetFoodSreverData(string foodServerUID)
        {
            FoodServer server = Load().Items.FirstOrDefault(item => item.Code == foodServerUID);
            return server == null ? null : server.Data;
        }

        public void SetFoodServerRelayServiceData(string foodServerUID, string relayService)
        {
            Change(foodServerUID, server => server.RelayService = relayService);
        }

        public void SetFoodSreverConnectionData(string foodServerUID, FoodServerConnectionData connectionData)
        {
            Change(foodServerUID, server => server.ConnectionData = connectionData);
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 3 && args[0] == "--order")
            {
                Console.WriteLine(SendOrder(args[1], File.ReadAllText(args[2])));
                return 0;
            }
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: AlriNoServer.exe DATAFILE | --order CODE FILE");
                return 2;
            }
            ServiceHost host = new ServiceHost(new Platform(Path.GetFullPath(args[0])));
            host.AddServiceEndpoint(typeof(AlriNoService), new BasicHttpBinding(), ConfigurationManager.AppSettings["ServerURL"]);
            host.Open();
            HttpListener ipEcho = new HttpListener();
            ipEcho.Prefixes.Add(ConfigurationManager.AppSettings["IpFinderURL"]);
            ipEcho.Start();
            Console.WriteLine("Serving " + ConfigurationManager.AppSettings["ServerURL"] + " and " + ConfigurationManager.AppSettings["IpFinderURL"]);
            while (true)
            {
                HttpListenerContext context = ipEcho.GetContext();
                byte[] answer = Encoding.ASCII.GetBytes(context.Request.RemoteEndPoint.Address.ToString());
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Calls ProcessOrder on the relay endpoint that the food server's updater opens under its
        /// first code.
        /// </summary>
        static int SendOrder(string code, string order)
        {
            ChannelFactory<IOrderManager> factory = new ChannelFactory<IOrderManager>(new NetTcpRelayBinding(),
                new EndpointAddress(ServiceBusEnvironment.CreateServiceUri("sb", "YOUR_SERVICEBUS_NAMESPACE", code)));
            factory.Endpoint.Behaviors.Add(new TransportClientEndpointBehavior());
            IOrderManager orderManager = factory.CreateChannel();
            int result = orderManager.ProcessOrder(order);
            factory.Close();
            return result;
        }
    }
}
