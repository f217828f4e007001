/*
 * Keeps a list of numbered database connections and routes pass-through requests to them by
 * handle. SQLStringConnect picks the lowest unused handle, initialises a Connection with it and
 * keeps it only on success. SQLPassthrough looks the handle up and sends the action name to the
 * matching Connection method. SQLDisconnect rolls back, disposes and drops one connection, or all
 * of them for handle 0. Each handle from 0 to 63 has its own lock object, so calls on one handle
 * run one at a time, while _lockConnectDisconnect guards adding and removing list entries;
 * disconnect takes the handle lock before the list lock.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.SPT
{
    public class SQLPassThrough
    {
        #region INITIALISE
        /// <summary>
        /// Live connections; GetFirstFreeHandle only hands out a handle that no entry here already
        /// has, so each handle appears once.
        /// </summary>
        List<Connection> _connections = new List<Connection>();
        // Added locking mechanisms to avoid threading errors when available reponse from Disconnect, Roll-back and Commit have no meaning
        private object[] _lockConnection;
        private object _lock = new object();
        /// <summary>
        /// Held while a handle is chosen and while connections are added or removed, so two
        /// connects cannot pick the same free handle.
        /// </summary>
        private object _lockConnectDisconnect = new object();
        public SQLPassThrough()
        {
            // Initialise Array of Handle Locks
            _lockConnection = new object[64];
            for (int i = 0; i < 64; i++)
                _lockConnection[i] = new object();
        }
        #endregion

        #region API Methods (External Interface)

        public int SQLDisconnect(int handle)
        {
            // Stays 1 on every path, whether or not a connection was found.
            int result = 1;

            if (handle == 0)
            {

                List<Connection> snapshot;
                lock (_lockConnectDisconnect)
                {
                    // The list is copied because the recursive call below removes entries from
                    // _connections, and removing from a List while enumerating it throws.
                    snapshot = new List<Connection>(_connections);
                }
                foreach (Connection c in snapshot)
                {
                    // Handles that fit the lock array go through the single-handle path, so they
                    // wait for that handle's lock; any others are closed here under the list lock
                    // alone.
                    if (c.ConnectionHandle > 0 && c.ConnectionHandle < _lockConnection.Length)
                    {
                        SQLDisconnect(c.ConnectionHandle);
                    }
                    else
                    {
                        lock (_lockConnectDisconnect)
                        {
                            c.SQLRollBack(true);
                            c.Dispose();
                            _connections.Remove(c);
                        }
                    }
                }
            }
            else
            {
                // Taking the handle lock first makes the disconnect wait for any SQLPassthrough
                // call already running on the same handle.
                lock (_lockConnection[handle])
                {
                    // Added locking on new connection and disconnection to stop handle clashes
                    lock (_lockConnectDisconnect)
                    {
                        Connection conn = GetConnection(handle);

                        // A handle with no connection is ignored.
                        if (conn != null)
                        {
                            // Pending work is rolled back before the connection is disposed; true
                            // is passed here, where an explicit SQLRollBack action passes false.
                            conn.SQLRollBack(true);
                            conn.Dispose();
                            _connections.Remove(conn);
                        }
                    }
                }
            }
            return result;
        }

        public SPTResults SQLPassthrough(string action, int handle, string command, string cargo, IMS.Messages.CommonRequestHeader header = null)
        {
            // Requests on one handle are serialised, while requests on different handles can run
            // in parallel.
            lock (_lockConnection[handle])
            {
                SPTResults results = new SPTResults();

                Connection conn = GetConnection(handle);

                if (conn == null)
                {
                    results.Outcome = "Connection handle is invalid.";
                    results.Result = -1;
                }
                else
                {
                    // An action name not listed here returns the fresh, unfilled SPTResults.
                    switch (action)
                    {
                        case "SQLCommit":
                            {
                                results = conn.SQLCommit();
                                break;
                            }
                        case "SQLExec":
                            {
                                results = conn.SQLExec(command, cargo, header);
                                break;
                            }
                        case "SQLExecScalar":
                            {
                                results = conn.SQLExecScalar(command);
                                break;
                            }
                        case "SQLMoreResults":
                            {
                                results = conn.SQLMoreResults();
                                break;
                            }
                        case "SQLRollBack":
                            {
                                results = conn.SQLRollBack(false);
                                break;
                            }
                        case "SQLSetProp":
                            {
                                // cargo must hold a decimal integer; Int32.Parse throws on
                                // anything else, including null.
                                results = conn.SQLSetProp(command, System.Int32.Parse(cargo));
                                break;
                            }
                    }
                }

                return results;
            }
        }

        public SPTResults SQLStringConnect(string connectionString, string outputFolder)
        {
            SPTResults results = new SPTResults();
            int handle = -1;
            
            // Added locking on new connection and disconnection to stop handle clashes
            lock (_lockConnectDisconnect)
            {
                // Chosen under the same lock that the Add below runs in, so the handle stays
                // unique until the new connection is in the list.
                handle = GetFirstFreeHandle();

                var conn = new Connection();

                results = conn.Init(connectionString, handle, outputFolder);

                // A failed Init (Result of 0 or less) leaves the connection out of the list, so
                // its handle is free for the next connect.
                if (results.Result > 0)
                {
                    _connections.Add(conn);
                }

                return results;
            }
        }
        #endregion

        private Connection GetConnection(int handle)
        {
            return _connections.Find(cnx => cnx.ConnectionHandle == handle);
        }

        private int GetFirstFreeHandle()
        {
            // Counts up from 1 to the first gap: with handles 1, 2 and 4 in use this returns 3,
            // and with none in use it returns 1.
            int handle = 1;
            while (_connections.Exists(cnx => cnx.ConnectionHandle == handle))
            {
               handle++;
            }
            return handle;
        }
    }
}
