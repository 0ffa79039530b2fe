/*
 * Serializable bundle pairing a pass code with a list of File entries.
 */
namespace RESTTransport
{
    using System.Collections.Generic;

    [System.Serializable]
    public class Pack
    {
        public string PassCode { get; set; }

        public List<File> Files { get; set; }
    }
}
