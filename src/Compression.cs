/*
 * Holds two compression schemes. In the first, Start reads a file in 8-byte blocks and writes
 * test.arc: an 8-byte header with the original length, then one record per run of equal blocks,
 * made of the block and a 2-byte repeat count. UnCompression reads that layout back, expands each
 * record, and writes test_2.txt trimmed to the header length. In the second, Compress and
 * Decompress pipe whole files through GZipStream, and test1 chains them over fixed file names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace CustomExplorer
{
    public class Compression
    {
        public static void UnCompression(string path)
        {
            FileStream file = new FileStream(path, FileMode.Open);
            List<byte> newBytes = new List<byte>();
            List<byte> lenght = new List<byte>();
            byte[] bytes = new byte[LenByteWord];
            byte[] count = new byte[LenByteNumber];
            byte[] headerBytes = new byte[LenByteHeader];
            long oldBytesCount = 0;
            file.Read(headerBytes, 0, headerBytes.Length);
            // The header comes from BitConverter on both the writing and the reading side, so both
            // sides use the same byte order.
            oldBytesCount = BitConverter.ToInt64(headerBytes, 0);

            // Records alternate strictly: a block, then its count. The flag tracks which of the
            // two is read next.
            bool word = true;
            while (true)
            {
                if (word) {
                    if(file.Read(bytes, 0, bytes.Length) == 0)
                        break;

                    word = false;
                   
                }
                else
                {
                    if (file.Read(count, 0, count.Length) == 0)
                        break;

                    List<byte> newbytescountlist = new List<byte>();
                    newbytescountlist.AddRange(count);
                    // ToInt64 needs eight bytes, so the 2-byte count is zero-padded. For example,
                    // 03 00 becomes 03 00 00 00 00 00 00 00, which reads as 3.
                    if (count.Length < LenghtByteWord)
                    {
                        for (int j = 0; j < LenghtByteWord - count.Length; j++)
                            newbytescountlist.Add(0);
                    }

                    long countWord = BitConverter.ToInt64(newbytescountlist.ToArray(), 0);
                    // The run is expanded by appending the same block countWord times.
                    for (int i = 0; i < countWord; i++)
                        newBytes.AddRange(bytes);
                    word = true;

                    
                }
            }

            Console.WriteLine(string.Format("{0} | {1}", oldBytesCount, newBytes.Count));

            file.Close();
            // Writing only the header length drops the stale bytes that padded out the last
            // partial block. The file is closed also when the data is shorter and Write throws.
            using (file = new FileStream("test_2.txt", FileMode.Create))
                file.Write(newBytes.ToArray(), 0, (int)oldBytesCount);
        }

        /// <summary>
        /// The block, count and header sizes must match between Start and UnCompression, or the
        /// records are read out of step.
        /// </summary>
        static int LenByteWord = 8;
        static int LenByteNumber = 2;
        static int LenByteHeader = 8;


        /// <summary>
        /// This is the width that BitConverter.ToInt64 reads, and the 2-byte count is padded up to
        /// it.
        /// </summary>
        static int LenghtByteWord = 8;

        /// <summary>
        /// Returns exactly lenght bytes of count's BitConverter form. It pads with zeros when
        /// lenght is over eight and keeps the first lenght bytes when it is under. On a
        /// little-endian machine, 300 with lenght 2 gives 2C 01.
        /// </summary>
        private static List<byte> GetBytes(long count, int lenght)
        {
            List<byte> bytes = new List<byte>();
            foreach (byte v in BitConverter.GetBytes(count))
                bytes.Add(v);

            int count1 = bytes.Count;

            for (int i = 0; i < lenght - count1; i++)
                bytes.Add(0);

            // With lenght 2, only the low two bytes survive, so Start closes a run at 65535
            // blocks.
            if(bytes.Count > lenght)
            {
                for (int v = bytes.Count - 1; v >= lenght; v--)
                    bytes.RemoveAt(v);
            }

            return bytes;
        }

        /// <summary>
        /// Runs are counted over whole 8-byte blocks, and a run ends at the first byte that
        /// differs.
        /// </summary>
        public static void Start(string path)
        {
            FileStream file = new FileStream(path, FileMode.Open);

            int count = 0;

            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine();

            file.Close();
            FileInfo fileInfo = new FileInfo(path);
            file = new FileStream(path, FileMode.Open);
            // While firstBlock is set, no run has been stored yet, so the first differing block starts
            // a run without emitting one.
            bool firstBlock = true;
            List<byte> newBytes = new List<byte>();
            byte[] items = new byte[LenByteWord];

            byte[] saveItems = new byte[LenByteWord];
            // The header holds the original length so the decoder can trim the padded last block.
            newBytes.AddRange(GetBytes(fileInfo.Length, LenByteHeader));

            // A 20-byte file takes three reads, of 8, 8 and 4 bytes.
            while (file.Read(items, 0, LenByteWord) != 0)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    // The first block always starts a run, even when it matches the zeroed
                    // saveItems. A run whose count fills LenByteNumber bytes is closed, and the
                    // same block starts a new one.
                    if(firstBlock || saveItems[i] != items[i] || count == (1 << 8 * LenByteNumber) - 1)
                    {
                        if(firstBlock)
                        {
                            count = 0;
                            items.CopyTo(saveItems, 0);
                            firstBlock = false;
                            // Setting i past the end stops the byte comparison once this block has
                            // opened a new run.
                            i = items.Length;
                        }
                        else
                        {
                            newBytes.AddRange(saveItems);
                            newBytes.AddRange(GetBytes(count, LenByteNumber));
                            items.CopyTo(saveItems, 0);
                            count = 0;
                            i = items.Length;
                        }
                    }
                }
                // Each block adds one to the current run, including the block that opened it. For
                // blocks A A B, A is emitted with 2, and B is left with 1.
                count++;
            }

            // The loop only emits a run when a later block differs, so the last run is written
            // here.
            newBytes.AddRange(saveItems);
            newBytes.AddRange(GetBytes(count, LenByteNumber));

            file.Close();

            Console.WriteLine("End start");
            File.WriteAllBytes("test.arc", newBytes.ToArray());
        }

        /// <summary>
        /// The source is streamed through gzip at the Optimal level. The method then prints the
        /// source size and the compressed size.
        /// </summary>
        public static void Compress(string sourceFile, string compressedFile)
        {


            using (FileStream sourceStream = new FileStream(sourceFile, FileMode.Open))
            {
                using (FileStream targetStream = File.Create(compressedFile))
                {
                    // The target stays open so that its length is read once the gzip stream has
                    // written all of its data.
                    using (GZipStream compressionStream = new GZipStream(targetStream, CompressionLevel.Optimal, true))
                    {
                        sourceStream.CopyTo(compressionStream);
                    }
                    Console.WriteLine("Сжатие файла {0} завершено. Исходный размер: {1}  сжатый размер: {2}.",
                        sourceFile, sourceStream.Length.ToString(), targetStream.Length.ToString());
                }
            }

        }
        public static void Decompress(string compressedFile, string targetFile)
        {
            using (FileStream sourceStream = new FileStream(compressedFile, FileMode.Open))
            {
                using (FileStream targetStream = File.Create(targetFile))
                {
                    // The gzip stream owns sourceStream and reads from it. Its output is copied to
                    // the newly created target.
                    using (GZipStream decompressionStream = new GZipStream(sourceStream, CompressionMode.Decompress))
                    {
                        decompressionStream.CopyTo(targetStream);
                        Console.WriteLine("Восстановлен файл: {0}", targetFile);
                    }
                }
            }
        }

        /// <summary>
        /// The path argument is not read. The round trip works on test.txt, test.arc and test_2.txt
        /// in the working directory.
        /// </summary>
        public static void test1(string path)
        {
            string sourceFile = "test.txt";
            string compressedFile = "test.arc";
            string targetFile = "test_2.txt";

            Compression.Compress(sourceFile, compressedFile);
            Compression.Decompress(compressedFile, targetFile);
        }
    }
}
