using System;
using System.IO;
using System.Linq;
using Commons;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace Creator
{
	class PublishCompresser
	{
		/// <summary>
		/// Recurses files first, then subfolders; a missing folder adds nothing.
		/// </summary>
		static void CompressFolder(string rootPath, string path, ZipOutputStream zipStream, bool forceNoEncrypt = false)
		{
			if (!Directory.Exists(path))
			{
				return;
			}

			var files = Directory.GetFiles(path);
			foreach (var filename in files)
			{
				CompressFile(rootPath, filename, zipStream, forceNoEncrypt);
			}

			var folders = Directory.GetDirectories(path);
			foreach (var folder in folders)
			{
				CompressFolder(rootPath, folder, zipStream, forceNoEncrypt);
			}
		}

		static void CompressFile(string rootPath, string filename, ZipOutputStream zipStream, bool forceNoEncrypt = false)
		{
			// Skips the root and one separator: for rootPath "C:\p" (4 chars) pathLength is 5, so
			// "C:\p\Maps\a.png" becomes "Maps\a.png".
			int pathLength = rootPath.Length + (rootPath.EndsWith("/") || rootPath.EndsWith("\\") ? 0 : 1);
			FileInfo fi = new FileInfo(filename);

			bool neko_encrypt = false;

			string extension = fi.Extension.ToLower();

			if (extension == ".bytes" ||
				extension == ".lua" ||
				extension == ".jpg" ||
				extension == ".jpeg" ||
				extension == ".png" ||
				extension == ".neko")
			{
				neko_encrypt = true;
			}

			// Overrides the extension list, so files under Maps are stored plain.
			if (forceNoEncrypt)
			{
				neko_encrypt = false;
			}

			string entryName = filename.Substring(pathLength);
			entryName = ZipEntry.CleanName(entryName);

			byte[] buffer = new byte[4096];
			// The whole file is buffered so entry.Size is known before the header is written.
			using (MemoryStream ms = new MemoryStream())
			{
				if (neko_encrypt)
				{
					using (var file = File.OpenRead(filename))
					{
						Utility.NekoEncrypt(file, ms, filename);
					}
				}
				else
				{
					using (var file = File.OpenRead(filename))
					{
						StreamUtils.Copy(file, ms, buffer);
					}
				}

				ZipEntry entry = new ZipEntry(entryName);
				entry.DateTime = fi.LastWriteTime;
				entry.Size = ms.Length;
				// Stores the zip stream position before this entry, as 8 bytes, in the entry's
				// extra field.
				entry.ExtraData = BitConverter.GetBytes(zipStream.Position);

				zipStream.PutNextEntry(entry);

				zipStream.Write(ms.ToArray(), 0, (int)ms.Length);

			}
			zipStream.CloseEntry();
		}

		/// <summary>
		/// Copies at most the given byte count, stopping early if input ends.
		/// </summary>
		public static void CopyStream(Stream input, Stream output, long bytes)
		{
			byte[] buffer = new byte[32768];
			int read;
			while (bytes > 0 &&
				   (read = input.Read(buffer, 0, (int)Math.Min(buffer.Length, bytes))) > 0)
			{
				output.Write(buffer, 0, read);
				bytes -= read;
			}
		}

		public static void Compress(string projectPath, string zipPath)
		{
			// ToList gives a new list, so the added folders do not change ResourceFolders.
			var folders = NekoProject.ResourceFolders.ToList();
			folders.Add("Maps");
			folders.Add("Scripts");
			folders.Add("ServerScripts");

			using (FileStream fs = File.Create(zipPath))
			using (ZipOutputStream zipStream = new ZipOutputStream(fs))
			{
				zipStream.SetLevel(9);

				foreach (string folder in folders)
				{
					bool forceNoEncrypt = folder == "Maps";
					CompressFolder(projectPath, Path.Combine(projectPath, folder), zipStream, forceNoEncrypt);
				}

				var file = Path.Combine(projectPath, "Game.neko");
				CompressFile(projectPath, file, zipStream);
			}

			// The .meta file receives only each local header with its name and extra field; file
			// data, central directory and end record are read past but not written.
			using (FileStream fs = File.Create(zipPath + ".meta"))
			using (FileStream fin = File.OpenRead(zipPath))
			using (BinaryReader r = new BinaryReader(fin))
			{
				while (fin.Position < fin.Length)
				{
					long headerPos = fin.Position;

					uint signature = r.ReadUInt32();
					long totalLength = 0;

					if (signature == 0x04034b50)
					{   // local file header signature
						#region local file header signature

						// read local file header
						r.ReadBytes(2); // version needed to extract 
						r.ReadBytes(2); // general purpose bit flag = 0x08 + [0x800]
						r.ReadBytes(2); // compression method
						r.ReadBytes(2); // last mod file time
						r.ReadBytes(2); // last mod file date
						r.ReadBytes(4); // crc-32 
						uint compressedSize = r.ReadUInt32(); // compressed size
						r.ReadUInt32(); // uncompressed size
						var fileLen = r.ReadUInt16(); // file name length
						var exLen = r.ReadUInt16(); // extra field length 

						r.ReadBytes(fileLen);
						r.ReadBytes(exLen);
						// Read only to measure the entry; totalLength - compressedSize is 30 +
						// name + extra, so a 10-byte name with 8 extra bytes copies 48 bytes.
						r.ReadBytes((int)compressedSize);

						totalLength = fin.Position - headerPos;

						// directly copy this entry (local file header, file data and data descriptor(optional))
						fin.Position = headerPos;
						CopyStream(fin, fs, totalLength - compressedSize);

						#endregion
					}
					else if (signature == 0x02014b50)
					{   // Central directory signatrue
						#region Central directory signatrue

						r.ReadBytes(2); // version made by
						r.ReadBytes(2); // version needed to extract
						r.ReadBytes(2); // general purpose bit flag
						r.ReadBytes(2); // compression method
						r.ReadBytes(2); // last mod file time
						r.ReadBytes(2); // last mod file date
						r.ReadBytes(4); // crc-32 
						r.ReadUInt32(); // compressed size
						r.ReadUInt32(); // uncompressed size

						var fileLen = r.ReadUInt16(); // file name length
						var exLen = r.ReadUInt16(); // extra field length
						var commentLen = r.ReadUInt16(); // file comment length 
						r.ReadBytes(2); // disk number start
						r.ReadBytes(2); // internal file attributes
						r.ReadBytes(4); // external file attributes
						r.ReadBytes(4); // relative offset of local header

						r.ReadBytes(fileLen);
						r.ReadBytes(exLen);
						r.ReadBytes(commentLen);

						totalLength = fin.Position - headerPos;

						#endregion
					}
					else if (signature == 0x06054b50)
					{   // End of central directory record
						#region End of central directory record

						r.ReadBytes(2); // number of this disk 
						r.ReadBytes(2); // number of the disk with the start of the central directory
						r.ReadBytes(2); // total number of entries in the central directory on this disk 
						r.ReadBytes(2); // number of entries in the central directory
						r.ReadBytes(4); // size of the central directory 
						r.ReadBytes(4); // offset of start of central directory with respect to the starting disk number
						var commentLen = r.ReadUInt16(); // .ZIP file comment length 
						r.ReadBytes(commentLen);

						totalLength = fin.Position - headerPos;

						#endregion
					}
					else
					{   // Unknown entry
						// Any other signature stops the build of the .meta file.
						throw new Exception(); // invalid zip file
					}

					// The copy left fin inside the entry, so jump past its data.
					fin.Position = headerPos + totalLength;  // proceed to next entry
				}
			}
		}
	}
}
