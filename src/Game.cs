/*
 * Runs one play session of a vertically scrolling shooter drawn with NGUI sprites, and shares its
 * state through the static GameDatajs class, where it also registers itself. Start loads the map
 * and gun data, sizes the object pools and sets the state to gamerun. Each FixedUpdate then calls
 * run, which switches on the game state: gamerun fires the player's four gun groups and spawns
 * enemies from map entries. gamerun and level both scroll the background, step explosion frames
 * and time the banners and the max-power mode, and ready plays a 3-2-1 countdown before restoring
 * the saved state. Bullets, enemies, enemy bullets, pickups and effects live in parallel pools of
 * GameObject, UISprite and component arrays that share a slot index; getters create slots on
 * demand and idle objects are parked off-screen. Gun_level, Gun_level_max and run_big change
 * GameDatajs.i_gunmy_level, and update_gun reloads the whole gun layout for the new level.
 */
using UnityEngine;

public class Game : MonoBehaviour {

	public UIAtlas cnu_shader;
	public Texture tex_shader;
	public Texture tex_shader1;

	public GameObject	gf_bomb_effect;
	public GameObject	gf_bullet_bomb;
	public GameObject	gf_bullet;
	public GameObject	gf_enemy0;
	public GameObject	gf_enemy_bullet;
	public GameObject	gf_prop;
	/// <summary>
	/// Scene containers found by name in Start; every pooled object is parented under one of these.
	/// </summary>
	GameObject			g_bullet_father;
	GameObject			g_enemyplane_father;
	GameObject			g_enemy_bullet_father;
	GameObject			g_prop_father;
	GameObject			g_enemy_effect_father;
	GameObject			g_bullet_effect_father;
	public UIAtlas		cns_UIAtlas;

	public  Transform	t_gamelevel;
	public  Transform	t_gamelose;
	public  Transform	t_lose_life;
	public  relifeEffect c_relife;
	public  Life		c_life;
	public  Transform	t_man;
	public  GameObject	g_man;
	public  UpEffect	c_man_upeffect;
	UISprite			cns_man;
	public  UISprite	cns_manb;
	public  UISprite	cns_man0;
	public  UISprite	cns_man0b;
	public  UISprite	cns_man1;
	public  UISprite	cns_man1b;
	UIDragObject		cn_UIDragObject;

	//主角
	MyPlane 			 c_myplane;
	//主角火炮射击（增加速度）
	float				 f_gun 		= 0f;
	/// <summary>
	/// Each gun group pairs an elapsed-time counter with a firing interval in seconds; fire()
	/// shoots the group once its counter exceeds the interval. update_gun overwrites these
	/// intervals from the gun data.
	/// </summary>
	float				 f_gun_max 	= 0.1f;
	//主角火炮(a射击（增加伤害）
	float				 f_gun_ab 	= 0f;
	float				 f_gun_ab_max = 0.25f;
	//主角火炮(b射击（双向射击
	float				 f_gun_b 	= 0f;
	float				 f_gun_b_max = 0.25f;
	//主角火炮(c新时代射击（平射
	float				 f_gun_c 	= 0f;
	float				 f_gun_c_max = 0.5f;

	//主角火炮射击（增加速度）
	Vector3[] 			 v_gun_v;
	Vector3[] 			 v_gun_r;
	int[] 				 i_gun_i;
	//主角火炮射击（增加子弹数，增加伤害，携带火力弹药）
	Vector3[] 			 v_gun_a_v;
	Vector3[] 			 v_gun_a_r;
	int[] 				 i_gun_a_i;
	float 				 f_bullet_speed_ab	= 1.2f;
	//主角火炮射击（增加速度，增加伤害，增加大小）
	Vector3[] 			 v_gun_b_v;
	Vector3[] 			 v_gun_b_r;
	int[] 				 i_gun_b_i;
	float 				 f_bullet_speed_b	= 1.2f;
	//主角火炮射击(新时代时尚修饰）
	Vector3[] 			 v_gun_c_v;
	Vector3[] 			 v_gun_c_r;
	int 				 i_gun_c_i;
	float 				 f_bullet_speed_c	= 0.5f;

	/// <summary>
	/// Optional per-volley counts for the a and b groups: when such an array is non-null, each
	/// volley fires only the next slice of barrels instead of all of them.
	/// </summary>
	int[]				in_gun_limit_d;
	int[]				in_gun_limit_a;
	int[]				in_gun_limit_b;
	int[]				in_gun_limit_c;

	/// <summary>
	/// The *_id fields index the current entry of the limit arrays, and the plain counters hold the
	/// barrel offset where that slice starts; update_gun zeroes both.
	/// </summary>
	int 				i_gun_limit_d_id;
	int 				i_gun_limit_a_id;
	int 				i_gun_limit_b_id;
	int 				i_gun_limit_c_id;
	int 				i_gun_limit_d;
	int 				i_gun_limit_a;
	int 				i_gun_limit_b;
	int 				i_gun_limit_c;

	//增加速度
	int 				i_bullet_per_gun = 4;
	//增加子弹数，增加伤害，携带火力弹药
	int 				i_bullet_per_gun_ab = 4;
	//增加速度，增加伤害，增加大小
	int 				i_bullet_per_gun_b 	= 4;
	//新时代时尚修饰
	int 				i_bullet_per_gun_c 	= 4;

	/// <summary>
	/// Rotation values read from the gun data and handed unchanged to Bullet.set_bullet for each
	/// group.
	/// </summary>
	float				f_gun_rotate_d;
	float				f_gun_rotate_a;
	float				f_gun_rotate_b;
	float				f_gun_rotate_c;


	float				f_bullet_speed 	= 0.9f;
	//大招速度
	bool 				b_show_big = false;
	public 	float		f_gun_big = 0f;
	//大招是否存在指示物
	int					i_findbullet = -1;

	//是否可以使用的子弹
	int[]				in_bullet;
	//子弹的宽度和角度
	float 				f_bullet_width = 60f;
	float				f_bullet_angle = 60f;
	//升级效果展示
	public Transform	t_big_level;
	public Transform	t_level;
	public Transform	t_level_big;
	/// <summary>
	/// Banner timers: while a flag is set, runBigLevel adds time and hides the banner once the
	/// matching max is reached.
	/// </summary>
	bool				b_leveltime = false;
	bool				b_levelbigtime = false;
	float				f_leveltime = 0f;
	float				f_leveltime_max = 2f;
	float				f_levelbigtime = 0f;
	float				f_levelbigtime_max = 2f;
	//主角子弹
	GameObject[]		g_bullet;
	/// <summary>
	/// Parallel pool arrays: slot i of g_bullet, cns_bullet and c_bullet all describe the same
	/// player bullet.
	/// </summary>
	UISprite[]			cns_bullet;
	Bullet[] 			c_bullet;

	GunData				c_gundata;


	//敌人飞机
	GameObject[]		g_enemyplane;
	UISprite[]			cns_enemyplane;
	//敌人状态
	EnemyPlane[]		c_enemyplane;
	//敌人子弹
	GameObject[]		g_enemy_bullet;
	UISprite[]			cns_enemy_bullet;
	Bullet[] 			c_enemy_bullet;

	//道具
	GameObject[]		g_prop;
	UISprite[]			cns_prop;
	Prop[] 				c_prop;

	//爆炸效果
	GameObject[]		g_bomb_effect;
	UISprite[]			cns_bomb_effect;
	/// <summary>
	/// Per-slot frame counters: 0 means the slot is free, and n &gt; 0 means frame n-1 is shown on
	/// the next animation tick.
	/// </summary>
	public int[]			in_bomb_effect;
	//动画切换时间
	float				f_effect_time = 0f;
	/// <summary>
	/// Seconds between animation frames; runEffect advances every active explosion together on this
	/// shared timer.
	/// </summary>
	float				f_effect_time_max = 0.1f;

	//子弹爆炸效果
	GameObject[]		g_bullet_effect;
	UISprite[]			cns_bullet_bomb_effect;
	public int[]			in_bullet_bomb_effect;
	//动画切换时间
	float				f_bullet_effect_time = 0f;
	float				f_bullet_effect_time_max = 0.1f;

	//路程
	public float 		f_time;
	public float 		f_level;
	public float 		f_wait;

	public 	MapData 	c_map_data;
	//默认坐标
	Vector3				v_wait = new Vector3 (1500f, 0f, 0f);
	/// <summary>
	/// Objects are hidden by parking them at v_wait, 1500 units along x, and shown by moving them
	/// to v_use, the origin of their parent.
	/// </summary>
	Vector3				v_use = new Vector3 (0f, 0f, 0f);

	public Transform	t_pause;
	public Transform	t_pausebg;
	public Transform	t_pause321;
	public UISprite		cns_pause321;
	/// <summary>
	/// State to return to when the ready countdown ends; Pause and toLose record it only when they
	/// leave gamerun.
	/// </summary>
	GAMESTATE			e_pause;
	float				f_time_pause = 0f;
	/// <summary>
	/// Each countdown digit stays up for this long, so the full 3-2-1 lasts three steps of 0.8 s.
	/// </summary>
	float				f_time_pause_max = 0.8f;
	int					i_time_pause = 0;

	/// <summary>
	/// HUD digit sprites: six for money, and two for lives, tens first then units.
	/// </summary>
	public UISprite[]	cns_play_money 	= new UISprite[6];
	public UISprite[]	cns_play_life	= new UISprite[2];

	public  Transform	t_map0;
	public  Transform	t_map1;
	public  Transform	t_map2;
	/// <summary>
	/// Background scroll speed outside max-power mode, in local units per second.
	/// </summary>
	float				f_rumMap = 0.2f;

