// Stand-in for Master Audio's AudioEventGroup (DarkTonic.MasterAudio): the type alone, which the
// game's ICustomEventReceiver names.
namespace DarkTonic.MasterAudio
{
	public class AudioEventGroup
	{
	}
}
