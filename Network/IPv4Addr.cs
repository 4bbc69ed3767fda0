/*
 * Holds an IPv4 address as four decimal bytes on the shared byte-list base, built the same way as
 * a MAC address. The format fields and a '.'-led delimiter list are set, a string is parsed, and
 * the bytes are kept only on success. Equality and hashing use the printed form. MulticastMAC
 * turns a multicast address into the Ethernet group address it maps to, and returns the all-zero
 * MAC for anything else.
 */
using System;
using System.Collections.Generic;

namespace QuaveLix.Network
{
    [Serializable]
    public class IPv4Addr : Generic.ListOfBytes
    {
        public IPv4Addr()
        {
            _list_length = 4;
            _number_of_bytes_per_delimiter = 1;
            _is_hex = false;
            SetDelimiterList();
            _delimiter_index = 0;

            List<byte> _temp_byte_list = new List<byte>();


            _is_valid = TryParse("0.0.0.0", out _temp_byte_list);

            if ((_is_valid == true) && (_is_valid != null))
                _byte_list = _temp_byte_list;

            return;
        }


        public IPv4Addr(string address_string)
        {
            _list_length = 4;
            _number_of_bytes_per_delimiter = 1;
            _is_hex = false;
            SetDelimiterList();
            _delimiter_index = 0;

            List<byte> _temp_byte_list = new List<byte>();


            _is_valid = TryParse(address_string, out _temp_byte_list);

            if ((_is_valid == true) && (_is_valid != null))
                _byte_list = _temp_byte_list;

            return;

        }


        public IPv4Addr(byte a1, byte a2, byte a3, byte a4)
        {
            _list_length = 4;
            _number_of_bytes_per_delimiter = 1;
            _is_hex = false;
            SetDelimiterList();
            _delimiter_index = 0;

            string _delimiter = _delimiter_list[_delimiter_index].ToString();

            string _full_String = a1.ToString() + _delimiter +
                a2.ToString() + _delimiter +
                a3.ToString() + _delimiter +
                a4.ToString();

            List<byte> _temp_byte_list = new List<byte>();

            _is_valid = TryParse(_full_String, out _temp_byte_list);

            if ((_is_valid == true) && (_is_valid != null))
                _byte_list = _temp_byte_list;

            return;
        }


        /// <summary>
        /// '.' must stay first, because the byte constructor joins with index 0.
        /// </summary>
        protected override void SetDelimiterList()
        {
            _delimiter_list = new List<char>();

            _delimiter_list.Add('.');
            _delimiter_list.Add('-');
            _delimiter_list.Add(' ');

            return;
        }


        public override bool Equals(Object obj)
        {
            if (obj == null || !(obj is IPv4Addr))
                return false;
            else
            {
                if (this.ToString() == obj.ToString())
                    return true;
                else
                    return false;
            }
        }


        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }



        public EthernetMACAddr MulticastMAC()
        {
            EthernetMACAddr temp_mac = new EthernetMACAddr();  // MAC order example 01:00:5e:00:19:02
            // An invalid address, or one with a first octet outside 224 to 239, skips the mapping
            // and returns the default MAC built by the parameterless constructor.
            if (_is_valid == true)
            {
                byte a1 = _byte_list[0];
                if ((a1 >= 224) && (a1 <= 239))
                {
                    temp_mac.ByteList[0] = 0x01;
                    temp_mac.ByteList[1] = 0x00;
                    temp_mac.ByteList[2] = 0x5E;
                    byte temp = base.ByteList[1];
                    if (temp >= 0x80)
                        temp -= 0x80;

                    temp_mac.ByteList[3] = temp;
                    temp_mac.ByteList[4] = base.ByteList[2];
                    temp_mac.ByteList[5] = base.ByteList[3];
                }
            }

            return temp_mac;
        }

        public static readonly IPv4Addr Broadcast = new IPv4Addr("255.255.255.255");
        public static readonly IPv4Addr Loopback = new IPv4Addr("127.0.0.1");
    } // End class IPv4Addr
} // End namespace QuaveLix.Network
