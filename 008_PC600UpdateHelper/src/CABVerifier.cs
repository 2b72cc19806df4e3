/*
 * Reads the platform type that a CAB archive declares. The constructor extracts the first
 * _setup.xml entry, matched case-insensitively, to a fixed path. GetPlatformName then reads that
 * extracted file back.
 */
using System;
using System.Linq;
using OpenNETCF.Compression.CAB;
using System.Xml.Linq;

namespace PC600.UpdateHelper
{
    public class CABVerifier
    {
        private bool bHaveSetupFile;
        private string tmpSetupFile = @"\cabsetup.xml";

        public CABVerifier(string cabFileName) 
        {
            Archive cabArchive = new Archive(cabFileName);

            FileInfoCollection files = cabArchive.ContainedFiles;
            bHaveSetupFile = false;
            foreach (FileInfo file in files) 
            {
                if (String.Compare(file.Name,"_setup.xml", true) == 0)
                {
                    cabArchive.ExtractFile(file, tmpSetupFile, true);
                    bHaveSetupFile = true;
                    break;
                }
            }
        }

        public string GetPlatformName() 
        {
            // With no extracted setup file there is nothing to read, so the result is null.
            if (!bHaveSetupFile)
                return null;

            string cabSetupText = null;
            using (System.IO.StreamReader streamReader = new System.IO.StreamReader(System.IO.File.OpenRead(tmpSetupFile))) 
            {
                cabSetupText = streamReader.ReadToEnd();
            }
            // Parsing runs outside the try, so malformed XML throws out of this method instead of
            // returning null.
            XDocument setupDoc = XDocument.Parse(cabSetupText);

            try
            {
                XElement root = setupDoc.Element("wap-provisioningdoc");
                var parameters = root.Descendants("parm");
                // The first parm whose name attribute is exactly PlatformType wins, matched
                // case-sensitively. A missing wap-provisioningdoc root leaves root null, and the
                // catch turns that failure into null.
                XElement platformName = parameters.FirstOrDefault(x => (string)x.Attribute("name") == "PlatformType");

                if (platformName != null)
                {
                    return (string)platformName.Attribute("value");
                }
            }
            catch 
            { }

            return null;
        }
    }
}