	/// <summary>
	/// Spawn gates for LevelContral: while both are 1, no new enemy appears until every enemy alive
	/// flag is cleared.
	/// </summary>
	public int 			i_end = 1;
	public int 			i_alive = 1;

	bool b_show_level = false;

	public Boss			c_boss;
	/// <summary>
	/// Boss id for free mode; set_boss raises it after each boss and holds it at 11.
	/// </summary>
	int 				i_free_boss = 0;

	public  Grab		c_grab;

	void Start () {
		// Odd map numbers put tex_shader1 on the atlas material and even ones put tex_shader.
		if (GameDatajs.i_map_now % 2 == 1) {
			cnu_shader.spriteMaterial.mainTexture = tex_shader1;
		} else {
			cnu_shader.spriteMaterial.mainTexture = tex_shader;
		}
		c_relife.set (t_lose_life.position);
		// Free mode always loads the same fixed map id, while level mode loads the current map.
		if (GameDatajs.game_mode == GAMEMODE.free) {
			GameDatajs.load_map (181000, 1);
		} else {
			GameDatajs.load_map (GameDatajs.i_map_now, 0);
		}

		// Publishes this instance in GameDatajs.c_game so that code outside this class can call
		// back into it.
		GameDatajs.c_game = null;
		GameDatajs.c_game = this;
		/**
		 * 
		 * 	子弹
		 * 
		 */
		g_bullet	= new GameObject[GameDatajs.i_bullet_max];
		cns_bullet	= new UISprite[GameDatajs.i_bullet_max];
		c_bullet 	= new Bullet[GameDatajs.i_bullet_max];
		/**
		 * 
		 * 	敌人
		 * 
		 */
		g_enemyplane = new GameObject[150];
		cns_enemyplane = new UISprite[150];
		c_enemyplane = new EnemyPlane[150];

		// One alive flag per enemy slot; LevelContral scans these flags to decide when a wave has
		// been cleared.
		GameDatajs.i_enemy_alive = null;
		GameDatajs.i_enemy_alive = new int[GameDatajs.i_enemy_max];
		/**
		 * 
		 * 	敌人子弹
		 * 
		 */
		g_enemy_bullet 		= new GameObject[150];
		cns_enemy_bullet	= new UISprite[150];
		c_enemy_bullet 		= new Bullet[150];
		/**
		 * 
		 * 	道具
		 * 
		 */
		g_prop      = new GameObject[GameDatajs.i_prop_max];
		cns_prop	= new UISprite[GameDatajs.i_prop_max];
		c_prop 		= new Prop[GameDatajs.i_prop_max];
		/**
		 * 
		 * 	爆炸效果
		 * 
		 */
		g_bomb_effect = new GameObject[GameDatajs.i_bomb_effect_max];
		cns_bomb_effect = new UISprite[GameDatajs.i_bomb_effect_max];
		in_bomb_effect = new int[GameDatajs.i_bomb_effect_max];
		/**
		 * 
		 * 	子弹爆炸效果
		 * 
		 */
		g_bullet_effect = new GameObject[GameDatajs.i_bullet_effect_max];
		cns_bullet_bomb_effect = new UISprite[GameDatajs.i_bullet_effect_max];
		in_bullet_bomb_effect = new int[GameDatajs.i_bullet_effect_max];
		/**
		 * 
		 * 	初始化父类
		 * 
		 */
		g_bullet_father = GameObject.Find ("BulletFather");
		g_enemyplane_father = GameObject.Find ("EnemyFather");
		g_enemy_bullet_father = GameObject.Find ("EnemyBulletFather");
		g_prop_father = GameObject.Find ("PropFather");
		g_enemy_effect_father = GameObject.Find ("EnemyEffectFather");
		g_bullet_effect_father = GameObject.Find ("BulletEffectFather");
		/**
		 * 
		 * 初始化管理类
		 * 
		 */
		c_myplane = g_man.GetComponent<MyPlane> ();
		cn_UIDragObject = t_man.GetComponent<UIDragObject> ();
		cns_man = g_man.GetComponent<UISprite> ();

		// All pause overlays start hidden; Pause, rePause and reLose later move them between
		// v_wait and v_use.
		t_pause.localPosition = v_wait;
		t_pausebg.localPosition = v_wait;
		t_pause321.localPosition = v_wait;

		// The order matters: the state is set and init loads the gun layout before the HUD is
		// drawn, and the 30 bullets are then prebuilt.
		Set_game_state (GAMESTATE.gamerun);

		init ();

		showMoney((int)GameDatajs.f_my_money);
		showLife (GameDatajs.i_my_life);

		// init_bullet writes slots 0 to 29 directly, so GameDatajs.i_bullet_max must be at least
		// 30.
		init_bullet ();

		c_grab.set_state (0);

		i_time_pause = 0;
		f_time_pause = 0f;
	}



	/// <summary>
	/// Draws the life count with two digit sprites. For example, 7 hides the tens digit and shows
	/// playn_7, while 37 shows playn_3 and playn_7.
	/// </summary>
	public void showLife(int life){
		if (life < 0) {
						return;
				}

		// Negative values return early above, so this branch covers 0 to 9.
		if (life < 10) { 
			cns_play_life [0].enabled = false;
			cns_play_life [1].enabled = true;
			cns_play_life [1].spriteName = "playn_" + life;
		} else if (life < 100) {
			cns_play_life [0].enabled = true;
			cns_play_life [1].enabled = true;
			cns_play_life [0].spriteName = "playn_" + life / 10;
			cns_play_life [1].spriteName = "playn_" + life % 10;
		} else {
			// Any count of 100 or more is drawn as 99.
			showLife(99);
		}

	}

	void show_shop_money(UISprite[] us,int money){
		GameDatajs.show_shop_money (us, money);
	}

	public void showMoney(int money){
		show_shop_money (cns_play_money, money);
	}

	/// <summary>
	/// The player and its two gun pods each get a shadow copy tinted black at 30% alpha. The pod
	/// shadows keep their assigned sprite and are only resized.
	/// </summary>
	void set_man(){
		cns_man.spriteName = GameDatajs.s_myplane_name;
		cns_man.MakePixelPerfect ();


		cns_manb.spriteName = GameDatajs.s_myplane_name;
		cns_manb.MakePixelPerfect ();
		cns_manb.color = Color.black;
		cns_manb.alpha = 0.3f;

		cns_man0b.MakePixelPerfect ();
		cns_man0b.color = Color.black;
		cns_man0b.alpha = 0.3f;

		cns_man1b.MakePixelPerfect ();
		cns_man1b.color = Color.black;
		cns_man1b.alpha = 0.3f;
	}
	/**
	 * 
	 * 	初始化
	 * 
	 */
	/**
	 * 
	 * 	初始化玩家飞机
	 * 
	 */
	void init(){
		// set_man must run first because it reads the plane sprite name chosen before the session
		// started.
		set_man ();
		f_bullet_width = GameDatajs.i_bullet_width;
		f_bullet_angle = GameDatajs.i_bullet_angle;
		// The small level-up banner stays up as long as max-power mode lasts, since both durations
		// come from GameDatajs.i_v_big.
		f_leveltime_max = GameDatajs.i_v_big;
		// The starting gun level is one below the stored starting value; Gun_level raises it one
		// step at a time.
		GameDatajs.i_gunmy_level = GameDatajs.i_lv_spe - 1;
		f_rumMap = GameDatajs.f_rumMap;
		// Map entry index restarts at 0; LevelContral advances it as entries are spawned.
		GameDatajs.i_map = 0;
		GameDatajs.c_gunmy.SetLevel (GameDatajs.i_gunmy_level);
		update_gun();
		GameDatajs.b_bignow = false;

		b_show_level = false;

		if (c_boss != null) {
			c_boss.wait();
		}



		// Kill counters are cleared for this session.
		for (int i = 0; i < GameDatajs.in_kill.Length; i ++) {
			GameDatajs.in_kill[i] = 0;
		}
	}

	public void set_grab(){
		if (c_grab != null) {
			c_grab.set_state (1);
		}
	}

	//boss 战胜利了
	public void set_grab_win(){
		// Sets the boss state to 0 after a win.
		if (c_boss != null) {
			c_boss.set_boss_state (0);
		}
	}


	/**
	 * 
	 * Boss
	 * 
	 * 
	 */
	public void set_boss(){
		// Level mode picks the boss from the map number. Free mode walks through bosses 0, 1, 2
		// and onward on each call, then repeats boss 11 from then on.
		if (c_boss != null) {
			if (GameDatajs.game_mode == GAMEMODE.level) {
				c_boss.set_boss (GameDatajs.i_map_now);
				c_boss.set_boss_state (1);
			}else if(GameDatajs.game_mode == GAMEMODE.free){
				c_boss.set_boss (i_free_boss);
				c_boss.set_boss_state (1);
				i_free_boss ++;
				if (i_free_boss > 11) {
					i_free_boss = 11;
				}
			} 
		}


	}


