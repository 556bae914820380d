// Stand-in for the TALDANEX server (not the real one): the connection holds the coordinate system data that its caller fills in.
using System.Collections.Generic;

namespace TALDANEX.Server.Agent
{
    public class ServerConnection
    {
        /// <summary>
        /// Coordinate system data by coordinate system ID.
        /// </summary>
        public IDictionary<string, string> CoordSystems { get; } = new Dictionary<string, string>();
    }

    public class ServerCallAgent
    {
        private readonly ServerConnection m_Connection;

        public ServerCallAgent(ServerConnection connection)
        {
            m_Connection = connection;
        }

        public string QueryCoordSysData(string id)
        {
            string data;
            return id != null && m_Connection.CoordSystems.TryGetValue(id, out data) ? data : null;
        }
    }
}
