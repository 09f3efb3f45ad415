/*
 * Plays music and sound effects by clip name from lists set in the inspector. One SoundManager
 * instance survives scene loads and owns one looping music source plus a pool of effect sources.
 * Every frame, Update copies each clip's list volume onto the source playing it, or zeroes the
 * volume when muted.
 */
using UnityEngine;

[System.Serializable]
public class BGM
{
	
	[SerializeField]private AudioClip clip;
	[MyRange(0f, 1f)]
	public float volume = 1.0f;
	/// <summary>
	/// Clip returns the serialized clip, which is null when none is assigned.
	/// </summary>
	public AudioClip Clip{ get{ return (this.clip != null)? this.clip: null;} }
	
	
		
}

[System.Serializable]
public class SE
{
	
	[SerializeField]private AudioClip clip;
	[MyRange(0f, 1f)]
	public float volume = 1.0f;
	public AudioClip Clip{ get{ return (this.clip != null)? this.clip: null;} }
	
		
}

public class SoundManager : Singleton<SoundManager>{
	
	public bool bgm_mute = false;
	public bool se_mute = false;
	
	
	[SerializeField]private BGM[] bgm_list;
	
	[SerializeField]private SE[] se_list;
	
	private AudioSource bgm_source;
	
	private AudioSource[] se_source;
	public int se_source_num = 5;
	
	void Awake () {
		
		// Any copy other than the Singleton instance destroys its GameObject, so only one set of
		// sources exists.
		if(this != SoundManager.Instance)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		bgm_source = gameObject.AddComponent<AudioSource>();
		bgm_source.loop = true;
		// The pool size is read only here, so changing se_source_num later does not resize the
		// pool.
		se_source = new AudioSource[se_source_num];
		for(int i=0; i<se_source.Length;i++){
			se_source[i] = gameObject.AddComponent<AudioSource>();
		}
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(bgm_mute){
			bgm_source.volume = 0.0f;
		}else{
			foreach(var d in bgm_list){
				// The volume comes from the first entry whose clip matches. If none matches, the
				// volume is left unchanged.
				if(bgm_source.clip == d.Clip){
					bgm_source.volume = d.volume;
					break;
				}
			}
		}
		
		if(se_mute){
			
			foreach(var n in se_source){
				n.volume = 0.0f;
	
				}
		}else{
		
			foreach(var se in se_list){
				foreach(var source in  se_source){
					if(source.clip == se.Clip){
						source.volume = se.volume;
					}	
				}
			}
		} 	
	
	}
	
	public void PlayBGM(string arg_name, bool arg_loop = true){
		// Asking for the music that is already playing returns early, so it does not restart.
		if(bgm_source.clip != null && bgm_source.clip.name == arg_name && bgm_source.isPlaying){
			return;
		}		
		
		foreach(var d in bgm_list){
			if(d.Clip.name == arg_name){
			bgm_source.Stop();
			bgm_source.loop = arg_loop;			
			bgm_source.clip = d.Clip;
			bgm_source.Play();			
			return;
			}
		}
		Debug.LogWarning("BGMName \"" + arg_name + "\" Not Found");
	}

	public void PauseBGM(){
			bgm_source.Pause();
	}
	
	public void StopBGM(){
			bgm_source.Stop();
	
	}

	
	public void PlaySE(string arg_name)
	{		
		
		foreach(var n in se_source){
		
			// A source that already holds this clip is replayed first, which restarts it even
			// while playing. Otherwise the first idle source takes the clip. If every source is
			// busy, the warning is logged even when the name exists.
			if(n.clip != null && n.clip.name == arg_name)
			{
				n.Play();
				return;
			}
		}
		foreach(var n in se_source){
			if(n.isPlaying == false){
				foreach(var d in se_list){
					if(d.Clip.name == arg_name){
					
						
						n.clip = d.Clip;
						n.Play();
						
						
						
						return;
					}
				}
			}
		}
		Debug.LogWarning("SEName \"" + arg_name + "\" Not Found");
	}
	

	public bool IsPlaySE(string arg_name)
	{
		foreach(var n in se_source){
			// Only the first source holding the clip is checked.
			if(n.clip != null && n.clip.name == arg_name){
				return n.isPlaying;
			}	
		}
		return false;	
	}
	
	public void StopSE(string arg_name){
		foreach(var n in se_source){
		
		
			if(n.clip != null && n.clip.name == arg_name){
			n.Stop();
			}
		}
	
	}
	public void StopAllSE(){
		foreach(var n in se_source){
			n.Stop();
		}
	}
	
		
}