	/// <summary>
	/// Forces max-power mode: the level becomes 4, the big banner appears, and the scroll speed is
	/// reset to the stored base speed.
	/// </summary>
	public void Gun_level_max(){
		if (GameDatajs.c_gunmy == null) {
			return;
				}
		GameDatajs.SoundSay (6);
				if (GameDatajs.i_gunmy_level < 4) {
			GameDatajs.i_gunmy_level = 4;
			t_big_level.localPosition = v_use;
			b_levelbigtime = true;
			f_levelbigtime = 0f;
			t_level_big.localPosition =	v_use;
			f_rumMap = GameDatajs.f_rumMap;
			GameDatajs.b_bignow = true;
				} else {
			GameDatajs.i_gunmy_level = 4;
			t_big_level.localPosition = v_use;
			b_levelbigtime = true;
			f_levelbigtime = 0f;
			t_level_big.localPosition =	v_use;
			f_rumMap = GameDatajs.f_rumMap;
			GameDatajs.b_bignow = true;
		}
					// Restarting the max-power timer gives the player a full GameDatajs.i_v_big
					// seconds at level 4, even when already there.
					f_gun_big = 0f;
		GameDatajs.c_gunmy.SetLevel (GameDatajs.i_gunmy_level);
					update_gun ();
	}

	/**
	 * 
	 * 	增加火力
	 * 
	 */

	public void Gun_level(){
		// Without the gun object no level change happens, and neither the sound nor the banner is
		// played.
		if (GameDatajs.c_gunmy == null) {
			return;
		}
		GameDatajs.SoundSay (6);
		// Raises the level by one: levels 1 to 3 show the small banner at the player, and 4 or
		// more is clamped to 4 and enters max-power mode.
		GameDatajs.i_gunmy_level ++;
		if (GameDatajs.i_gunmy_level == 1 || GameDatajs.i_gunmy_level == 2 || GameDatajs.i_gunmy_level == 3) {
			b_leveltime			= true;
			f_leveltime 		= 0f;
			t_level.localPosition = t_man.transform.localPosition;
			GameDatajs.b_bignow = false;
				} else if (GameDatajs.i_gunmy_level == 4) {
			t_big_level.localPosition = v_use;
			b_levelbigtime = true;
			f_levelbigtime = 0f;
			t_level_big.localPosition =	v_use;
			f_rumMap = GameDatajs.f_rumMap;
			GameDatajs.b_bignow = true;
				} else {
			// A level above 4 is pulled back to 4, so run_big's single step down always leaves
			// max-power mode.
			GameDatajs.i_gunmy_level = 4;
			t_big_level.localPosition = v_use;
			b_levelbigtime = true;
			f_levelbigtime = 0f;
			t_level_big.localPosition =	v_use;
			f_rumMap = GameDatajs.f_rumMap;
			GameDatajs.b_bignow = true;
		}
					f_gun_big = 0f;
		GameDatajs.c_gunmy.SetLevel (GameDatajs.i_gunmy_level);
					update_gun ();
	}

	//设置火力
	void update_gun(){
		// Reloads everything that depends on GameDatajs.i_gunmy_level; every caller changes the
		// level first and then calls this.
		if (GameDatajs.c_gunmy == null) {
			return;
		}
		print("GameDatajs.i_gunmy_level = " + GameDatajs.i_gunmy_level);
		// Below level 4 the beam from max-power mode is removed, so a drop from 4 to 3 ends the
		// beam.
		if (GameDatajs.i_gunmy_level < 4) {
				fire_bullet_big_close();
				}
				//如果火力升到最高级，那么应该让火力结束状态
				int a = GameDatajs.i_gunmy_level;
				// Base group d: muzzle offsets from the player, bullet rotations, sprite ids,
				// interval and speed for the current plane and level.
				v_gun_v = GameDatajs.c_gundata.Get_gun_v (GameDatajs.i_myplane, a);
				v_gun_r = GameDatajs.c_gundata.Get_gun_r (GameDatajs.i_myplane, a);
				i_gun_i = GameDatajs.c_gundata.Get_gun_i(GameDatajs.i_myplane, a);
				f_gun_max = GameDatajs.c_gundata.Get_gun_space (GameDatajs.i_myplane, a);
				f_bullet_speed = GameDatajs.c_gundata.Get_gun_speed (GameDatajs.i_myplane, a);

				// The barrel count is the length of the sprite-id array, so the offset and
				// rotation arrays must be at least as long.
				in_gun_limit_d = GameDatajs.c_gundata.Get_gun_limit_d(GameDatajs.i_myplane, a);
				f_gun_rotate_d = GameDatajs.c_gundata.Get_gun_rotate_d (GameDatajs.i_myplane, a);
				// Groups a and b follow the same pattern and also carry optional per-volley limit
				// arrays.
				i_bullet_per_gun = i_gun_i.Length;

				v_gun_a_v = GameDatajs.c_gundata.Get_gun_a_v (GameDatajs.i_myplane, a);
				v_gun_a_r = GameDatajs.c_gundata.Get_gun_a_r (GameDatajs.i_myplane, a);
				i_gun_a_i = GameDatajs.c_gundata.Get_gun_a_i(GameDatajs.i_myplane, a);
				f_gun_ab_max = GameDatajs.c_gundata.Get_gun_space_a (GameDatajs.i_myplane, a);
				f_bullet_speed_ab = GameDatajs.c_gundata.Get_gun_speed_a (GameDatajs.i_myplane, a);
				
				in_gun_limit_a = GameDatajs.c_gundata.Get_gun_limit_a(GameDatajs.i_myplane, a);
				f_gun_rotate_a = GameDatajs.c_gundata.Get_gun_rotate_a (GameDatajs.i_myplane, a);
				i_bullet_per_gun_ab = i_gun_a_i.Length;

				v_gun_b_v = GameDatajs.c_gundata.Get_gun_b_v (GameDatajs.i_myplane, a);
				v_gun_b_r = GameDatajs.c_gundata.Get_gun_b_r (GameDatajs.i_myplane, a);
				i_gun_b_i = GameDatajs.c_gundata.Get_gun_b_i(GameDatajs.i_myplane, a);
				f_gun_b_max = GameDatajs.c_gundata.Get_gun_space_b (GameDatajs.i_myplane, a);
				f_bullet_speed_b = GameDatajs.c_gundata.Get_gun_speed_b (GameDatajs.i_myplane, a);
				
				in_gun_limit_b = GameDatajs.c_gundata.Get_gun_limit_b(GameDatajs.i_myplane, a);
				f_gun_rotate_b = GameDatajs.c_gundata.Get_gun_rotate_b (GameDatajs.i_myplane, a);
				i_bullet_per_gun_b = i_gun_b_i.Length;

				v_gun_c_v = GameDatajs.c_gundata.Get_gun_c_v (GameDatajs.i_myplane, a);
				v_gun_c_r = GameDatajs.c_gundata.Get_gun_c_r (GameDatajs.i_myplane, a);
				i_gun_c_i = GameDatajs.c_gundata.Get_gun_c_i(GameDatajs.i_myplane, a);
				f_gun_c_max = GameDatajs.c_gundata.Get_gun_space_c (GameDatajs.i_myplane, a);
				f_bullet_speed_c = GameDatajs.c_gundata.Get_gun_speed_c (GameDatajs.i_myplane, a);
				
				in_gun_limit_c = GameDatajs.c_gundata.Get_gun_limit_c(GameDatajs.i_myplane, a);
				f_gun_rotate_c = GameDatajs.c_gundata.Get_gun_rotate_c (GameDatajs.i_myplane, a);
				// Group c has a single sprite id, so its barrel count comes from the offset array
				// instead.
				i_bullet_per_gun_c = v_gun_c_v.Length;

				// The volley cursors restart at the first slice, so a cursor from the old layout
				// cannot index past the new, possibly shorter, arrays.
				i_gun_limit_d_id = 0;
				i_gun_limit_a_id = 0;
				i_gun_limit_b_id = 0;
				i_gun_limit_c_id = 0;

				i_gun_limit_d = 0;
				i_gun_limit_a = 0;
				i_gun_limit_b = 0;
				i_gun_limit_c = 0;

				/**
				 * 	总伤害增加，然后根据类型大小其反应
				 */
				GameDatajs.SetHurt(GameDatajs.c_gundata.Get_gun_hurt (GameDatajs.i_myplane, a));
				print(a);
				// The upgrade effect plays for every level above 0, including a drop from 4 to 3.
				if(a>0){
						c_man_upeffect.Show();
				}
	}
	/**
	 * ***************************************
	 * 	人飞起来  start
	 * ***************************************
	 */
	public void myplane_fly(){
		// Disables dragging so the player can no longer steer, then sets the plane's fly flag.
		cn_UIDragObject.enabled = false;
		if (c_myplane != null) {
			c_myplane.b_fly = true;		
		}
	}


	/// <summary>
	/// Inside FixedUpdate, Unity's Time.deltaTime returns the fixed step, so every timer in this
	/// class advances by whole physics steps.
	/// </summary>
	void FixedUpdate () {
		run ();

	}
	void Update () {

	}

	/**
	 * 	我方飞机掉血
	 */
	public bool Hurt_myplane(){
		// Returns true only when the hit ends the game. In max-power mode the hit only plays the
		// sound and costs nothing.
		if(GameDatajs.b_bignow){		
			GameDatajs.SoundSay(5);
			return false;
		}
		GameDatajs.SoundSay(5);
		// A spare life is spent: the count is saved to PlayerPrefs, the HUD is redrawn, and
		// useLife clears the screen.
		if(GameDatajs.i_my_life > 0){
			GameDatajs.i_my_life --;
			PlayerPrefs.SetInt("s_my_life",GameDatajs.i_my_life);
			showLife(GameDatajs.i_my_life);
			useLife();
			return false;
		}else 
		if(GameDatajs.i_my_life == 0){
			toLose();
			return true;
		}	
		
		toLose ();
		return true;
	}

