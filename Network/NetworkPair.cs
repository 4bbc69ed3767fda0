/*
 * Pairs the source and destination MAC and IPv4 addresses of one link, with an optional
 * EtherNet/IP connection ID. ToString chooses which pair to print.
 */
namespace QuaveLix.Network
{
    public class NetworkPair
    {
        public NetworkPair()
        {
            return;
        }

        /// <summary>
        /// Every address field starts as a default-constructed address, not null.
        /// </summary>
        EthernetMACAddr _mac_src = new EthernetMACAddr();
        public EthernetMACAddr MacSource
        {
            set { _mac_src = value; }
            get { return _mac_src; }
        }

        EthernetMACAddr _mac_dst = new EthernetMACAddr();
        public EthernetMACAddr MacDestination
        {
            set { _mac_dst = value; }
            get { return _mac_dst; }
        }

        IPv4Addr _ip_src = new IPv4Addr();
        public IPv4Addr IpSource
        {
            set { _ip_src = value; }
            get { return _ip_src; }
        }

        IPv4Addr _ip_dst = new IPv4Addr();
        public IPv4Addr IpDestination
        {
            set { _ip_dst = value; }
            get { return _ip_dst; }
        }

        int _enip_cid = 0;
        public int EtherNetIPConnID
        {
            set { _enip_cid = value; }
            get { return _enip_cid; }
        }

        bool _use_enip = false;
        public bool UseEtherNetIP
        {
            set { _use_enip = value; }
            get { return _use_enip; }
        }

        public override string ToString()
        {
            string outPut = "";
            // The IP pair is shown when the source IP is valid, otherwise the MAC pair when the
            // source MAC is valid. Only source validity is checked, so the destination prints
            // whatever it holds.
            if (_ip_src.IsValid == true)
            {
                outPut = _ip_src.ToString() + " -> " + _ip_dst.ToString();
                if (_use_enip == true)
                    outPut += " | CID=0x" + _enip_cid.ToString("X");
            }
            else if (_mac_src.IsValid == true)
            {
                outPut = _mac_src.ToString() + " -> " + _mac_dst.ToString();
            }
            else
            {
                outPut = "Invalid Network Pair";
            }


            return outPut;
        }
    }
}
