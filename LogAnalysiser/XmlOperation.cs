/*
 * Writes a config file to the folder of the running executable, replacing any file already there;
 * the file holds only an XML declaration and an empty configuration root.
 */
using System.Xml;

namespace LogAnalysiser
{
    /// <summary>
    /// 配置文件操作类
    /// </summary>
    public class XmlOperation
    {
        /// <summary>
        /// Static, so every XmlOperation instance in the process locks the same object.
        /// </summary>
        private static readonly object fileLock = new object();

        /// <summary>
        /// 创建LogAnalysiser.exe.config配置文件
        /// </summary>
        public void CreateXMLDocument()
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
            document.AppendChild(document.CreateElement("configuration"));

            // 启动窗口的多次检测可能同时调用，逐个写入，每次都写出完整的文件
            lock (fileLock)
            {
                document.Save(System.Windows.Forms.Application.StartupPath + "\\LogAnalysiser.exe.config");
            }
        }
    }
}
