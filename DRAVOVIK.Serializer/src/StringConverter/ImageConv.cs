/*
 * Converts icons and images to and from text. Each value is saved into a MemoryStream, and the
 * bytes are Base64-encoded through Support.Base64; the reverse path decodes the text and builds
 * the picture from a stream. The serializers return an empty string on any failure and the
 * deserializers return null, so callers must check for both rather than catch exceptions.
 * SerializeImage first keeps the image's own RawFormat and falls back to GIF when that save
 * throws.
 */
using System;
using System.IO;

using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Serializer.StringConverter
{
	public class ImageConv
	{
		private ImageConv()
		{
		}

		public static System.Drawing.Icon DeserializeIcon(string Data)
		{
			try
            {
                MemoryStream ms = new MemoryStream(Base64.decode(Base64.StringToByteArray(Data)));

                System.Drawing.Icon Bild = new System.Drawing.Icon(ms);

                ms.Close();

                return Bild;
            }
            catch (Exception)
            {
                return null;
            }
		}

        public static System.Drawing.Image DeserializeImage(string Data)
        {
            try
            {
                MemoryStream ms = new MemoryStream(Base64.decode(Base64.StringToByteArray(Data)));

                ms.Flush();
                
                // The stream is not closed here, because GDI+ needs the stream behind
                // Image.FromStream to stay open while the image is in use.
                return System.Drawing.Image.FromStream(ms);
            }
            catch
            {
                return null;
            }
        }

        public static string SerializeIcon(System.Drawing.Icon Wert)
		{
            try
            {
                MemoryStream ms = new MemoryStream();

                Wert.Save(ms);

                ms.Flush();
                byte[] bufffer = ms.ToArray();
                ms.Close();

                return Base64.ByteArrayToString(Base64.encode(bufffer));
            }
            catch
            {
                return "";
            }
		}

        public static string SerializeImage(System.Drawing.Image Wert)
        {
            MemoryStream ms = null;

            try
            {
                ms = new MemoryStream();

                // RawFormat keeps the encoding the image was loaded with; if no encoder exists for
                // it, Save throws and the GIF retry runs.
                Wert.Save(ms, Wert.RawFormat);
            }
            catch (Exception)
            {
                try
                {
                    Wert.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                }
                catch (Exception)
                {
                    return "";
                }
            }

            try
            {
                ms.Flush();

                string tmp = Base64.ByteArrayToString(Base64.encode(ms.ToArray()));

                ms.Close();

                return tmp;
            }
            catch (Exception)
            {
                return "";
            }
        }
	}
}
