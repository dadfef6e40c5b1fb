/*
 * Plays a staged revive animation driven by i_run. press starts it. The life marker then travels
 * to the target given by set while the two side elements slide outward. Next the marker grows to
 * scale 1.5 and shrinks back, after which the layout returns to its start and GameDatajs.reLose is
 * called. Value 0 means idle, and 4 holds without doing anything.
 */
using UnityEngine;

public class relifeEffect : MonoBehaviour {

    public Transform t_big_max;
    public Transform t_life;
    public Transform t_big;

   public int i_run;

    private Vector3 v_life_aim;

    private Vector3 v_big_max = new Vector3(-77, 111, 0);
    private Vector3 v_life = new Vector3(-77, 29, 0);
    private Vector3 v_big = new Vector3(-77, -54, 0);

    private Vector3 v_big_max_aim = new Vector3(-200,0,0);
    private Vector3 v_big_aim = new Vector3(200,0,0);

    public pressed c_pressed;


    public void ready() {
        t_big_max.localPosition = v_big_max;
        t_life.localPosition = v_life;
        t_big.localPosition = v_big;
    }

    /// <summary>
    /// The target is a world position because Update moves t_life.position, so call this before
    /// press or the marker heads to the world origin.
    /// </summary>
    public void set( Vector3 vv) {
        v_life_aim = vv;
    }

	// Update is called once per frame
	void Update () {
        if (i_run == 1) {
            t_life.position = Vector3.MoveTowards(t_life.position, v_life_aim, Time.deltaTime*5);
            // The side slides move a fixed 10 units per frame rather than using deltaTime, so
            // their speed depends on frame rate.
            t_big.localPosition = Vector3.MoveTowards(t_big.localPosition, v_big_aim, 10);
            t_big_max.localPosition = Vector3.MoveTowards(t_big_max.localPosition, v_big_max_aim, 10);
            if (t_life.position == v_life_aim) {
                i_run = 2;
            }
        }
        else if (i_run == 2) {
            t_life.localScale += Time.deltaTime*Vector3.one*4;
            t_big.localPosition = Vector3.MoveTowards(t_big.localPosition, v_big_aim, 10);
            t_big_max.localPosition = Vector3.MoveTowards(t_big_max.localPosition, v_big_max_aim, 10);
            if (t_life.localScale.x >=1.5f) {
                i_run = 3;
            }
        }
        else if (i_run == 3) {
            t_life.localScale -= Time.deltaTime * Vector3.one * 4;
            t_big.localPosition = Vector3.MoveTowards(t_big.localPosition, v_big_aim, 10);
            t_big_max.localPosition = Vector3.MoveTowards(t_big_max.localPosition, v_big_max_aim, 10);
            if (t_life.localScale.x <= 1)
            {
                // Resets only the marker's local position; ready then restores the side elements
                // before the game is notified.
                t_life.localPosition = Vector3.zero;
                i_run = 0;
                ready();
                GameDatajs.reLose();
            }
         }
        else if (i_run == 4) {
        }
    }

    public void press() {
        i_run = 1;
    }
}
