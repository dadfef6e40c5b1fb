/*
 * Drives one pooled pickup: set_prop activates it with a type, value and motion mode, FixedUpdate
 * moves it while the game state is gamerun or level, and wait parks it off-screen, disables it
 * and, for money, credits i_value. In nomal mode it drifts to a nearby point, pauses, then
 * accelerates to a fixed end point. In waitCollider mode it wanders until an object named man
 * touches it. In stay mode it wanders and pays out through add_prop_money for each bullet hit.
 */
using UnityEngine;

public class Prop : MonoBehaviour {

	public bool alive = false;		//是否使用
	public bool useing = false;

	private Vector3 v_aim = new Vector3(5000,5000,0);
	private float f_aim_max = 2.0f;
	private float alive_time = 0.0f;

	public int i_ndex = 0;

	private int i_w = 0;
	private int i_h = 0;

	private float speed = 1;

	public int i_value = 0;

	PROPACTION p_prop = PROPACTION.nomal;
	PROPTYPE p_pt = PROPTYPE.money;

	bool b_canbehit = false;

	private int i_move_state = 0;
	private Vector3 v_aim_end = Vector3.zero;
	private float f_aim = 0.0f;

	/// <summary>
	/// Counts bullet hits on a stay prop since activation; only hits 1 to 299 pay out.
	/// </summary>
	int i_allmoney = 0;

	public void init(int i)
	{
		i_ndex = i;
	}
	/// <summary>
	/// Reactivates the prop and resets its state; a prop whose value equals PROP.addmoney is forced
	/// into stay mode whatever p says. The prop jumps up to 40 units per axis from its spot, and a
	/// target beyond the bounds is pulled one prop size inside, e.g. i_sw 480 and i_w 40 give a
	/// bound of 220, so x 250 becomes 180 and move state 1 walks it back.
	/// </summary>
	public void set_prop(PROPTYPE pt,int mone,int w,int h,PROPACTION p)
	{
		enabled = true;
		alive = true;
		collider.enabled = true;
		i_value = mone;
		p_pt = pt;
		p_prop = p;
		i_w = w;
		i_h = h;
		i_allmoney = 0;

		if(p_pt == PROPTYPE.prop)
		{
			if(i_value == PROP.addmoney)	// 根据i_value 可以设置不同的道具属性
			{
				p_prop = PROPACTION.stay;
			}
		}
		if(p_prop == PROPACTION.nomal || p_prop == PROPACTION.waitCollider || p_prop == PROPACTION.stay)	//并且滴入道具
		{
			v_aim_end = new Vector3(- (GameDatajs.i_sw - i_w) / 2,(GameDatajs.i_sh - i_h) / 2f,0);
			v_aim = new Vector3(40 - Random.Range(0f,80f),40-Random.Range(0f,80f),0);
			v_aim = transform.localPosition + v_aim;
			transform.localPosition = v_aim;
			
			if(v_aim.x < - (GameDatajs.i_sw - i_w) / 2)
			{
				v_aim.x = -(GameDatajs.i_sw - i_w) / 2 + i_w;
			}
			if(v_aim.x > (GameDatajs.i_sw - i_w) / 2)
			{
				v_aim.x = (GameDatajs.i_sw - i_w) / 2 - i_w;
			}
			if(v_aim.y < -(GameDatajs.i_sh - i_h) / 2)
			{
				v_aim.y = -(GameDatajs.i_sh - i_h) / 2 + i_h;
			}
			if(v_aim.y > (GameDatajs.i_sh - i_h) / 2)
			{
				v_aim.y = (GameDatajs.i_sh - i_h) / 2 - i_h;
			}

			i_move_state = 1;
		}

		speed = Random.Range(0.2f,0.5f);

		b_canbehit = true;
	}

	public void set_use()
	{
		useing = true;
	}

	/// <summary>
	/// Returns the prop to the pool by moving it to x 5000, turning off its collider and disabling
	/// this component, which stops FixedUpdate. Money props credit i_value whenever they are
	/// retired this way.
	/// </summary>
	void wait()
	{
		alive = false;
		useing = false;
		alive_time = 0.0f;
		transform.localPosition = new Vector3(5000,0,0);
		collider.enabled = false;

		b_canbehit = false;

		if(p_pt == PROPTYPE.money)
		{
			GameDatajs.add_money(i_value, 0);
		}

		enabled = false;
	}

	void FixedUpdate()
	{
		if(alive)
		{
			if(GameDatajs.game_state == GAMESTATE.gamerun)	//运行状态更新
			{
				move();
			}
			else if(GameDatajs.game_state == GAMESTATE.level)	//boss 状态更新
			{
				move();
			}
		}
	}

