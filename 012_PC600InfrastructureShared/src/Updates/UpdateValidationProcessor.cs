/*
 * Checks that the files a CAB archive lists for installation exist on disk. The constructor
 * extracts the archive's _setup.xml to \FlashDisk\Files\cabsetup.xml. It then reads the file names
 * to install under the updater folder and under the app folder, building full paths for each.
 * ValidateInstall answers whether all of those files exist.
 */
using System.IO;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using OpenNETCF.Compression.CAB;
using System;

namespace PC600.Infrastructure.Shared.Updates
{
    public class UpdateValidationProcessor
    {
        #region Members

        // Constants
        private const string UpdaterPath = @"\FlashDisk\Updater_new";
        private const string AppPathKey = @"%InstallDir%";
        private const string AppPath = @"\FlashDisk\PC600";

        private const string SetupFileName = @"\FlashDisk\Files\cabsetup.xml";

        private List<System.IO.FileInfo> ExpectedFiles = new List<System.IO.FileInfo>();

        #endregion

        public UpdateValidationProcessor(string CabFile)
        {
            var arch = new Archive(CabFile);

            // Suck out setup.xml, we need to validate it
            foreach (var file in arch.ContainedFiles)
            {
                // The name comparison ignores case. If no entry matches, the list stays empty and
                // ValidateInstall returns true; each further match appends its files again.
                if (0 == string.Compare(file.Name, "_setup.xml", true))
                {
                    arch.ExtractFile(file, SetupFileName, true);
                    LoadExpectedFiles();
                }
            }
        }

        private void LoadExpectedFiles()
        {
            var setupFileText = (string)null;

            using (var reader = new StreamReader(File.OpenRead(SetupFileName)))
            {
                setupFileText = reader.ReadToEnd();
            }

            var setupXml = XDocument.Parse(setupFileText);

            // Store paths
            var updaterNode = setupXml.Descendants().Where(x => x.HasAttributes &&
                                                            x.Attribute("type") != null &&
                                                            x.Attribute("type").Value == UpdaterPath).FirstOrDefault();
            LoadFileInfos(updaterNode, UpdaterPath);

            var appPathNode = setupXml.Descendants().Where(x => x.HasAttributes &&
                                                           x.Attribute("type") != null &&
                                                           x.Attribute("type").Value == AppPathKey).FirstOrDefault();
            LoadFileInfos(appPathNode, AppPath);
        }

        private void LoadFileInfos(XElement Node, string FilePath)
        {
            if (Node == null)
                return;
            // Each characteristic with translation="install" names a file by its type attribute;
            // for example, type CT7X.Shell.exe under the %InstallDir% node gives
            // \FlashDisk\PC600\CT7X.Shell.exe.
            var relativeNames = Node.Descendants("characteristic").Where(x => x.HasAttributes &&
                                                                          x.Attribute("translation") != null &&
                                                                          x.Attribute("translation").Value == "install");
            foreach (var name in relativeNames)
            {
                var type = name.Attribute("type").Value;
                ExpectedFiles.Add(new System.IO.FileInfo(Path.Combine(FilePath, type)));
            }
        }

        public bool ValidateInstall()
        {
            // True when every expected file exists, and also when the list is empty.
            var Result = !ExpectedFiles.Any(x => !x.Exists);

            return Result;
        }
    }
}