	void runEffect(){
		// Once every 0.1 s, each active explosion advances one frame. With a 3-frame table,
		// counters 1, 2 and 3 show frames 0, 1 and 2, and counter 4 resets the slot and parks the
		// object. enemyOver already shows frame 0 when it sets the counter to 1, so frame 0 stays
		// up for two ticks.
		f_effect_time = f_effect_time + Time.deltaTime;
		if (f_effect_time >= f_effect_time_max) {
					f_effect_time = 0f;
				for (int i = 0; i < in_bomb_effect.Length; i ++) {
					if (in_bomb_effect [i] > 0) {
						// A counter past the end of the frame table ends the animation and frees
						// the slot for Get_bomb_effect.
						if (in_bomb_effect [i] <= GameDatajs.s_bomb_effect.Length) {
							cns_bomb_effect [i].spriteName = GameDatajs.s_bomb_effect [in_bomb_effect [i] - 1];
							cns_bomb_effect [i].MakePixelPerfect ();
							in_bomb_effect [i] ++;
								} else {
							in_bomb_effect [i] = 0;
							g_bomb_effect [i].transform.localPosition = v_wait;
						}
							}
				}
				for (int i = 0; i < in_bullet_bomb_effect.Length; i ++) {
					if (in_bullet_bomb_effect [i] > 0) {
						if (in_bullet_bomb_effect [i] <= GameDatajs.s_bullet_bomb_effect.Length) {
							cns_bullet_bomb_effect [i].spriteName = GameDatajs.s_bullet_bomb_effect [in_bullet_bomb_effect [i] - 1];
							in_bullet_bomb_effect [i] ++;
								} else {
							in_bullet_bomb_effect [i] = 0;
							g_bullet_effect [i].transform.localPosition = v_wait;
						}
							}
				}
		}
	}

	/// <summary>
	/// Spending a life clears enemy bullets and calls beHurtLife on enemies and the boss's parts.
	/// The loop limits, 100 and 20, match the slots the pool getters hand out, so higher slots are
	/// never touched.
	/// </summary>
	void useLife(){
		GameDatajs.SoundMyLife ();
		c_life.set ();
		// Slots are created lazily, so null entries are skipped; wait() returns each enemy bullet
		// to its pool.
		for (int i = 0; i < GameDatajs.i_enemy_bullet_max; i ++) {
			if(g_enemy_bullet[i] != null){
				if(c_enemy_bullet[i] != null){
					c_enemy_bullet[i].wait();
				}
			}
		}
		// Every enemy slot, active or idle, gets beHurtLife.
		for (int i = 0; i < GameDatajs.i_enemy_max; i ++) {
			if(g_enemyplane[i] != null){
				if(c_enemyplane[i] != null){
					c_enemyplane[i].beHurtLife();
				}
			}
		}
		if (c_boss != null) {
			foreach (BossPart part in c_boss.c_bossPart) part.beHurtLife();
		}
	}
	/**
	 * 
	 * 	执行自动任务
	 * 
	 */
	void run(){
		// Timers advance only in the states listed here; pause and lose freeze the whole scene.
		if(GameDatajs.Get_game_state () == GAMESTATE.gamerun) {

						fire();
						LevelContral ();
						runMap ();
						runEffect ();
						runBigLevel ();
						run_big ();

				} else if(GameDatajs.Get_game_state () == GAMESTATE.level) {

						// The level state keeps the background and effects moving but stops firing
						// and spawning.
						runMap (); 
						runEffect ();
						runBigLevel ();
						run_big ();
						if(b_show_level){
							// Slides the level-up panel placed by ShowLevelUp toward the center,
							// at most 100 units per fixed step.
							t_gamelevel.localPosition = Vector3.MoveTowards(t_gamelevel.localPosition, v_use, 100f);
						}

				} else if(GameDatajs.Get_game_state () == GAMESTATE.ready) {
						// Countdown: rePause or reLose shows 3, then each 0.8 s tick shows 2, then
						// 1, and the third tick resumes play.
						f_time_pause += Time.deltaTime;
						if (f_time_pause >= f_time_pause_max) {
								f_time_pause = 0f;
								if (i_time_pause == 0) {
										cns_pause321.spriteName = "playn_" + 2;
										i_time_pause++;
								} else if (i_time_pause == 1) {
										cns_pause321.spriteName = "playn_" + 1;
										i_time_pause++;
								} else if (i_time_pause == 2) {
					// Resuming hides the overlays, returns steering and restores the state saved
					// in e_pause.
					t_pausebg.localPosition = v_wait;
										t_pause321.localPosition = v_wait;
										cn_UIDragObject.enabled = true;
										// c_myplane.behurt() is called as play resumes.
										Set_game_state (e_pause);
									c_myplane.behurt();
								}
						}
				}
	}

	void runBigLevel(){
		// The small banner uses the i_v_big duration set in init, and the big banner uses a fixed
		// 2 s.
		if(b_leveltime){
			f_leveltime = f_leveltime + Time.deltaTime;
			if(f_leveltime >= f_leveltime_max){
				t_level.localPosition = v_wait;
				b_leveltime = false;
			}
		}
		if(b_levelbigtime){
			f_levelbigtime = f_levelbigtime + Time.deltaTime;
			if(f_levelbigtime >= f_levelbigtime_max){
				t_level_big.localPosition = v_wait;
				b_levelbigtime = false;
			}
		}
	}

	void run_big(){
				// In max-power mode, once i_v_big seconds have passed the level drops by one.
				// Gun_level caps the level at 4, so one drop reaches 3.
				if (GameDatajs.i_gunmy_level >= 4) {
						f_gun_big += Time.deltaTime;
						if (f_gun_big >= GameDatajs.i_v_big) {
								f_gun_big = 0f;
								GameDatajs.i_gunmy_level--;
								GameDatajs.c_gunmy.SetLevel (GameDatajs.i_gunmy_level);
								update_gun ();
								// Leaving max-power mode resets the scroll speed, hides the big
								// banner and calls useLife to clear enemy bullets without reducing
								// the life count.
								if (GameDatajs.i_gunmy_level < 4) {
										f_rumMap = GameDatajs.f_rumMap;
										GameDatajs.b_bignow = false;
					t_big_level.localPosition = v_wait;
					useLife();
								}
						}
				}
				// Keeps the beam pinned to the first muzzle offset of the player every step.
				if (b_show_big) {
						if (i_findbullet >= 0) {
								c_bullet [i_findbullet].transform.localPosition = t_man.localPosition 
										+ v_gun_v [0];
						} 
				}
	}
	
	/**
	 * 
	 * 	天空移动
	 * 
	 */
	void runMap(){
		// The faster max-power scroll speed applies only during gamerun, so a level screen shown
		// in max-power mode scrolls at the normal speed.
		if(GameDatajs.b_bignow && GameDatajs.game_state == GAMESTATE.gamerun){
			t_map0.Translate(new Vector3(0,-Time.deltaTime * GameDatajs.f_rumMap_big,0));
			t_map1.Translate(new Vector3(0,-Time.deltaTime * GameDatajs.f_rumMap_big,0));
			t_map2.Translate(new Vector3(0,-Time.deltaTime * GameDatajs.f_rumMap_big,0));
		}else{
			t_map0.Translate(new Vector3(0,-Time.deltaTime * f_rumMap,0));
			t_map1.Translate(new Vector3(0,-Time.deltaTime * f_rumMap,0));
			t_map2.Translate(new Vector3(0,-Time.deltaTime * f_rumMap,0));
		}
		// Three background strips form a loop. A strip that drops below y = 0 is placed 724 units
		// above the strip before it in the order 2, 0, 1. For example, map0 at y = -1 with map2 at
		// 723 moves to 1447.
		if(t_map0.localPosition.y < 0f){
			t_map0.localPosition = t_map2.localPosition + new Vector3(0,724,0);
		}
		if(t_map1.localPosition.y < 0f){
			t_map1.localPosition = t_map0.localPosition + new Vector3(0,724,0);
		}
		if(t_map2.localPosition.y < 0f){
			t_map2.localPosition = t_map1.localPosition + new Vector3(0,724,0);
		}
	}


	void Set_game_state(GAMESTATE a){
		GameDatajs.Set_game_state (a);
	}

