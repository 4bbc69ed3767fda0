/*
 * Runs whole QuaveLix jobs end to end against the real capinfos and tshark programs and a capture
 * file supplied by the shared Wireshark fixture. It covers tool validation with the fields-file
 * round trip at start-up, the fields file that tshark builds, the lookup of a field's type, and an
 * analysis that goes from capture-file information through the PSML output to jitter statistics
 * and a histogram. The test classes share the fixture through an xUnit collection, so their tests
 * do not run in parallel with other tests of that collection. A separate class checks the device
 * IP rule without running any tools.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;
using QuaveLix.Data;
using QuaveLix.Generic;
using QuaveLix.Generic.Enums;
using QuaveLix.Network;
using QuaveLix.Wireshark;
using Xunit;

namespace QuaveLix.Tests
{
    /// <summary>
    /// One test a job of QuaveLix, through its classes as the windows call them.
    /// </summary>
    [Collection("Wireshark")]
    public class JobTests
    {
        /// <summary>
        /// Set for each test instance from the collection fixture, which supplies the Wireshark
        /// folder, the fields file it built and that build's status.
        /// </summary>
        private readonly WiresharkFixture _wireshark;

        public JobTests(WiresharkFixture wireshark)
        {
            _wireshark = wireshark;
        }

        // Start-up: InitializeQuaveLixWindow validates both tools, then reads the cached fields file.
        [Fact]
        public void StartUpValidatesBothToolsAndReadsTheFieldsFileBack()
        {
            // Takes the first x.y.z group of the tshark -v output as the expected version, so both
            // tools must report that same version string.
            string version = Regex.Match(Run("/usr/bin/tshark", "-v"), @"\d+\.\d+\.\d+").Value;

            // Both tools are validated before use, and the later steps read VersionString from the
            // validated TShark.
            Capinfos capinfos = new Capinfos();
            capinfos.ValidateApplication();
            TShark tshark = new TShark();
            tshark.ValidateApplication();

            Assert.True(capinfos.IsValid);
            Assert.Equal(version, capinfos.VersionString);
            Assert.Equal(ThreadStatusState.Completed, capinfos.Status);
            Assert.True(tshark.IsValid);
            Assert.Equal(version, tshark.VersionString);

            // Builds a fields file by hand with one protocol and one header field, each parsed
            // from a line in the tab-separated layout that TryParse reads.
            WiresharkFields fields = new WiresharkFields();
            fields.WiresharkVersion = tshark.VersionString;
            WiresharkProtocol protocol = new WiresharkProtocol();
            protocol.TryParse("P\tEtherNet/IP (Industrial Protocol)\tenip");
            fields.WiresharkProtocols.Add(protocol);
            WiresharkHeaderField field = new WiresharkHeaderField();
            // The line has eight columns: TryParse needs at least six and keeps the name,
            // abbreviation, type and blurb, skipping the parent protocol, base and bitmask.
            field.TryParse("F\tConnection ID\tenip.cpf.sai.connid\tFT_UINT32\tenip\tConnection Identifier\tBASE_HEX\t0x0");
            fields.WiresharkHeaderFields.Add(field);

            // Serializing to a string and reading it back stands in for writing and reloading the
            // cached file; it checks that the version, both lists, Type and FieldDescription
            // survive XML serialization.
            XmlSerializer serializer = new XmlSerializer(typeof(WiresharkFields));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, fields);
            WiresharkFields read = (WiresharkFields)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(tshark.VersionString, read.WiresharkVersion);
            // ToString gives the abbreviation, a bar and then the name.
            Assert.Equal("enip | EtherNet/IP (Industrial Protocol)", read.WiresharkProtocols.Single().ToString());
            WiresharkHeaderField read_field = read.WiresharkHeaderFields.Single();
            Assert.Equal("enip.cpf.sai.connid | Connection ID", read_field.ToString());
            Assert.Equal("FT_UINT32", read_field.Type);
            Assert.Equal("Connection Identifier", read_field.FieldDescription);
        }

        // Build Wireshark Fields File.
        [Fact]
        public void BuildFieldsFileGivesProtocolsAndHeaderFields()
        {
            // Uses the fields file that the fixture already built from the installed tshark,
            // rather than building it again in each test.
            WiresharkFields fields = _wireshark.Fields;

            Assert.Equal(AnalysisStatus.Success, _wireshark.FieldsStatus);
            Assert.Contains(fields.WiresharkProtocols, p => p.Abbreviation == "enip" && p.Name == "EtherNet/IP (Industrial Protocol)");
            WiresharkHeaderField connid = fields.WiresharkHeaderFields.Single(f => f.Abbreviation == "enip.cpf.sai.connid");
            Assert.Equal("Connection ID", connid.Name);
            Assert.Equal("FT_UINT32", connid.Type);
            // FieldDescription comes from the sixth column of the F line, the blurb.
            Assert.Equal("Common Packet Format: Sequenced Address Item, Connection Identifier", connid.FieldDescription);
        }

        // Protocol Profiles: the field types of MainWindow.BuildWiresharkFieldTypes, and the lookup of
        // a header field's type that CheckWiresharkProtocolMetric makes.
        [Fact]
        public void ProtocolProfilesFindTheTypeOfAHeaderField()
        {
            // Lists every static type in declaration order; the order matters because the Where
            // checks below compare whole sequences in order.
            List<WiresharkFieldType> types = new List<WiresharkFieldType> {
                WiresharkFieldType.None, WiresharkFieldType.Protocol, WiresharkFieldType.Boolean,
                WiresharkFieldType.UInt8, WiresharkFieldType.UInt16, WiresharkFieldType.UInt24, WiresharkFieldType.UInt32,
                WiresharkFieldType.UInt64, WiresharkFieldType.Int8, WiresharkFieldType.Int16, WiresharkFieldType.Int24,
                WiresharkFieldType.Int32, WiresharkFieldType.Int64, WiresharkFieldType.Float, WiresharkFieldType.Double,
                WiresharkFieldType.AbsoluteTime, WiresharkFieldType.RelativeTime, WiresharkFieldType.String,
                WiresharkFieldType.StringZ, WiresharkFieldType.EBCDIC, WiresharkFieldType.UIntString, WiresharkFieldType.Ether,
                WiresharkFieldType.Bytes, WiresharkFieldType.UIntBytes, WiresharkFieldType.IPv4, WiresharkFieldType.IPv6,
                WiresharkFieldType.IPXNet, WiresharkFieldType.FrameNum, WiresharkFieldType.PCRE, WiresharkFieldType.GUID,
                WiresharkFieldType.OID, WiresharkFieldType.NumTypes };
            List<string> field_types = types.Select(t => t.WiresharkType).ToList();

            // No two types share an ftenum string, so IndexOf below finds a single match.
            Assert.Equal(types.Count, field_types.Distinct().Count());
            Assert.Equal(new[] { WiresharkFieldType.Ether, WiresharkFieldType.IPv4, WiresharkFieldType.IPv6 }, types.Where(t => t.IsValidAddress));
            Assert.Equal(new[] { WiresharkFieldType.AbsoluteTime, WiresharkFieldType.RelativeTime }, types.Where(t => t.IsValidTimestamp));

            WiresharkHeaderField connid = _wireshark.Fields.WiresharkHeaderFields.Single(f => f.Abbreviation == "enip.cpf.sai.connid");
            // IndexOf returns -1 for a type string that is not in the list, and the indexer would
            // then throw; FT_UINT32 must map to the very UInt32 instance, which is checked by
            // reference.
            Assert.Same(WiresharkFieldType.UInt32, types[field_types.IndexOf(connid.Type)]);
        }

        // Analyze: capinfos validates the capture, tshark writes its PSML, the packets are grouped by
        // network pair, and the pair with 10 or more packets gives a dataset of intervals (MainWindow's steps).
        [Fact]
        public void AnalyzeGivesTheJitterOfEachNetworkPair()
        {
            // capinfos's English dates and decimal points, read on a German machine
            Capinfos capinfos = new Capinfos();
            capinfos.ValidateApplication();
            // Under de-DE the decimal separator is a comma, so the expected values below hold only
            // if the capinfos output is read without depending on the current culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                capinfos.GetCaptureFileInformation(WiresharkFixture.Capture);
            }
            finally
            {
                // Restored in finally so that a failing read does not leave the thread in the
                // German culture for later tests.
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.True(capinfos.IsValidCaptureFile);
            Assert.Equal(ThreadStatusState.Completed, capinfos.Status);
            WiresharkFileInfo info = capinfos.CaptureFileInfo;
            // The capture has 15 packets over 0.148 s, and the rates come from the 990 bytes of
            // packet data, not from the 1254-byte file: 990 / 0.148 = 6689.19 bytes/s, and 6689.19
            // × 8 = 53513.51 bits/s.
            Assert.Equal(15, info.FilePackets);
            Assert.Equal(1254, info.FileSize);
            Assert.Equal(990, info.FileDataSize);
            Assert.Equal(0.148, info.FileDuration);
            // The expected start is a UTC instant converted to local time, so the check holds in
            // any time zone.
            Assert.Equal(new DateTime(2023, 11, 14, 22, 13, 20, DateTimeKind.Utc).ToLocalTime(), info.FileStart);
            Assert.Equal(info.FileStart, info.FileEnd);
            Assert.Equal(6689.19, info.FilePacketRateInBytes);
            Assert.Equal(53513.51, info.FilePacketRateInBits);

            // MainWindow.BuildDefaultWiresharkFilter for the device 192.168.1.10
            TShark tshark = new TShark();
            tshark.ValidateApplication();
            tshark.CaptureFileInfo = info;
            // The filter joins the EtherNet/IP class 1 multicast filter to an IP-source clause
            // built around the device address.
            tshark.WiresharkFilter = Constants.DefaultWiresharkFilterEtherNetIPClass1Multicast + " && " +
                Constants.DefaultWiresharkFilterIpSourcePart1 + new IPv4Addr("192.168.1.10") + Constants.DefaultWiresharkFilterIpSourcePart2;
            // Output goes to a temporary file in the fixture's folder, which the PSML step below
            // loads.
            tshark.RedirectToTemporaryFile = true;
            tshark.TemporaryFile = new FileInfo(Path.Combine(_wireshark.WiresharkFolder, "QuaveLix_psml.xml"));
            Assert.Equal(AnalysisStatus.Success, tshark.ProcessCaptureFile());

            // MainWindow.ProcessWiresharkOutput
            XmlDocument psml = new XmlDocument();
            psml.Load(tshark.TemporaryFile.FullName);
            WiresharkPSMLStructure structure = new WiresharkPSMLStructure();
            // The PSML column titles must appear in this order, because each packet's values are
            // read by the index of their column.
            Assert.Equal(new[] { structure.NumberTitle, structure.TimeTitle, structure.SourceTitle, structure.DestinationTitle,
                structure.ProtocolTitle, structure.EnipCidTitle, structure.EnipSeqTitle, structure.InfoTitle },
                psml.SelectNodes("//structure/section").Cast<XmlNode>().Select(n => n.InnerText));

            List<string> indices = new List<string>();
            List<JitterDatum> full_data = new List<JitterDatum>();
            foreach (XmlNode packet in psml.SelectNodes("//packet"))
            {
                Assert.Equal("ENIP", packet.ChildNodes[structure.ProtocolIndex].InnerText);
                NetworkPair pair = new NetworkPair();
                pair.IpSource = new IPv4Addr(packet.ChildNodes[structure.SourceIndex].InnerText);
                pair.IpDestination = new IPv4Addr(packet.ChildNodes[structure.DestinationIndex].InnerText);
                pair.UseEtherNetIP = true;
                // The connection ID column holds hex text, so it is parsed in base 16.
                pair.EtherNetIPConnID = Convert.ToInt32(packet.ChildNodes[structure.EnipCidIndex].InnerText, 16);
                // Each distinct pair gets an index in order of first appearance, and each datum
                // carries that index together with the packet's time.
                if (!indices.Contains(pair.ToString()))
                    indices.Add(pair.ToString());
                full_data.Add(new JitterDatum(indices.IndexOf(pair.ToString()), double.Parse(packet.ChildNodes[structure.TimeIndex].InnerText)));
            }
            // One source and one multicast group with two connection IDs give two pairs, and 12 of
            // the 15 packets belong to the first pair.
            Assert.Equal(new[] { "192.168.1.10 -> 239.192.1.1 | CID=0x10001", "192.168.1.10 -> 239.192.1.1 | CID=0x10002" }, indices);
            Assert.Equal(15, full_data.Count);

            // MainWindow.BuildDatasets for the first pair: the first three arrivals give no interval
            List<double> arrival_times = full_data.Where(d => d.Index == 0).Select(d => Math.Round(d.DatumValue, 6)).ToList();
            Assert.Equal(12, arrival_times.Count);
            List<Point> points = new List<Point>();
            // Starting at n = 3 skips the first arrival, which has no interval, and the intervals
            // into the second and third arrivals, so 12 arrivals give 9 points; each Y is the gap
            // divided by 10^-3, in milliseconds, rounded to three decimals.
            for (int n = 3; n < arrival_times.Count; n++)
                points.Add(new Point(arrival_times[n], Math.Round((arrival_times[n] - arrival_times[n - 1]) / Math.Pow(10, -3), 3)));

            TestDataset dataset = new TestDataset();
            dataset.Points = points;
            // The statistics work on their own Dataset reference, so it must be set as well as
            // Points.
            dataset.JitterStats.Dataset = points;
            dataset.BuildHistogram();

            // Intervals 10, 12, 8, 10, 11, 9, 13, 16, 6 ms: sum 95, sum of squares 1071
            Assert.Equal(10.556, dataset.JitterStats.Mean);
            Assert.Equal(10, dataset.JitterStats.Median);
            Assert.Equal(6, dataset.JitterStats.Minimum);
            Assert.Equal(16, dataset.JitterStats.Maximum);
            Assert.Equal(2.92, dataset.JitterStats.StandardDeviation);   // sqrt((1071 - 95 * 95 / 9) / 8)

            // 3 bins of 10/3 ms from 6 to 16 ms
            Assert.Equal(new[] { 3.0, 4.0, 2.0 }, dataset.Histogram.Select(p => p.Y));
            Assert.Equal(new[] { 7.667, 11, 14.333 }, dataset.Histogram.Select(p => Math.Round(p.X, 3)));
        }

        private static string Run(string program, string arguments)
        {
            // The whole standard output is read before WaitForExit, so a full pipe buffer cannot
            // block the child while the test waits for it.
            Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    /// <summary>
    /// Not in the Wireshark collection, so these tests need no fixture and no installed tools.
    /// </summary>
    public class DeviceIpTests
    {
        // Device IP box: the box's colour and the default filter rest on IPv4Addr.IsValid.
        [Fact]
        public void DeviceIpAcceptsOnlyAnIPv4Address()
        {
            Assert.True(new IPv4Addr("192.168.1.10").IsValid);
            Assert.Equal("192.168.1.10", new IPv4Addr("192.168.1.10").ToString());

            // The refused inputs are empty text, an octet above 255, only three octets, and a MAC
            // address.
            foreach (string refused in new[] { "", "192.168.1.300", "1.2.3", "00:1D:9C:01:02:03" })
                Assert.False(new IPv4Addr(refused).IsValid, refused);
        }
    }
}