	private void move()
	{
		alive_time+=Time.deltaTime;

		if(p_prop == PROPACTION.nomal)
		{
			if(transform.localPosition.y < - GameDatajs.i_sh / 2 - i_h)	//出屏蔽就  等待
			{
				wait();
			}

			if(i_move_state == 1)	// 移动到目标点
			{
				transform.localPosition = Vector3.MoveTowards(transform.localPosition,v_aim, 10.0f * speed);
				// Exact equality works here because MoveTowards returns the target itself once it
				// is within one step.
				if(transform.localPosition.x == v_aim.x)
				{
					if(transform.localPosition.y == v_aim.y)
					{
						i_move_state = 2;
						f_aim = 0.0f;
						f_aim_max = 0.1f;		//制造停留效果 不移动时间
					}
				}
			}
			else if(i_move_state == 2)
			{
				f_aim += Time.deltaTime;
				if(f_aim >= f_aim_max)
				{
					i_move_state = 3;
					v_aim = v_aim_end;
					
					speed = Random.Range(0.2f,0.5f);	// 调整速度
				}
			}
			else if(i_move_state == 3) // 向下移动
			{
				// speed grows by deltaTime each tick, so the fall accelerates; with 0.02 s steps,
				// a start of 0.3 reaches 1.3 after one second.
				speed += Time.deltaTime;
				transform.localPosition = Vector3.MoveTowards(transform.localPosition,v_aim, 10.0f * speed);
				if(transform.localPosition.x == v_aim.x)
				{
					if(transform.localPosition.y == v_aim.y)
					{
						wait();
					}
				}
			}

		}
		else if(p_prop == PROPACTION.waitCollider) // 移动到目标点
		{
			transform.localPosition = Vector3.MoveTowards(transform.localPosition,v_aim, 400.0f * speed * Time.deltaTime);
			if(transform.localPosition.x == v_aim.x)
			{
				if(transform.localPosition.y == v_aim.y)
				{
					speed = Random.Range(0.2f,0.5f);
					// newx is random across the allowed width and placed on the opposite side of
					// centre from the previous target, e.g. previous x 100 with newx 60 gives -60;
					// after a target at x 0 or less, newx is made non-negative.
					float newx = (GameDatajs.i_sw - i_w) / 2f - Random.Range(0f,GameDatajs.i_sw - i_w);

					if(v_aim.x > 0)
					{
						if(newx > 0)
						{
							newx = - newx;
						}
					}
					else if(newx <0)
					{
						newx = - newx;
					}
					v_aim = new Vector3(newx,(GameDatajs.i_sh - i_h) / 2f -Random.Range(0f,GameDatajs.i_sh - i_h));								
				}
			}

			if(transform.localPosition.y < GameDatajs.i_sh / 2)
			{
				b_canbehit = true;
			}

		}
		else if(p_prop == PROPACTION.stay)
		{
			transform.localPosition = Vector3.MoveTowards(transform.localPosition,v_aim, 10.0f * speed);
			
			if(transform.localPosition.y < - GameDatajs.i_sh / 2 - i_h)
			{
				wait();
			}

			if(transform.localPosition.x == v_aim.x)
			{
				if(transform.localPosition.y == v_aim.y)
				{
					speed = Random.Range(0.2f,0.5f);
					
					float newx = (GameDatajs.i_sw - i_w) / 2f - Random.Range(0f,GameDatajs.i_sw - i_w);
					if(v_aim.x > 0)
					{
						if(newx > 0)
						{
							newx = - newx;
						}
					}
					else if(newx <0)
					{
						newx = - newx;
					}

					if(GameDatajs.Get_game_state() == GAMESTATE.gamerun)	// 向随机 x ，y 方向移动
					{
						v_aim = new Vector3(newx, Random.Range(0f,GameDatajs.i_sh / 2 -i_h));
					}
					else if(GameDatajs.Get_game_state() == GAMESTATE.level)	// 向下方向移动
					{
						// In a level the prop heads at speed 1, 10 units per tick, towards y =
						// i_sh, and the check below retires it once it passes i_sh / 2 + i_h.
						speed = 1.0f;
						v_aim = new Vector3(transform.localPosition.x, GameDatajs.i_sh);
					}
				}
			}

			if(GameDatajs.Get_game_state() == GAMESTATE.level)	//boss来的时候 拦截没有吃掉的道具。
			{
				if(transform.localPosition.y > GameDatajs.i_sh / 2 + i_h)
				{
					GameDatajs.myplane_fly();
					wait();
				}
			}

			if(transform.localPosition.y < GameDatajs.i_sh / 2)
			{
				b_canbehit = true;
			}
		}
	}

	void OnTriggerStay(Collider other)
	{
		if(alive && b_canbehit && (GameDatajs.game_state == GAMESTATE.gamerun))
		{
			if(p_prop == PROPACTION.waitCollider)	//等待被碰撞到
			{
				if(other.gameObject.name == "man")
				{
					if(p_pt == PROPTYPE.prop)
					{
						GameDatajs.use_prop(i_value,transform.localPosition);
						wait();
					}
				}
			}
			else if(p_prop == PROPACTION.stay)
			{
				if(other.gameObject.name == "bullet0")	//子弹，动态生成所以是 + "0"
				{
					Bullet sb = other.transform.parent.GetComponent<Bullet>();
					if(sb != null && sb.alive)
					{
						i_allmoney ++;
						if(i_allmoney < 300)
						{
							GameDatajs.add_prop_money(1, transform.localPosition);
						}
						sb.wait();
						// Each bullet hit, and each physics step of overlap with man, adds 0.1 to
						// speed, so a stay prop speeds up the longer it is hit.
						speed += 0.1f;
					}
				}
				else if(other.gameObject.name == "man")	// 主角
				{
					speed += 0.1f;
				}
				else 
					return;	
			}
		}
	}

	void behit()
	{
		speed = Random.Range(0.2f,0.5f);

		float newx = (GameDatajs.i_sw - i_w) / 2f - Random.Range(0f,GameDatajs.i_sw - i_w);

		if(v_aim.x > 0)
		{
			if(newx > 0)
			{
				newx = - newx;
			}
		}
		else if(newx <0)
		{
			newx = - newx;
		}

		v_aim = new Vector3(newx,(GameDatajs.i_sh - i_h) / 2f -Random.Range(0f,GameDatajs.i_sh - i_h));
	}

}
