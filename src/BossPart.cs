/*
 * Damage target for one piece of a boss. While the game runs, a bullet object named bullet0
 * overlapping the part's trigger lowers its hp, and the same amount goes to the owning Boss. At
 * zero hp the part turns off its collider and reports its index through BossPart_over. Ordinary
 * bullets are spent on the hit through Bullet.colled, while type-1 bullets stay in play and hurt
 * the part again after a short timer. BossPartGun is a separate static lookup of Vector3 arrays
 * keyed by two small integers, with a fallback entry for pairs it does not match.
 */
using UnityEngine;

public class BossPart : MonoBehaviour {

    public Boss c_boss;
    public Transform t_boss;

    public int i_bossPart;

    public Vector3[]  v3_gun;


    private int i_boss;
    private float f_boss_behit = -1;

    /// <summary>
    /// Hit timer for type-1 bullets: -1 means the next contact hurts, and 0 or more counts seconds
    /// since the last hurt until it passes f_big_behit_max.
    /// </summary>
    private float f_big_behit = -1;
    private float f_big_behit_max = 0.06f;


    /// <summary>
    /// Only true after use_bossPart; OnTriggerStay and beHurtLife ignore the part while it is
    /// false, and over clears it.
    /// </summary>
    public bool alive;

    public int hp = 50;
    public int hp_max = 50;

    /// <summary>
    /// Second gate beside alive; nothing in this class sets it, so it must be switched on from
    /// outside before any hit counts.
    /// </summary>
    public bool b_canbehit;


    public void set_bossPart(int ind)
    {
        i_bossPart = ind;
    }

    public void use_bossPart()
    {
        alive = true;
    }


    /// <summary>
    /// Takes one GameDatajs.i_hurt from this part and forwards the same amount to c_boss.beHurt, so
    /// the boss's own total drops with every part hit; OnTriggerStay checks alive before calling
    /// it.
    /// </summary>
    public void beHurt()
    {
        hp -= GameDatajs.i_hurt;


        c_boss.beHurt(GameDatajs.i_hurt);

        if (hp <= 0)
        {
            over();
        }

        
    }

    /// <summary>
    /// Heavier hit that costs four times i_hurt but, unlike beHurt, is not passed to c_boss; e.g.
    /// with i_hurt 5 and hp 50 the part ends on the third call (30, 10, -10).
    /// </summary>
    public void beHurtLife()
    {
        if (alive && b_canbehit)
        {
            hp -= GameDatajs.i_hurt * 4;
            if (hp <= 0)
            {
                over();
            }
        }
    }


    /// <summary>
    /// Turning the collider off stops further OnTriggerStay calls for this part, and then the boss
    /// is told by i_bossPart which part ended.
    /// </summary>
    void over()
    {
        alive = false;


        collider.enabled = false;
        if (c_boss != null)
        {
            c_boss.BossPart_over(i_bossPart);
        }
        else
        {
            Debug.LogError("c_boss == null in bossPart");
        }
    }


    void OnTriggerStay(Collider other)
    {
        if (GameDatajs.Get_game_state() != GAMESTATE.gamerun)
        {
            return;
        }
        if (alive && b_canbehit)
        {
            if (other.gameObject.name == "enemy0")
            {
                return;
            }
            // The Bullet component sits on the hit object's parent, so the lookup goes through
            // transform.parent.
            if (other.gameObject.name == "bullet0")
            {
                Bullet a = other.transform.parent.GetComponent<Bullet>();
                if (a != null && a.alive)
                {
                    // Type-1 bullets are not spent on contact: the part is hurt when the timer is
                    // -1, then the timer runs on later stay calls and resets once past 0.06 s.
                    // With 0.05 s steps that is a hurt on every third call: hurt, 0.05, 0.10
                    // resets, hurt.
                    if (a.i_bu_type == 1)
                    {
                        if (f_big_behit == -1)
                        {
                            beHurt();
                            f_big_behit = 0;
                            GameDatajs.bulletWait(gameObject.transform.localPosition);
                        }
                        else if (f_big_behit >= 0)
                        {
                            f_big_behit += Time.deltaTime;
                            if (f_big_behit > f_big_behit_max)
                            {
                                f_big_behit = -1;
                            }
                        }
                    }
                    else
                    {
                        // The hurt comes first, then colled retires an ordinary bullet, so its
                        // alive flag is false before any later overlap could hit again.
                        beHurt();
                        a.colled();
                        

                    }

                    
                    
                }
                
                return;
            }
            if (other.gameObject.name == "enemybullet0")
            {
                return;
            }
            if (other.gameObject.name == "man")
            {
                return;

            }

        }
        return;

    }
}
/// <summary>
/// Fixed Vector3 tables looked up by Get_gun; the arrays are shared static instances, so a caller
/// that writes into a returned array changes it for every later lookup.
/// </summary>
public static class BossPartGun
{
        public static Vector3[] v3_0_1 = 
        {
            new Vector3(0,-40,4)
        };
        public static Vector3[] v3_0_2 = 
        {
            new Vector3(0,-70,1)
        };
        public static Vector3[] v3_0_3 = null;
        public static Vector3[] v3_0_4 = 
        {

            new Vector3(-38,-44,5),
            new Vector3(18,-44,5)

        };
        public static Vector3[] v3_0_5 = 
        {

            new Vector3(4,-89,6)
            
        };

