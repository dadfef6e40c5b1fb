/*
 * Pooled enemy plane. set_enemy loads one map row, places the plane above the screen and picks a
 * movement script by aiid; each physics step then moves it and, for attacking planes, has
 * GameDatajs fire its gun on a timer. It can only be hit once inside the top edge, and bullets,
 * the object named man or beHurtLife end it through over, which reports money and prop and counts
 * a kill by i_type. wait frees its slot in GameDatajs.i_enemy_alive and parks it off screen, both
 * when it ends and when it falls below the screen.
 */
using UnityEngine;

public class EnemyPlane : MonoBehaviour {

    public UISprite cns_shadow;

    private int hp = 8;

    /// <summary>
    /// Negative after set_enemy, so Translate along local up moves the plane down the screen.
    /// </summary>
    private float speed = 1;

    private float attack_speed = 1;

    private int attack_times = 99;

    /// <summary>
    /// Target point for the MoveTowards scripts; its starting value lies far off screen until
    /// set_enemy picks a real one.
    /// </summary>
    private Vector3 v_aim = new Vector3(5000,5000,0);

    private float f_aim_max = 2;



    public bool alive;
    public bool useing;
    private float alive_time;
    private BulletOf its;
    public int i_ndex;
    private int i_w;
    private int i_h;

    private int money;
    private int prop;
    public int aiid;
    private float angle;

    private int is_attack;
    private int who;
    private float delay;
    public int enemy_gun;
    public int enemy_bullet;
    public float bullet_speed;
    private int times;
    private int cd;

    private float f_times;
    private int i_times;
    private int i_cd;

    /// <summary>
    /// Set once the plane is inside the top edge and cleared only by wait, so planes still entering
    /// from above ignore bullets and contacts.
    /// </summary>
    private bool b_canbehit;

    /// <summary>
    /// Phase of the staged scripts: 1 is moving to v_aim, 2 is pausing for f_aim_max seconds, and 3
    /// (141009 only) is leaving downward.
    /// </summary>
    private int i_move_state;

    private float f_aim;

    private int i_boss;
    private float f_boss_behit = -1;

    /// <summary>
    /// Timer for type-1 bullet contact, used the same way as f_boss_behit but with the 0.1 s limit
    /// below.
    /// </summary>
    private float f_big_behit = -1;
    private float f_big_behit_max = 0.1f;

    /// <summary>
    /// Type-1 bullet hits counted toward i_behit_max; with a limit of 1, the first such hit ends
    /// the plane whatever its hp.
    /// </summary>
    private int i_behit;
    private int i_behit_max = 1;

    /// <summary>
    /// Index into GameDatajs.in_kill, set from the image name; a name outside enemy0 to enemy7
    /// keeps the value from this slot's previous spawn.
    /// </summary>
    private int i_type;

