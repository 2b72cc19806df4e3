// Stand-in for OpenNETCF.Compression.CAB (reading cabinet files), written from the callers in this tree.
// Reads MS-CAB files whose folders are stored or MSZIP-compressed.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace OpenNETCF.Compression.CAB
{
    public class FileInfo
    {
        public string Name { get; internal set; }
        public long Length { get; internal set; }
        internal int Folder;
        internal long FolderOffset;
    }

    public class FileInfoCollection : List<FileInfo> { }

    public class Archive
    {
        private class Folder
        {
            internal long DataStart;
            internal int DataBlocks;
            internal int Compression;
        }

        private readonly string m_path;
        private readonly List<Folder> m_folders = new List<Folder>();
        private int m_dataReserve;

        public FileInfoCollection ContainedFiles { get; private set; }

        public Archive(string cabPath)
        {
            m_path = cabPath;
            ContainedFiles = new FileInfoCollection();
            using (var r = new BinaryReader(File.OpenRead(cabPath)))
            {
                if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "MSCF") throw new InvalidDataException("Not a cabinet file: " + cabPath);
                r.ReadBytes(12);
                uint filesOffset = r.ReadUInt32();
                r.ReadBytes(6);
                int folders = r.ReadUInt16();
                int files = r.ReadUInt16();
                int flags = r.ReadUInt16();
                r.ReadBytes(4);
                int folderReserve = 0;
                if ((flags & 4) != 0)
                {
                    int headerReserve = r.ReadUInt16();
                    folderReserve = r.ReadByte();
                    m_dataReserve = r.ReadByte();
                    r.ReadBytes(headerReserve);
                }
                if ((flags & 1) != 0) { ReadString(r); ReadString(r); }
                if ((flags & 2) != 0) { ReadString(r); ReadString(r); }
                for (int i = 0; i < folders; i++)
                {
                    m_folders.Add(new Folder { DataStart = r.ReadUInt32(), DataBlocks = r.ReadUInt16(), Compression = r.ReadUInt16() & 0xF });
                    r.ReadBytes(folderReserve);
                }
                r.BaseStream.Position = filesOffset;
                for (int i = 0; i < files; i++)
                {
                    var f = new FileInfo { Length = r.ReadUInt32(), FolderOffset = r.ReadUInt32(), Folder = r.ReadUInt16() };
                    r.ReadBytes(4);
                    int attributes = r.ReadUInt16();
                    byte[] name = ReadString(r);
                    f.Name = ((attributes & 0x80) != 0 ? Encoding.UTF8 : Encoding.Default).GetString(name);
                    ContainedFiles.Add(f);
                }
            }
        }

        private static byte[] ReadString(BinaryReader r)
        {
            var bytes = new List<byte>();
            for (byte b = r.ReadByte(); b != 0; b = r.ReadByte()) bytes.Add(b);
            return bytes.ToArray();
        }

        public void ExtractFile(FileInfo file, string destPath, bool overwrite)
        {
            if (!overwrite && File.Exists(destPath)) throw new IOException("File exists: " + destPath);
            byte[] data = ReadFolder(m_folders[file.Folder], file.FolderOffset + file.Length);
            string dir = Path.GetDirectoryName(destPath);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            using (var output = File.Create(destPath))
            {
                output.Write(data, (int)file.FolderOffset, (int)file.Length);
            }
        }

        // the folder's uncompressed bytes, up to at least the given length
        private byte[] ReadFolder(Folder folder, long length)
        {
            if (folder.Compression > 1) throw new NotSupportedException("Unsupported cabinet compression type " + folder.Compression);
            var result = new MemoryStream();
            using (var r = new BinaryReader(File.OpenRead(m_path)))
            {
                r.BaseStream.Position = folder.DataStart;
                for (int i = 0; i < folder.DataBlocks && result.Length < length; i++)
                {
                    r.ReadUInt32();
                    int packed = r.ReadUInt16();
                    int unpacked = r.ReadUInt16();
                    r.ReadBytes(m_dataReserve);
                    byte[] block = r.ReadBytes(packed);
                    if (folder.Compression == 0)
                        result.Write(block, 0, block.Length);
                    else
                        Inflate(block, unpacked, result);
                }
            }
            return result.ToArray();
        }

        // MSZIP: "CK" then a deflate stream that may refer back to the previous 32 KB of output. That history is
        // given to the inflater as a stored deflate block in front of the compressed data, then skipped.
        private static void Inflate(byte[] block, int unpacked, MemoryStream output)
        {
            if (block[0] != 'C' || block[1] != 'K') throw new InvalidDataException("Bad MSZIP block");
            int history = (int)Math.Min(output.Length, 32768);
            var input = new MemoryStream();
            input.WriteByte(0);
            input.WriteByte((byte)history);
            input.WriteByte((byte)(history >> 8));
            input.WriteByte((byte)~history);
            input.WriteByte((byte)(~history >> 8));
            input.Write(output.GetBuffer(), (int)output.Length - history, history);
            input.Write(block, 2, block.Length - 2);
            input.Position = 0;
            var buffer = new byte[history + unpacked];
            using (var inflater = new DeflateStream(input, CompressionMode.Decompress))
            {
                int read = 0, n;
                while (read < buffer.Length && (n = inflater.Read(buffer, read, buffer.Length - read)) > 0) read += n;
                if (read != buffer.Length) throw new InvalidDataException("Short MSZIP block");
            }
            output.Write(buffer, history, unpacked);
        }
    }
}
