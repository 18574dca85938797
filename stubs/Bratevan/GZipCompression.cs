// Stand-in for the Bratevan library's compression: hands on to System.IO.Compression's gzip.
using System.IO;
using System.IO.Compression;

namespace Bratevan.Compression;

public static class GZipCompression
{
    public static byte[] Compress(byte[] data)
    {
        MemoryStream output = new MemoryStream();
        using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress)) gzip.Write(data);
        return output.ToArray();
    }
    public static byte[] Decompress(byte[] data)
    {
        MemoryStream output = new MemoryStream();
        using (GZipStream gzip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress)) gzip.CopyTo(output);
        return output.ToArray();
    }
}
