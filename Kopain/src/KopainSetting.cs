/*
 * Loads the application settings once, from an XML file that is checked against an XSD schema,
 * both in the program folder, and writes them back on request. The constructor validates the file
 * through an XmlDocument, then opens the file again and deserializes it into a Setting object,
 * which Save serializes back over the same file.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace Kopain
{
    class KopainSetting
    {
        internal static readonly KopainSetting Instance = new KopainSetting();


        private Setting _settings;

        internal Setting Settings
        {
            get
            {
                return this._settings;
            }
        }

        private readonly string xmlFileName = Constant.KopainPath + "\\" + Constant.SettingXMLFileName;

        private readonly string xsdFileName = Constant.KopainPath + "\\" + Constant.SettingXSDFileName;

        /// <summary>
        /// This runs from the static field initializer, so any exception thrown here reaches
        /// callers wrapped in a TypeInitializationException.
        /// </summary>
        private KopainSetting()
        {
            var settingsDocument = new XmlDocument();
            // A null resolver keeps the load from fetching external resources such as a DTD.
            settingsDocument.XmlResolver = null;
            try
            {
                settingsDocument.Load(this.xmlFileName);
                settingsDocument.Schemas.Add(null, xsdFileName);
                settingsDocument.Validate(null);
                var deserializer = new XmlSerializer(typeof(Setting));
                using (FileStream settingFileStream = new FileStream(this.xmlFileName, FileMode.Open))
                {
                    this._settings = deserializer.Deserialize(settingFileStream) as Setting;
                    settingFileStream.Close();
                }
            }
            catch (XmlException exc)
            {
                throw new Kopain.Exception.CorruptSettingsFile(exc);
            }
        }
        
        internal void Save()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Setting));
            using (StreamWriter notefilestream = new StreamWriter(this.xmlFileName))
            {
                serializer.Serialize(notefilestream, this._settings);
                notefilestream.Close();
            }
        }
    }
}
