/*
 * Shows a result banner whose icon sprite depends on the first argument to showMessage. Type 0
 * hides itself after f_time_max seconds in Update. Any other type shows one content panel over the
 * background and waits for press to hide it. Start registers the instance in
 * GameDatajs.c_message_show so other code can reach it.
 */
using UnityEngine;

public class MessageShow : MonoBehaviour {
	public UISprite cns_yn;
	public Transform t_bg;
	public BoxCollider bc_but;
	private bool b_show;
	private float f_time;
	public Transform[] t_content = new Transform[10];
	private int i_type;
	private float f_time_max = 2;
	private Vector3 v_wait = new Vector3(1500,0,0);
	private Vector3 v_use = new Vector3(0,-480,0);
	// Use this for initialization
	void Start () {
		transform.localPosition = v_wait;
		GameDatajs.c_message_show = null;
		GameDatajs.c_message_show = this;
		bc_but.enabled = false;
	}
	
	/// <summary>
	/// b picks the mode: 0 is timed, and 1 to 9 selects t_content[b]. The loops start at 1, so
	/// t_content[0] is never moved.
	/// </summary>
	public void showMessage(int a,int b){
				Debug.Log (a+"  "+b);
		i_type = b;
		if(a==0){
			cns_yn.spriteName = "ui_cg";
		}else{
			cns_yn.spriteName = "ui_sb";
		}
		transform.localPosition = Vector3.zero;
		if(i_type==0){
			b_show = true;
			f_time = 0;
			t_bg.localPosition = v_wait;
			for (var i = 1; i < t_content.Length;i++) {
				t_content[i].localPosition = v_wait;	
			}
			bc_but.enabled = false;
		}else{
			b_show = false;
			t_bg.localPosition = Vector3.zero;
			for (var i = 1; i < t_content.Length;i++) {
				t_content[i].localPosition = v_wait;	
			}
			t_content[i_type].localPosition = v_use;
			bc_but.enabled = true;
		}
	}
	// Update is called once per frame
	void Update () {
		if(b_show){
			f_time += Time.deltaTime;
			if(f_time>=f_time_max){
				b_show = false;
				f_time = 0;
				transform.localPosition  = v_wait;
			}
		}
	}
	public void press(){
		transform.localPosition = v_wait;
		if(i_type == 0){
		}
	}
}
