/*
 * Holds capture-file statistics as typed properties, with the file itself kept as a FileInfo. The
 * CaptureFile setter builds a new FileInfo from the given one's FullName instead of keeping the
 * caller's object, and FileName reads through it, so FileName throws NullReferenceException until
 * CaptureFile has been set. Other values are stored as given; nothing here computes or checks
 * relations between them, such as end after start or a rate from size and duration.
 */
using System;
using System.IO;

namespace QuaveLix.Wireshark
{
    public class WiresharkFileInfo
    {
        #region Private Data Members
        private FileInfo _capture_file;
        private string _file_type;
        private string _file_encapsulation;
        /// <summary>
        /// Counts and sizes are int, so a value above int.MaxValue (about 2.1 billion bytes for the
        /// sizes) cannot be stored.
        /// </summary>
        private int _file_packets;
        private int _file_size;
        private int _file_data_size;
        /// <summary>
        /// Duration, rates and packet size are plain doubles with no unit enforced; the byte and
        /// bit rates are independent fields that nothing keeps consistent with each other.
        /// </summary>
        private double _file_duration;
        private DateTime _file_start;
        private DateTime _file_end;
        private double _file_packet_rate_bytes;
        private double _file_packet_rate_bits;
        private double _file_packet_size;
        #endregion

        #region Public Properties
        public FileInfo CaptureFile
        {
            get { return _capture_file; }
            // The new FileInfo does not share the caller's instance or its cached state; passing
            // null throws NullReferenceException when value.FullName is read.
            set { _capture_file = new FileInfo( value.FullName ); }
        }
        public string FileName
        {
            get { return _capture_file.Name; }
        }
        public string FileType
        {
            get { return _file_type; }
            set { _file_type = value; }
        }
        public string FileEncapsulation
        {
            get { return _file_encapsulation; }
            set { _file_encapsulation = value; }
        }
        public int FilePackets
        {
            get { return _file_packets; }
            set { _file_packets = value; }
        }
        public int FileSize
        {
            get { return _file_size; }
            set { _file_size = value; }
        }
        public int FileDataSize
        {
            get { return _file_data_size; }
            set { _file_data_size = value; }
        }
        public double FileDuration
        {
            get { return _file_duration; }
            set { _file_duration = value; }
        }
        public DateTime FileStart
        {
            get { return _file_start; }
            set { _file_start = value; }
        }
        public DateTime FileEnd
        {
            get { return _file_end; }
            set { _file_end = value; }
        }
        public double FilePacketRateInBytes
        {
            get { return _file_packet_rate_bytes; }
            set { _file_packet_rate_bytes = value; }
        }
        public double FilePacketRateInBits
        {
            get { return _file_packet_rate_bits; }
            set { _file_packet_rate_bits = value; }
        }
        public double FilePacketSize
        {
            get { return _file_packet_size; }
            set { _file_packet_size = value; }
        }
        #endregion
    }
}
