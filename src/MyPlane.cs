/*
 * Drives the player's plane. After each hit it blinks and ignores damage until the blink ends.
 * While the game runs it keeps its parent inside the play area. In the level state it flies the
 * parent upward until it passes GameDatajs.i_sh and triggers ShowLevelUp. Trigger callbacks report
 * hits through Hurt_myplane on the Game component found on "UI Root".
 */
using UnityEngine;

public class MyPlane : MonoBehaviour {
	
	private int _hp;
	private PLANEMODE _mode;
	private UISprite s_my;
	public bool b_fly ;
	private int i_hurt_max = 10;
	private int i_hurt = 10;
	private float f_hurt;
	private Game j_game;
	private bool b;
	
	public int hp{
		set{
			_hp = value;
		}
		get{
			return _hp;
		}
	}
	public PLANEMODE mode{
		set{
			_mode = value;
		}
		get{
			return _mode;
		}
	}
	// Use this for initialization
	void Start () {
		s_my = gameObject.GetComponent<UISprite>();
		GameObject g = GameObject.Find("UI Root");
		if(g!=null){
			j_game = g.GetComponent<Game>();
		}
		if(j_game==null){
			Debug.Log("init plane error");
		}
		// Starting in hurt mode gives the plane the same blinking grace period on spawn as after a
		// hit.
		behurt();
	}

	void Update() {
		if(_mode == PLANEMODE.hurt){
			f_hurt+=Time.deltaTime;
			// Each 0.1 s tick flips alpha between 0.2 and 1 while i_hurt counts down from 10. The
			// eleventh tick restores full alpha and mode ok, so the grace period lasts about 1.1
			// s.
			if(f_hurt>=0.1){
				f_hurt=0;
				if(i_hurt >0){
					i_hurt--;
					if(s_my.alpha == 0.2f){
						s_my.alpha = 1f;
					}else{
						s_my.alpha = 0.2f;
					}
				}else{
					i_hurt = i_hurt_max;
					s_my.alpha = 1f;
					_mode = PLANEMODE.ok;
				}
			}
		}
		if(GameDatajs.Get_game_state()==GAMESTATE.level){
			if(b_fly){
				if(transform.parent.localPosition.y<GameDatajs.i_sh){
					transform.parent.Translate(new Vector3(0,Time.deltaTime*2,0));
					// Only the frame that crosses i_sh calls ShowLevelUp, because the outer check
					// fails from then on.
					if(transform.parent.localPosition.y>GameDatajs.i_sh){
						GameDatajs.ShowLevelUp();
					}
				}
			}
			return;
		}
		if(GameDatajs.Get_game_state()==GAMESTATE.gamerun){
			// Clamps the parent to a box of i_sw by i_sh centred on zero; the two-argument Vector3
			// constructor sets z to 0.
			if(transform.parent.localPosition.x<-GameDatajs.i_sw/2){
				transform.parent.localPosition = new Vector3(-GameDatajs.i_sw/2,transform.parent.localPosition.y);
			}else if(transform.parent.localPosition.x>GameDatajs.i_sw/2){
				transform.parent.localPosition = new Vector3(GameDatajs.i_sw/2,transform.parent.localPosition.y);	
			}
			if(transform.parent.localPosition.y<-GameDatajs.i_sh/2){
				transform.parent.localPosition = new Vector3(transform.parent.localPosition.x,-GameDatajs.i_sh/2);
			}else if(transform.parent.localPosition.y>GameDatajs.i_sh/2){
				transform.parent.localPosition = new Vector3(transform.parent.localPosition.x,GameDatajs.i_sh/2);	
			}
		}
	}
	public void behurt(){
		_mode = PLANEMODE.hurt;
	}
	void OnTriggerStay(Collider other){
			
		if(GameDatajs.Get_game_state()!=GAMESTATE.gamerun){
			return;
		}
		if(other.gameObject.name=="bullet0"){
			return;
		}
		if(other.gameObject.name=="enemybullet0"){
			// Damage needs mode ok, and behurt switches it to hurt, so repeated enter or stay
			// events during one grace period hurt only once. The bullet is told it collided
			// whether or not damage was dealt.
			if(!GameDatajs.b_bignow&&_mode == PLANEMODE.ok){
				if(j_game.Hurt_myplane()){
					
				}
				behurt();
			}
			other.transform.parent.GetComponent<Bullet>().colled();
			return;
		}
		if(other.gameObject.name=="boss0"||other.gameObject.name=="boss1"||other.gameObject.name=="boss2"
				||other.gameObject.name=="boss3"||other.gameObject.name=="boss4"||other.gameObject.name=="boss5"
				||other.gameObject.name=="boss6"||other.gameObject.name=="boss7"||other.gameObject.name=="boss8"
				||other.gameObject.name=="boss9"||other.gameObject.name=="boss10"||other.gameObject.name=="boss11"){
			if(!GameDatajs.b_bignow&&_mode == PLANEMODE.ok){
				if(j_game.Hurt_myplane()){
					
				}
				behurt();
			}
			return;
		}
		if(other.gameObject.name=="enemy0"){
			if(!GameDatajs.b_bignow&&_mode == PLANEMODE.ok){
				if(j_game.Hurt_myplane()){
					
				}
				behurt();
			}
			return;
		}
	}
	void OnTriggerEnter(Collider other){
			
		if(GameDatajs.Get_game_state()!=GAMESTATE.gamerun){
			return;
		}
		if(other.gameObject.name=="bullet0"){
			return;
		}
		if(other.gameObject.name=="enemybullet0"){
			if(!GameDatajs.b_bignow&&_mode == PLANEMODE.ok){
				if(j_game.Hurt_myplane()){
					
				}
				behurt();
			}
			other.transform.parent.GetComponent<Bullet>().colled();
			return;
		}
		// Enter handles only enemy bullets and enemy0; boss contact is handled only in
		// OnTriggerStay.
		if(other.gameObject.name=="enemy0"){
			if(!GameDatajs.b_bignow&&_mode == PLANEMODE.ok){
				if(j_game.Hurt_myplane()){
					
				}
				behurt();
			}
			return;
		}
	}

}