	GAMESTATE Get_game_state(){
		return GameDatajs.Get_game_state ();
	}
	/**
	 * ***************************************
	 * 	出现敌人  begin
	 * ***************************************
	 */
	void LevelContral(){
		// Gate closed: spawning waits until no enemy slot has alive flag 1.
		if (i_end == 1 && i_alive == 1) {
			for(int i = 0;i < GameDatajs.i_enemy_alive.Length;i ++){
				if(GameDatajs.i_enemy_alive[i] == 1){
					return;
				}
			}
			i_alive = 0;
			i_end = 0;
			// All map entries are used up: every entry is marked unused, the index is set to 600
			// and spawning stops for this step.
			if(GameDatajs.i_map >= GameDatajs.i_map_max){
				f_wait = 0f;
				for(int i = 0;i < GameDatajs.i_map_max ;i++){
					GameDatajs.c_map[i].use = false;
				}
				GameDatajs.i_map = 600;
				return;
			} else if(GameDatajs.i_map == GameDatajs.i_map_max - 1){
				// Reaching the last entry turns max-power mode off.
				GameDatajs.b_bignow = false; 
			}
		}

		// Max-power mode runs the spawn timer six times faster, so waits between entries shrink to
		// one sixth.
		if (GameDatajs.b_bignow) {
			f_level = f_level + Time.deltaTime * 6;
				} else {
			f_level = f_level + Time.deltaTime;
		}
		// f_level restarts before the pool check, so a full enemy pool delays the spawn by another
		// full f_wait.
		if (f_level >= f_wait) {
			f_level = 0f;
			if(c_map_data == null){
				// The first entry is loaded lazily; after that, the else branch below moves
				// c_map_data forward.
				c_map_data = GameDatajs.c_map[GameDatajs.i_map];
			}
			if(c_map_data.use == false){
				/**
				 * 	有空位返回空位的Enemy ID不为空
				 */
				int e = Get_enemy ();
				// No free enemy slot; this entry is tried again on a later step.
				if(e < 0){
					return ;
				}
				/**
				 * 	设置图像
				 */
				set_enemy (e, c_map_data.b_enemyImage);
				/**
				 * 	数据设置
				 */
				c_enemyplane[e].set_enemy(c_map_data,cns_enemyplane[e].width,cns_enemyplane[e].height);

				// A wave takes its alive flag from its first entry, and each enemy spawned in the
				// wave stores that flag in its slot.
				if(i_alive == 0){
					i_alive = c_map_data.a_alive;
				}
				GameDatajs.i_enemy_alive[e] = i_alive;
				i_end = c_map_data.a_end;
				// The entry's c_time is used twice: one wait moves to the next entry, and a second
				// wait spawns it. An entry with c_time 2 therefore puts about 4 s before the next
				// enemy.
				f_wait = c_map_data.c_time;
				c_map_data.use = true;
					}else{
				// The current entry was already spawned, so the index moves forward; running past
				// the end closes both gates.
				GameDatajs.i_map ++ ;
				if(GameDatajs.i_map >= GameDatajs.i_map_max){
					i_end = 1;
					i_alive = 1;
					return;
				}
				c_map_data = GameDatajs.c_map[GameDatajs.i_map];
			}
		}
	}


	
	/**
	 * ***************************************
	 * 	出现敌人  end
	 * ***************************************
	 */
	
	/**
	 * ***************************************
	 *  游戏中暂停或则跳到游戏结束页
	 * ***************************************
	 */
	/**
	 * ***************************************
	 * 	输了，进入游戏结束页 begin
	 * ***************************************
	 */
	public void toLose(){
		// From ready, the countdown is hidden and e_pause keeps its earlier value; from gamerun,
		// the running state is saved. The Lose panel is shown in every state.
		if (Get_game_state () == GAMESTATE.ready) {
			t_pause321.localPosition = v_wait;
			t_gamelose.localPosition = v_use;
			t_pausebg.localPosition = v_use;
			cn_UIDragObject.enabled = false;
			Set_game_state(GAMESTATE.lose);
		} else if(Get_game_state () == GAMESTATE.gamerun){
			t_gamelose.localPosition = v_use;
			t_pausebg.localPosition = v_use;
			cn_UIDragObject.enabled = false;
			e_pause = Get_game_state();
			Set_game_state(GAMESTATE.lose);
		}
		// The lose panel's Lose component is read from the same object as c_relife.
		c_relife.GetComponent<Lose> ().ShowLose ();
	}
	/**
	 * ***************************************
	 * 	输了，进入游戏结束页 end
	 * ***************************************
	 */

	/**
	 * ***************************************
	 * 	重生 begin
	 * ***************************************
	 */
	public void reLoseEffect(){
		c_relife.press ();
	}
	public void reLose(){
		// Reviving drops two power-up pickups 200 units left and right of the origin, adds 3 lives
		// through buy_life, and starts the countdown.
		add_prop (PROP.uplevel_max, new Vector3 (-200f, 0f, 0f));
		add_prop (PROP.uplevel, new Vector3 (200f, 0f, 0f));
		GameDatajs.buy_life (3);
		t_gamelose.localPosition = v_wait;
		// The countdown starts at 3; run's ready branch then counts it down and resumes the state
		// saved in e_pause.
		cns_pause321.spriteName = "playn_" + 3;
		t_pause321.localPosition = v_use;
		i_time_pause = 0;
		f_time_pause = 0f;
		Set_game_state (GAMESTATE.ready);
	}

	/**
	 * ***************************************
	 * 	重生 end
	 * ***************************************
	 */

	public void grab_money(){

	}

	/**
	 * 玩家升级
	 */
	public void ShowLevelUp(){

		
		// The level panel starts half of GameDatajs.i_sh above the center, and run then slides it
		// down while b_show_level is set.
		t_gamelevel.localPosition = new Vector3 (v_use.x, v_use.y + GameDatajs.i_sh/2, v_use.z);

		t_gamelevel.GetComponent <PlayEnd>().ShowEnd ();
		b_show_level = true;
	}
	/**
	 * ***************************************
	 * 	跳出游戏结束页 begin
	 * ***************************************
	 */
	public void toLevel(){
		Set_game_state (GAMESTATE.level);
		// Capping the level at 3 keeps run_big, which still runs in the level state, from ticking
		// max-power time, and the banners and beam are cleared.
		if (GameDatajs.i_gunmy_level > 3) {
						GameDatajs.i_gunmy_level = 3;
			Debug.Log(111);
				}
		if (b_leveltime) {
			t_level.localPosition = v_wait;
			f_leveltime = 0f;
			b_leveltime = false;
		}	
		if (b_levelbigtime) {
			t_level_big.localPosition = v_wait;
			b_levelbigtime = false;
			f_levelbigtime = 0f;
				}
				fire_bullet_big_close ();
				GameDatajs.b_bignow = false;
	}
	/**
	 * ***************************************
	 * 	跳出游戏结束页 end
	 * ***************************************
	 */
	/**
	 * ***************************************
	 * 	游戏中暂停
	 * ***************************************
	 */
	public void Pause(){
		// Pause is ignored when already paused, lost or on the level screen.
		if (Get_game_state () == GAMESTATE.pause 
		    || Get_game_state () == GAMESTATE.lose 
		    || Get_game_state () == GAMESTATE.level) {
						return;
				}
		// Pausing during the countdown keeps the earlier e_pause, so resuming still returns to the
		// state that was running before.
		if (Get_game_state () == GAMESTATE.ready) {
						t_pause321.localPosition = v_wait;
						t_pause.localPosition = v_use;
			t_pausebg.localPosition = v_use;
						cn_UIDragObject.enabled = false;
						Set_game_state (GAMESTATE.pause);
				} else if (Get_game_state () == GAMESTATE.gamerun) {
						t_pause.localPosition = v_use;
			t_pausebg.localPosition = v_use;
						cn_UIDragObject.enabled = false;
						e_pause = Get_game_state ();
						Set_game_state (GAMESTATE.pause);
				}
	}
	public void rePause(){

		// Resuming always passes through the 3-2-1 countdown rather than returning to play at
		// once.
		t_pause.localPosition = v_wait;
		cns_pause321.spriteName = "playn_" + 3;
		t_pause321.localPosition = v_use;
		i_time_pause = 0;
		f_time_pause = 0f;
		Set_game_state (GAMESTATE.ready);
	}
	
	public void toBuyLife(){
	
		PayItem.BuyItem1();
	}

	/**
	 * ***************************************
	 * 	返回菜单 begin
	 * ***************************************
	 */
	public void toMenu(){
		// Clears the game mode, then loads scene index 1.
		GameDatajs.game_mode = GAMEMODE.no;
		Application.LoadLevel (1);
	}
	/**
	 * ***************************************
	 * 	返回菜单 end
	 * ***************************************
	 */
	
	/**
	 * 
	 *  c_enemyplane.cs 函数
	 * 
	 */
	/**
	 * 
	 * 添加
	 * 
	 */
	void AddEnemy(){
	}
	/**
	 * 
	 * 子弹系统敌人 id 敌人 index 枪号货bullet 
	 * @param index_enemy
	 * @param gun_id
	 * @param bullet_id
	 * @param who
	 */
	public void Set_enemy_bullet(int index_enemy, int gun_id , int bullet_id ,float bullet_speed, int who){
		GameDatajs.SoundEnemyFire ();
		EnemyPlane cn_enemy = c_enemyplane[index_enemy];
		if (cn_enemy == null) {
			Debug.Log ("Set_enemy_bullet m_enemy is null id is " + index_enemy);
			return;
		}
		GunEnemy gun_enemy = GameDatajs.Get_gun_enemy_id (gun_id);
		Vector3 vv;
		// who == 0 fires along the enemy's own rotation; otherwise the volley aims from the
		// player's position toward the enemy.
		if (who == 0) {
			vv = g_enemyplane[index_enemy].transform.localEulerAngles;

		} else {
			// Vector3.Angle returns an unsigned angle from 0 to 180, so the sign of x chooses the
			// side. An enemy straight above the player gives 0, and one to the right gives a
			// negative z.
			Vector3 vp = g_enemyplane[index_enemy].transform.localPosition - t_man.localPosition;
			if(vp.x > 0){
				vv = -new Vector3(0,0,Vector3.Angle(vp,Vector3.up));
			}else{	
				vv = new Vector3(0,0,Vector3.Angle(vp,Vector3.up));
			}
		}
		// One bullet per row of the enemy gun: row i subtracts v_s_a[i,0] from the spawn position
		// and adds v_s_a[i,1] to the angle.
		for(int i = 0;i < gun_enemy.in_bullet_number.Length ;i ++){
			int f = Get_enemy_bullet ();
			if (f >= 0) {
					cns_enemy_bullet [f].spriteName = "bomb" + bullet_id;
										cns_enemy_bullet [f].MakePixelPerfect ();

										c_enemy_bullet [f].set_bullet (g_enemyplane[index_enemy].transform.localPosition -gun_enemy.v_s_a[i,0],
							                               vv +  gun_enemy.v_s_a[i,1], 
																								bullet_speed, 
																								cns_enemy_bullet [f].width, 
																								cns_enemy_bullet [f].height
																								,0,0);									
				} else {
						// The first pool miss drops the rest of the volley.
						return;
				}		
		}
	}
	
