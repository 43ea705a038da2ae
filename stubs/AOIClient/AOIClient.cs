// Stand-in for the platform server client: blobs are read from a local folder, <BlobFolder>/<materialID>/<group>/<name>.
using System.Collections.Generic;
using System.IO;
using Sense.Client.Proto;

namespace Sense.Client.Proto
{
    public class BlobConfigurationBuf
    {
        public byte[] Content { get; set; } = new byte[0];
    }
}

namespace Sense.Socket.AOIClient
{
    public class ResponseData<T>
    {
        public bool IsSuccess { get; set; }
        public List<T> Datas { get; set; } = new List<T>();
    }

    public class PlatformSocketClient
    {
        public static PlatformSocketClient Instance { get; } = new PlatformSocketClient();
        // Relative folders resolve against the current directory.
        public string BlobFolder { get; set; } = "Platform";
    }

    public static class PlatformSocketHandler
    {
        public static ResponseData<BlobConfigurationBuf> GetBlobConfigByName(PlatformSocketClient client, string materialID, string name, string group)
        {
            var r = new ResponseData<BlobConfigurationBuf>();
            try
            {
                string path = Path.Combine((client ?? PlatformSocketClient.Instance).BlobFolder ?? "", materialID ?? "", group ?? "", name ?? "");
                if (!File.Exists(path)) return r;
                r.Datas.Add(new BlobConfigurationBuf { Content = File.ReadAllBytes(path) });
                r.IsSuccess = true;
            }
            catch (System.Exception) { }
            return r;
        }
    }
}
