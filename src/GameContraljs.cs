/*
 * Plays the game's music and sound effects from one object that is kept across scene loads. Start
 * creates a child GameObject with its own AudioSource for each sound and gives it a clip set in
 * the Inspector. Only the background source loops, and it plays at volume 0.3. Other code then
 * calls the public methods, and each one that plays a sound first returns when GameDatajs.i_sound
 * is 1. Start must run before any of these calls, because the sources are unassigned until then.
 */
using UnityEngine;

public class GameContraljs:MonoBehaviour
{
	/// <summary>
	/// One source per sound, each on its own child object made in Start.
	/// </summary>
	AudioSource a_as_bg,a_as_button_ok,a_as_button_back,a_as_button_chose,a_as_button_levelup,a_as_life,a_as_say;
	AudioSource[] a_as_fire=new AudioSource[5];
	/// <summary>
	/// EnemyBomb plays the first idle source here, so up to five explosions can overlap, and one
	/// requested while all five are busy is dropped.
	/// </summary>
	AudioSource[] a_as_effect=new AudioSource[5];
	public AudioClip a_c_myfire,a_c_mylife,a_c_enemybomb,a_c_button_ok,a_c_button_back,a_c_button_chose,a_c_button_levelup,a_c_bg;
	/// <summary>
	/// Voice clips for SoundSay, which accepts only indices 0 to 6.
	/// </summary>
	public AudioClip[] a_c_behit=new AudioClip[7];
	
	void Start()
	{
		// The sound objects are parented to this object, so they persist with it.
		DontDestroyOnLoad(this.gameObject);
		GameObject s_bg=new GameObject("g_as_bg");
		s_bg.transform.parent=this.transform;
		s_bg.transform.localPosition=Vector3.zero;
		s_bg.AddComponent<AudioSource>();
		a_as_bg=s_bg.GetComponent<AudioSource>();
		a_as_bg.clip=this.a_c_bg;
		a_as_bg.loop=true;
		// The background is the only looping source and the only one with a lowered volume.
		a_as_bg.volume=0.3f;
		
		GameObject b_button=new GameObject("g_as_button");
		b_button.transform.parent=this.transform;
		b_button.transform.localPosition=Vector3.zero;
		b_button.AddComponent<AudioSource>();
		a_as_button_ok=b_button.GetComponent<AudioSource>();
		a_as_button_ok.clip=this.a_c_button_ok;
		a_as_button_ok.loop=false;
		
		GameObject b_button_chose=new GameObject("g_as_button_chose");
		b_button_chose.transform.parent=this.transform;
		b_button_chose.transform.localPosition=Vector3.zero;
		b_button_chose.AddComponent<AudioSource>();
		a_as_button_chose=b_button_chose.GetComponent<AudioSource>();
		a_as_button_chose.clip=this.a_c_button_chose;
		a_as_button_chose.loop=false;
		
		GameObject b_button_back=new GameObject("g_as_button_back");
		b_button_back.transform.parent=this.transform;
		b_button_back.transform.localPosition=Vector3.zero;
		b_button_back.AddComponent<AudioSource>();
		a_as_button_back=b_button_back.GetComponent<AudioSource>();
		a_as_button_back.clip=this.a_c_button_back;
		a_as_button_back.loop=false;
		
		GameObject b_button_levelup=new GameObject("g_as_button_levelup");
		b_button_levelup.transform.parent=this.transform;
		b_button_levelup.transform.localPosition=Vector3.zero;
		b_button_levelup.AddComponent<AudioSource>();
		a_as_button_levelup=b_button_levelup.GetComponent<AudioSource>();
		a_as_button_levelup.clip=this.a_c_button_levelup;
		a_as_button_levelup.loop=false;

		for(int i=0;i<a_as_fire.Length;i++)
		{
			GameObject g_as_fire=new GameObject("g_as_fire");
			g_as_fire.transform.parent=this.transform;
			g_as_fire.transform.localPosition=Vector3.zero;
			g_as_fire.AddComponent<AudioSource>();
			a_as_fire[i]=g_as_fire.GetComponent<AudioSource>();
			a_as_fire[i].clip=this.a_c_myfire;
			a_as_fire[i].loop=false;
		}	

		GameObject g_as_life=new GameObject("g_as_life");
		g_as_life.transform.parent=this.transform;
		g_as_life.transform.localPosition=Vector3.zero;
		g_as_life.AddComponent<AudioSource>();
		a_as_life=g_as_life.GetComponent<AudioSource>();
		a_as_life.clip=this.a_c_mylife;
		a_as_life.loop=false;
		
		for(int i=0;i<a_as_effect.Length;i++)
		{
			GameObject g_as_effect=new GameObject("g_as_effect");
			g_as_effect.transform.parent=this.transform;
			g_as_effect.transform.localPosition=Vector3.zero;
			g_as_effect.AddComponent<AudioSource>();
			a_as_effect[i]=g_as_effect.GetComponent<AudioSource>();
			a_as_effect[i].clip=this.a_c_enemybomb;
			a_as_effect[i].loop=false;
		}
		
		GameObject g_as_say=new GameObject("g_as_say");
		g_as_say.transform.parent=this.transform;
		g_as_say.transform.localPosition=Vector3.zero;
		g_as_say.AddComponent<AudioSource>();
		a_as_say=g_as_say.GetComponent<AudioSource>();
		// No clip is set here; SoundSay sets one on each call.
		a_as_say.loop=false;
	}
	