	public void Set_boss_bullet(Vector3 v3, int gun_id , int bullet_id ,float bullet_speed, int who){
		GameDatajs.SoundEnemyFire ();
		GunEnemy gun_enemy = GameDatajs.Get_gun_enemy_id (gun_id);

		Vector3 vv;
		// Boss bullets use the caller's position, zero rotation when who is 0, and sprite names
		// from GameDatajs.s_boss_bullet.
		if (who == 0) {
			vv = new Vector3(0,0,0);
			
		} else {
			Vector3 vp = v3 - t_man.localPosition;
			if(vp.x > 0){
				vv = -new Vector3(0,0,Vector3.Angle(vp,Vector3.up));
			}else{	
				vv = new Vector3(0,0,Vector3.Angle(vp,Vector3.up));
			}
		}
		for(int i = 0;i < gun_enemy.in_bullet_number.Length ;i ++){
			int f = Get_enemy_bullet ();
			if (f >= 0) {
				cns_enemy_bullet [f].spriteName = GameDatajs.s_boss_bullet[bullet_id];
				cns_enemy_bullet [f].MakePixelPerfect ();
				
				c_enemy_bullet [f].set_bullet (v3 -gun_enemy.v_s_a[i,0],
				                               vv +  gun_enemy.v_s_a[i,1], 
				                               bullet_speed, 
				                               cns_enemy_bullet [f].width, 
				                               cns_enemy_bullet [f].height
				                               ,0,0);									
			} else {
				return;
			}		
		}
	}

	/**
	 * 
	 * ***********************************************
	 * 	我的方飞机火力射击
	 * ***********************************************
	 */
	void fire(){
		/**
		 * 	火力火力基础射击增速
		 */
			f_gun = f_gun + Time.deltaTime;
		// Each group fires at the first step whose counted time exceeds its interval, and the
		// counter then restarts at zero. Leftover time is dropped, so the real interval rounds up
		// to whole fixed steps.
		if(f_gun > f_gun_max){
			f_gun = 0f;
			fire_bullet();
		}
		f_gun_ab = f_gun_ab + Time.deltaTime;
		if(f_gun_ab > f_gun_ab_max){
			f_gun_ab = 0f;
			fire_bullet_a();
		}
		f_gun_b = f_gun_b + Time.deltaTime;
		if(f_gun_b > f_gun_b_max){
			f_gun_b = 0f;
			fire_bullet_b();
		}
		f_gun_c = f_gun_c + Time.deltaTime;
		if(f_gun_c > f_gun_c_max){
			f_gun_c = 0f;
			fire_bullet_c();
		}
	}
	/**
	 * 	基础增速
	 */
	void fire_bullet(){
		/**
		 * 	火力火力基础射击
		 */
		GameDatajs.SoundMyFire ();
		// Sized to the base group's barrel count, and it holds the pool slot taken for each
		// barrel.
		int[] id = new int[i_bullet_per_gun];
		//大招发射
		if (GameDatajs.i_gunmy_level >= 4) {
			fire_bullet_big();
		} else 
		//伤害增速
		if(i_gun_limit_d == 0){
			// One bullet per barrel, in order. If the pool runs out, the later barrels are skipped
			// for this volley.
			for(int i = 0; i < id.Length  ;i ++){
				id[i] = Get_bullet();
				if(i >= 0 && id[i] >= 0){
					cns_bullet[id[i]].spriteName = GameDatajs.Get_myplane_name(GameDatajs.i_myplane, i_gun_i[i]);
					cns_bullet[id[i]].MakePixelPerfect();
					cns_bullet[id[i]].pivot = UIWidget.Pivot.Center;
					cns_bullet[id[i]].transform.localPosition = Vector3.zero;
					cns_bullet[id[i]].ResizeCollider();
					c_bullet[id[i]].set_bullet(t_man.localPosition + v_gun_v[i],v_gun_r[i],f_bullet_speed,cns_bullet[id[i]].width ,cns_bullet[id[i]].height,f_gun_rotate_d,0);
				} else {
					return;
				}
			}
		} else {
			// With a limit, that many bullets fire, each from a barrel chosen at random; the int
			// Random.Range excludes its max, so it picks 0 to i_bullet_per_gun - 1.
			for(int i = 0; i < i_gun_limit_d ;i ++){
				int d = Get_bullet();
				if(d >= 0){					
					// e indexes the barrel arrays, so i_gun_i, v_gun_v and v_gun_r must all hold
					// i_bullet_per_gun entries.
					int e = Random.Range(0,i_bullet_per_gun);
					cns_bullet[d].spriteName = GameDatajs.Get_myplane_name(GameDatajs.i_myplane, i_gun_i[e]);
					cns_bullet[d].MakePixelPerfect();
					cns_bullet[d].pivot = UIWidget.Pivot.Center;
					cns_bullet[d].transform.localPosition = Vector3.zero;
					cns_bullet[d].ResizeCollider();
					c_bullet[d].set_bullet(t_man.localPosition + v_gun_v[e],v_gun_r[e],f_bullet_speed,cns_bullet[d].width ,cns_bullet[d].height,f_gun_rotate_d,0);
				} else {
					return;
				}
			}	
		}
	}
	/**
	 * 	增加子弹数增加伤害
	 */
	void fire_bullet_a(){
		int[] id = new int[i_bullet_per_gun_ab];
		// Without a limit array, every barrel fires each volley.
		if(in_gun_limit_a == null){
			for(int i = 0; i < id.Length  ;i ++){
				id[i] = Get_bullet();
				if(i >= 0 && id[i] >= 0){
					cns_bullet[id[i]].spriteName = GameDatajs.Get_myplane_name(GameDatajs.i_myplane, i_gun_a_i[i]);
					cns_bullet[id[i]].MakePixelPerfect();
					cns_bullet[id[i]].pivot = UIWidget.Pivot.Center;
					cns_bullet[id[i]].transform.localPosition = Vector3.zero;
					cns_bullet[id[i]].ResizeCollider();
					c_bullet[id[i]].set_bullet(t_man.localPosition + v_gun_a_v[i],v_gun_a_r[i],f_bullet_speed_ab,cns_bullet[id[i]].width ,cns_bullet[id[i]].height,f_gun_rotate_a,2);
				} else {
					return;
				}
			}
		} else {
			// Slices walk the barrels in turn. With limits {2,3}, volley 0 fires barrels 0 and 1,
			// volley 1 fires barrels 2 to 4, and then it wraps to 0. The sum of the limits must
			// not exceed the barrel count.
			for(int i = 0; i < in_gun_limit_a[i_gun_limit_a_id] ;i ++){
				id[i_gun_limit_a + i] = Get_bullet();
				if(i >= 0 && id[i_gun_limit_a + i] >= 0){
					cns_bullet[id[i_gun_limit_a + i]].spriteName = GameDatajs.Get_myplane_name(GameDatajs.i_myplane, i_gun_a_i[i_gun_limit_a + i]);
					cns_bullet[id[i_gun_limit_a + i]].MakePixelPerfect();
					cns_bullet[id[i_gun_limit_a + i]].pivot = UIWidget.Pivot.Center;
					cns_bullet[id[i_gun_limit_a + i]].transform.localPosition = Vector3.zero;
					cns_bullet[id[i_gun_limit_a + i]].ResizeCollider();
					c_bullet[id[i_gun_limit_a + i]].set_bullet(t_man.localPosition + v_gun_a_v[i_gun_limit_a + i],v_gun_a_r[i_gun_limit_a + i],f_bullet_speed_ab,cns_bullet[id[i_gun_limit_a + i]].width ,cns_bullet[id[i_gun_limit_a + i]].height,f_gun_rotate_a,2);
				} else {
					return;
				}
			}
			// A pool miss returns before this point, so the same slice is retried on the next
			// interval.
			i_gun_limit_a += in_gun_limit_a[i_gun_limit_a_id];
			i_gun_limit_a_id ++;
			if(i_gun_limit_a_id >= in_gun_limit_a.Length){
				i_gun_limit_a_id = 0;
				i_gun_limit_a = 0;
			}
		}
	}
	/**
	 * 	双向射击
	 */
	void fire_bullet_b(){
		int[] id = new int[i_bullet_per_gun_b];
		// Same slicing scheme as fire_bullet_a, using the b-group arrays and speed.
		if(in_gun_limit_b == null){
			for(int i = 0; i < id.Length  ;i ++){
				id[i] = Get_bullet();
				if(i >= 0 && id[i] >= 0){
					cns_bullet[id[i]].spriteName = GameDatajs.Get_myplane_name(GameDatajs.i_myplane, i_gun_b_i[i]);
					cns_bullet[id[i]].MakePixelPerfect();
					cns_bullet[id[i]].pivot = UIWidget.Pivot.Center;
					cns_bullet[id[i]].transform.localPosition = Vector3.zero;
					cns_bullet[id[i]].ResizeCollider();
					c_bullet[id[i]].set_bullet(t_man.localPosition + v_gun_b_v[i],v_gun_b_r[i],f_bullet_speed_b,cns_bullet[id[i]].width ,cns_bullet[id[i]].height,f_gun_rotate_b,2);
				} else {
					return;
				}
			}
		} else {
			for(int i = 0; i < in_gun_limit_b[i_gun_limit_b_id] ;i ++){
				id[i_gun_limit_b + i] = Get_bullet();
				if(i >= 0 && id[i_gun_limit_b + i] >= 0){
					cns_bullet[id[i_gun_limit_b + i]].spriteName = GameDatajs.Get_myplane_name(GameDatajs.i_myplane, i_gun_b_i[i_gun_limit_b + i]);
					cns_bullet[id[i_gun_limit_b + i]].MakePixelPerfect();
					cns_bullet[id[i_gun_limit_b + i]].pivot = UIWidget.Pivot.Center;
					cns_bullet[id[i_gun_limit_b + i]].transform.localPosition = Vector3.zero;
					cns_bullet[id[i_gun_limit_b + i]].ResizeCollider();
					c_bullet[id[i_gun_limit_b + i]].set_bullet(t_man.localPosition + v_gun_b_v[i_gun_limit_b + i],v_gun_b_r[i_gun_limit_b + i],f_bullet_speed_b,cns_bullet[id[i_gun_limit_b + i]].width ,cns_bullet[id[i_gun_limit_b + i]].height,f_gun_rotate_b,2);
				} else {
					return;
				}
			}
			i_gun_limit_b += in_gun_limit_b[i_gun_limit_b_id];
			i_gun_limit_b_id ++;
			if(i_gun_limit_b_id >= in_gun_limit_b.Length){
				i_gun_limit_b_id = 0;
				i_gun_limit_b = 0;
			}
		}
	}
	void fire_bullet_c(){
		int[] id = new int[i_bullet_per_gun_c];
		for(int i = 0; i < id.Length  ;i ++){
			id[i] = Get_bullet();
			if(i >= 0 && id[i] >= 0){
				// All barrels of group c share one sprite id.
				cns_bullet[id[i]].spriteName = GameDatajs.Get_myplane_name(GameDatajs.i_myplane, i_gun_c_i);
				cns_bullet[id[i]].MakePixelPerfect();
				cns_bullet[id[i]].pivot = UIWidget.Pivot.Center;
				cns_bullet[id[i]].transform.localPosition = Vector3.zero;
				
				cns_bullet[id[i]].ResizeCollider();
				c_bullet[id[i]].set_bullet(t_man.localPosition + v_gun_c_v[i],v_gun_c_r[i],f_bullet_speed_c,cns_bullet[id[i]].width ,cns_bullet[id[i]].height,f_gun_rotate_c,3);
			} else {
				return;
			}
		}
	}
	/**
	 * 	大招
	 */
	void fire_bullet_big(){
		// Only one beam exists at a time; fire_bullet_big_close clears the flag.
		if (b_show_big) {
				return;
		}
		// Every player bullet is closed first, which frees pool slots for the beam.
		for(int i = 0;i < c_bullet.Length ;i ++){
			if(c_bullet[i]!= null){
				c_bullet[i].close(0);
			}
		}
		i_findbullet = -1;
		int times = 0;
		// Tries the pool up to i_bullet_max times; if no slot frees up, no beam is made and the
		// next volley tries again.
		while (i_findbullet < 0) {
				i_findbullet = Get_bullet();
				times ++;
				if(times >= GameDatajs.i_bullet_max){
					return;
				}
		}
			cns_bullet[i_findbullet].spriteName = GameDatajs.Get_myplane_name(GameDatajs.i_myplane, i_gun_i[0]);

			cns_bullet[i_findbullet].MakePixelPerfect();
			// A height of 1000 with a bottom pivot stretches the sprite upward from the muzzle,
			// which turns a single bullet into a beam.
			cns_bullet[i_findbullet].height = 1000;
			cns_bullet[i_findbullet].pivot = UIWidget.Pivot.Bottom;
			cns_bullet[i_findbullet].transform.localPosition = Vector3.zero;
			cns_bullet[i_findbullet].ResizeCollider();
			c_bullet[i_findbullet].set_bullet(t_man.localPosition + v_gun_v[0],v_gun_r[0],f_bullet_speed,cns_bullet[i_findbullet].width ,cns_bullet[i_findbullet].height,f_gun_rotate_d,1);
			b_show_big = true;
				
		
	}
	void fire_bullet_big_close(){
		// Returns the beam slot to the pool and restores the native size and centered pivot, so
		// the slot can serve as a normal bullet again.
		if (b_show_big) {
						if (i_findbullet >= 0) {
								c_bullet [i_findbullet].wait ();
				
								cns_bullet[i_findbullet].MakePixelPerfect();
								cns_bullet[i_findbullet].pivot = UIWidget.Pivot.Center;
								cns_bullet[i_findbullet].transform.localPosition = Vector3.zero;
								i_findbullet = -1;
								b_show_big = false;
						} else {
								return;
						}
				}
	}
	/**
	 * 
	 * * * * * * * * * * * * * * * * * * * * * * * * * * * *
	 * 	时间管理器，即敌人出现
	 * 	生成飞机，并给飞机的信息
	 * 	i  ---  敌人编号
	 * 	b  ---  敌人类型
	 */
	/**
	 * 	设置敌人编号为i图片为string 类型b
	 */
	void set_enemy(int i, string b){
		// The collider is sized to the sprite's native size, and the shadow copies the sprite in
		// black at 30% alpha.
		cns_enemyplane [i].spriteName = b;
		cns_enemyplane [i].MakePixelPerfect ();
		BoxCollider bc = g_enemyplane [i].GetComponent <BoxCollider>();
		bc.size = new Vector3 (cns_enemyplane [i].width, cns_enemyplane [i].height, 0f);
		c_enemyplane [i].cns_shadow.spriteName = b;
		c_enemyplane [i].cns_shadow.MakePixelPerfect ();
		c_enemyplane [i].cns_shadow.color = Color.black;
		c_enemyplane [i].cns_shadow.alpha = 0.3f;
	}


