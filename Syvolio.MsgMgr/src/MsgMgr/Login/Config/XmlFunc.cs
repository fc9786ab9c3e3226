/*
 * Keeps the login settings as one Base64 string inside an XML file in a settings folder under the
 * user's application-data folder. The constructor builds the path and creates the folder if
 * needed. InitializeLoginSetting reads the LoginInfo element, decodes it and fills LoginSetting
 * through the Jce ReadFrom. SaveToXmlFile replaces the whole file with a fresh document holding
 * the given string. Every method catches its own exceptions and reports failure as false instead
 * of throwing.
 */
using Wup;
using System.IO;
using System;
using Wup.Jce;
using BelvaTra.Log;
using System.Collections.ObjectModel;

namespace Syvolio.MsgMgr.Login.Config
{
    internal class XmlFunc
    {
        /// <summary>
        /// Holds a default LocalLoginModule after construction; InitializeLoginSetting replaces it
        /// once a non-empty LoginInfo value has been read.
        /// </summary>
        public LocalLoginModule LoginSetting
        {
            get;
            set;
        }
        /// <summary>
        /// Stays empty if the constructor fails; IsXmlFileExist then reports no file, so reads
        /// return false.
        /// </summary>
        string LoginXmlPath = "";

        internal XmlFunc()
        {
            try
            {
                this.LoginSetting = new LocalLoginModule();
                string appFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\SyvolioPc\Setting";
                if (!Directory.Exists(appFolderPath))
                {
                    Directory.CreateDirectory(appFolderPath);
                }

                LoginXmlPath = appFolderPath + @"\LocalLoginSetting.xml";


            }
            catch (System.Exception)
            {
            }
        }

        internal bool InitializeLoginSetting()
        {
            try
            {
                string strBase64= "";
                // ReadXmlFile returns false for a missing file, an unreadable document or an empty
                // LoginInfo, and in each of those cases LoginSetting is left as it was.
                if (this.ReadXmlFile(ref strBase64))
                {
                    // Invalid Base64 or malformed Jce data throws here, and the method returns
                    // false.
                    byte[] vbData = Convert.FromBase64String(strBase64);
                    JceInputStream inputStream = new JceInputStream(vbData);
                    this.LoginSetting = new LocalLoginModule();
                    this.LoginSetting.ReadFrom(inputStream);

                    // Makes vItems non-null after a successful read, even when the saved data had
                    // no tag 6.
                    if (this.LoginSetting.vItems == null)
                    {
                        this.LoginSetting.vItems = new ObservableCollection<LocalLoginRecord>();
                    }
                    return true;
                }
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        bool ReadXmlFile(ref string config)
        {
            try
            {
                config = "";
                if (!this.IsXmlFileExist())
                {
                    return false;
                }
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(this.LoginXmlPath);
                System.Xml.XmlNodeList nodeList = doc.DocumentElement.ChildNodes;

                // Only direct children of the root element are searched, and the first LoginInfo
                // element wins.
                foreach (System.Xml.XmlNode node in nodeList)
                {
                    if (node.Name == "LoginInfo")
                    {
                        config = node.InnerText;
                        break;
                    }
                }
            }
            catch (System.Exception)
            {
                config = "";
                return false;
            }

            // Only a non-empty value counts; an empty LoginInfo is treated the same as having no
            // saved settings.
            if (config != null)
            {
                return config.Length > 0;
            }
            else
            {
                return false;
            }
        }

        internal bool SaveToXmlFile(string LoginBase64)
        {
            try
            {
                // An empty string is refused before the old file is touched, so the previous
                // settings survive.
                if (LoginBase64 == null || LoginBase64.Length == 0)
                {
                    return false;
                }

                // The file is deleted and rewritten rather than edited, so after a save it holds
                // only a Root element with one LoginInfo child.
                if (this.IsXmlFileExist())
                {
                    System.IO.File.Delete(this.LoginXmlPath);
                }

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

                System.Xml.XmlDeclaration xmlDeclare = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(xmlDeclare);

                System.Xml.XmlElement root = doc.CreateElement("Root");
                doc.AppendChild(root);

                System.Xml.XmlElement loginNode = doc.CreateElement("LoginInfo");
                System.Xml.XmlText loginText = doc.CreateTextNode(LoginBase64);
                loginNode.AppendChild(loginText);
                root.AppendChild(loginNode);

                doc.Save(this.LoginXmlPath);
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        private bool IsXmlFileExist()
        {
            try
            {
                if (this.LoginXmlPath == null || this.LoginXmlPath.Length == 0)
                {
                    return false;
                }
                return System.IO.File.Exists(this.LoginXmlPath);
            }
            catch (System.Exception)
            {
            }
            return false;
        }
    }
}
