// Stand-in for the outside helper DibToImage, which no package registry serves: written here from
// its callers (ControlSingle, ControlMultiple). WithStream reads the packed DIB (BITMAPINFOHEADER,
// optional colour masks and table, then the pixels) at the pointer, puts a BMP file header in
// front of a copy of it and decodes that stream into a Bitmap that owns its own pixels.
namespace DVD_Cover
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Runtime.InteropServices;

	public class DibToImage
	{
		public static Image WithStream(IntPtr dibPtr)
		{
			int headerSize = Marshal.ReadInt32(dibPtr, 0);
			int height = Math.Abs(Marshal.ReadInt32(dibPtr, 8));
			int width = Marshal.ReadInt32(dibPtr, 4);
			int bitCount = Marshal.ReadInt16(dibPtr, 14);
			int compression = Marshal.ReadInt32(dibPtr, 16);
			int sizeImage = Marshal.ReadInt32(dibPtr, 20);
			int colorsUsed = Marshal.ReadInt32(dibPtr, 32);

			// BI_BITFIELDS (3) after a plain 40-byte header is followed by three colour masks.
			int masks = (headerSize == 40 && compression == 3) ? 12 : 0;
			if (colorsUsed == 0 && bitCount <= 8)
			{
				colorsUsed = 1 << bitCount;
			}
			int offset = headerSize + masks + colorsUsed * 4;
			if (sizeImage == 0)
			{
				sizeImage = ((width * bitCount + 31) / 32) * 4 * height;
			}

			byte[] file = new byte[14 + offset + sizeImage];
			file[0] = (byte)'B';
			file[1] = (byte)'M';
			BitConverter.GetBytes(file.Length).CopyTo(file, 2);
			BitConverter.GetBytes(14 + offset).CopyTo(file, 10);
			Marshal.Copy(dibPtr, file, 14, offset + sizeImage);

			using (MemoryStream stream = new MemoryStream(file))
			using (Image image = Image.FromStream(stream))
			{
				return new Bitmap(image);
			}
		}
	}
}
