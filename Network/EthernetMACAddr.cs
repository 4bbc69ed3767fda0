/*
 * Holds an Ethernet MAC address as six hex bytes on the shared byte-list base. Each constructor
 * sets the format fields and the delimiter list, passes a string to TryParse, and keeps the parsed
 * bytes only when TryParse returns true. Text input, the six-byte form and the default all go
 * through that same parse. Equality and hashing both use the printed string, so two addresses that
 * print alike compare equal and hash alike.
 */
using System;
using System.Collections.Generic;

namespace QuaveLix.Network
{
    [Serializable]
    public class EthernetMACAddr : Generic.ListOfBytes
    {
        public static readonly EthernetMACAddr Broadcast = new EthernetMACAddr("FF:FF:FF:FF:FF:FF");

        public EthernetMACAddr()
        {
            // These fields and the delimiter list are set before TryParse is called; the same
            // steps open every constructor.
            _list_length = 6;
            _number_of_bytes_per_delimiter = 1;
            _is_hex = true;
            SetDelimiterList();
            _delimiter_index = 0;

            List<byte> _temp_byte_list = new List<byte>();


            // The default is all zeros. If TryParse returns false, the byte list is left as it
            // was.
            _is_valid = TryParse("0:0:0:0:0:0", out _temp_byte_list);

            if ((_is_valid == true) && (_is_valid != null))
                _byte_list = _temp_byte_list;

            return;
        }


        public EthernetMACAddr(string address_string)
        {
            _list_length = 6;
            _number_of_bytes_per_delimiter = 1;
            _is_hex = true;
            SetDelimiterList();
            _delimiter_index = 0;

            List<byte> _temp_byte_list = new List<byte>();


            _is_valid = TryParse(address_string, out _temp_byte_list);

            if ((_is_valid == true) && (_is_valid != null))
                _byte_list = _temp_byte_list;

            return;

        }


        public EthernetMACAddr(byte a1, byte a2, byte a3, byte a4, byte a5, byte a6)
        {
            _list_length = 6;
            _number_of_bytes_per_delimiter = 1;
            _is_hex = true;
            SetDelimiterList();
            _delimiter_index = 0;

            string _delimiter = _delimiter_list[_delimiter_index].ToString();

            // Each byte becomes two upper-case hex digits joined by ':' (index 0 of the delimiter
            // list). For example, (1, 0, 0x5E, 0, 0x19, 2) gives "01:00:5E:00:19:02", which is
            // then parsed like a caller's string.
            string _full_String = a1.ToString("X2") + _delimiter +
                a2.ToString("X2") + _delimiter +
                a3.ToString("X2") + _delimiter +
                a4.ToString("X2") + _delimiter +
                a5.ToString("X2") + _delimiter +
                a6.ToString("X2");

            List<byte> _temp_byte_list = new List<byte>();

            _is_valid = TryParse(_full_String, out _temp_byte_list);

            if ((_is_valid == true) && (_is_valid != null))
                base.ByteList = _temp_byte_list;

            return;
        }


        /// <summary>
        /// ':' must stay first, because the byte constructor joins with index 0.
        /// </summary>
        protected override void SetDelimiterList()
        {
            _delimiter_list = new List<char>();

            _delimiter_list.Add(':');
            _delimiter_list.Add('-');
            _delimiter_list.Add(' ');
            _delimiter_list.Add('.');

            return;
        }


        public override Boolean Equals(Object obj)
        {
            if (obj == null || !(obj is EthernetMACAddr))
                return false;
            else
            {
                if (this.ToString() == obj.ToString())
                    return true;
                else
                    return false;
            }
        }


        /// <summary>
        /// Hashes the same string that Equals compares, so equal addresses give equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

    } // End class EthernetMACAddr
} // End namespace QuaveLix.Network
