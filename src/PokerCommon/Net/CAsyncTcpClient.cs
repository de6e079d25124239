/*
 * Opens a TCP connection with a time limit. It starts an asynchronous connect, then blocks the
 * calling thread on a shared event until the callback signals or the timeout passes. Connect
 * resets the shared state, picks the address family for the host, starts the connect and waits.
 * ConnectCallback records success or the caught exception in static fields and sets the event. All
 * of this state is static, so every call shares it.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Threading;

using UnityNewBase_360.Utilities;

namespace PokerCommon.Net
{
	internal class CAsyncTcpClient
	{
        private const string TAG = "CAsyncTcpClient ";

        /// <summary>
        /// Written by ConnectCallback and read by Connect after the event is signalled.
        /// </summary>
        static bool m_bConnectOk = false;

        static ManualResetEvent m_sTimeEvent = 
            new System.Threading.ManualResetEvent(false);

        static Exception m_sExceptCatched = null;

        // The client of the Connect in progress; callbacks of earlier, closed clients are ignored.
        static TcpClient m_sCurClient = null;

        public static TcpClient Connect(string host,
                                            int port,
                                            int timeoutMSec)
        {
            // Reset before the new attempt, so a signal left over from an earlier connect cannot
            // end this wait at once.
            m_sTimeEvent.Reset();
            m_sExceptCatched = null;

            string newHost;
            AddressFamily netType;
            IPv6Support.getIPType(host, string.Empty + port, out newHost, out netType);

            TcpClient tcpclient = new TcpClient(netType);
            m_sCurClient = tcpclient;

            tcpclient.BeginConnect(newHost,
                                    port,
                                    new AsyncCallback(ConnectCallback),
                                    tcpclient);

            // WaitOne returns false on timeout. True means the callback ran: m_bConnectOk tells
            // success, and on failure the caught exception is rethrown, or a NotConnected
            // SocketException if none was kept.
            if (m_sTimeEvent.WaitOne(timeoutMSec, false))
            {
                if (m_bConnectOk)
                {
                    return tcpclient;
                }
                else
                {
                    tcpclient.Close();
                    throw m_sExceptCatched ?? new SocketException((int)SocketError.NotConnected);
                } 
            }
            else
            {
                // On timeout the client is closed; its callback may still run later and is then
                // ignored.
                tcpclient.Close();
                throw new TimeoutException("Connection TimeOut");
            }
        }

        private static void ConnectCallback(IAsyncResult asyncresult)
        {
            if (asyncresult.AsyncState != m_sCurClient)
            {
                return;
            }
            try
            {
                m_bConnectOk = false;

                TcpClient tcpclient = asyncresult.AsyncState as TcpClient;

                // When Client is null, EndConnect is skipped and the result stays a failure.
                if (tcpclient.Client != null)
                {
                    tcpclient.EndConnect(asyncresult);
                    m_bConnectOk = true;
                }
            }
            catch (Exception e)
            {
                m_bConnectOk = false;
                m_sExceptCatched = e;
            }
            finally
            {
                // Set in finally, so the waiting Connect wakes whether the connect succeeded or
                // threw.
                m_sTimeEvent.Set();
            }
        }
	}
}
