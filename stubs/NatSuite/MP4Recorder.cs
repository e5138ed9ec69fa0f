// Stand-in for the NatSuite video recorder: no frames are encoded here. When writing finishes it
// leaves an empty file at Utility.GetPath(".mp4") and hands back its path.
using System.IO;
using System.Threading.Tasks;
using NatSuite.Recorders.Internal;

namespace NatSuite.Recorders
{
    public class MP4Recorder
    {
        public Task<string> FinishWriting()
        {
            string path = Utility.GetPath(".mp4");
            File.WriteAllBytes(path, new byte[0]);
            return Task.FromResult(path);
        }
    }
}
