/*
 * Runs a timed grab minigame, plus string-keyed lookup tables whose lookups log and return a
 * default instead of throwing. Grab keeps an integer state. set_state(1) resets the panels, and
 * play (2) starts after two seconds or on any press. GrabBox hits call collied to fill a power
 * bar; more than i_money_win hits wins (3), and a countdown reaching zero loses (4). In states 3
 * and 4 a press hides the panels via state 0 and calls GameDatajs.myplane_fly.
 */
using UnityEngine;
using System.Collections.Generic;


public class Linea
{
	public Dictionary<string,int> Line = new Dictionary<string, int>();
	public Linea(){
		
	}
	
	public void AddKeyValue(string a,int b){
		// Dictionary.Add throws on a duplicate key, so each key can be added only once.
		Line.Add (a, b);
	}
	
	/// <summary>
	/// A missing key logs and returns 0, so an absent entry reads the same as a stored zero.
	/// </summary>
	public int GetValue(string k){
		if(Line.ContainsKey(k)){
			return Line[k];
		}else{
			Debug.Log("Get Value error "+k);
			return 0;
		}
	}
	
}

public class Lineb
{
	public Dictionary<string,string> Line = new Dictionary<string, string>();
	public Lineb(){
		
	}
	
	public void AddKeyValue(string a,string b){
		Line.Add (a, b);
	}
	
	public string GetValue(string k){
		if(Line.ContainsKey(k)){
			return Line[k];
		}else{
			Debug.Log("Get Value error "+k);
			return null;
		}
	}
	
}

public class Linec
{
	public Dictionary<string,float> Line = new Dictionary<string, float>();
	public Linec(){
		
	}
	
	public void AddKeyValue(string a,float b){
		Line.Add (a, b);
	}
	
	public float GetValue(string k){
		if(Line.ContainsKey(k)){
			return Line[k];
		}else{
			Debug.Log("Get Value error "+k);
			return 0;
		}
	}
	
}

public class TableData
{
	public Dictionary<string,Lineb>  TableD= new Dictionary<string, Lineb>();
	public TableData(){
		
	}
	
	public void AddLine(string a,Lineb b){
		TableD.Add (a, b);
	}
	
	public void AddKeyValue(string a,Lineb b){
	}
	
	public Lineb GetLine(string key){
		if(TableD.ContainsKey(key)){
			return TableD[key];
		}else{
			Debug.Log("Get line error "+key);
			return null;
		}
	}
	
	/// <summary>
	/// Returns null both when the line is missing here and when the key is missing in that line's
	/// Lineb.
	/// </summary>
	public string GetValue(string line,string key){
		if(TableD.ContainsKey(line)){
			return TableD[line].GetValue(key);
		}else{
			Debug.Log("Get line error "+line+" key is "+key);
			return null;
		}
	}
}

public class Grab : MonoBehaviour {
	public Transform t_all,t_all1,t_show,t_grabTrail;
	
	/// <summary>
	/// Elements are hidden by moving them to this off-screen position rather than deactivating
	/// them.
	/// </summary>
	Vector3 v3_wait = new Vector3(1500f,0f,0f);
	
	bool b_down;
	public UISprite cns_power;
	public UISprite[] cns_timer = new UISprite[4];
	public Transform t_power,t_timer,t_lose,t_win;
	Vector3 v3_power=new Vector3(0,1f,1f);
	float f_power;
	
	float f_time=10,f_time_max = 10;
	int i_money = 0,i_money_win = 20,i_money_max = 300;
	
	int i_state;
	
	void Start () {
		
	}
	
	public void wait(){
		t_all.localPosition = v3_wait;
		t_all1.localPosition = v3_wait;
	}
	
	public void reset(){
		t_all.localPosition = Vector3.zero;
		t_all1.localPosition = Vector3.zero;
		t_lose.localPosition = v3_wait;
		t_win.localPosition = v3_wait;
		t_show.localPosition = Vector3.zero;
		t_timer.localPosition = Vector3.zero;
		
		cns_power.spriteName = "play_grab_power";
		i_money = 0;
		v3_power = new Vector3(0,1f,1f);
		t_power.localScale = v3_power;
		f_time = f_time_max;
	}
	
	/// <summary>
	/// Fires on both press and release, so in state 1 either one starts play, while states 3 and 4
	/// act only on a press down.
	/// </summary>
	void OnPress(bool isDown){
		b_down = isDown;
		if(i_state == 1){
			set_state(2);
		}else if(i_state == 3){
			if(b_down){
				set_state(0);
				GameDatajs.myplane_fly();
			}
		}else if(i_state == 4){
			if(b_down){
				set_state(0);
				GameDatajs.myplane_fly();
			}
		}
	}
	
	public void collied(){
		if(i_state == 2){
			i_money ++;
			// The bar fills linearly: 10 hits give scale 0.5 and 20 give 1, clamped after that;
			// winning needs a 21st hit because the check is strictly greater.
			f_power = (float)i_money/i_money_win;
			if(f_power>1){
				f_power = 1;
			}
			v3_power = new Vector3(f_power,1f,1f);
			t_power.localScale = v3_power;
			if(i_money>i_money_win){
				cns_power.spriteName = "play_grab_power1";
				set_state(3);
			}
		}
	}
	
	public void set_state(int a){
		i_state = a;
		if(i_state == 0){
			wait();
		}else if(i_state == 1){
			reset();
		}else if(i_state == 2){
			f_time = f_time_max;
			t_show.localPosition = v3_wait;
		}else if(i_state == 3){
			t_win.localPosition = Vector3.zero;
			GameDatajs.set_grab_win();
			f_time = 2;
		}else if(i_state == 4){
			t_timer.localPosition = v3_wait;
			t_lose.localPosition = Vector3.zero;
		}
	}
	

	void FixedUpdate () {
		if(i_state == 0){
		}else if(i_state == 1){
			f_time -= Time.deltaTime;
			// Starting from f_time_max of 10, this fires about two seconds after reset.
			if(f_time<8){
				set_state(2);
			}
		}else if(i_state == 2){
			
			if(b_down){
				// Maps the last touch position into local coordinates by subtracting half of
				// GameDatajs.v_wh and scaling by GameDatajs.f_w2h.
				t_grabTrail.localPosition = (UICamera.lastTouchPosition - GameDatajs.v_wh/2)*(GameDatajs.f_w2h);
			}
			
			f_time -= Time.deltaTime;
			if(f_time<=0)
			{
				// Clamped so the digits show zeros before switching to the lose state.
				f_time = 0;
				cns_timer[0].spriteName = GameDatajs.s_play_nuber[(int)(f_time/10)];
				cns_timer[1].spriteName = GameDatajs.s_play_nuber[(int)(f_time)];
				cns_timer[2].spriteName = GameDatajs.s_play_nuber[(int)((f_time*10)%10)];
				cns_timer[3].spriteName = GameDatajs.s_play_nuber[(int)((f_time*100)%10)];
				set_state(4);
				return;
			}
			// Four digit sprites: at 7.25 seconds the indexes are 0, 7, 2 and 5.
			cns_timer[0].spriteName = GameDatajs.s_play_nuber[(int)(f_time/10)];
			cns_timer[1].spriteName = GameDatajs.s_play_nuber[(int)(f_time)];
			cns_timer[2].spriteName = GameDatajs.s_play_nuber[(int)((f_time*10)%10)];
			cns_timer[3].spriteName = GameDatajs.s_play_nuber[(int)((f_time*100)%10)];
		}else if(i_state == 3){
			
		}else if(i_state == 4){
			
		}
	}

}
