using System;
using System.Collections.Generic;

namespace QuaveLix.Generic
{
    /// <summary>
    /// A fixed-length list of bytes written as groups split by a delimiter, such as a MAC or an IP address.
    /// The derived class sets the length, the bytes per group, hex or decimal, and its delimiters.
    /// </summary>
    [Serializable]
    public abstract class ListOfBytes
    {
        protected int _list_length = 0;
        protected int _number_of_bytes_per_delimiter = 1;
        protected bool _is_hex = false;
        protected List<char> _delimiter_list = new List<char>();
        protected int _delimiter_index = 0;
        protected bool? _is_valid = null;
        protected List<byte> _byte_list = new List<byte>();


        protected abstract void SetDelimiterList();


        public List<byte> ByteList
        {
            set { _byte_list = value; }
            get { return _byte_list; }
        }

        public bool? IsValid
        {
            get { return _is_valid; }
        }


        /// <summary>
        /// Reads a string of groups split by any of the delimiters; true only when every group is a valid
        /// number of _number_of_bytes_per_delimiter bytes and there are _list_length bytes in all.
        /// </summary>
        public bool TryParse(string address_string, out List<byte> byte_list)
        {
            byte_list = new List<byte>();

            if (String.IsNullOrEmpty(address_string))
                return false;

            string[] groups = address_string.Split(_delimiter_list.ToArray());
            if (groups.Length * _number_of_bytes_per_delimiter != _list_length)
                return false;

            int digit_base = _is_hex ? 16 : 10;
            int max_digits = (_is_hex ? 2 : 3) * _number_of_bytes_per_delimiter;
            List<byte> temp_byte_list = new List<byte>();
            foreach (string group in groups)
            {
                ulong value = 0;

                if (group.Length == 0 || group.Length > max_digits)
                    return false;

                foreach (char c in group)
                {
                    int digit = Uri.IsHexDigit(c) ? Uri.FromHex(c) : -1;
                    if (digit < 0 || digit >= digit_base)
                        return false;

                    value = value * (ulong)digit_base + (ulong)digit;
                }

                if (value >> (8 * _number_of_bytes_per_delimiter) != 0)
                    return false;

                for (int i = _number_of_bytes_per_delimiter - 1; i >= 0; i--)
                    temp_byte_list.Add((byte)(value >> (8 * i)));
            }

            byte_list = temp_byte_list;
            return true;
        }


        /// <summary>
        /// Writes the bytes in groups split by the chosen delimiter; an address that did not parse gives "".
        /// </summary>
        public override string ToString()
        {
            string output = "";

            if (_is_valid != true)
                return output;

            for (int i = 0; i < _byte_list.Count; i++)
            {
                if (i > 0 && i % _number_of_bytes_per_delimiter == 0)
                    output += _delimiter_list[_delimiter_index];

                output += _is_hex ? _byte_list[i].ToString("X2") : _byte_list[i].ToString();
            }

            return output;
        }

    } // End class ListOfBytes
} // End namespace QuaveLix.Generic
