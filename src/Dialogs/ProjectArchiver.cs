/*
 * Packs selected project folders and one project file into a zip at maximum compression, then
 * writes a second file beside it that holds the archive's local file headers without their data.
 * CreateArchive walks each folder through __DirSearch__ByKanjiFixed, which recurses into
 * subfolders and passes every file to __CompressFile_ByKanjiFixed. That method reads the whole
 * file into memory, encrypting it first when its extension is in a fixed list, and stores it as
 * one entry named relative to the project folder. The second pass re-reads the finished zip record
 * by record and copies bytes out with CopyBytes.
 */
using System;
using System.Collections.Generic;
using System.IO;

using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

using Actions;
using GameData;
using Localization;

namespace Dialogs{
 /// <summary>
 /// Utility for make archiving with zip.
 /// </summary>
 internal class ProjectArchiver{
  //-----------------------------------------------------------------------------
  // プロジェクトを圧縮
  //-----------------------------------------------------------------------------
  public static void CreateArchive(string projectFolderPath, string zipFilePath)
  {
   // Project.ResourceFolders is copied into a new list, so adding the three extra folder names
   // leaves it unchanged.
   List<string> backupFiles = new List<string>(Project.ResourceFolders);
   backupFiles.Add(StringTable.oel());
   backupFiles.Add(StringTable.oem());
   backupFiles.Add(StringTable.oen());
   // 圧縮先のZIPアーカイブを作る
   using (var zipOutFileStream = File.Create(zipFilePath))
   using (var zipOutFile = new ZipOutputStream(zipOutFileStream)) {
    // 最大の圧縮率で設定
    zipOutFile.SetLevel(9);
    // アーカイブするフォルダパスを与えて、ディレクトリを再帰的に検索していく
    foreach(var backupFolder in backupFiles){
     var folder = Path.Combine(projectFolderPath, backupFolder);
     // Only the folder named StringTable.oel() is archived with encryption turned off.
     __DirSearch__ByKanjiFixed(projectFolderPath, folder, zipOutFile, backupFolder == StringTable.oel());
    }
    string lsFilename = Path.Combine(projectFolderPath, StringTable.mvu());
    __CompressFile_ByKanjiFixed(projectFolderPath, lsFilename, zipOutFile, false);
   }

   // Write a copy of the archive that keeps the zip records without the file data
   using (var headerFile = File.Create(zipFilePath + StringTable.oeo()))
   using (var zipFile = File.OpenRead(zipFilePath))
   using (var reader = new BinaryReader(zipFile)) {
    // Each pass reads one record starting at its signature and then moves to the next. The file
    // may contain only these three record types, since any other signature throws.
    while (zipFile.Position < zipFile.Length) {
     long start = zipFile.Position;
     uint signature = reader.ReadUInt32();
     long recordLength = 0;
     if (signature == 0x04034B50u) {
      // local file header
      reader.ReadBytes(2); // version needed
      reader.ReadBytes(2); // flags
      reader.ReadBytes(2); // compression method
      reader.ReadBytes(2); // time
      reader.ReadBytes(2); // date
      reader.ReadBytes(4); // crc
      uint compressedSize = reader.ReadUInt32();
      reader.ReadUInt32(); // uncompressed size
      ushort nameLength = reader.ReadUInt16();
      ushort extraLength = reader.ReadUInt16();
      reader.ReadBytes(nameLength);
      reader.ReadBytes(extraLength);
      // Steps over the data using the compressed size from the local header, so the loop depends
      // on that field holding the real size.
      reader.ReadBytes((int)compressedSize);
      recordLength = zipFile.Position - start;
      zipFile.Position = start;
      // Copies only the header part, which is 30 fixed bytes plus the name and extra field; for
      // example, a 10-byte name and an 8-byte extra field give 48 bytes.
      CopyBytes(zipFile, headerFile, recordLength - compressedSize);
     } else if (signature == 0x02014B50u) {
      // central directory header
      reader.ReadBytes(2); // version made by
      reader.ReadBytes(2); // version needed
      reader.ReadBytes(2); // flags
      reader.ReadBytes(2); // compression method
      reader.ReadBytes(2); // time
      reader.ReadBytes(2); // date
      reader.ReadBytes(4); // crc
      reader.ReadUInt32(); // compressed size
      reader.ReadUInt32(); // uncompressed size
      ushort nameLength = reader.ReadUInt16();
      ushort extraLength = reader.ReadUInt16();
      ushort commentLength = reader.ReadUInt16();
      reader.ReadBytes(2); // disk number
      reader.ReadBytes(2); // internal attributes
      reader.ReadBytes(4); // external attributes
      reader.ReadBytes(4); // local header offset
      reader.ReadBytes(nameLength);
      reader.ReadBytes(extraLength);
      reader.ReadBytes(commentLength);
      // Central directory records, 46 fixed bytes plus name, extra field and comment, are measured
      // to step past them but are not copied.
      recordLength = zipFile.Position - start;
     } else if (signature == 0x06054B50u) {
      // end of central directory
      reader.ReadBytes(2); // disk number
      reader.ReadBytes(2); // central directory disk
      reader.ReadBytes(2); // entries on disk
      reader.ReadBytes(2); // total entries
      reader.ReadBytes(4); // central directory size
      reader.ReadBytes(4); // central directory offset
      ushort commentLength = reader.ReadUInt16();
      reader.ReadBytes(commentLength);
      // The end record is 22 fixed bytes plus its comment, and it is skipped without being copied.
      recordLength = zipFile.Position - start;
     } else {
      throw new Exception();
     }
     zipFile.Position = start + recordLength;
    }
   }
  }

