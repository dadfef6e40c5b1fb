/*
 * Pooled projectile that, once set_bullet places it, flies along its local up axis each physics
 * step and spins its sprite. When it leaves the screen area or is spent, it parks itself off
 * screen and turns itself off. Player bullets move with +v and others with -v; type-1 bullets
 * never move here and are retired only by close with a matching type.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

    public GameObject g_bullet;

    private float speed = 1;

    private float f_rotate = 1;

    public bool alive;
    public bool useing;
    private float alive_time;
    private BulletOf its;
    public int i_ndex;

    private int i_w;
    private int i_h;

    public int i_bu_type;

	void Start () {
	
	}

    public void init_bullet(BulletOf b,MYLAYER l,int i)
    {
        its = b;
        i_ndex = i;
    }

    /// <summary>
    /// Sets position, angles, spin, type, size margins and signed speed, and turns collider and
    /// component back on, so a bullet parked by wait can be reused; e.g. v 600 gives speed 600 for
    /// a player bullet and -600 otherwise.
    /// </summary>
    public void set_bullet(Vector3 a , Vector3 r , float v  ,int w , int h , float ro , int ty)
    {
        transform.localPosition = a;
        transform.localEulerAngles = r;
        f_rotate = ro;
        i_bu_type = ty;

        if(i_bu_type == 1)
        {
            
        }

        if (its == BulletOf.me)
        {
        }
        else
        {
        }
        i_w = w;
        i_h = h;
        if (its == BulletOf.me)
        {
            speed = v;
        }
        else
        {
            speed = -v;
        }
        alive = true;

        g_bullet.collider.enabled = true;
        g_bullet.transform.localEulerAngles = Vector3.zero;
        enabled = true;
        
    }

    public void set_use()
    {
        useing = true;
    }
	
	void FixedUpdate () {
        if (alive)
        {
            if (GameDatajs.game_state == GAMESTATE.gamerun || GameDatajs.game_state == GAMESTATE.level || GameDatajs.game_state == GAMESTATE.showPlane)
            {
                if (i_bu_type == 1)
                {
                    return;
                }
                transform.Translate(Vector3.up * Time.deltaTime * speed);

                if(g_bullet != null && f_rotate != 0)
                {
                    // Rotates by f_rotate degrees each physics step, not scaled by time.
                    g_bullet.transform.Rotate( f_rotate * Vector3.forward);
                }
                    
                alive_time += Time.deltaTime;
                if (alive_time > 1.5)
                {
                }

                // The bullet only leaves after passing the edge by i_h or i_w; e.g. with i_sh 960
                // and i_h 40 it retires past y 520 or -520.
                if (transform.localPosition.y > GameDatajs.i_sh / 2 + i_h)
                {
                    wait();
                }
                else if (transform.localPosition.y < -GameDatajs.i_sh / 2 - i_h)
                {
                    wait();
                }

                if (transform.localPosition.x > GameDatajs.i_sw / 2 + i_w)
                {
                    wait();
                }
                else if (transform.localPosition.x < -GameDatajs.i_sw / 2 - i_w)
                {
                    wait();
                }
            }
        }
	}

    /// <summary>
    /// bulletWait gets the position before the bullet is moved to 5000,5000,5000 and its collider
    /// and FixedUpdate are switched off.
    /// </summary>
    public void wait()
    {
        if (its == BulletOf.me)
        {
            GameDatajs.bulletWait(transform.localPosition);
        }
        alive = false;
        useing = false;
        alive_time = 0;
        transform.localPosition = new Vector3(5000,5000,5000);

        g_bullet.collider.enabled = false;

        enabled = false;
    }

    public void colled()
    {
        if (i_bu_type != 1)
        {
            wait();
        }
        else
        {
            
        }
        
    }


    public void close(int a)
    {
        if (i_bu_type == a)
        {
            wait();
        }
        else
        {

        }

    }






}
