/*
 * Round-trip tests for the two formats of Compression: Start writes test.arc and UnCompression
 * rebuilds it as test_2.txt, while Compress and Decompress write and read a named gzip file. Each
 * test first moves into a fresh temporary directory, because Start and UnCompression use fixed
 * file names in the working directory and earlier runs would otherwise leave files behind.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace CustomExplorer.Tests
{
    public class CompressionTests
    {
        static void WorkDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ce-arc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
        }

        [Fact]
        public void StartAndUnCompressionRestoreTheFile()
        {
            WorkDir();
            byte[] text = System.Text.Encoding.UTF8.GetBytes("12345678abcdefghabcdefghabcdefgh12345678xyz");
            // Takes bytes 8..15 of the text, one 8-byte block, and repeats it 100 times, giving
            // 800 bytes.
            byte[] blocks = Enumerable.Repeat(text.Skip(8).Take(8), 100).SelectMany(b => b).ToArray();
            // 65,536 zero blocks: more than the 2-byte count of one run holds.
            foreach (byte[] data in new[] { text, new byte[8].Concat(text).ToArray(), blocks, new byte[512 * 1024] })
            {
                File.WriteAllBytes("in.bin", data);
                Compression.Start("in.bin");
                // Only for the repeated-block input: its 800 bytes must pack into an 18-byte
                // archive.
                if (data == blocks) Assert.Equal(8 + 10, new FileInfo("test.arc").Length);
                Compression.UnCompression("test.arc");
                // Every input, including one that starts with 8 zero bytes and the 512 KB of
                // zeros, must come back byte for byte.
                Assert.Equal(data, File.ReadAllBytes("test_2.txt"));
            }
        }

        [Fact]
        public void CompressAndDecompressRestoreTheFile()
        {
            WorkDir();
            // The 20,000 bytes cycle through 0..6, so they compress well.
            byte[] data = Enumerable.Range(0, 20000).Select(i => (byte)(i % 7)).ToArray();
            File.WriteAllBytes("in.bin", data);
            Compression.Compress("in.bin", "in.gz");
            byte[] packed = File.ReadAllBytes("in.gz");
            // The output must start with the gzip magic bytes 1F 8B and be under 2,000 bytes, a
            // tenth of the input.
            Assert.True(packed[0] == 0x1f && packed[1] == 0x8b && packed.Length < data.Length / 10);
            Compression.Decompress("in.gz", "out.bin");
            Assert.Equal(data, File.ReadAllBytes("out.bin"));
        }
    }
}
