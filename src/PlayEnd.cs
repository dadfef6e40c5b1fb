/*
 * Animates an end-of-play summary as a state machine that FixedUpdate steps through once ShowEnd
 * sets i_state to 1. States 1 to 8 fill the eight parts in turn, one every 0.2 s, each with the
 * next nonzero kill count from GameDatajs.in_kill. Later states pause, drop the button in from six
 * times its size, squash and restore this object, and then rest at state 15.
 */
using UnityEngine;

public class PlayEnd : MonoBehaviour {

	public PlayEndPart[] c_playpart = new PlayEndPart[8];
	public Transform t_but;

	private float f_step = 0.0f;
	private float f_step_max = 0.2f;
	private int i_step = 0;

	public int i_state = 0;

	void FixedUpdate()
	{
		if(i_state <=0)
		{
			return;
		}
		if (i_state <= 8)
		{
			f_step += Time.deltaTime;
			if(f_step >= f_step_max)
			{
				if(get_show())
				{
					Debug.Log(i_step + " " +GameDatajs.in_kill[i_step-1]);
					// get_show leaves i_step one past the positive entry it found, so index
					// i_step-1 is both the enemy type and the count, e.g. in_kill = {0,4,...} puts
					// type 1 with count 4 into the first part.
					c_playpart[i_state-1].Set_number(i_step-1, GameDatajs.in_kill[i_step-1]);
					f_step  = 0.0f;
					i_state ++;
					GameDatajs.SoundButtonChoseSound();
				}
				else
				{
					// With no kills left, the part is cleared and the state advances without
					// resetting f_step, so the remaining parts are cleared on the following ticks
					// with no wait.
					c_playpart[i_state-1].Set_number(0, 0);

					i_state++;
				}
			}
		}
		else if (i_state <= 9) // 显示做够
		{
			f_step += Time.deltaTime;
			if(f_step >= (f_step_max * 4.0f))
			{
				f_step  = 0.0f;
				i_state ++;
			}
		}
		else if (i_state <= 10)
		{
			t_but.localPosition = Vector3.zero;
			t_but.localScale = Vector3.one * 6.0f;
			i_state ++;
		}
		else if (i_state <= 11)	// button 变小
		{
			t_but.localScale *= 0.85f;
			if(t_but.localScale.x <= 1.0f)
			{
				t_but.localScale = Vector3.one * 1.0f;
				i_state ++;
				GameDatajs.SoundMyLife();
			}
		}
		else if (i_state <= 12)	//变小
		{
			transform.localScale *= 0.9f;
			if(transform.localScale.x <= 0.8f)
			{
				i_state ++;
			}
		}
		else if (i_state <= 13)
		{
			transform.localScale *= 1.04f;
			if(transform.localScale.x >= 1.0f)
			{
				transform.localScale = Vector3.one;
				i_state ++;
			}
		}
		else if (i_state <= 14)
		{
			f_step += Time.deltaTime;
			if(f_step >= (f_step_max * 6.0f))
			{
				f_step  = 0.0f;
				i_state ++;
			}
		}
		else if (i_state <= 15)
		{

		}

	}

	bool get_show()
	{
		if(i_step >= GameDatajs.in_kill.Length)
		{
			return false;
		}
		for (int i = i_step;i<GameDatajs.in_kill.Length;i++)
		{
			if(GameDatajs.in_kill[i] > 0)
			{
				i_step = i+1;
				return true;
			}
		}
		i_step = GameDatajs.in_kill.Length;
		return false;
		}

	public void ShowEnd()
	{
		transform.localScale = Vector3.one;
		
		t_but.localPosition = GameDatajs.v_wait;
		
		for (int i=0;i<c_playpart.Length;i++)
		{
			c_playpart[i].Set_number(0, 0);
		}
		i_step = 0;
		f_step = 0.0f;
		i_state = 1;
	}
}
