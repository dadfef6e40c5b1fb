/*
 * Plays a one-shot ring effect once Show resets it. A state machine in FixedUpdate, advanced by
 * i_step, first grows t_1 to full size. It then fades cns_1 while scaling up t_0, stretches t_2
 * vertically to full height and narrows it horizontally to nothing. Every change is made per
 * physics tick, not per second.
 */
using UnityEngine;

public class UpEffect : MonoBehaviour {

	public Transform t_0;
	public Transform t_1;
	public Transform t_2;
	
	public UISprite cns_0;
	public UISprite cns_1;
	public UISprite cns_2;

	private float f_time0 = 0.0f;
	private float f_time1 = 0.0f;
	private float f_time2 = 0.0f;
	
	private float f_time_max0;
	private float f_time_max1;
	private float f_time_max2;

	public int i_step = 0;//0,为消失状态，1：小圈变大，0.5s ,颜色不变.。2：后圈 然后 第二个圈来。3：后以圈消失

	private float f_testtime = 0.0f;

	void FixedUpdate()
	{
		if(b_show)
		{
			f_testtime += Time.deltaTime;
			if(i_step == 1)
			{
				t_1.localScale += Vector3.one * 0.1f;
				
				if(t_1.localScale.x >= 1)
				{
					t_1.localScale = Vector3.one;
					cns_0.enabled = true;
					cns_1.alpha = 1.0f;
					t_0.localPosition = Vector3.zero;
					t_0.localScale = Vector3.one;
					i_step ++;
				}
			}
			else if(i_step == 2)
			{
				cns_1.alpha -= 0.05f;
				t_0.localScale *= 1.025f;
				// Alpha falls by 0.05 per tick, so from 1 it takes about 4 ticks to reach 0.8,
				// then about 14 more in step 3 to reach 0.1.
				if(cns_1.alpha <= 0.8f)
				{
					cns_2.enabled = true; 
					t_2.localScale = new Vector3(1,0,1);
					i_step ++;
				}
			}
			else if(i_step == 3)
			{
				cns_1.alpha -= 0.05f;
				t_0.localScale *= 1.01f;
				t_2.localScale += new Vector3(0,0.1f,0);
				if(cns_1.alpha <= 0.1f)
				{
					cns_0.enabled = false; 
					cns_1.enabled = false; 
					
					i_step ++;
				}
			}
			else if(i_step == 4)
			{
				t_2.localScale += new Vector3(0,0.1f,0);
				if(t_2.localScale.y >= 1.0f)
				{
					t_2.localScale = Vector3.one;
					i_step ++;
				}
			}
			else if(i_step == 5)
			{
				t_2.localScale -= new Vector3(0.05f,0,0);
				if(t_2.localScale.x <= 0.0f)
				{
					cns_2.enabled = false;
					i_step ++;
				}
			}
			else
			{
				// From i_step 6 onward only t_1 is held at zero scale; b_show is never cleared
				// here, so this branch keeps running on every tick until Show is called again.
				t_1.localScale = Vector3.zero;
			}
		}
	}

	bool b_show = false;

	public void Show()
	{
		f_testtime = 0.0f;
		cns_0.enabled = false;
		cns_1.enabled = true;
		cns_2.enabled = false;
		
		t_1.localScale = Vector3.zero;
		cns_1.alpha = 1.0f;
		
		// Step 1 grows t_1 from the zero scale set above by 0.1 per tick, reaching full size after
		// about 10 ticks.
		i_step = 1;
		b_show = true;
	}
}
