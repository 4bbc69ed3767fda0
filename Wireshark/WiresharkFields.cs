/*
 * Plain data holders for Wireshark-derived information: an abstract field base whose subclasses
 * supply Name, Abbreviation and string parsing, a container pairing a version string with lists of
 * protocols and header fields, and a row of packet-summary columns. Every text value starts as an
 * empty string rather than null, so it can be concatenated or compared without null checks until a
 * setter assigns null.
 */
using System.Collections.Generic;

namespace QuaveLix.Wireshark
{
    public abstract class WiresharkField
    {
        #region Protected Data Members
        /// <summary>
        /// Backing fields for subclasses; ToString reads only these fields, so an override of Name
        /// or Abbreviation that stores its value elsewhere leaves ToString printing empty strings.
        /// </summary>
        protected string _name = "";
        protected string _abbreviation = "";
        #endregion

        #region Public Properties
        public abstract string Name { get; set; }
        public abstract string Abbreviation { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns whether s could be parsed; what parsing stores, and what happens on failure, is
        /// left to each subclass.
        /// </summary>
        public abstract bool TryParse(string s);
        /// <summary>
        /// Joins the abbreviation and name with " | ", e.g. abbreviation "ip.src" and name "Source"
        /// give "ip.src | Source".
        /// </summary>
        public override string ToString()
        {
            string s = "";
            s += _abbreviation + " | " + _name;
            return s;
        }
        #endregion
    }

    public class WiresharkFields
    {
        #region Private Data Members
        private string _wireshark_version = "";
        /// <summary>
        /// Both lists start empty, not null; the getters return the live list, so callers can add
        /// items in place, while the setters replace the whole list.
        /// </summary>
        private List<WiresharkProtocol> _wireshark_protocols = new List<WiresharkProtocol>();
        private List<WiresharkHeaderField> _wireshark_header_fields = new List<WiresharkHeaderField>();
        #endregion

        #region Public Properties
        public string WiresharkVersion
        {
            get { return _wireshark_version; }
            set { _wireshark_version = value; }
        }
        public List<WiresharkProtocol> WiresharkProtocols
        {
            get { return _wireshark_protocols; }
            set { _wireshark_protocols = value; }
        }
        public List<WiresharkHeaderField> WiresharkHeaderFields
        {
            get { return _wireshark_header_fields; }
            set { _wireshark_header_fields = value; }
        }
        #endregion
    }

    /// <summary>
    /// One summary row per packet, with every column kept as text exactly as given, including
    /// Number and Time, so sorting or arithmetic on them needs conversion by the caller.
    /// </summary>
    public class WiresharkPSMLPacket
    {
        #region Private Data Members
        private string _number = "";
        private string _time = "";
        private string _src = "";
        private string _dst = "";
        private string _protocol = "";
        private string _enip_cid = "";
        private string _enip_seq = "";
        private string _info = "";
        #endregion

        #region Public Properties
        public string Number
        {
            get { return _number; }
            set { _number = value; }
        }
        public string Time
        {
            get { return _time; }
            set { _time = value; }
        }
        public string Source
        {
            get { return _src; }
            set { _src = value; }
        }
        public string Destination
        {
            get { return _dst; }
            set { _dst = value; }
        }
        public string Protocol
        {
            get { return _protocol; }
            set { _protocol = value; }
        }
        public string EnipCid
        {
            get { return _enip_cid; }
            set { _enip_cid = value; }
        }
        public string EnipSeq
        {
            get { return _enip_seq; }
            set { _enip_seq = value; }
        }
        public string Info
        {
            get { return _info; }
            set { _info = value; }
        }
        #endregion
    }
}
