/*
 * Writes a byte array into a MemoryStream and decodes it with System.Drawing's Image.FromStream;
 * null input gives null.
 */
using System.Drawing;
using System.IO;

namespace Elrarel.Share.Extensions { 
  public static class ImageExtensions
  {
    public static Image ToImage(this byte[] data)
    {
      if (data == null)
        return null;

      MemoryStream ms = new MemoryStream();
      ms.Write(data, 0, data.Length);
      ms.Position = 0;
      return Image.FromStream(ms);
    }

    
    }


}
