/*
 * Converts LedData objects to and from XML files with XmlSerializer: LoadXml(string) and WrithXml
 * pass LedData to the generic GetXmlObject and SetXmlFile helpers. Each call opens its own reader
 * or stream, so calls share no state.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Obtatra.LibComm
{
    /// <summary>
    /// XMLファイルの取得、保存を行うクラス
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// XML取得
        /// </summary>
        public void LoadXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.IgnoreComments = true;
            using XmlReader reader = XmlReader.Create("XMLData.xml", readerSettings);
            doc.Load(reader);
            reader.Close();
        }

        public XmlData.LedData LoadXml(string strFile)
        {
            return GetXmlObject<XmlData.LedData>(strFile);
        }

        public void WrithXml(XmlData.LedData ld, string xml)
        {
            SetXmlFile<XmlData.LedData>(ld, xml);

        }

        /// <summary>
        /// xml パス
        /// 例） ("Demo.xml")
        /// xml 指定したXMLファイル名
        /// </summary>
        private T GetXmlObject<T>(string xml) where T : class, new()
        {
            try
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.IgnoreComments = true;
                using XmlReader reader = XmlReader.Create(xml, readerSettings);
                XmlSerializer xs = new XmlSerializer(typeof(T));
                T obj = xs.Deserialize(reader) as T;
                reader.Close();
                return obj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 保存されたパス
        /// 例） ("Demo.xml")
        /// xml　指定したファイル名
        /// </summary>
        private void SetXmlFile<T>(T t, string xml)
          where T : class
        {
            // Path.Combine puts a relative name under the current directory, while an absolute
            // path in xml replaces that directory.
            string path = Path.Combine(Directory.GetCurrentDirectory(), xml);
            // FileMode.Create replaces an existing file, truncating it before the new XML is
            // written.
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                XmlSerializer xs = new XmlSerializer(typeof(T));
                xs.Serialize(fs, t);
                fs.Flush();
            }
        }
    }
}
