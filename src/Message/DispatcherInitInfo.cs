/*
 * Carries the settings MessageCenter.CreateCenter needs to build a dispatcher: address and port
 * for sockets or main and backup URLs for HTTP, optional proxy and intranet addresses, and the
 * packing and decryption objects. Each instance gets its own default implementations, which a
 * caller can replace before passing it on.
 */
using System.Collections.Generic;

using PokerCommon.Net.Interface;
using PokerCommon.Net;
using PokerCommon.Net.HttpImpl;
using PokerCommon.Net.Defaultimpl;

namespace Message{
    public class DispatcherInitInfo{
        	
        public string m_strIp = string.Empty;
        public string m_strURL = string.Empty;
        public string m_strBakURL = string.Empty;
        public uint m_iPort = 0;
        public string msgCenterKey;
        private const string TAG = "DispatcherInitInfo ";
        public DispathcerType m_type;
        public List<string> ipArr_Proxp;
        public List<int> portArr_Proxy;
        public string m_strIntranetIp = string.Empty;
        public uint m_iIntranetPort = 0;
        public ILogicDataPack m_logicDataBale = new LogicDataPackDefault();
        public IAesDec m_aesDec = new AesDecDefault();
        public IHttpDataPack m_httpDataPack = new HttpDataPackDefault();
        public IDataPack m_dataBale = new DataPackDefault();
        public enum DispathcerType
        {
            SOCKET,
            HTTP
        }
    }

}