	public void enemyOver(Vector3 vv, int money, int prop){
		GameDatajs.SoundEnemyBomb ();
		// A full effect pool only skips the explosion; the money and item drops still spawn.
		int e = Get_bomb_effect ();
		if (e >= 0) {
			in_bomb_effect[e] = 1;
			g_bomb_effect[e].transform.localPosition = vv;
			cns_bomb_effect[e].spriteName = GameDatajs.s_bomb_effect[0];
				}
		// Zero or negative amounts spawn no pickup.
		if (money > 0) {
			add_prop_money(money, vv);
				}
		if (prop > 0) {
			add_prop(prop, vv);
		}
	}

	public void bulletWait(Vector3 vv){
		// Starts the hit-spark animation at the given point; runEffect then steps it like an
		// explosion.
		int e = Get_bullet_bomb_effect ();
		if (e >= 0) {
			in_bullet_bomb_effect[e] = 1;
			g_bullet_effect[e].transform.localPosition = vv;
			cns_bullet_bomb_effect[e].spriteName = GameDatajs.s_bullet_bomb_effect[0];
		}
	}
	/**
	 * 
	 * 	增加道具系统
	 * 
	 */

	public void add_prop_money(int money, Vector3 vv){
		// Money pickups use a fixed 100 by 100 collider whatever the sprite size, and they use the
		// nomal action where item pickups use waitCollider.
		int e = Get_prop ();
		if (e >= 0) {
			g_prop [e].transform.localPosition = vv;
			cns_prop [e].spriteName = "play_money";
			cns_prop [e].MakePixelPerfect ();

			BoxCollider bc = g_prop [e].GetComponent <BoxCollider>();
			bc.size = new Vector3 (100f, 100f, 0f);

			c_prop [e].set_prop (PROPTYPE.money, money, cns_prop [e].width, cns_prop [e].height, PROPACTION.nomal);
				}
	}

/**	123001   补充攻击力
 *  123002   补充生命
 *  123003   补充重生卡		
 * 	123004   加2W
 * 	123005  	1W
 * 	123006	增加重生
 */
	public void add_prop(int prop, Vector3 vv){
		// Only uplevel, life, uplevel_max and addmoney spawn a pickup. Any other id spawns nothing.
		if (prop == PROP.uplevel) {
						// Each item branch differs only in its sprite; the collider matches the
						// sprite's native size.
						int e = Get_prop ();
						if (e >= 0) {
								g_prop [e].transform.localPosition = vv;
								cns_prop [e].spriteName = "play_prop";
								cns_prop [e].MakePixelPerfect ();
				
								BoxCollider bc = g_prop [e].GetComponent <BoxCollider> ();
								bc.size = new Vector3 (cns_prop [e].width, cns_prop [e].height, 0f);
				
								c_prop [e].set_prop (PROPTYPE.prop, prop, cns_prop [e].width, cns_prop [e].height, PROPACTION.waitCollider);
						}
				} else if (prop == PROP.life) {
						int e = Get_prop ();
						if (e >= 0) {
								g_prop [e].transform.localPosition = vv;
								cns_prop [e].spriteName = "play_life";
								cns_prop [e].MakePixelPerfect ();
				
								BoxCollider bc = g_prop [e].GetComponent <BoxCollider> ();
								bc.size = new Vector3 (cns_prop [e].width, cns_prop [e].height, 0f);
				
								c_prop [e].set_prop (PROPTYPE.prop, prop, cns_prop [e].width, cns_prop [e].height, PROPACTION.waitCollider);
						}
				} else if (prop == PROP.uplevel_max) {
						int e = Get_prop ();
						if (e >= 0) {
								g_prop [e].transform.localPosition = vv;
								cns_prop [e].spriteName = "play_prop_max";
								cns_prop [e].MakePixelPerfect ();
				
								BoxCollider bc = g_prop [e].GetComponent <BoxCollider> ();
								bc.size = new Vector3 (cns_prop [e].width, cns_prop [e].height, 0f);
				
								c_prop [e].set_prop (PROPTYPE.prop, prop, cns_prop [e].width, cns_prop [e].height, PROPACTION.waitCollider);
						}
				} else if (prop == PROP.addmoney) {
						int e = Get_prop ();
						if (e >= 0) {
								g_prop [e].transform.localPosition = vv;
								cns_prop [e].spriteName = "123005";
								cns_prop [e].MakePixelPerfect ();
				
								BoxCollider bc = g_prop [e].GetComponent <BoxCollider> ();
								bc.size = new Vector3 (cns_prop [e].width, cns_prop [e].height, 0f);
				
								c_prop [e].set_prop (PROPTYPE.prop, prop, cns_prop [e].width, cns_prop [e].height, PROPACTION.waitCollider);
						}
				}
	}
	/**
	 * 
	 * Bullet  begin
	 * 
	 * 
	 */
	int Get_bullet(){
		// First-fit search. An empty slot is created and claimed, an idle slot is reclaimed
		// through set_use, and -1 means every slot is busy.
		for(int i = 0;i < GameDatajs.i_bullet_max ;i ++){
			if(g_bullet[i] == null){
				g_bullet[i] = Instantiate(gf_bullet) as GameObject;
				g_bullet[i].name = "bullets";
				// Setting transform.parent keeps the world transform, so local position and scale
				// are reset afterward to park the bullet and keep the prefab size under its
				// parent.
				g_bullet[i].transform.parent = g_bullet_father.transform;
				g_bullet[i].transform.localPosition = v_wait;
				g_bullet[i].transform.localScale = new Vector3(1f, 1f, 1f);
				c_bullet[i] = g_bullet[i].GetComponent<Bullet>();
				c_bullet[i].set_use();
				c_bullet[i].init_bullet(BulletOf.me,MYLAYER.me,i);
				cns_bullet[i] = c_bullet[i].g_bullet.GetComponent<UISprite>();
				c_bullet[i].enabled = false;
				return i;
			}else{
				// A slot counts as busy by its Bullet.useing flag; the returned index is what the
				// fire methods draw into.
				if(!c_bullet[i].useing){
					c_bullet[i].set_use();
					return i;
				}
			}
		}
		return -1;

	}


