// Stand-in for the Unity engine: UnityEngine.Video (the game only imports the namespace); no playback.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour { }
}
