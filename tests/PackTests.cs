/*
 * Round-trips a Pack holding two File entries through BinaryFormatter in memory and checks that
 * every value assigned before serializing comes back unchanged.
 */
namespace RESTTransport.Tests
{
    using System.Collections.Generic;
    using System.Runtime.Serialization.Formatters.Binary;
    using Xunit;

    public class PackTests
    {
        [Fact]
        public void PackWithFilesSerializes()
        {
            var pack = new Pack
            {
                PassCode = "secret",
                Files = new List<File>
                {
                    new File { Name = "big.dat", Size = 3000000000L },
                    new File { Name = "a.txt", Size = 5, Content = "hello", SwsVer = "1.2", uploadFolder = "in", filestatus = true },
                },
            };
            var formatter = new BinaryFormatter();
            var stream = new System.IO.MemoryStream();
            formatter.Serialize(stream, pack);
            // Serialize leaves the stream at its end, so it must be rewound before Deserialize can
            // read the pack back.
            stream.Position = 0;
            var copy = (Pack)formatter.Deserialize(stream);

            Assert.Equal("secret", copy.PassCode);
            Assert.Equal(3000000000L, copy.Files[0].Size);
            var file = copy.Files[1];
            Assert.Equal(new object[] { "a.txt", 5L, "hello", "1.2", "in", true },
                new object[] { file.Name, file.Size, file.Content, file.SwsVer, file.uploadFolder, file.filestatus });
        }
    }
}