    /// <summary>
    /// Stores owner and pool index; i_ndex is the slot this plane clears in i_enemy_alive and the
    /// id passed when it fires.
    /// </summary>
    public void init_enemy(BulletOf b, MYLAYER l, int i)
    {
        its = b;
        i_ndex = i;
    }
    public void set_enemy(MapData md, int w, int h)
    {

        i_boss = md.a_boss;
        // A boss row does not use this plane: it tells GameDatajs to start the boss and hands the
        // slot straight back through wait.
        if (i_boss == 1)
        {
            GameDatajs.set_boss();

            wait();

            return;
        }

        if (md.b_enemyImage.Equals("enemy0"))
        {
            i_type = 0;
        }
        else if (md.b_enemyImage.Equals("enemy1"))
        {
            i_type = 1;
        }
        else if (md.b_enemyImage.Equals("enemy2"))
        {
            i_type = 2;
        }
        else if (md.b_enemyImage.Equals("enemy3"))
        {
            i_type = 3;
        }
        else if (md.b_enemyImage.Equals("enemy4"))
        {
            i_type = 4;
        }
        else if (md.b_enemyImage.Equals("enemy5"))
        {
            i_type = 5;
        }
        else if (md.b_enemyImage.Equals("enemy6"))
        {
            i_type = 6;
        }
        else if (md.b_enemyImage.Equals("enemy7"))
        {
            i_type = 7;
        }

        enabled = true;

        alive = true;
        collider.enabled = true;
        i_w = w;
        i_h = h;
        // The spawn point is half the enemy height above the top edge, plus c_h.
        transform.localPosition = new Vector3(md.c_w, GameDatajs.i_sh / 2 + i_h / 2 + md.c_h, 0);
        transform.localEulerAngles = new Vector3(0, 0, md.c_angle);
        money = md.a_money;
        prop = md.a_prop;
        hp = md.a_hp;
        aiid = md.a_enemyai;
        // Adding the map scroll rate makes the plane fall faster than c_speed alone; e.g. c_speed
        // 100 and f_rumMap 50 give -150, so it drops 150 units per second along its local up axis,
        // tilted by c_angle.
        speed = -md.c_speed-GameDatajs.f_rumMap;
        angle = md.c_angle;
        is_attack = md.a_isAttack;
        i_behit = 0;
        // The MoveTowards scripts start in phase 1 with a target in the upper right quarter: x
        // from 0 to half of (i_sw - i_w), y from 0 to half of (i_sh - i_h); e.g. i_sw 640 and i_w
        // 80 put x anywhere in 0..280.
        if (aiid == 141002 || aiid == 141004|| aiid == 141005 || aiid == 141006)
        {
            i_move_state = 1;
            v_aim = new Vector3((GameDatajs.i_sw - i_w) / 2 - Random.Range(0f, (GameDatajs.i_sw - i_w) / 2f), Random.Range(0f, (GameDatajs.i_sh - i_h) / 2f), 0);
            f_aim_max = Random.Range(2f, 5f);
        }
        else if (aiid == 141003)
        {
            // 141003 heads for the centre line, 200 units below the top limit for its height.
            i_move_state = 1;
            v_aim = new Vector3(0, (GameDatajs.i_sh - i_h) / 2 -200, 0);
            f_aim_max = Random.Range(2f, 5f);
        }
        else if (aiid == 141007 || aiid == 141008)
        {
            // The y term adds and then removes 200, so y lands in the same 0 to half of (i_sh -
            // i_h) range as above.
            i_move_state = 1;
            v_aim = new Vector3((GameDatajs.i_sw - i_w) / 2f - Random.Range(0f, (GameDatajs.i_sw - i_w) / 2f), 200 + Random.Range(0f, (GameDatajs.i_sh - i_h) / 2f) - 200, 0);
            f_aim_max = Random.Range(2f, 5f);
        }
        else if (aiid == 141009)
        {
            // 141009 keeps its spawn x and only uses v_aim.y as the height where it stops.
            i_move_state = 1;
            v_aim = new Vector3(transform.localPosition.x, 200 + Random.Range(0f, (GameDatajs.i_sh - i_h) / 2f) - 200, 0);
            f_aim_max = Random.Range(2f, 5f);
        }


        // Non-attacking planes skip the gun settings; FixedUpdate then never calls fire because
        // is_attack is not 1.
        if (is_attack == 0)
        {
            return;
        }
        who = md.a_who;
        delay = md.c_delay;
        enemy_gun = md.a_enemyGun;
        enemy_bullet = md.a_bullet;
        bullet_speed = md.c_bulletSpeed;
        attack_speed = md.c_attackSpeed;
        times = md.a_attackTimes;
        cd = md.a_times;
        attack_times = md.a_attackTimes;

        f_boss_behit = -1;


    }

    public void set_use()
    {
        useing = true;
    }

	/// <summary>
	/// In the level state planes keep moving but do not fire; in any other state FixedUpdate leaves
	/// them still.
	/// </summary>
	void FixedUpdate () {
        
        if (alive)
        {
            if (GameDatajs.game_state == GAMESTATE.gamerun)
            {
                move();
                if (is_attack == 1)
                {
                    fire();
                }
            }
            else if (GameDatajs.game_state == GAMESTATE.level)
            {
                move();
            }
           
        }
       
        
	}

    void fire()
    {
        // No new shots once the plane is within 300 units of the bottom edge.
        if (transform.localPosition.y < -GameDatajs.i_sh/2+300)
        {
            return;
        }

        // f_times counts seconds since the last shot; e.g. attack_speed 0.5 with 0.02 s steps
        // fires on about every 25th step.
        f_times += Time.deltaTime;
        if (f_times >= attack_speed)
        {
            f_times = 0;
            GameDatajs.Set_game_enemy_bullet(i_ndex, enemy_gun, enemy_bullet, bullet_speed,who);
        }

    }

