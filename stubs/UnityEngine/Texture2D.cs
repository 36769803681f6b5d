// Engine stand-in: Unity's Texture2D, holding its size, format and pixels (nothing is drawn).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture2D : Texture
	{
		private Color[] m_Pixels;
		private readonly bool m_MipChain;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_MipChain = mipmap;
			Reset(width, height, format);
		}

		private void Reset(int width, int height, TextureFormat format)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			m_Pixels = new Color[Math.Max(width, 0) * Math.Max(height, 0)];
		}

		public TextureFormat format { get; private set; }

		/// <summary>1 without a mip chain, else one level for each halving of the larger side.</summary>
		public int mipmapCount
		{
			get
			{
				if (!m_MipChain) return 1;
				int count = 1;
				for (int size = Math.Max(width, height); size > 1; size >>= 1) count++;
				return count;
			}
		}

		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != m_Pixels.Length) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(colors, m_Pixels, colors.Length);
		}

		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

		public bool Resize(int width, int height) { Reset(width, height, format); return true; }
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { Reset(width, height, format); return true; }

		/// <summary>Copies the source rect of the active render target to (destX, destY). Nothing is drawn, so what is read is black.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					if (destX + x >= 0 && destX + x < width && destY + y >= 0 && destY + y < height)
						m_Pixels[(destY + y) * width + destX + x] = Color.black;
		}

		/// <summary>A PNG (8-bit RGBA) of the pixels; rows go bottom to top in the texture and top to bottom in the file.</summary>
		public byte[] EncodeToPNG()
		{
			byte[] raw = new byte[height * (width * 4 + 1)];
			int i = 0;
			for (int y = height - 1; y >= 0; y--)
			{
				raw[i++] = 0;
				for (int x = 0; x < width; x++)
				{
					Color32 c = m_Pixels[y * width + x];
					raw[i++] = c.r; raw[i++] = c.g; raw[i++] = c.b; raw[i++] = c.a;
				}
			}
			MemoryStream idat = new MemoryStream();
			using (ZLibStream z = new ZLibStream(idat, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			WriteInt(header, 0, width);
			WriteInt(header, 4, height);
			header[8] = 8;
			header[9] = 6;
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", idat.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		/// <summary>Takes the size from a PNG header; the pixels stay blank (images are not decoded). Other data gives false.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null) return false;
			if (data.Length >= 24 && data[0] == 137 && data[1] == 80 && data[2] == 78 && data[3] == 71)
			{
				Reset(ReadInt(data, 16), ReadInt(data, 20), TextureFormat.ARGB32);
				return true;
			}
			return false;
		}

		private static int ReadInt(byte[] b, int at) { return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3]; }

		private static void WriteInt(byte[] b, int at, int value)
		{
			b[at] = (byte)(value >> 24); b[at + 1] = (byte)(value >> 16); b[at + 2] = (byte)(value >> 8); b[at + 3] = (byte)value;
		}

		private static void WriteChunk(Stream s, string type, byte[] data)
		{
			byte[] buf = new byte[data.Length + 12];
			WriteInt(buf, 0, data.Length);
			for (int i = 0; i < 4; i++) buf[4 + i] = (byte)type[i];
			Array.Copy(data, 0, buf, 8, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= buf[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteInt(buf, 8 + data.Length, (int)~crc);
			s.Write(buf, 0, buf.Length);
		}
	}
}
