using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using QuaveLix.Wireshark;
using Xunit;

namespace QuaveLix.Tests
{
    /// <summary>
    /// Registers the stand-ins stubs/tshark and stubs/capinfos as Wireshark's tshark.exe and capinfos.exe:
    /// the App Paths key names a folder of the tests' own, and each stand-in has the two names that Mono
    /// needs, "folder\name.exe" beside the folder (which FileInfo.Exists checks) and "folder/name.exe"
    /// inside it (which Mono runs).
    /// </summary>
    public class WiresharkFixture : IDisposable
    {
        public const string AppPathsKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\wireshark.exe";

        public static readonly string Repository = FindRepository();
        public static readonly string Capture = Path.Combine(Repository, "tests", "data", "enip_class1.pcap");

        public string WiresharkFolder { get; private set; }

        public WiresharkFixture()
        {
            string root = Path.Combine(Path.GetTempPath(), "QuaveLixTests_" + Guid.NewGuid().ToString("N"));
            WiresharkFolder = Path.Combine(root, "Wireshark");
            Directory.CreateDirectory(WiresharkFolder);

            foreach (string name in new[] { "tshark", "capinfos" })
                LinkProgram(Path.Combine(Repository, "stubs", name), WiresharkFolder, name);

            Register(WiresharkFolder);
        }

        public static void Register(string folder)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AppPathsKey))
                key.SetValue("Path", folder);
        }

        public static void Unregister()
        {
            Registry.LocalMachine.DeleteSubKeyTree(AppPathsKey, false);
        }

        /// <summary>
        /// The Wireshark fields file as BuildWiresharkFieldsWindow builds it: tshark -G fields3 into a temporary
        /// file, then its P and F lines read as ReadBaseFieldsFile reads them.  Built once, on first use.
        /// </summary>
        public WiresharkFields Fields
        {
            get
            {
                if (_fields == null)
                {
                    TShark tshark = new TShark();
                    tshark.ValidateApplication();
                    tshark.RedirectToTemporaryFile = true;
                    tshark.TemporaryFile = new FileInfo(Path.Combine(WiresharkFolder, "QuaveLix_Wireshark_Fields.txt"));
                    FieldsStatus = tshark.BuildWiresharkFields();

                    _fields = new WiresharkFields();
                    _fields.WiresharkVersion = tshark.VersionString;
                    foreach (string line in File.ReadAllLines(tshark.TemporaryFile.FullName))
                    {
                        WiresharkProtocol protocol = new WiresharkProtocol();
                        WiresharkHeaderField field = new WiresharkHeaderField();
                        if (line.StartsWith("P", true, null) && protocol.TryParse(line))
                            _fields.WiresharkProtocols.Add(protocol);
                        else if (line.StartsWith("F", true, null) && field.TryParse(line))
                            _fields.WiresharkHeaderFields.Add(field);
                    }
                }
                return _fields;
            }
        }
        private WiresharkFields _fields;

        public QuaveLix.Generic.Enums.AnalysisStatus FieldsStatus { get; private set; }

        public void Dispose()
        {
            Unregister();
            Directory.Delete(Path.GetDirectoryName(WiresharkFolder), true);
        }

        /// <summary>
        /// Links target as the program name.exe of folder, under both names that Mono needs, replacing any
        /// earlier link.
        /// </summary>
        public static void LinkProgram(string target, string folder, string name)
        {
            Link(target, folder + "\\" + name + ".exe");
            Link(target, Path.Combine(folder, name + ".exe"));
        }

        private static void Link(string target, string link)
        {
            Process.Start(new ProcessStartInfo("ln", "-sf \"" + target + "\" \"" + link + "\"") { UseShellExecute = false }).WaitForExit();
        }

        private static string FindRepository()
        {
            DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "stubs", "tshark")))
                folder = folder.Parent;
            return folder.FullName;
        }
    }

    /// <summary>
    /// Tests that run capinfos or tshark share the fixture and run one at a time: one of them changes the
    /// App Paths key that the others read.
    /// </summary>
    [CollectionDefinition("Wireshark")]
    public class WiresharkCollection : ICollectionFixture<WiresharkFixture>
    {
    }
}
