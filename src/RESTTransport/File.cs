/*
 * Serializable record of one file entry: name, size, content, version string, upload folder and
 * status flag.
 */
namespace RESTTransport
{
    [System.Serializable]
    public class File
    {
        public string Name { get; set; }

        public long Size { get; set; }
        public string SwsVer { get; set; }

        public string Content { get; set; }

        public string uploadFolder { get; set; }
        public bool filestatus { get; set; }
    }
}