	public void MyFire()
	{
	}
	
	public void MyLife()
	{
		if(GameDatajs.i_sound==1){return;}
		
		// Rewinding to 0 restarts the clip from its beginning even if it is still playing.
		a_as_life.time=0;
		a_as_life.Play();
	}
	
	public void EnemyFire()
	{}
	
	public void EnemyBomb()
	{
		if(GameDatajs.i_sound==1){return;}
		
		// For example, with sources 0 and 1 busy and source 2 idle, source 2 plays and the search
		// stops.
		for(int i=0;i<a_as_effect.Length;i++)
		{
			if(a_as_effect[i].isPlaying==false)
			{
				a_as_effect[i].time=0;
				a_as_effect[i].Play();
				break;
			}
		}
	}
	
	public void BGSound()
	{
		if(GameDatajs.i_sound==1){return;}
		a_as_bg.time=0;
		a_as_bg.Play();
	}
	
	public void ButtonOkSound()
	{
		if(GameDatajs.i_sound==1){return;}
		a_as_button_ok.time=0;
		a_as_button_ok.Play();
	}
	
	public void ButtonChoseSound()
	{
		Debug.Log("ButtonChoseSound");
		if(GameDatajs.i_sound==1){return;}
		a_as_button_chose.time=0;
		a_as_button_chose.Play();
	}
	
	public void ButtonBackSound()
	{
		if(GameDatajs.i_sound==1){return;}
		a_as_button_back.time=0;
		a_as_button_back.Play();
	}
	public void ButtonLevelupSound()
	{
		if(GameDatajs.i_sound==1){return;}
		a_as_button_levelup.time=0;
		a_as_button_levelup.Play();
	}
	
	public void SoundClose()
	{
		// Only the music stops, with no i_sound check; the effect sources finish their clips.
		a_as_bg.Stop();
	}
	
	public void SoundOpen()
	{
		// Like the other sounds, plays only while sound is on (i_sound 0), and does not rewind, so
		// the music resumes where it stopped.
		if(GameDatajs.i_sound==1){return;}
		a_as_bg.Play();
	}
	
	public void SoundSay(int i_index)
	{
		if(GameDatajs.i_sound==1){return;}
		if(i_index<0 || i_index>6){return;}
		
		// Stopping first cuts off any line still playing before its clip is replaced.
		a_as_say.Stop();
		a_as_say.clip=a_c_behit[i_index];
		a_as_say.Play();
	}
}