        public static Vector3[] v3_0_6 = 
        {

            new Vector3(-3,-30,7)

        };

        public static Vector3[] v3_0_7 = 
        {

            new Vector3(0,-90,0)

        };

        public static Vector3[] v3_1_1 = 
        {
            new Vector3(0,-72,3)
        };
        public static Vector3[] v3_1_2 = 
        {
            new Vector3(0,-34,8)
        };
        public static Vector3[] v3_1_3 = null;
        public static Vector3[] v3_1_4 = 
        {

            new Vector3(-13,-53,2)

        };
        public static Vector3[] v3_1_5 = 
        {

            new Vector3(-10,-71,3),
            new Vector3(10,-71,3),
            new Vector3(-34,-40,2),
            new Vector3(34,-40,2)
            
        };

        public static Vector3[] v3_2_1 = 
        {
            new Vector3(0,-65,0),
            new Vector3(-30,-6,5),
            new Vector3(30,-6,5),
        };
        public static Vector3[] v3_2_2 = 
        {
            new Vector3(12,-60,2),
            new Vector3(-20,-60,6)
            
        };
        public static Vector3[] v3_2_3 = 
        {
            new Vector3(0,-39,7),
            new Vector3(-19,-39,8),
            new Vector3(19,-39,8)
        };
        public static Vector3[] v3_2_4 = 
        {
            new Vector3(-9,-67,1),
            new Vector3(9,-67,1)
            
        };
        public static Vector3[] v3_2_5 = 
        {
            new Vector3(0,-37,0)

        };

        /// <summary>
        /// Picks the table for a in 0..2 and b in 1..7 (a 0) or 1..5 (a 1 and 2). Pairs (0,3) and
        /// (1,3) return null, and any other unmatched pair, such as (1,6) or (3,1), falls through
        /// to v3_0_1.
        /// </summary>
        public static Vector3[] Get_gun(int a, int b)
        {
            if (a == 0)
            {
                if (b == 1)
                {
                    return v3_0_1;
                }
                else if (b == 2)
                {
                    return v3_0_2;
                }
                else if (b == 3)
                {
                    return v3_0_3;
                }
                else if (b == 4)
                {
                    return v3_0_4;
                }
                else if (b == 5)
                {
                    return v3_0_5;
                }
                else if (b == 6)
                {
                    return v3_0_6;
                }
                else if (b == 7)
                {
                    return v3_0_7;
                }
            }
            else if (a == 1)
            {
                if (b == 1)
                {
                    return v3_1_1;
                }
                else if (b == 2)
                {
                    return v3_1_2;
                }
                else if (b == 3)
                {
                    return v3_1_3;
                }
                else if (b == 4)
                {
                    return v3_1_4;
                }
                else if (b == 5)
                {
                    return v3_1_5;
                }
            }
            else if (a == 2)
            {
                if (b == 1)
                {
                    return v3_2_1;
                }
                else if (b == 2)
                {
                    return v3_2_2;
                }
                else if (b == 3)
                {
                    return v3_2_3;
                }
                else if (b == 4)
                {
                    return v3_2_4;
                }
                else if (b == 5)
                {
                    return v3_2_5;
                }
            }

            return v3_0_1;
        }
	
}
