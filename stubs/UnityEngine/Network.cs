// Stand-in for Unity's legacy MasterServer and Network: the master server's host list is read from
// the file named by MASTER_SERVER_HOSTS, one host a line,
// gameType;gameName;ip;connectedPlayers;playerLimit;comment. No game server is rebuilt: a connect is
// accepted as it is.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace UnityEngine
{
    public class HostData
    {
        public string gameType;
        public string gameName;
        public string[] ip;
        public int connectedPlayers;
        public int playerLimit;
        public string comment;
    }

    public struct NetworkPlayer
    {
        /// <summary>
        /// This machine's own IPv4 address, looked up from its host name.
        /// </summary>
        public string ipAddress => Dns.GetHostAddresses(Dns.GetHostName())
            .First(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();
    }

    public static class MasterServer
    {
        static HostData[] hosts = new HostData[0];

        public static void RequestHostList(string gameType)
        {
            var file = Environment.GetEnvironmentVariable("MASTER_SERVER_HOSTS");
            hosts = file == null
                ? new HostData[0]
                : File.ReadAllLines(file).Select(line => line.Split(';')).Where(f => f[0] == gameType)
                    .Select(f => new HostData
                    {
                        gameType = f[0], gameName = f[1], ip = new[] { f[2] }, connectedPlayers = int.Parse(f[3]),
                        playerLimit = int.Parse(f[4]), comment = f[5]
                    }).ToArray();
        }

        public static HostData[] PollHostList()
        {
            return hosts;
        }
    }

    public static class Network
    {
        public static bool isClient;
        public static NetworkPlayer player => new NetworkPlayer();

        public static void Connect(HostData host)
        {
            Console.WriteLine("Network: connected to " + host.gameName + " at " + host.ip[0]);
            isClient = true;
            PlayerLoop.Send("OnConnectedToServer");
        }

        public static void Disconnect()
        {
            isClient = false;
        }
    }
}
