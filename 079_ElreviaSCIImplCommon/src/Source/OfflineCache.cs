/*
 * Saves parsed source files to a stream and later loads back those whose files are unchanged. The
 * stream starts with a four-byte entry count. Each entry then holds the file's time stamp, its
 * full name as a length-prefixed UTF-8 string, the length of its serialized form, and the
 * BinaryFormatter bytes. All integers are big-endian, and Deserialize must read fields in exactly
 * the order Serealize writes them.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using VFS;
using System.Text;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Common.Source {
  internal class OfflineCache {

    int Int_Read(Stream readStream) {
      byte[] buff=new byte[4];
      readStream.Read(buff, 0, 4);
      
      // Reads the four bytes most significant first, so bytes 00 00 01 02 give 258, the reverse of
      // Int_Write.
      int val=((int)(buff[0]))<<24;
      val|=((int)(buff[1]))<<16;
      val|=((int)(buff[2]))<<8;
      val|=((int)(buff[3]))<<0;
      return val;
    }


    void Int_Write(Stream writeStream, int data) {
      byte[] buff=new byte[4];

      buff[3]=(byte)data; data>>=8;
      buff[2]=(byte)data; data>>=8;
      buff[1]=(byte)data; data>>=8;
      buff[0]=(byte)data; data>>=8;

      writeStream.Write(buff, 0, 4);
    }

    long Long_Read(Stream readStream) {
      long val=Int_Read(readStream);
      val<<=32;
      long val1=Int_Read(readStream);
      // Int_Read's result is sign-extended when widened to long, so the low half is masked.
      // Without the mask a low word of -1 would set all 32 high bits instead of giving 0xFFFFFFFF.
      val|=val1 & 0x0FFFFFFFF;
      return val;
    }

    void Long_Write(Stream writeStream, long data) {
      Int_Write(writeStream, (int)(data>>32));
      Int_Write(writeStream, (int)data);
    }


    string String_Read(Stream readStream) {
      int length=Int_Read(readStream);      
      byte[] buffer=new byte[length];
      readStream.Read(buffer, 0, length);

      int count=new UTF8Encoding().GetDecoder().GetCharCount(buffer, 0, length);
      char[] chars=new char[count];
      new UTF8Encoding().GetDecoder().GetChars(buffer, 0, length, chars, 0);
      string res=new String(chars);
      return res;
    }

    void String_Write(Stream writeStream, string data) {
      char[] chars=data.ToCharArray();
      // The length prefix is the UTF-8 byte count, not the character count, so a name with
      // non-ASCII characters takes more bytes than characters.
      int count=new UTF8Encoding().GetEncoder().GetByteCount(chars, 0, chars.Length, true);
      byte[] buffer=new byte[count];
      new UTF8Encoding().GetEncoder().GetBytes(chars, 0, chars.Length, buffer, 0, true);      
      Int_Write(writeStream, (int)count);
      writeStream.Write(buffer, 0, count);
    }

    internal void Serealize(Stream stream, ICollection files) {
      if (stream==null) return;
      // Any exception ends the write silently, leaving whatever was already written in the stream.
      try {
        IFormatter formater=new BinaryFormatter();
        MemoryStream streamInMem=new MemoryStream();

        int countCache=files.Count;
        //write count of cache;
        Int_Write(stream, countCache);

        //write cache items
        foreach (SourceFile sf in files) {
          //get file time stamp and full name
          long lastModify=sf.platformFile.TimeStamp;
          string fullName=sf.platformFile.FullName;

          // One memory stream is reused for every file and rewound before each item. Its Position,
          // not the size of GetBuffer's array, marks where the item ends, so leftover bytes from a
          // longer earlier item are never copied.
          streamInMem.Seek(0, SeekOrigin.Begin);
            
          //serialize item
          formater.Serialize(streamInMem, sf);
          long lengthItem=streamInMem.Position;
          byte[] buffMem=streamInMem.GetBuffer();

          //write serialized item data
          Long_Write(stream, lastModify);
          String_Write(stream, fullName);
          Long_Write(stream, lengthItem);
          stream.Write(buffMem, 0, (int)lengthItem);          
        }
      }
      catch (Exception) {}
    }

    internal Hashtable Deserialize(Stream stream, Hashtable fullNameToPF) {
      Hashtable res=new Hashtable();
      if (stream==null) return res;
      IFormatter formater=new BinaryFormatter();
      try {
        int count=Int_Read(stream);

        //read all items

        for (int i=0; i<count; ++i) {

          long lastModify=Long_Read(stream);
          string fullName=String_Read(stream);
          long lengthItem=Long_Read(stream);
          //try to get file from file system
          PlatformFile pf=(PlatformFile)fullNameToPF[fullName];
          // An entry is loaded only when fullNameToPF holds a file with that full name and an
          // equal time stamp. Otherwise its lengthItem bytes are skipped with Seek, which needs a
          // seekable stream. Loaded entries are deserialized straight from the stream, so the
          // formatter must consume exactly lengthItem bytes for the next entry to line up.
          if (pf!=null && pf.TimeStamp==lastModify) {
            //file exists and is unmodified
            object obj=formater.Deserialize(stream);
            //add to cache
            res.Add(fullName, obj);
          }
          else {
            //file was modified
            //or doesn't exist
            stream.Seek(lengthItem, SeekOrigin.Current);
          }
        }
      }
      catch (Exception) {}
      // A null stream gives an empty table. If an exception occurs, the entries loaded before it
      // are still returned.
      return res;
    }
  }
}
