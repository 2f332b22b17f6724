/*
 * Tests XmlHelper's loading and writing of LedData against files in a new temporary folder, which
 * each test makes its current folder. The constructor creates and enters that folder, and Dispose
 * returns to the previous folder and deletes it with its contents. Relative names such as
 * "units.xml" therefore resolve inside that folder. The tests check that values survive a load or
 * a write-and-load, and that missing, wrong-rooted or malformed files throw.
 */
using System;
using System.IO;
using System.Xml;
using Obtatra.LibComm;
using Xunit;

namespace Obtatra.LibComm.Tests
{
    /// <summary>
    /// Every test runs in a folder of its own as the current folder, so they share this one class
    /// and xunit does not run them in parallel.
    /// </summary>
    public class XmlHelperTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body changes folders, so this holds the
        /// folder Dispose must return to.
        /// </summary>
        private readonly string oldDirectory = Directory.GetCurrentDirectory();
        /// <summary>
        /// A random name under the temp path gives every test instance a folder of its own.
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly XmlHelper helper = new XmlHelper();

        public XmlHelperTests()
        {
            Directory.CreateDirectory(directory);
            Directory.SetCurrentDirectory(directory);
        }

        public void Dispose()
        {
            // Leaving the folder before deleting it keeps the process from pointing at a removed
            // directory.
            Directory.SetCurrentDirectory(oldDirectory);
            Directory.Delete(directory, true);
        }

        [Fact]
        public void LoadXmlOfFileGivesEveryValueInItsPlace()
        {
            // The XML comment inside LedData must be skipped, and the second unit has only an Ip,
            // so its other values are missing.
            File.WriteAllText("units.xml",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><LedData><!-- units -->" +
                "<LedInfo LedNo=\"1\"><Ip>192.0.2.10</Ip><SubnetMask>255.255.255.0</SubnetMask><Gateway>192.0.2.1</Gateway>" +
                "<Product><ProductData><品番>A-1</品番><数量>3</数量><纳期>2026-01-31</纳期></ProductData>" +
                "<ProductData><品番>B-2</品番><数量>5</数量><纳期>2026-02-28</纳期></ProductData></Product></LedInfo>" +
                "<LedInfo LedNo=\"2\"><Ip>192.0.2.20</Ip></LedInfo></LedData>");

            XmlData.LedData data = helper.LoadXml("units.xml");

            Assert.Equal(2, data.LedInfo.Count);
            XmlData.LedDataLedInfo first = data.LedInfo[0];
            Assert.Equal(new[] { "1", "192.0.2.10", "255.255.255.0", "192.0.2.1" },
                new[] { first.LedNo, first.Ip, first.SubnetMask, first.Gateway });
            Assert.Equal(2, first.Product.Count);
            // The second row is checked so that product order must be kept as in the file.
            Assert.Equal(new[] { "B-2", "5", "2026-02-28" },
                new[] { first.Product[1].品番, first.Product[1].数量, first.Product[1].纳期 });
            Assert.Equal("2", data.LedInfo[1].LedNo);
            // A unit with no Product element still loads an empty list, not null.
            Assert.Empty(data.LedInfo[1].Product);
        }

        [Fact]
        public void LoadXmlOfFileThrowsForMissingFileOrOtherRoot()
        {
            // A missing file and a well-formed file with another root fail with different
            // exception types.
            Assert.Throws<FileNotFoundException>(() => helper.LoadXml("missing.xml"));
            File.WriteAllText("other.xml", "<Other />");
            Assert.Throws<InvalidOperationException>(() => helper.LoadXml("other.xml"));
            // The failed load has closed the file, so nothing else holds it open.
            File.Open("other.xml", FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void WrithXmlWritesInCurrentFolderAndReplacesOlderFile()
        {
            XmlData.LedData data = new XmlData.LedData();
            for (int i = 1; i <= 2; i++)
            {
                XmlData.LedDataLedInfo info = new XmlData.LedDataLedInfo { LedNo = i.ToString(), Ip = "192.0.2." + i };
                info.Product.Add(new XmlData.LedDataLedInfoProductData { 品番 = "P" + i, 数量 = "7", 纳期 = "2026-03-01" });
                data.LedInfo.Add(info);
            }
            helper.WrithXml(data, "out.xml");

            XmlData.LedData loaded = helper.LoadXml("out.xml");
            Assert.Equal(2, loaded.LedInfo.Count);
            Assert.Equal("192.0.2.2", loaded.LedInfo[1].Ip);
            XmlData.LedDataLedInfoProductData product = loaded.LedInfo[1].Product[0];
            Assert.Equal(new[] { "P2", "7", "2026-03-01" }, new[] { product.品番, product.数量, product.纳期 });

            // The rewrite is shorter than the first file. It must still load as one unit, so the
            // writer cannot leave bytes of the longer file behind.
            data.LedInfo.RemoveAt(1);
            helper.WrithXml(data, "out.xml");
            Assert.Equal("1", Assert.Single(helper.LoadXml("out.xml").LedInfo).LedNo);
        }

        [Fact]
        public void LoadXmlReadsShippedFileAndThrowsWhenMalformed()
        {
            // The copied file comes from beside the test assembly. The parameterless load fails
            // once this file is made malformed, so it reads this name from the current folder.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "XMLData.xml"), "XMLData.xml");
            helper.LoadXml();
            Assert.Single(helper.LoadXml("XMLData.xml").LedInfo[0].Product);

            // The unclosed LedInfo makes the document malformed.
            File.WriteAllText("XMLData.xml", "<LedData><LedInfo></LedData>");
            Assert.Throws<XmlException>(() => helper.LoadXml());
            // Opening with no sharing succeeds only if the failed load released the file.
            File.Open("XMLData.xml", FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }
    }
}
