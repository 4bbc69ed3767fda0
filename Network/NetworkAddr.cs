/*
 * A byte list with the same four separators as a MAC address, ':' first. It sets no length,
 * grouping or hex fields itself.
 */
using System.Collections.Generic;

namespace QuaveLix.Network
{
    public class NetworkAddr : Generic.ListOfBytes
    {
        protected override void SetDelimiterList()
        {
            _delimiter_list = new List<char>();

            _delimiter_list.Add(':');
            _delimiter_list.Add('-');
            _delimiter_list.Add(' ');
            _delimiter_list.Add('.');

            return;
        }
    }
}
