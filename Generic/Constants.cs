using System.Windows.Media;

namespace QuaveLix.Generic
{
    /// <summary>
    /// Application-wide defaults: the default Wireshark filter, the text box colours and the chart bands.
    /// </summary>
    public static class Constants
    {
        // Default Wireshark display filter: EtherNet/IP traffic sent to a multicast address, optionally
        // restricted to the device's IP address as the source (Part1 + device IP + Part2).
        public static readonly string DefaultWiresharkFilterEtherNetIPClass1Multicast = "enip && ip.dst == 224.0.0.0/4";
        public static readonly string DefaultWiresharkFilterIpSourcePart1 = "ip.src == ";
        public static readonly string DefaultWiresharkFilterIpSourcePart2 = "";

        // Text box backgrounds.  These are properties, not static fields, so that the class loads where WPF does not.
        public static Brush TextBoxBackgroundBrushBlank { get { return Brushes.White; } }
        public static Brush TextBoxBackgroundBrushValid { get { return Brushes.PaleGreen; } }
        public static Brush TextBoxBackgroundBrushInvalid { get { return Brushes.LightPink; } }
        public static Brush TextBoxBackgroundBrushReadOnly { get { return Brushes.WhiteSmoke; } }

        // Chart bands around the mean (10, 25, 50, 100, 200, 400, 996, 997, 998 and 999 percent of the mean).
        public static readonly bool Bar1EnabledDefault = true;
        public static readonly bool Bar2EnabledDefault = true;
        public static readonly bool Bar3EnabledDefault = true;
        public static readonly bool Bar4EnabledDefault = true;
        public static readonly bool Bar5EnabledDefault = true;
        public static readonly bool Bar6EnabledDefault = true;
        public static readonly bool Bar7EnabledDefault = false;
        public static readonly bool Bar8EnabledDefault = false;
        public static readonly bool Bar9EnabledDefault = false;
        public static readonly bool Bar10EnabledDefault = false;

        public static readonly System.Drawing.Color Bar1ColorDefault = System.Drawing.Color.Honeydew;
        public static readonly System.Drawing.Color Bar2ColorDefault = System.Drawing.Color.LightCyan;
        public static readonly System.Drawing.Color Bar3ColorDefault = System.Drawing.Color.LightYellow;
        public static readonly System.Drawing.Color Bar4ColorDefault = System.Drawing.Color.Bisque;
        public static readonly System.Drawing.Color Bar5ColorDefault = System.Drawing.Color.MistyRose;
        public static readonly System.Drawing.Color Bar6ColorDefault = System.Drawing.Color.Lavender;
        public static readonly System.Drawing.Color Bar7ColorDefault = System.Drawing.Color.Gainsboro;
        public static readonly System.Drawing.Color Bar8ColorDefault = System.Drawing.Color.Gainsboro;
        public static readonly System.Drawing.Color Bar9ColorDefault = System.Drawing.Color.Gainsboro;
        public static readonly System.Drawing.Color Bar10ColorDefault = System.Drawing.Color.Gainsboro;
    }
}
