/*
 * Plays a one-second expanding effect started by set(): each frame t_life grows by 7% and t_life1
 * by 11%, so the growth depends on frame rate. When f_time reaches f_time_max, the object moves to
 * x 5000 and both scales reset; an f_time of -1 means idle.
 */
using UnityEngine;

public class Life : MonoBehaviour {
    public Transform t_life;
    public Transform t_life1;
    float f_time = -1;
    float f_time_max = 1;
    public void set()
    {
        f_time = 0;
        t_life.localScale = Vector3.one;
        t_life1.localScale = Vector3.one * 0.5f;
        transform.localPosition = Vector3.zero;
    }
	// Update is called once per frame
	void Update () {
	    if (f_time >=0)
	    {
	        f_time += Time.deltaTime;
	        t_life.localScale *= 1.07f;
            t_life1.localScale *= 1.11f;

            if (f_time >= f_time_max )
	        {
	            f_time = -1;
                transform.localPosition = new Vector3(5000, 0, 0);
                t_life.localScale = Vector3.one;
                t_life1.localScale = Vector3.one*0.5f;
            }
	    }

	}
}
