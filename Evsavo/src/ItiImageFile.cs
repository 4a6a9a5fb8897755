/*
 * Encodes a bitmap into memory with GDI+, patches the encoded bytes, then writes them to disk in
 * one call. PNG and BMP get pixels per metre and JFIF gets whole dots per inch. SetPngResolution
 * rebuilds a PNG chunk by chunk, using WriteBigEndian and Crc32 for the new chunk. Other formats
 * are written as encoded.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Evsavo
{
    /// <summary>
    /// Writes an image file that keeps the bitmap's resolution. GDI+ under Mono (libgdiplus)
    /// writes no resolution into PNG, BMP or JPEG files, so the resolution is written into the
    /// encoded bytes: PNG's pHYs chunk, BMP's pixels-per-metre fields, JPEG's JFIF density.
    /// </summary>
    internal static class ItiImageFile
    {
        private static uint[] s_crcTable;

        public static void Save(Bitmap image, string strFileName, ImageFormat format)
        {
            byte[] bytes;
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, format);
                bytes = ms.ToArray();
            }
            // Uses 0.0254 metres per inch: 96 dpi gives 96 / 0.0254 = 3779.5, rounded to 3780.
            int nPpmX = (int)Math.Round(image.HorizontalResolution / 0.0254);
            int nPpmY = (int)Math.Round(image.VerticalResolution / 0.0254);
            if (format.Guid == ImageFormat.Png.Guid)
            {
                bytes = SetPngResolution(bytes, nPpmX, nPpmY);
            }
            else if (format.Guid == ImageFormat.Bmp.Guid && bytes.Length >= 54)
            {
                // A 14-byte BMP file header plus a 40-byte info header puts the X and Y
                // pixels-per-metre fields at offsets 38 and 42. They are stored little-endian, as
                // BitConverter gives them on usual hardware.
                Array.Copy(BitConverter.GetBytes(nPpmX), 0, bytes, 38, 4);
                Array.Copy(BitConverter.GetBytes(nPpmY), 0, bytes, 42, 4);
            }
            else if (format.Guid == ImageFormat.Jpeg.Guid && bytes.Length > 18 && bytes[2] == 0xFF && bytes[3] == 0xE0
                && Encoding.ASCII.GetString(bytes, 6, 4) == "JFIF")
            {
                // Reached only when a JFIF APP0 segment follows SOI. Byte 13 is the density unit
                // (1 for dots per inch), and bytes 14 to 17 hold the X and Y densities as
                // big-endian 16-bit values.
                int nDpiX = (int)Math.Round(image.HorizontalResolution);
                int nDpiY = (int)Math.Round(image.VerticalResolution);
                bytes[13] = 1;
                bytes[14] = (byte)(nDpiX >> 8);
                bytes[15] = (byte)nDpiX;
                bytes[16] = (byte)(nDpiY >> 8);
                bytes[17] = (byte)nDpiY;
            }
            File.WriteAllBytes(strFileName, bytes);
        }

        /// <summary>
        /// The PNG with a pHYs chunk (pixels per metre) after IHDR, replacing one it had.
        /// </summary>
        private static byte[] SetPngResolution(byte[] png, int nPpmX, int nPpmY)
        {
            // 21 bytes: length 4, type 4, data 9 (X and Y per metre, then unit byte 1 for metre),
            // CRC 4.
            byte[] chunk = new byte[21];
            WriteBigEndian(chunk, 0, 9);
            Encoding.ASCII.GetBytes("pHYs").CopyTo(chunk, 4);
            WriteBigEndian(chunk, 8, nPpmX);
            WriteBigEndian(chunk, 12, nPpmY);
            chunk[16] = 1;
            // The CRC covers the type and the data, the 13 bytes from offset 4.
            WriteBigEndian(chunk, 17, (int)Crc32(chunk, 4, 13));

            using (MemoryStream ms = new MemoryStream())
            {
                int nPos = 8;
                ms.Write(png, 0, 8);
                while (nPos + 8 <= png.Length)
                {
                    int nLength = (png[nPos] << 24) | (png[nPos + 1] << 16) | (png[nPos + 2] << 8) | png[nPos + 3];
                    string strType = Encoding.ASCII.GetString(png, nPos + 4, 4);
                    // A chunk is its data plus 12 bytes of length, type and CRC; a last chunk
                    // running past the end is cut at the end.
                    int nChunk = Math.Min(png.Length - nPos, nLength + 12);
                    if (strType != "pHYs")
                        ms.Write(png, nPos, nChunk);
                    // The new pHYs goes directly after IHDR, which comes first in a PNG; any old
                    // pHYs was left out above.
                    if (strType == "IHDR")
                        ms.Write(chunk, 0, chunk.Length);
                    nPos += nChunk;
                }
                return ms.ToArray();
            }
        }

        private static void WriteBigEndian(byte[] buffer, int nOffset, int nValue)
        {
            buffer[nOffset] = (byte)(nValue >> 24);
            buffer[nOffset + 1] = (byte)(nValue >> 16);
            buffer[nOffset + 2] = (byte)(nValue >> 8);
            buffer[nOffset + 3] = (byte)nValue;
        }

        private static uint Crc32(byte[] buffer, int nOffset, int nCount)
        {
            // Built once on first use into a local array and only then stored.
            if (s_crcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                s_crcTable = table;
            }
            // Starts at all ones and is inverted at the end, as PNG's CRC-32 requires.
            uint crc = 0xFFFFFFFF;
            for (int i = nOffset; i < nOffset + nCount; i++)
                crc = s_crcTable[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFF;
        }
    }
}