    void move()
    {
        alive_time += Time.deltaTime;
        if (alive_time > 5)
        {
        }

        // Each script below retires the plane once it is a full height below the bottom edge and
        // makes it hittable once below (i_sh - i_h) / 2; an aiid that matches none of them leaves
        // the plane still and never hittable.
        if (aiid == 141001)
        {
            transform.Translate(Vector3.up * Time.deltaTime * speed);

            if (transform.localPosition.y < -GameDatajs.i_sh / 2 - i_h)
            {
                wait();
            }

            if (transform.localPosition.y < (GameDatajs.i_sh - i_h) / 2)
            {
                b_canbehit = true;
            }
        }
        else if (aiid == 141002)
        {
            if (transform.localPosition.y < -GameDatajs.i_sh / 2 - i_h)
            {
                wait();
            }
            if (i_move_state == 1)
            {
                // Step size is -10 * speed per physics step, not scaled by time, and positive
                // because speed is negative. MoveTowards returns v_aim itself once within one
                // step, so the exact comparisons below do hold on arrival.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, v_aim, -10 * speed);
                if (transform.localPosition.x == v_aim.x)
                {
                    if (transform.localPosition.y == v_aim.y)
                    {
                        i_move_state = 2;
                        f_aim = 0;
                        f_aim_max = Random.Range(1f, 5f);
                    }
                }
            }
            else if (i_move_state == 2)
            {
                // After the pause a new random target is drawn in the same range set_enemy used,
                // and the cycle repeats.
                f_aim += Time.deltaTime;
                if (f_aim >= f_aim_max)
                {
                    i_move_state = 1;
                    v_aim = new Vector3((GameDatajs.i_sw - i_w) / 2 - Random.Range(0f, (GameDatajs.i_sw - i_w) / 2f), Random.Range(0f, (GameDatajs.i_sh - i_h) / 2f), 0);
                    f_aim_max = Random.Range(2f, 5f);

                }
            }
            if (transform.localPosition.y < (GameDatajs.i_sh - i_h) / 2)
            {
                b_canbehit = true;
            }
        }
        else if (aiid == 141003)
        {
            if (transform.localPosition.y < -GameDatajs.i_sh / 2 - i_h)
            {
                wait();
            }

            if (i_move_state == 1)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, v_aim, -10 * speed);
                if (transform.localPosition.x == v_aim.x)
                {
                    if (transform.localPosition.y == v_aim.y)
                    {
                        // 141003 stays at its target, because phase 2 has no action.
                        i_move_state = 2;
                    }
                }
            }
            else if (i_move_state == 2)
            {
            }
            if (transform.localPosition.y < (GameDatajs.i_sh - i_h) / 2)
            {
                b_canbehit = true;
            }
        }
        else if (aiid == 141004)
        {
            if (transform.localPosition.y < -GameDatajs.i_sh / 2 - i_h)
            {
                wait();
            }
            // 141004 never pauses; each arrival at once draws a new target.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, v_aim, -10 * speed);
            if (transform.localPosition.x == v_aim.x)
            {
                if (transform.localPosition.y == v_aim.y)
                {
                    v_aim = new Vector3((GameDatajs.i_sw - i_w) / 2 - Random.Range(0f, (GameDatajs.i_sw - i_w) / 2f), Random.Range(0f, (GameDatajs.i_sh - i_h) / 2f), 0);
                }
            }

            if (transform.localPosition.y < (GameDatajs.i_sh - i_h) / 2)
            {
                b_canbehit = true;
            }
        }
        else if (aiid == 141005)
        {
            if (transform.localPosition.y < -GameDatajs.i_sh / 2 - i_h)
            {
                wait();
            }
            if (i_move_state == 1)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, v_aim, -10 * speed);
                if (transform.localPosition.x == v_aim.x)
                {
                    if (transform.localPosition.y == v_aim.y)
                    {
                        i_move_state = 2;
                        f_aim = 0;
                        f_aim_max = Random.Range(1f, 5f);
                    }
                }
            }
            else if (i_move_state == 2)
            {
                f_aim += Time.deltaTime;
                if (f_aim >= f_aim_max)
                {
                    i_move_state = 1;
                    float ps = (GameDatajs.i_sw - i_w) / 2 - Random.Range(0f, (GameDatajs.i_sw - i_w) / 2f);
                    // ps is flipped to the side opposite the current target, so the plane
                    // alternates between the left and right halves; e.g. from v_aim.x 120 a draw
                    // of 90 becomes -90, and from -90 a draw of 40 stays 40. A target x of exactly
                    // 0 counts as the left side.
                    if (v_aim.x > 0)
                    {
                        if (ps > 0)
                        {
                            ps = -ps;
                        }
                    }
                    else
                    {
                        if (ps < 0)
                        {
                            ps = -ps;
                        }
                    }
                    v_aim = new Vector3(ps, Random.Range(0f, (GameDatajs.i_sh - i_h) / 2f), 0);
                    f_aim_max = Random.Range(2f, 5f);

                }
            }
            if (transform.localPosition.y < (GameDatajs.i_sh - i_h) / 2)
            {
                b_canbehit = true;
            }
        }
        else if (aiid == 141006)
        {
            if (transform.localPosition.y < -GameDatajs.i_sh / 2 - i_h)
            {
                wait();
            }
            // 141006 is 141005 without pauses: it retargets to the other side on every arrival.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, v_aim, -10 * speed);
            if (transform.localPosition.x == v_aim.x)
            {
                if (transform.localPosition.y == v_aim.y)
                {

                    float ps = (GameDatajs.i_sw - i_w) / 2 - Random.Range(0f, (GameDatajs.i_sw - i_w) / 2f);
                    if (v_aim.x > 0)
                    {
                        if (ps > 0)
                        {
                            ps = -ps;
                        }
                    }
                    else
                    {
                        if (ps < 0)
                        {
                            ps = -ps;
                        }
                    }
                    v_aim = new Vector3(ps, Random.Range(0f, (GameDatajs.i_sh - i_h) / 2f), 0);
                }
            }
            if (transform.localPosition.y < (GameDatajs.i_sh - i_h) / 2)
            {
                b_canbehit = true;
            }
        }
        else if (aiid == 141007)
        {
            if (transform.localPosition.y < -GameDatajs.i_sh / 2 - i_h)
            {
                wait();
            }



            // 141007 only compares x, so it pauses as soon as it lines up horizontally. Later
            // targets change x only and keep the height chosen at spawn.
            if (i_move_state == 1)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, v_aim, -10 * speed);
                if (transform.localPosition.x == v_aim.x)
                {
                    i_move_state = 2;
                    f_aim = 0;
                    f_aim_max = Random.Range(1f, 5f);
                }
            }
            else if (i_move_state == 2)
            {
                f_aim += Time.deltaTime;
                if (f_aim >= f_aim_max)
                {
                    i_move_state = 1;
                   
                    float ps = (GameDatajs.i_sw - i_w) / 2 - Random.Range(0f, (GameDatajs.i_sw - i_w) / 2);
                    if (v_aim.x > 0)
                    {
                        if (ps > 0)
                        {
                            ps = -ps;
                        }
                    }
                    else
                    {
                        if (ps < 0)
                        {
                            ps = -ps;
                        }
                    }
                    v_aim.x = ps;
                    f_aim_max = Random.Range(2f, 5f);

                }
                
            }
            if (transform.localPosition.y < (GameDatajs.i_sh - i_h) / 2)
            {
                b_canbehit = true;
            }
        }
        else if (aiid == 141008)
        {
            if (transform.localPosition.y < -GameDatajs.i_sh / 2 - i_h)
            {
                wait();
            }

            // 141008 sweeps side to side without pausing, retargeting x each time it reaches the
            // current one.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, v_aim, -10 * speed);
            if (transform.localPosition.x == v_aim.x)
            {
                float ps = (GameDatajs.i_sw - i_w) / 2 - Random.Range(0f, (GameDatajs.i_sw - i_w) / 2f);
                if (v_aim.x > 0)
                {
                    if (ps > 0)
                    {
                        ps = -ps;
                    }
                }
                else
                {
                    if (ps < 0)
                    {
                        ps = -ps;
                    }
                }
                v_aim.x = ps;
            }
        

            if (transform.localPosition.y < (GameDatajs.i_sh - i_h) / 2)
            {
                b_canbehit = true;
            }
        }
        else if (aiid == 141009)
        {
            if (transform.localPosition.y < -GameDatajs.i_sh / 2 - i_h)
            {
                wait();
            }

            if (i_move_state == 1)
            {
                // 141009 drops straight along local up until at or below v_aim.y, pauses, then in
                // phase 3 keeps dropping until the bottom check retires it.
                transform.Translate(Vector3.up * Time.deltaTime * speed);

                if (transform.localPosition.y <= v_aim.y)
                {
                    i_move_state = 2;
                    f_aim = 0;
                    f_aim_max = Random.Range(1f, 5f);
                }
            }
            else if (i_move_state == 2)
            {
                f_aim += Time.deltaTime;
                if (f_aim >= f_aim_max)
                {
                    i_move_state = 3;

                }

            }
            else if (i_move_state == 3)
            {
                transform.Translate(Vector3.up * Time.deltaTime * speed);
            }
            if (transform.localPosition.y < (GameDatajs.i_sh - i_h) / 2)
            {
                b_canbehit = true;
            }

        }

        // While GameDatajs.b_bignow is set, non-boss planes get an extra downward move of
        // f_rumMap_big per second on top of their script.
        if (GameDatajs.b_bignow)
        {
            if (i_boss == 0)
            {
                transform.Translate(new Vector3(0, -Time.deltaTime * GameDatajs.f_rumMap_big, 0));
            }
        }

    }
    void wait()
    {
        // Sets this plane's entry in the shared GameDatajs.i_enemy_alive table to 0, then parks
        // the plane at 5000,5000,5000 with collider, hit flag and component off.
        GameDatajs.i_enemy_alive[i_ndex] = 0;

        alive = false;
        useing = false;
        alive_time = 0;
        transform.localPosition = new Vector3(5000, 5000, 5000);
        collider.enabled = false;
        b_canbehit = false;
        enabled = false;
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
            if (other.gameObject.name == "bullet0")
            {

                // Same bullet handling as BossPart, except that a type-1 hit also counts in
                // i_behit, which ends the plane in beHurt.
                Bullet a = other.transform.parent.GetComponent<Bullet>();
                if (a != null && a.alive)
                {
                    if (a.i_bu_type == 1)
                    {
                        if (f_big_behit == -1)
                        {
                            i_behit++;
                            beHurt();
                            f_big_behit = 0;
                            // The plane's position is reported as the impact point; the type-1
                            // bullet is not retired.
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
            // Contact with man ends an ordinary plane through over, so it still pays out and
            // counts as a kill. A plane with i_boss set instead takes one beHurt and then waits
            // until f_boss_behit passes 1 s before the next.
            if (other.gameObject.name == "man")
            {
                if (i_boss == 0)
                {
                    over();
                }
                else
                {
                    if (f_boss_behit == -1)
                    {
                        beHurt();
                        f_boss_behit = 0;
                    }
                    else if (f_boss_behit >= 0)
                    {
                        f_boss_behit += Time.deltaTime;
                        if (f_boss_behit > 1)
                        {
                            f_boss_behit = -1;
                        }
                    }

                }

            }

        }
        return;

    }

    /// <summary>
    /// Takes one i_hurt, and the i_behit check lets a plane with hp left still end; e.g. hp 8 and
    /// i_hurt 2 leave 6, but with i_behit at 1 from a type-1 bullet it resets to 0 and over runs
    /// anyway.
    /// </summary>
    public void beHurt()
    {
        hp -= GameDatajs.i_hurt;
       

        

        // Either check ends the plane, once.
        if (hp <= 0)
        {
            over();
        }
        else if (i_behit >= i_behit_max)
        {
            i_behit = 0;
            over();
        }
    }

    /// <summary>
    /// Non-boss planes end outright on any beHurtLife call; a boss plane loses four times i_hurt
    /// instead.
    /// </summary>
    public void beHurtLife()
    {
        if (alive && b_canbehit)
        {
            if (i_boss == 1)
            {
                hp -= GameDatajs.i_hurt * 4;
                if (hp <= 0)
                {
                    over();
                }
            }
            else
            {
                over();
            }
        }
    }


    void over()
    {
        // The position is reported before wait moves the plane to 5000,5000,5000; in_kill is
        // indexed by i_type, 0 to 7.
        GameDatajs.enemyOver(transform.localPosition, money, prop);

        GameDatajs.in_kill[i_type]++;

        wait();

    }



}
