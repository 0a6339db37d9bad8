/*
 * Holds one sound definition: id, name, loaded clip, delay before playback, volume factor and
 * start offset in seconds.
 */
using UnityEngine;

namespace AnimationSystem
{
public class mdl_SoundFX
{
	public mdl_SoundFX(int sid, string sname, AudioClip sp, float sd, float sv, float st){
		sfx_id = sid;
		sfx_Name = sname;
		sfx_Clip = sp;
		sfx_Delay = sd;
		sfx_Volume = sv;
		sfx_Start = st;
	}

	public int sfx_id { get; private set; }
	public string sfx_Name { get; private set; }
	public AudioClip sfx_Clip { get; private set; }
	public float sfx_Delay { get; private set; }
	public float sfx_Volume { get; private set; }
	public float sfx_Start { get; private set; }
	public bool sfx_Loop { get; private set; }
}
}
