/*
 * Displays one summary entry: an enemy icon picked by type from GameDatajs.s_enemy_name, plus a
 * count of up to three digits drawn with GameDatajs.s_play_nuber sprites.
 */
using UnityEngine;

public class PlayEndPart : MonoBehaviour {

	public UISprite cns_x;
	public UISprite cns_plane;
	public UISprite[] cns_number = new UISprite[3];


	/// <summary>
	/// A type outside 0 to 7, or a count of 0 or below, hides every sprite, and PlayEnd uses
	/// Set_number(0, 0) this way to clear a part. The most significant digit always goes to
	/// cns_number[0], e.g. 47 shows 4 and then 7, with the third slot hidden.
	/// </summary>
	public void Set_number(int typ, int numb)
	{
		if((typ < 0) ||(typ > 7))
		{
			cns_x.enabled = false;
			cns_plane.enabled = false;
			cns_number[0].enabled = false;
			cns_number[1].enabled = false;
			cns_number[2].enabled = false;
			return;
		}
		
		if (numb <=0)
		{
			cns_x.enabled = false;
			cns_plane.enabled = false;
			cns_number[0].enabled = false;
			cns_number[1].enabled = false;
			cns_number[2].enabled = false;
			return;
		}
		
		if(numb <10)
		{
			cns_x.enabled = true;
			cns_plane.enabled = true;
			cns_number[0].enabled = true;
			cns_number[1].enabled = false;
			cns_number[2].enabled = false;
			
			cns_number[0].spriteName = GameDatajs.s_play_nuber[numb];
		}
		else if(numb <100)
		{
			cns_x.enabled = true;
			cns_plane.enabled = true;
			cns_number[0].enabled = true;
			cns_number[1].enabled = true;
			cns_number[2].enabled = false;
			
			cns_number[0].spriteName =  GameDatajs.s_play_nuber[numb / 10];
			cns_number[1].spriteName =  GameDatajs.s_play_nuber[numb % 10];
		}
		else if(numb <1000)
		{
			cns_x.enabled = true;
			cns_plane.enabled = true;
			cns_number[0].enabled = true;
			cns_number[1].enabled = true;
			cns_number[2].enabled = true;
			
			cns_number[0].spriteName =  GameDatajs.s_play_nuber[numb/100];
			// (numb / 10) % 10 gives the middle digit, e.g. 305 splits into 3, 0 and 5.
			cns_number[1].spriteName =  GameDatajs.s_play_nuber[(numb / 10) % 10];
			cns_number[2].spriteName =  GameDatajs.s_play_nuber[numb % 10];
		}
		
		cns_plane.spriteName = GameDatajs.s_enemy_name[typ];
	}
}