	/**
	 * 
	 *  初始化30个子弹，防止子弹过多
	 * 
	 * 
	 */
	void init_bullet(){
		// Slots 0 to 29 are built up front so that the first volleys do not have to create
		// objects.
		for(int i = 0;i < 30 ;i ++){
			g_bullet[i] = Instantiate(gf_bullet) as GameObject;
			g_bullet[i].name = "bullets";
			g_bullet[i].transform.parent = g_bullet_father.transform;
			g_bullet[i].transform.localPosition = v_wait;
			g_bullet[i].transform.localScale = new Vector3(1f, 1f, 1f);
			c_bullet[i] = g_bullet[i].GetComponent<Bullet>();
			c_bullet[i].set_use();
			c_bullet[i].init_bullet(BulletOf.me,MYLAYER.me,i);
			cns_bullet[i] = c_bullet[i].g_bullet.GetComponent<UISprite>();
			c_bullet[i].enabled = false;
		}
	}

	
	/**
	 * 
	 * 	Bullet  end
	 * 
	 * 
	 */

	/**
	 * 
	 * EnemyPlane  begin
	 * 
	 * 
	 */

	int Get_enemy(){
		// Same first-fit pattern as Get_bullet, over GameDatajs.i_enemy_max slots.
		for(int i = 0;i < GameDatajs.i_enemy_max ;i ++){
			if(g_enemyplane[i] == null){
				g_enemyplane[i] = Instantiate(gf_enemy0) as GameObject;
				g_enemyplane[i].name = "enemy0";
				g_enemyplane[i].transform.parent = g_enemyplane_father.transform;
				g_enemyplane[i].transform.localPosition = v_wait;
				g_enemyplane[i].transform.localScale = new Vector3(1f, 1f, 1f);
				cns_enemyplane[i] = g_enemyplane[i].GetComponent <UISprite>();
				c_enemyplane[i] = g_enemyplane[i].GetComponent<EnemyPlane>();
				c_enemyplane[i].set_use();
				c_enemyplane[i].init_enemy(BulletOf.me,MYLAYER.me,i);
				c_enemyplane[i].enabled = false;
				return i;
			}else
			if(!c_enemyplane[i].useing){
				c_enemyplane[i].set_use();
				return i;
			}
		}
		return -1;
	}

	/**
	 * 
	 * EnemyBullet  begin
	 * 
	 * 
	 */
	
	int Get_enemy_bullet(){
		// Same pattern again; these bullets are created as BulletOf.enemy.
		for(int i = 0;i < GameDatajs.i_enemy_bullet_max ;i ++){
			if(g_enemy_bullet[i] == null){
				g_enemy_bullet[i] = Instantiate(gf_enemy_bullet) as GameObject;
				g_enemy_bullet[i].name = "enemybullet0";
				g_enemy_bullet[i].transform.parent = g_enemy_bullet_father.transform;
				g_enemy_bullet[i].transform.localPosition = v_wait;
				g_enemy_bullet[i].transform.localScale = new Vector3(1f, 1f, 1f);
				c_enemy_bullet[i] = g_enemy_bullet[i].GetComponent<Bullet>();
				c_enemy_bullet[i].set_use();
				c_enemy_bullet[i].init_bullet(BulletOf.enemy,MYLAYER.me,i);
				cns_enemy_bullet[i] = c_enemy_bullet[i].g_bullet.GetComponent<UISprite>();
				c_enemy_bullet[i].enabled = false;
				return i;
			}else
			if(!c_enemy_bullet[i].useing){
				c_enemy_bullet[i].set_use();
				return i;
			}
		}
		return -1;
	}
	
	/**
	 * 
	 * 	EnemyBullet  end
	 * 
	 * 
	 */
	
	/**
	 * 
	 * Prop  begin
	 * 	道具
	 * 
	 */
	
	int Get_prop(){
		// Same pattern over the pickup pool.
		for(int i = 0;i < GameDatajs.i_prop_max ;i ++){
			if(g_prop[i] == null){
				g_prop[i] = Instantiate(gf_prop) as GameObject;
				g_prop[i].name = "prop";
				g_prop[i].transform.parent = g_prop_father.transform;
				g_prop[i].transform.localPosition = v_wait;
				g_prop[i].transform.localScale = new Vector3(1f, 1f, 1f);
				cns_prop[i] = g_prop[i].GetComponent<UISprite>();
				c_prop[i] = g_prop[i].GetComponent<Prop>();
				c_prop[i].set_use();
				c_prop[i].enabled = false;
				return i;
			}else
			if(!c_prop[i].useing){
				c_prop[i].set_use();
				return i;
			}
		}
		return -1;
	}
	
	/**
	 * 
	 * Prop  end
	 * 
	 * 
	 */


	/**
	 * 
	 * 	爆炸子弹效果
	 * 
	 */

	public int Get_bomb_effect(){
		// A slot is free while its frame counter is 0. It is only claimed once the caller sets the
		// counter.
		for(int i = 0;i < GameDatajs.i_bomb_effect_max ;i ++){
			// The object is created only the first time its slot is used; later reuse keeps the
			// same object and only moves it.
			if(in_bomb_effect[i] == 0){
				if(g_bomb_effect[i] == null){
					g_bomb_effect[i] = Instantiate(gf_bomb_effect) as GameObject;
					g_bomb_effect[i].name = "bomb_effect0";
					g_bomb_effect[i].transform.parent = g_enemy_effect_father.transform;
					g_bomb_effect[i].transform.localPosition = v_wait;
					g_bomb_effect[i].transform.localScale = new Vector3(1f, 1f, 1f);
					cns_bomb_effect[i] = g_bomb_effect[i].GetComponent<UISprite>();
					cns_bomb_effect[i].spriteName = GameDatajs.s_bomb_effect[0];
					cns_bomb_effect[i].MakePixelPerfect();
				}
				return i;
			}
		}
		return -1;
	}

	/**
	 * 
	 * 	子弹效果
	 * 
	 */
	public int Get_bullet_bomb_effect(){
		for(int i = 0;i < GameDatajs.i_bullet_effect_max ;i ++){
			// A slot is free while its counter is 0. The caller claims it by setting the counter
			// to 1, and until then repeated calls return the same slot.
			if(in_bullet_bomb_effect[i] == 0){
				if(g_bullet_effect[i] == null){
					g_bullet_effect[i] = Instantiate(gf_bullet_bomb) as GameObject;
					g_bullet_effect[i].name = "bullet_bomb_effect0";
					g_bullet_effect[i].transform.parent = g_bullet_effect_father.transform;
					g_bullet_effect[i].transform.localPosition = v_wait;
					g_bullet_effect[i].transform.localScale = new Vector3(1f, 1f, 1f);
					cns_bullet_bomb_effect[i] = g_bullet_effect[i].GetComponent<UISprite>();
					g_bullet_effect[i].transform.localScale = g_bullet_effect[i].transform.localScale * 1f;
				}
				return i;
			}
		}
		return -1;
		}


	void OnApplicationQuit () {
		Debug.LogError ("=========================  OnApplicationQuit()");  
		// Writes pending PlayerPrefs, such as the life count saved in Hurt_myplane, to storage
		// before exit.
		PlayerPrefs.Save();
	}
}
