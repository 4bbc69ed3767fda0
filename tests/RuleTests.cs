/*
 * Checks the rules the jobs depend on: parsing and printing of MAC and IPv4 addresses and their
 * multicast mapping, the text of a network pair, which fields-file lines each parser accepts,
 * whether two process tasks running at once keep separate output, and the histogram's single-value
 * and empty cases. A second class, in the Wireshark fixture's collection, drives capinfos and
 * tshark into their error paths. That class must restore the tools' registration when it finishes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using QuaveLix.Data;
using QuaveLix.Generic.Enums;
using QuaveLix.Network;
using QuaveLix.Wireshark;
using Xunit;

namespace QuaveLix.Tests
{
    /// <summary>
    /// The rules that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void ListOfBytesParsesAndWritesAddresses()
        {
            // Dashes and lower case are accepted on input, and the output is written in upper-case
            // hex separated by colons.
            EthernetMACAddr mac = new EthernetMACAddr("00-1d-9c-01-02-03");
            Assert.Equal("00:1D:9C:01:02:03", mac.ToString());
            Assert.Equal(new EthernetMACAddr("00:1D:9C:01:02:03"), mac);
            // Equality is by value: the parsed address equals one built from the same six bytes.
            Assert.Equal(new EthernetMACAddr(0x00, 0x1D, 0x9C, 0x01, 0x02, 0x03), mac);
            // Dots also separate bytes, and ByteList holds the plain numbers, which are joined
            // here without padding.
            Assert.Equal("0:1:2:3:4:5", string.Join(":", new EthernetMACAddr("0.1.2.3.4.5").ByteList));
            // The refused inputs are empty text, five or seven bytes, a non-hex digit, a
            // three-digit group and an IPv4 address; an invalid address prints as empty text.
            foreach (string refused in new[] { "", "00:1D:9C:01:02", "00:1D:9C:01:02:03:04", "00:1D:9C:01:02:3G", "00:1D:9C:01:02:003", "192.168.1.10" })
            {
                Assert.False(new EthernetMACAddr(refused).IsValid, refused);
                Assert.Equal("", new EthernetMACAddr(refused).ToString());
            }

            // Spaces are accepted as separators in the same way as dots.
            Assert.Equal("192.168.1.10", new IPv4Addr("192 168 1 10").ToString());
            Assert.Equal("192.168.1.10", new IPv4Addr(192, 168, 1, 10).ToString());
            // The refused inputs are an octet above 255, a letter, a negative number and an empty
            // octet.
            foreach (string refused in new[] { "192.168.1.256", "192.168.1.a", "192.168.1.-1", "192.168..10" })
                Assert.False(new IPv4Addr(refused).IsValid, refused);

            // The multicast MAC keeps the 01:00:5E prefix plus the low 23 bits of the address: 192
            // masked to 7 bits is 64 = 0x40, followed by 1 and 1; a unicast address gives all
            // zeros.
            Assert.Equal("01:00:5E:40:01:01", new IPv4Addr("239.192.1.1").MulticastMAC().ToString());
            Assert.Equal("00:00:00:00:00:00", new IPv4Addr("192.168.1.10").MulticastMAC().ToString());

            // NetworkPair, as ProcessWiresharkOutput fills it from a PSML source and destination
            NetworkPair pair = Pair("192.168.1.10", "239.192.1.1");
            Assert.Equal("192.168.1.10 -> 239.192.1.1", pair.ToString());
            pair.UseEtherNetIP = true;
            // The connection ID prints in hex without leading zeros, so 0x00010001 prints as
            // 0x10001.
            pair.EtherNetIPConnID = 0x00010001;
            Assert.Equal("192.168.1.10 -> 239.192.1.1 | CID=0x10001", pair.ToString());
            // With both IP sides invalid, the pair prints its MAC addresses instead.
            Assert.Equal("00:1D:9C:01:02:03 -> 01:00:5E:40:01:01", Pair("00:1d:9c:01:02:03", "01:00:5e:40:01:01").ToString());
            // An IPv6 text is neither a MAC nor an IPv4 address, so the pair has nothing valid to
            // print.
            Assert.Equal("Invalid Network Pair", Pair("fe80::1", "ff02::1").ToString());
        }

        /// <summary>
        /// Fills both the MAC and the IP fields from the same text, so at most one kind parses, and
        /// ToString shows which form the pair takes.
        /// </summary>
        private static NetworkPair Pair(string source, string destination)
        {
            NetworkPair pair = new NetworkPair();
            pair.MacSource = new EthernetMACAddr(source);
            pair.IpSource = new IPv4Addr(source);
            pair.MacDestination = new EthernetMACAddr(destination);
            pair.IpDestination = new IPv4Addr(destination);
            return pair;
        }

        [Fact]
        public void FieldsFileLinesAreReadOnlyByTheirOwnKind()
        {
            string protocol_line = "P\tEtherNet/IP (Industrial Protocol)\tenip";
            string field_line = "F\tSequence Number\tenip.cpf.sai.seq\tFT_UINT32\tenip\t\tBASE_DEC\t0x0";

            WiresharkProtocol protocol = new WiresharkProtocol();
            // A field line starts with F, so the protocol parser refuses it; a P line with only
            // two columns is refused as too short.
            Assert.False(protocol.TryParse(field_line));
            Assert.False(protocol.TryParse("P\tEtherNet/IP"));
            // A refused line returns before any assignment, so the name and abbreviation stay
            // empty.
            Assert.Equal(" | ", protocol.ToString());
            Assert.True(protocol.TryParse(protocol_line));
            Assert.Equal("enip", protocol.Abbreviation);

            WiresharkHeaderField field = new WiresharkHeaderField();
            Assert.False(field.TryParse(protocol_line));
            // Five columns fall short of the six that the field parser needs, even though only the
            // blurb is missing.
            Assert.False(field.TryParse("F\tSequence Number\tenip.cpf.sai.seq\tFT_UINT32\tenip"));
            Assert.Equal(" | ", field.ToString());
            Assert.Equal("", field.Type);
            Assert.True(field.TryParse(field_line));
            Assert.Equal("enip.cpf.sai.seq | Sequence Number", field.ToString());
            Assert.Equal("FT_UINT32", field.Type);
            // An empty blurb column still counts as a column and gives an empty description.
            Assert.Equal("", field.FieldDescription);
        }

        // Capinfos and TShark each run their program through a ProcessTask of their own.
        [Fact]
        public void ProcessTasksRunningAtOnceKeepTheirOwnOutput()
        {
            ProcessTask first = new ProcessTask();
            ProcessTask second = new ProcessTask();
            // Both tasks sleep for a second before printing, so their runs overlap.
            first.Application = second.Application = new FileInfo("/bin/sh");
            first.Arguments = "-c \"sleep 1; echo first\"";
            second.Arguments = "-c \"sleep 1; echo second\"";
            first.StartTask();
            second.StartTask();
            while (first.Status != ThreadStatusState.Completed || second.Status != ThreadStatusState.Completed)
                Thread.Sleep(100);

            Assert.Equal(new[] { "first" }, first.ProcessOutputLines);
            Assert.Equal(new[] { "second" }, second.ProcessOutputLines);
        }

        [Fact]
        public void HistogramOfOneValueHasOnePointAndOfNoPointsNone()
        {
            TestDataset dataset = new TestDataset();
            dataset.Points = Enumerable.Range(0, 5).Select(n => new Point(n, 10.5)).ToList();
            dataset.BuildHistogram();
            // When every value is equal, the histogram is a single point at that value, with the
            // count of 5 as Y.
            Assert.Equal(new[] { new Point(10.5, 5) }, dataset.Histogram);

            dataset.Points = new List<Point>();
            dataset.BuildHistogram();
            // No points gives an empty histogram rather than an error.
            Assert.Empty(dataset.Histogram);
        }
    }

    /// <summary>
    /// The error paths of the Wireshark tools.
    /// </summary>
    [Collection("Wireshark")]
    public class WiresharkErrorTests
    {
        private readonly WiresharkFixture _wireshark;

        public WiresharkErrorTests(WiresharkFixture wireshark)
        {
            _wireshark = wireshark;
        }

        [Fact]
        public void CapinfosRefusesAFileThatIsNotACapture()
        {
            Capinfos capinfos = new Capinfos();
            capinfos.ValidateApplication();
            // A Python script from the repository serves as a file that is not a capture.
            capinfos.GetCaptureFileInformation(Path.Combine(WiresharkFixture.Repository, "tests", "data", "make_capture.py"));

            Assert.False(capinfos.IsValidCaptureFile);
            // A file that is not a capture leaves the task Aborted rather than Completed.
            Assert.Equal(ThreadStatusState.Aborted, capinfos.Status);
            Assert.Contains("isn't a capture file", capinfos.ErrorMessage);
        }

        [Fact]
        public void ToolsAreNotValidWithoutTheAppPathsKeyTheProgramOrItsVersion()
        {
            // A sibling of the fixture's Wireshark folder, created empty so that programs can be
            // linked into it one stage at a time.
            string empty_folder = Path.Combine(Path.GetDirectoryName(_wireshark.WiresharkFolder), "Empty");
            Directory.CreateDirectory(empty_folder);
            try
            {
                // With the registration removed, neither tool can find its path.
                WiresharkFixture.Unregister();
                AssertNotValid("Application path does not exist!");

                // Registered to the empty folder, the path exists but no program file does.
                WiresharkFixture.Register(empty_folder);
                AssertNotValid("Application file does not exist!");

                // Programs that print nothing, then Wireshark 4.0's own, whose version is the third word
                foreach (string name in new[] { "capinfos", "tshark" })
                    WiresharkFixture.LinkProgram("/bin/true", empty_folder, name);
                AssertNotValid("Application gave no output!");

                foreach (string name in new[] { "capinfos", "tshark" })
                    WiresharkFixture.LinkProgram("/usr/bin/" + name, empty_folder, name);
                // The real programs run to completion and leave no error message, yet neither tool
                // counts as valid.
                AssertNotValid("", ThreadStatusState.Completed);
            }
            finally
            {
                // Restoring the real folder in finally keeps later tests of the collection working
                // even when an assertion above fails.
                WiresharkFixture.Register(_wireshark.WiresharkFolder);
            }
        }

        /// <summary>
        /// Both tools must agree on validity, status and message; Aborted is the default status
        /// because three of the four stages expect it.
        /// </summary>
        private static void AssertNotValid(string message, ThreadStatusState status = ThreadStatusState.Aborted)
        {
            Capinfos capinfos = new Capinfos();
            capinfos.ValidateApplication();
            TShark tshark = new TShark();
            tshark.ValidateApplication();

            Assert.False(capinfos.IsValid);
            Assert.Equal(status, capinfos.Status);
            Assert.Equal(message, capinfos.ErrorMessage);
            Assert.False(tshark.IsValid);
            Assert.Equal(status, tshark.Status);
            Assert.Equal(message, tshark.ErrorMessage);
        }

        [Fact]
        public void TSharkWarnsOfAFilterItRefuses()
        {
            Capinfos capinfos = new Capinfos();
            capinfos.ValidateApplication();
            capinfos.GetCaptureFileInformation(WiresharkFixture.Capture);
            TShark tshark = new TShark();
            tshark.ValidateApplication();
            tshark.CaptureFileInfo = capinfos.CaptureFileInfo;
            tshark.WiresharkFilter = "enip &&";

            // A filter that tshark refuses is expected to give WarningWithData rather than a
            // failure status.
            Assert.Equal(AnalysisStatus.WarningWithData, tshark.ProcessCaptureFile());
        }
    }
}
