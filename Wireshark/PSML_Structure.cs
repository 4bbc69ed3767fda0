/*
 * Two plain data holders with no behaviour of their own. ProtocolProfile pairs three boolean
 * Override flags, one each for packet time, source address and destination address, with the
 * WiresharkHeaderField that goes with it. It also carries an Identification.
 * WiresharkPSMLStructure maps each named column to a column title and an integer position, with
 * defaults numbered 0 to 7. It also keeps a list of further titles. Neither class validates
 * anything, so callers must keep the values consistent.
 */
using System.Collections.Generic;

namespace QuaveLix.Wireshark
{
    /// <summary>
    /// Each Override flag sits beside the replacement field it names, and the two are set
    /// independently, so a field may hold a value while its flag stays false.
    /// </summary>
    public class ProtocolProfile
    {
        #region Public variables
        /// <summary>
        /// The setter stores whatever it is given, so assigning null replaces the default
        /// Identification created in the field initializer.
        /// </summary>
        public QuaveLix.Generic.Identification Ident
        {
            get
            {
                return _ident;
            }
            set
            {
                _ident = value;
            }
        }
        /// <summary>
        /// Defaults to false; reading NewPacketTime does not consult this flag, so callers must
        /// check it themselves.
        /// </summary>
        public bool OverridePacketTime
        {
            get
            {
                return _override_packet_time;
            }
            set
            {
                _override_packet_time = value;
            }
        }
        public WiresharkHeaderField NewPacketTime
        {
            get
            {
                return _new_packet_time;
            }
            set
            {
                _new_packet_time = value;
            }
        }
        public bool OverrideSourceAddress
        {
            get
            {
                return _override_src_address;
            }
            set
            {
                _override_src_address = value;
            }
        }
        public WiresharkHeaderField NewSourceAddress
        {
            get
            {
                return _new_src_address;
            }
            set
            {
                _new_src_address = value;
            }
        }
        public bool OverrideDestinationAddress
        {
            get
            {
                return _override_dst_address;
            }
            set
            {
                _override_dst_address = value;
            }
        }
        public WiresharkHeaderField NewDestinationAddress
        {
            get
            {
                return _new_dst_address;
            }
            set
            {
                _new_dst_address = value;
            }
        }
        #endregion Public variables

        #region Private variables
        /// <summary>
        /// The initializers give every field a ready instance, so a freshly constructed profile
        /// returns no null from its getters unless a caller assigns one.
        /// </summary>
        private QuaveLix.Generic.Identification _ident = new QuaveLix.Generic.Identification();
        private bool _override_packet_time = false;
        private WiresharkHeaderField _new_packet_time = new WiresharkHeaderField();
        private bool _override_src_address = false;
        private WiresharkHeaderField _new_src_address = new WiresharkHeaderField();
        private bool _override_dst_address = false;
        private WiresharkHeaderField _new_dst_address = new WiresharkHeaderField();
        #endregion Private variables
    }

    /// <summary>
    /// Each column is described by a Title and Index pair that can be changed separately, so
    /// renaming a column does not move it and moving it does not rename it.
    /// </summary>
    public class WiresharkPSMLStructure
    {
        #region Public properites
        public string NumberTitle
        {
            get
            {
                return _number_title;
            }
            set
            {
                _number_title = value;
            }
        }

        /// <summary>
        /// The setter has no range or uniqueness check, so a negative index or two columns sharing
        /// an index are stored as given.
        /// </summary>
        public int NumberIndex
        {
            get
            {
                return _number_index;
            }
            set
            {
                _number_index = value;
            }
        }

        public string TimeTitle
        {
            get
            {
                return _time_title;
            }
            set
            {
                _time_title = value;
            }
        }
         
        public int TimeIndex
        {
            get
            {
                return _time_index;
            }
            set
            {
                _time_index = value;
            }
        }

        public string SourceTitle
        {
            get
            {
                return _src_title;
            }
            set
            {
                _src_title = value;
            }
        }

        public int SourceIndex
        {
            get
            {
                return _src_index;
            }
            set
            {
                _src_index = value;
            }
        }

        public string DestinationTitle
        {
            get
            {
                return _dst_title;
            }
            set
            {
                _dst_title = value;
            }
        }

        public int DestinationIndex
        {
            get
            {
                return _dst_index;
            }
            set
            {
                _dst_index = value;
            }
        }

        public string ProtocolTitle
        {
            get
            {
                return _protocol_title;
            }
            set
            {
                _protocol_title = value;
            }
        }

        public int ProtocolIndex
        {
            get
            {
                return _protocol_index;
            }
            set
            {
                _protocol_index = value;
            }
        }

        /// <summary>
        /// With the defaults, the two ENIP columns take positions 5 and 6, which places Info at 7
        /// rather than directly after Protocol at 4.
        /// </summary>
        public string EnipCidTitle
        {
            get
            {
                return _enip_cid_title;
            }
            set
            {
                _enip_cid_title = value;
            }
        }

        public int EnipCidIndex
        {
            get
            {
                return _enip_cid_index;
            }
            set
            {
                _enip_cid_index = value;
            }
        }

        public string EnipSeqTitle
        {
            get
            {
                return _enip_seq_title;
            }
            set
            {
                _enip_seq_title = value;
            }
        }

        public int EnipSeqIndex
        {
            get
            {
                return _enip_seq_index;
            }
            set
            {
                _enip_seq_index = value;
            }
        }

        public string InfoTitle
        {
            get
            {
                return _info_title;
            }
            set
            {
                _info_title = value;
            }
        }

        public int InfoIndex
        {
            get
            {
                return _info_index;
            }
            set
            {
                _info_index = value;
            }
        }

        /// <summary>
        /// The setter swaps the whole list reference, so assigning null leaves Other null, and a
        /// caller's list is held directly rather than copied.
        /// </summary>
        public List<string> Other
        {
            get
            {
                return _other;
            }
            set
            {
                _other = value;
            }
        }
        #endregion Public properties

        #region Private variable stores
        /// <summary>
        /// Defaults to the general ordering of the header fields - although this can be configured.
        /// Tells us where the TO and FROM and TIME are in relation to each packet xml line.
        /// </summary>
        private string _number_title = "No.";
        /// <summary>
        /// The default indexes run 0 through 7 with no gaps or repeats, one for each title in the
        /// order declared below.
        /// </summary>
        private int _number_index = 0;
        private string _time_title = "Time";
        private int _time_index = 1;
        private string _src_title = "Source";
        private int _src_index = 2;
        private string _dst_title = "Destination";
        private int _dst_index = 3;
        /// <summary>
        /// Protocol defaults to index 4, right after Destination at 3.
        /// </summary>
        private string _protocol_title = "Protocol";
        private int _protocol_index = 4;
        /// <summary>
        /// These two titles are the only defaults that are not general header names, and they
        /// occupy indexes 5 and 6.
        /// </summary>
        private string _enip_cid_title = "ENIP-CID";
        private int _enip_cid_index = 5;
        private string _enip_seq_title = "ENIP-SEQ";
        private int _enip_seq_index = 6;
        /// <summary>
        /// Changing an earlier index does not shift this one, so removing the ENIP columns from the
        /// layout needs InfoIndex set to 5 by hand.
        /// </summary>
        private string _info_title = "Info";
        private int _info_index = 7;
        
        /// <summary>
        /// Starts empty rather than null, so callers can add titles straight away on a new
        /// instance.
        /// </summary>
        private List<string> _other = new List<string>();
        #endregion Private variable stores
    }
}
