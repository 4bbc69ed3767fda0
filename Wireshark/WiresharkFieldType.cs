/*
 * Defines a closed set of Wireshark field types, each a static read-only instance built once
 * through the private constructor, so code can compare types by reference and find one by its
 * ftenum string. Each instance pairs that ftenum string with a readable name and two flags that
 * say whether a field of that type may be chosen as an address or as a timestamp. Only Ether, IPv4
 * and IPv6 carry the address flag, and only AbsoluteTime and RelativeTime carry the timestamp
 * flag.
 */
namespace QuaveLix.Wireshark
{
    /// <summary>
    /// A type of Wireshark header field: its ftenum name (the type column of tshark -G fields3), a readable
    /// name, and whether it can stand for an address or a timestamp in a protocol profile.
    /// </summary>
    public class WiresharkFieldType
    {
        #region Private Data Members
        /// <summary>
        /// Holds the ftenum string exactly as it appears in the type column, such as FT_UINT32; a
        /// lookup against WiresharkHeaderField.Type is a plain string comparison, so case matters.
        /// </summary>
        private string _wireshark_type;
        private string _name;
        private bool _is_valid_address;
        private bool _is_valid_timestamp;
        #endregion

        #region Constructor
        /// <summary>
        /// Kept private so that no instances exist beyond the static ones below, which lets two
        /// references to the same type compare equal by reference.
        /// </summary>
        private WiresharkFieldType(string wireshark_type, string name, bool is_valid_address, bool is_valid_timestamp)
        {
            _wireshark_type = wireshark_type;
            _name = name;
            _is_valid_address = is_valid_address;
            _is_valid_timestamp = is_valid_timestamp;
        }
        #endregion

        #region Public Properties
        public string WiresharkType
        {
            get { return _wireshark_type; }
        }
        public string Name
        {
            get { return _name; }
        }
        /// <summary>
        /// True for the types whose values name a network endpoint, which a protocol profile may
        /// use as an address.
        /// </summary>
        public bool IsValidAddress
        {
            get { return _is_valid_address; }
        }
        /// <summary>
        /// True only for the two time types, the ones a protocol profile may use as a timestamp.
        /// </summary>
        public bool IsValidTimestamp
        {
            get { return _is_valid_timestamp; }
        }
        #endregion

        #region Field Types
        /// <summary>
        /// Each ftenum string occurs once in this list, so a header field's type string maps to
        /// exactly one instance; a new entry must keep its string unique and set both flags
        /// explicitly, because the constructor gives no defaults.
        /// </summary>
        public static readonly WiresharkFieldType None = new WiresharkFieldType( "FT_NONE", "No value", false, false );
        public static readonly WiresharkFieldType Protocol = new WiresharkFieldType( "FT_PROTOCOL", "Protocol", false, false );
        public static readonly WiresharkFieldType Boolean = new WiresharkFieldType( "FT_BOOLEAN", "Boolean", false, false );
        public static readonly WiresharkFieldType UInt8 = new WiresharkFieldType( "FT_UINT8", "Unsigned integer, 1 byte", false, false );
        public static readonly WiresharkFieldType UInt16 = new WiresharkFieldType( "FT_UINT16", "Unsigned integer, 2 bytes", false, false );
        public static readonly WiresharkFieldType UInt24 = new WiresharkFieldType( "FT_UINT24", "Unsigned integer, 3 bytes", false, false );
        public static readonly WiresharkFieldType UInt32 = new WiresharkFieldType( "FT_UINT32", "Unsigned integer, 4 bytes", false, false );
        public static readonly WiresharkFieldType UInt64 = new WiresharkFieldType( "FT_UINT64", "Unsigned integer, 8 bytes", false, false );
        public static readonly WiresharkFieldType Int8 = new WiresharkFieldType( "FT_INT8", "Signed integer, 1 byte", false, false );
        public static readonly WiresharkFieldType Int16 = new WiresharkFieldType( "FT_INT16", "Signed integer, 2 bytes", false, false );
        public static readonly WiresharkFieldType Int24 = new WiresharkFieldType( "FT_INT24", "Signed integer, 3 bytes", false, false );
        public static readonly WiresharkFieldType Int32 = new WiresharkFieldType( "FT_INT32", "Signed integer, 4 bytes", false, false );
        public static readonly WiresharkFieldType Int64 = new WiresharkFieldType( "FT_INT64", "Signed integer, 8 bytes", false, false );
        public static readonly WiresharkFieldType Float = new WiresharkFieldType( "FT_FLOAT", "Single-precision floating point", false, false );
        public static readonly WiresharkFieldType Double = new WiresharkFieldType( "FT_DOUBLE", "Double-precision floating point", false, false );
        /// <summary>
        /// Absolute and relative time are both accepted as timestamps, and the flag does not tell
        /// them apart.
        /// </summary>
        public static readonly WiresharkFieldType AbsoluteTime = new WiresharkFieldType( "FT_ABSOLUTE_TIME", "Absolute time", false, true );
        public static readonly WiresharkFieldType RelativeTime = new WiresharkFieldType( "FT_RELATIVE_TIME", "Relative time", false, true );
        public static readonly WiresharkFieldType String = new WiresharkFieldType( "FT_STRING", "String", false, false );
        public static readonly WiresharkFieldType StringZ = new WiresharkFieldType( "FT_STRINGZ", "Null-terminated string", false, false );
        public static readonly WiresharkFieldType EBCDIC = new WiresharkFieldType( "FT_EBCDIC", "EBCDIC string", false, false );
        public static readonly WiresharkFieldType UIntString = new WiresharkFieldType( "FT_UINT_STRING", "Length-prefixed string", false, false );
        /// <summary>
        /// Ethernet is flagged as an address alongside IPv4 and IPv6 below, while the IPX network
        /// type is not.
        /// </summary>
        public static readonly WiresharkFieldType Ether = new WiresharkFieldType( "FT_ETHER", "Ethernet address", true, false );
        public static readonly WiresharkFieldType Bytes = new WiresharkFieldType( "FT_BYTES", "Bytes", false, false );
        public static readonly WiresharkFieldType UIntBytes = new WiresharkFieldType( "FT_UINT_BYTES", "Length-prefixed bytes", false, false );
        public static readonly WiresharkFieldType IPv4 = new WiresharkFieldType( "FT_IPv4", "IPv4 address", true, false );
        public static readonly WiresharkFieldType IPv6 = new WiresharkFieldType( "FT_IPv6", "IPv6 address", true, false );
        public static readonly WiresharkFieldType IPXNet = new WiresharkFieldType( "FT_IPXNET", "IPX network", false, false );
        public static readonly WiresharkFieldType FrameNum = new WiresharkFieldType( "FT_FRAMENUM", "Frame number", false, false );
        public static readonly WiresharkFieldType PCRE = new WiresharkFieldType( "FT_PCRE", "Regular expression", false, false );
        public static readonly WiresharkFieldType GUID = new WiresharkFieldType( "FT_GUID", "GUID", false, false );
        public static readonly WiresharkFieldType OID = new WiresharkFieldType( "FT_OID", "Object identifier", false, false );
        public static readonly WiresharkFieldType NumTypes = new WiresharkFieldType( "FT_NUM_TYPES", "Number of types", false, false );
        #endregion
    }
}