  public static void CopyBytes(Stream input, Stream output, long count)
  {
   // Copies in chunks of up to 32 KB until count bytes are moved or the input ends; for example, a
   // count of 40000 reads 32768 and then 7232.
   byte[] buffer = new byte[32768];
   int read;
   while (count > 0 && (read = input.Read(buffer, 0, Math.Min(buffer.Length, (int)count))) > 0) {
    output.Write(buffer, 0, read);
    count -= read;
   }
  }

  /// <summary>
  /// This is a depth-first walk: the files of a folder come first, then each subfolder in turn, and
  /// a folder that does not exist adds nothing. inputPath stays the project root throughout, so
  /// entry names remain relative to it.
  /// </summary>
  private static void __DirSearch__ByKanjiFixed(string inputPath, string outputPath, ZipOutputStream zipOutStream, bool IsArchiveDigitalDL = false)
  {
   // フォルダ内のファイルを再帰的に全部なめていく
   if(!Directory.Exists(outputPath)) return;
   {
    string[] files = Directory.GetFiles(outputPath);
    foreach (string filename in files){
     __CompressFile_ByKanjiFixed(inputPath, filename, zipOutStream, IsArchiveDigitalDL);
    }
   }
   // フォルダを再帰的に全部なめていく
   {
    string[] folders = Directory.GetDirectories(outputPath);
    foreach (string folder in folders){
     __DirSearch__ByKanjiFixed(inputPath, folder, zipOutStream, IsArchiveDigitalDL);
    }
   }
  }

  /// <summary>
  /// ファイルを暗号化してZIPに格納する
  /// </summary>
  /// <param name="inputPath"></param>
  /// <param name="outputPath"></param>
  /// <param name="zipOutStream"></param>
  private static void __CompressFile_ByKanjiFixed(string inputPath, string outputPath, ZipOutputStream zipOutStream, bool IsArchiveDigitalDL = false)
  {
   // folderOffsetで指定されたパスより上位は除外する。
   int folderOffset = inputPath.Length + (inputPath.EndsWith(StringTable.GetString299()) || inputPath.EndsWith(StringTable.oef())?0:1);

   // folderOffset above is the root path's length plus one more character, unless the root already
   // ends with StringTable.GetString299() or StringTable.oef(). For example, a 10-character root
   // gives an offset of 11.
   var fileInfo = new FileInfo(outputPath);

   bool encrypt = false;
   var ext = fileInfo.Extension.ToLower();
   if (
    ext == StringTable.oeg() ||
    ext == StringTable.oeh() ||
    ext == StringTable.oei() ||
    ext == StringTable.oej() ||
    ext == StringTable.oek() ||
    ext == StringTable.mzm()
   ) encrypt = true;
   // The flag from CreateArchive overrides the extension check, so every file in that folder is
   // stored as read.
   if (IsArchiveDigitalDL) encrypt = false;

   // 相対パスのファイル名にする
   string relativeFilename = outputPath.Substring(folderOffset);
   // アーカイブに書庫内でのディレクトリエントリ登録をしない名前にクリーニングする(コレをやらないと、書庫内にゴミエントリが増える)
   relativeFilename = ZipEntry.CleanName(relativeFilename);

   // This is the buffer for StreamUtils.Copy. The whole file, encrypted or not, is held in memory
   // so that its final length is known before the entry is written.
   byte[] header = new byte[4096];
   using (MemoryStream mem = new MemoryStream()) {

    //暗号化
    if(encrypt) using(var c1 = File.OpenRead(outputPath)) Helpers.EncryptStreamTo(c1, mem, outputPath);
    else using(var c2 = File.OpenRead(outputPath)) StreamUtils.Copy(c2, mem, header);

    // 新しいアーカイブ内エントリに、圧縮対象ファイルのタイムスタンプをコピー
    var newEntry = new ZipEntry(relativeFilename);
    newEntry.DateTime = fileInfo.LastWriteTime;
    // Size comes from the buffered bytes, which are the encrypted bytes when encryption applies.
    newEntry.Size = mem.Length;

    // The extra field holds the output stream's Position before this entry's header, as the eight
    // bytes of a long.
    newEntry.ExtraData = BitConverter.GetBytes(zipOutStream.Position);

    // アーカイブ書庫内のエントリ情報を登録する
    zipOutStream.PutNextEntry(newEntry);
    // 圧縮対象ファイルをzip内に書き込む
    zipOutStream.Write(mem.ToArray(), 0, (int)mem.Length);
   }
   // Finishes this entry so that the next PutNextEntry starts a new one.
   zipOutStream.CloseEntry();
  }
 }
}
