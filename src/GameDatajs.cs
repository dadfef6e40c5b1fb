/*
 * Holds the game's shared state as static fields: constants, player progress saved in PlayerPrefs,
 * data tables loaded from Resources, and references to the scene components that draw the game and
 * menus. Init must run first. It reads the screen size, restores saved progress, loads the tables
 * and credits any stamina regained while the game was closed. After that, upgrades, stamina, the
 * daily reward, money, lives and unlocked levels are written back to PlayerPrefs as soon as they
 * change. The UI and sound helpers forward to c_game, c_menu, c_gameContral or c_message_show, and
 * do nothing when that reference is null.
 */
using UnityEngine;
using System.Collections.Generic;
//游戏管理
public static  class  GameDatajs
{
	//类型
	public const int mybullet=8;//我发射对象的layer数
	public const int mylayer=10;
	public const int enemybullet=9;
	public const int enemy=11;
	public const int i_bullet_max=150;//子弹最大数
	public const int i_enemy_max=20;//敌人最大数
	public const int i_enemy_bullet_max=100;//敌方子弹最大数
	public const int i_prop_max=50;//道具最大数
	public const int i_bomb_effect_max=20;//爆炸效果最大数
	public const int i_bullet_effect_max=20;//子弹爆炸效果最大数
	public const int i_v_s=0;//垂直Y
	public const int i_v_a=1;//水平Z
	//敌机种类
	public const string s_myplaen="man";//myplane    名字
	public const string s_my_bullet="bullet0";//my  bullet名字
	public const string s_my_bullets="bullets";//my  bullet名字
	public const string s_enemyplane="enemy0";//敌机    名字
	public const string s_enemy_bullet="enemybullet0";//敌方  bullet名字
	//敌机种类
	public const string s_boss_0="boss0";//boss    名字
	public const string s_boss_1="boss1";//boss    名字
	public const string s_boss_2="boss2";//boss    名字
	public const string s_boss_3="boss3";//boss    名字
	public const string s_boss_4="boss4";//boss    名字
	public const string s_boss_5="boss5";//boss    名字
	public const string s_boss_6="boss6";//boss    名字
	public const string s_boss_7="boss7";//boss    名字
	public const string s_boss_8="boss8";//boss    名字
	public const string s_boss_9="boss9";//boss    名字
	public const string s_boss_10="boss10";//boss    名字
	public const string s_boss_11="boss11";//boss    名字
	
	
	public const string S_prop="prop";//道具    名字
	//爆炸效果
	public const string s_bomb_effect0="bomb_effect0";//爆炸效果    名字
	public const string s_bullet_bomb_effect0="bullet_bomb_effect0";//子弹爆炸效果    名字
		
	//类型
	public const string s_my_bullet_father="BulletFather";
	public const string s_enemy_father="EnemyFather";
	public const string S_enemy_bullet_father="EnemyBulletFather";
	public const string S_prop_father="PropFather";
	public const string s_enemy_effect_father="EnemyEffectFather";
	public const string s_bullet_effect_father="BulletEffectFather";
	//类型
	public const int i_key_money=122001;
	public const int i_key_life=122002;
	public const int i_key_spe=122003;
	public const int i_key_hit=122004;
	public const int i_key_big=122005;
	public const string s_life_every="life";
	//载入关卡表
	public const int i_map_open_base=181001;
	/// <summary>
	/// set_map accepts 0 to 11 inclusive. LevelUp only advances while i_map_open is below this
	/// value, so i_map_open stops at 11.
	/// </summary>
	public const int i_map_open_max=11;//最大是10
	public const int i_map_open_min=0;
	public const string s_my_money="s_my_money";
	public const string s_my_life="s_my_life";
	public const string s_up_number="";
	public const string s_up_number1="up_";
	//   2012-10-18
	public const int i_plane_start = 103001;//飞机起始
	public const int i_bullet_start = 106001;//子弹   起始
	/// <summary>
	/// The i_myplane setter derives i_bullet_name_id from this value plus ten times the plane
	/// index.
	/// </summary>
	public const int i_bullet_start_name = 108010;//子弹   起始名字
	
	public const string s_sound = "mysound";//声音
	public const string s_shop_money="playn_";
	/// <summary>
	/// Init, GetPowerTime and ShowPower credit one stamina point for each whole multiple of this
	/// many minutes since s_power.
	/// </summary>
	public const  int i_power_step=30;//体力回复时间   单位：分钟
	
	//   2012-10-18
	//状态机-----------
	public static GAMESTATE game_state;
	public static GAMEMODE game_mode;
	/// <summary>
	/// load_map fills this array with one MapData per line of the level file. Slots for empty lines
	/// stay null.
	/// </summary>
	public static MapData[] c_map;		//地图数组初始化
	public static int[] i_enemy_alive;
	public static Game  c_game;	//地图文件初始化
	/// <summary>
	/// Init sets the logical height to a fixed 960 and scales the width to keep the screen's aspect
	/// ratio. On a 640x1136 screen, i_sw = (int)(640*960/1136) = 540.
	/// </summary>
	public static int i_sw=0;	//屏幕大小初始化
	public static int i_sh=0;
	/// <summary>
	/// Get_gun_enemy_id returns this field when the requested id is not in d_enemy_gun.
	/// </summary>
	private static GunEnemy d_enemy_gun_0;
	public static GunMy c_gunmy;
	public static GunData c_gundata;
	/// <summary>
	/// Backing value returned by the i_myplane getter. It holds the plane index, not the derived
	/// id.
	/// </summary>
	public static int i_gunmy0=0;
	/// <summary>
	/// press looks this up lazily from the "UI Root" object and keeps it. Every menu refresh in
	/// this class is skipped while it is null.
	/// </summary>
	public static Menujs c_menu;
	/// <summary>
	/// Time the current stamina interval started, stored as DateTime.ToString() text and read back
	/// with DateTime.Parse. It is kept in memory and under the PlayerPrefs key "s_power".
	/// </summary>
	public static string  s_power;
	/// <summary>
	/// Init sets this from the "GameContraller" object if one exists. All Sound* methods forward to
	/// it.
	/// </summary>
	public static GameContraljs c_gameContral;
	//小按钮--------
	public static BUT but_bt;
	public static int i_nb=0;
	public static MessageShow c_message_show;
	public static Vector2 v_wh;
	public static float f_w2h=0;
	
	
	//   2012-10-18
	//数字按钮名称---------
	public static string[,] s_up_nb =  new string[5,9]{{"play_0_bullet_0","play_0_bullet_1","play_0_bullet_2","play_0_bullet_3","play_0_bullet_4","play_0_bullet_5","play_0_bullet_6","play_0_bullet_7","play_0_bullet_8"},
		                                           {"play_1_bullet_0","play_1_bullet_1","play_1_bullet_2","play_1_bullet_3","play_1_bullet_4","play_1_bullet_5","play_1_bullet_6","play_1_bullet_7","play_1_bullet_8"},
		                                           {"play_2_bullet_0","play_2_bullet_1","play_2_bullet_2","play_2_bullet_3","play_2_bullet_4","play_2_bullet_5","play_2_bullet_6","play_2_bullet_7","play_2_bullet_8"},
		                                           {"play_3_bullet_0","play_3_bullet_1","play_3_bullet_2","play_3_bullet_3","play_3_bullet_4","play_3_bullet_5","play_3_bullet_6","play_3_bullet_7","play_3_bullet_8"},
		                                           {"play_4_bullet_0","play_4_bullet_1","play_4_bullet_2","play_4_bullet_3","play_4_bullet_4","play_4_bullet_5","play_4_bullet_6","play_4_bullet_7","play_4_bullet_8"}};
	//板块数字按钮名称
	//板块
	public static string[] s_boss0=new string[]{"boss_0_0","boss_0_1","boss_0_2","boss_0_3","boss_0_4","boss_0_5","boss_0_6","boss_0_7"};
	public static string[] s_boss1=new string[]{"boss_1_0","boss_1_1","boss_1_2","boss_1_3","boss_1_4","boss_1_5"};
	public static string[] s_boss2=new string[]{"boss_2_0","boss_2_1","boss_2_2","boss_2_3","boss_2_4","boss_2_5"};
	public static string[] s_boss_bullet=new string[]{"bullet_d_0","bullet_d_1","bullet_d_2","bullet_d_3",
		"bullet_x_0","bullet_x_1","bullet_x_2","bullet_x_3","bullet_x_4","bullet_x_5"
		};
	/// <summary>
	/// Digit sprite names indexed 0 to 9. GetPowerTime uses them to draw the mm:ss countdown.
	/// </summary>
	public static string[] s_play_nuber=new string[]{"playn_0","playn_1","playn_2","playn_3","playn_4","playn_5","playn_6","playn_7","playn_8","playn_9"};
	//敌人自己的名字
	public static string[] s_enemy_name=new string[]{s_enemyplane,"enemy1","enemy2","enemy3","enemy4","enemy5","enemy6","enemy7"};
	public static string[] s_bomb_effect=new string[]{"121002_0","121002_1","121002_2","121002_3","121002_4"};
	public static string[] s_bullet_bomb_effect=new string[]{"121001_0","121001_2","121001_4","121001_6"};
	public static Vector3 v_wait=new Vector3(1500f,0f,0f);
	public static string[] s_uplevel=new string[]{"up_money1","up_life1","up_spe1","up_hit1","up_big1"};	
	
	
	
	
	
	//存储东西保存数据-------------
	public static float i_bullet_width=90f;//子弹宽度
	public static float i_bullet_angle=40f;//子弹角度
	public static int i_bullet_per_gun=4;//我发射子弹数
	public static float f_bullet_speed=0.9f;//我子弹速度
	public static float f_gun_max=0.1f;//敌方炮台最刷新时间
	public static TableData T_bullet=new TableData ();
	public static TableData T_enemy=new TableData ();
	public static TableData T_enemygunai=new TableData ();
	public static TableData T_map=new TableData ();		//关卡数据
	public static TableData T_mygun=new TableData ();	//飞机子弹数据
	public static TableData T_plane=new TableData ();
	public static int i_map=0;//地图数----
	public static int i_map_max=0;//地图数----	

	/// <summary>
	/// Each dictionary is keyed by the a_id of the rows parsed by the matching loader.
	/// Dictionary.Add throws on a repeated id. The loader's catch then ends that load, so rows
	/// after a duplicate are skipped and earlier rows stay.
	/// </summary>
	public static Dictionary<int , GunEnemy> d_enemy_gun=new Dictionary<int, GunEnemy> ();
	public static Dictionary<int , UpLevel> d_update=new Dictionary<int, UpLevel> ();
	public static Dictionary<int , GunMy> d_gunmy=new Dictionary<int, GunMy> ();
	
	
	/// <summary>
	/// Each element is used as an open flag. Init forces element 0 to 1 and reads elements 1 to 5
	/// from PlayerPrefs. openPlane sets an element to 1.
	/// </summary>
	public static int[] i_plane_open=new int[6];//0:是否 1：价钱
	/// <summary>
	/// Upgrade levels. After Init they are at least 1, because getV turns a missing key (0) into 1.
	/// At level n the stat uses c_level[n-1] as its multiplier, and a_money[n] is the price of the
	/// next level.
	/// </summary>
	public static int i_lv_money=1;
	public static int i_lv_life=0;
	public static int i_lv_spe=1;
	public static int i_lv_hit=1;
	public static int i_lv_big=1;
	public static int i_map_open=0;
	public static int i_map_now=0;
	public static float f_my_money=0;
	public static int i_my_life=0;
	/// <summary>
	/// Current upgrade multipliers, taken from UpLevel.c_level. i_v_money scales add_money and
	/// i_v_hit scales SetHurt.
	/// </summary>
	public static float i_v_money=1f;
	public static float i_v_life=1f;
	public static float i_v_spe=1f;
	public static float i_v_hit=1f;
	public static float i_v_big=1f;


	/// <summary>
	/// The setter derives all the plane-specific ids from one index. For value 2: i_myplane_id
	/// 103003, s_myplane_name "103003", i_bullet_id 103001+20 = 103021, i_bullet_name_id 108010+20
	/// = 108030, i_gunmy0 2.
	/// </summary>
	public static int i_myplane{
		set{i_myplane_id=value+i_plane_start;i_gunmy0=value;s_myplane_name=(i_plane_start+value)+"";i_bullet_id=i_plane_start+value*10;i_bullet_name_id=i_bullet_start_name+value*10;}
		get{return i_gunmy0;}
	}
	/// <summary>
	/// These start values are the same ones the setter would produce for plane index 0.
	/// </summary>
	public static int i_bullet_id=i_plane_start;
	public static int i_bullet_name_id=i_bullet_start_name;
	public static string s_myplane_name=(i_plane_start)+"";
	public static int i_myplane_id=i_plane_start;
	public static int i_gunmy_level=0;


	//ac----HP
	public static int i_hurt=10;
	
	//ac---sound
	public static int i_sound=0;
	
	//ac---everyday
	public static int i_everyday=0;
	public static bool b_everyday=false;
	
	//ac--POWER
	public static int i_power=0;
	public static int i_power_max=10;
	

	//ac---glo	
	public static int i_first=0;	

	//ac---glo	
	public static float f_rumMap=0.2f;	
	public static float f_rumMap_big=0.6f;	
	public static bool b_bignow=false;	
	public static bool b_show_map=false;
	public static int[] in_kill=new int[]{1,1,1,1,0,0,0,0};	//关卡出什么boss 1出现不出现就死亡
	
	/// <summary>
	/// Indexes outside 0..11 are ignored. Whether the level is unlocked (i_map_open) is not checked
	/// here.
	/// </summary>
	public static void set_map(int a){
		if(a>i_map_open_max||a<0){
			return;
		}
		i_map_now=a;
	}
	/// <summary>
	/// Accepts rows 0 to 4 and columns 0 to 8. Any other pair returns entry [0,0] instead of
	/// throwing.
	/// </summary>
	public static string Get_myplane_name(int i_gun_nb,int i_nb){
		if(i_gun_nb>=0&&i_gun_nb<5&&i_nb>=0&&i_nb<=8)
			return s_up_nb[i_gun_nb,i_nb];
		else
			return s_up_nb[0,0];
	}
	//----------其他辅助方法

	public static void Init(){
		//std
		i_sh=960;
		// Example: 640x1136 gives i_sw 540 and f_w2h = 960/1136 ≈ 0.845, the factor from real
		// pixels to the 960-high logical space.
		i_sw=(int)(Screen.width*960f/Screen.height);
		f_w2h=960f/Screen.height;
		v_wh=new Vector2(Screen.width,Screen.height);
		// If the object is missing, c_gameContral stays unset and every sound call becomes a
		// no-op.
		GameObject obj=GameObject.Find("GameContraller");
		if(obj!=null){
			c_gameContral=obj.GetComponent<GameContraljs>();
		}
		//先初始化数据
		i_sound=PlayerPrefs.GetInt(s_sound);

		i_first=PlayerPrefs.GetInt("i_first");

		i_my_life=PlayerPrefs.GetInt(s_my_life);
		// First run: full stamina, 10 lives and the map screen shown. Storing "i_first" as 1 stops
		// this branch from running again. "i_power" is saved here because it is read back from
		// PlayerPrefs further down.
		if(i_first==0){
			i_power=i_power_max;
			i_my_life=10;
			b_show_map=true;
			PlayerPrefs.SetInt(s_my_life,i_my_life);
			PlayerPrefs.SetInt("i_power",i_power);
			PlayerPrefs.SetInt("i_first",1);
		}
		// The tables must be loaded before the Get_Update_id calls below, which read d_update.
		load_table("bullet",T_bullet);
		load_table("enemy",T_enemy);
		load_table("map",T_map);
		load_table("plane",T_plane);
		load_gunmy("mygun");
		load_enemy_gun("enemygunai");
		load_update("update1");
		// Plane 0 is always open, whatever is stored.
		i_plane_open[0]=1;
		for(int a=1;a<i_plane_open.Length;a++){
			// The key is built by string concatenation, not addition: "" + 103001 + 1 gives
			// "1030011".
			i_plane_open[a]=PlayerPrefs.GetInt(""+i_plane_start+a);
		}
		f_my_money=PlayerPrefs.GetFloat(s_my_money);
		i_everyday=PlayerPrefs.GetInt("i_everyday");
		int a1=PlayerPrefs.GetInt("i_everyday_day");
		//a1: the day the reward was taken, counted in days since year 1
		int today=(int)(System.DateTime.Now.Ticks/System.TimeSpan.TicksPerDay);
		// a1 is 0 when no reward has ever been taken. If it equals yesterday, the streak continues
		// and b_everyday stays false so today's reward can be taken. If it equals today, the
		// reward is already taken. Any older day resets the streak to 0. Example: a1 = today - 1
		// keeps i_everyday unchanged.
		if(a1!=0){
			if(today-1==a1){
				b_everyday=false;
			}else if(today==a1){
				b_everyday=true;
			}else{
				b_everyday=false;
				i_everyday=0;
			}
			
		}else{
			b_everyday=false;
			i_everyday=0;
		}
		// A missing key reads as 0, and getV turns that into level 1.
		i_lv_money=PlayerPrefs.GetInt(""+i_key_money);
		i_lv_life=PlayerPrefs.GetInt(""+i_key_life);
		i_lv_spe=PlayerPrefs.GetInt(""+i_key_spe);
		i_lv_hit=PlayerPrefs.GetInt(""+i_key_hit);
		i_lv_big=PlayerPrefs.GetInt(""+i_key_big);
		i_lv_money=getV(i_lv_money);
		i_lv_life=getV(i_lv_life);
		i_lv_spe=getV(i_lv_spe);
		i_lv_hit=getV(i_lv_hit);
		i_lv_big=getV(i_lv_big);	
		// Each lookup returns from Init early if its UpLevel row is missing. That also skips
		// loading i_map_open and the stamina regen further down.
		UpLevel u=Get_Update_id(i_key_money);
		if(u==null){return;}
		// Level n maps to c_level[n-1], so level 1 uses c_level[0].
		i_v_money=u.c_level[i_lv_money-1];
		u=Get_Update_id(i_key_life);
		if(u==null){return;}
		i_v_life=u.c_level[i_lv_life-1];
		u=Get_Update_id(i_key_spe);
		if(u==null){return;}
		i_v_spe=u.c_level[i_lv_spe-1];
		u=Get_Update_id(i_key_hit);
		if(u==null){return;}
		i_v_hit=u.c_level[i_lv_hit-1];
		u=Get_Update_id(i_key_big);
		if(u==null){return;}
		i_v_big=u.c_level[i_lv_big-1];		
		i_map_open=PlayerPrefs.GetInt("i_map_open");
		
		i_power=PlayerPrefs.GetInt("i_power");
		// Regen runs only while stamina is below max. Example: s_power 10:00, now 11:05 gives 65
		// minutes and a3 = 2, so stamina rises by 2 and s_power moves to 11:00. The leftover 5
		// minutes then count toward the next point.
		if(i_power>=0&&i_power<i_power_max){
			s_power=PlayerPrefs.GetString("s_power");
			if(s_power!=""){
				System.DateTime cc=System.DateTime.Parse(s_power);
				System.TimeSpan t_c=(System.DateTime.Now-cc);//当前时间和小时之间的小时数
				int a2=(int)t_c.TotalMinutes;
				int a3=a2/i_power_step;
				if(a3>0){
					i_power+=a3;
					// When the credited points pass the max, i_power is clamped in memory and
					// neither key is written.
					if(i_power>i_power_max)
						i_power=i_power_max;
					else{
						s_power=cc.AddMinutes(a3*i_power_step).ToString();
						PlayerPrefs.SetString("s_power",s_power);
						PlayerPrefs.SetInt("i_power",i_power);
					}
				}
			}else{
				// With no stored timestamp, the interval starts now so the next point comes after
				// one full step.
				s_power=System.DateTime.Now.ToString();
				PlayerPrefs.SetString("s_power",s_power);
			}
		}
	}
	
	/// <summary>
	/// Marks plane a as open under the same concatenated key Init reads, then refreshes the menu's
	/// owned-plane display. The index is not range-checked.
	/// </summary>
	public static void openPlane(int a){
		i_plane_open[a]=1;
		PlayerPrefs.SetInt(""+i_plane_start+a,1);
		if(c_menu!=null){c_menu.showHave();}
	}

	/// <summary>
	/// Returns four digit sprite names, mm then ss, for the time until the next stamina point. All
	/// four are "0" when stamina is full or no timestamp exists. Before computing, it credits
	/// elapsed points like ShowPower, but it saves both keys even when stamina is clamped.
	/// </summary>
	public static string[] GetPowerTime(){
		string[] s_time=new string[4];
		if(i_power>=i_power_max){
			s_time[0]=s_play_nuber[0];
			s_time[1]=s_play_nuber[0];
			s_time[2]=s_play_nuber[0];
			s_time[3]=s_play_nuber[0];
		}else{
			if(s_power!=""){
				Debug.Log(s_power);
				System.DateTime cc=System.DateTime.Parse(s_power);
				System.TimeSpan t_c=(System.DateTime.Now-cc);//当前时间和小时之间的小时数
				int a2=(int)t_c.TotalMinutes;
				int a3=a2/i_power_step;
				if(a3>0){
					i_power+=a3;
					if(i_power>i_power_max)
						i_power=i_power_max;
					s_power=cc.AddMinutes(a3*i_power_step).ToString();
					PlayerPrefs.SetString("s_power",s_power);
					PlayerPrefs.SetInt("i_power",i_power);
				}
				// Example: s_power 10:00, now 10:12:30, so no point is due. The next point comes
				// at 10:30 and the span is 17:30, so i_minu is 17, i_seco is 30, and the digits
				// shown are 1, 7, 3, 0.
				cc=System.DateTime.Parse(s_power);
				System.DateTime c=cc.AddMinutes(i_power_step);
				System.TimeSpan t_span = (c-System.DateTime.Now);
				int i_minu=(int)t_span.TotalMinutes;
				int i_seco=t_span.Seconds;
				s_time[0]=s_play_nuber[i_minu/10];
				s_time[1]=s_play_nuber[i_minu%10];
				s_time[2]=s_play_nuber[i_seco/10];
				s_time[3]=s_play_nuber[i_seco%10];
			}else{
				s_time[0]=s_play_nuber[0];
				s_time[1]=s_play_nuber[0];
				s_time[2]=s_play_nuber[0];
				s_time[3]=s_play_nuber[0];			
			}
		}

		return s_time;
	}
	/// <summary>
	/// Reloads s_power from PlayerPrefs and credits whole steps, with the same clamp and save rules
	/// as Init. It does not start a timer when the stored timestamp is empty.
	/// </summary>
	public static void ShowPower (){
		s_power=PlayerPrefs.GetString("s_power");
		if(s_power!=""){
			System.DateTime cc=System.DateTime.Parse(s_power);
			System.TimeSpan t_c=(System.DateTime.Now-cc);//当前时间和小时之间的小时数
			int a2=(int)t_c.TotalMinutes;
			int a3=a2/i_power_step;
			if(a3>0){
				i_power+=a3;
				if(i_power>i_power_max)
					i_power=i_power_max;
				else{
					s_power=cc.AddMinutes(a3*i_power_step).ToString();
					PlayerPrefs.SetString("s_power",s_power);
					PlayerPrefs.SetInt("i_power",i_power);
				}
			}
		}
	}
	/// <summary>
	/// Refreshes first so elapsed time is credited before spending. Spending from full starts a new
	/// interval now, because no regen was running. Spending below full keeps the existing interval.
	/// Returns false, and changes nothing, only when stamina is 0.
	/// </summary>
	public static bool UsePower (){
		ShowPower();
		if(i_power>=i_power_max){
			i_power--;
			s_power=System.DateTime.Now.ToString();
			PlayerPrefs.SetString("s_power", System.DateTime.Now.ToString());
			PlayerPrefs.SetInt("i_power",i_power);
			return true;
		}else if(i_power>0){
			i_power--;
			PlayerPrefs.SetInt("i_power",i_power);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Stamps today's day number, then grants the reward for the streak index: even indexes give
	/// money (500, 700, 1000, 1500) and odd ones give lives (1, 2, 3). The index stops at 6, so
	/// every day after the seventh repeats the 1500 money reward. b_everyday is not checked here.
	/// </summary>
	public static void everyDay(){
		int a=(int)(System.DateTime.Now.Ticks/System.TimeSpan.TicksPerDay);
		PlayerPrefs.SetInt("i_everyday_day",a);
		b_everyday=true;
		if(i_everyday==0){
			give_money(500);
		}else if(i_everyday==1){
			give_life(1);
		}else if(i_everyday==2){
			give_money(700);
		}else if(i_everyday==3){
			give_life(2);
		}else if(i_everyday==4){
			give_money(1000);
		}else if(i_everyday==5){
			give_life(3);
		}else if(i_everyday==6){
			give_money(1500);
		}
		i_everyday++;
		if(i_everyday>6)i_everyday=6;
		PlayerPrefs.SetInt("i_everyday",i_everyday);
	}
	/// <summary>
	/// The product is computed in float and truncated. With i_v_hit 1.5: a 100 gives 150, and a 15
	/// gives 22.5, which becomes 22.
	/// </summary>
	public static void SetHurt(int a){
		i_hurt=(int)(i_v_hit*a/100);
	}
	//升级-------
	public static void buyUseMoney(int a){
		
		if(a==0){if(i_lv_money>=10||i_lv_money<1){return;}
			UpLevel u=Get_Update_id(i_key_money);
			if(u==null){return;}
			int c=u.a_money[i_lv_money];
			if(f_my_money>=c){
				i_lv_money++;
				f_my_money-=c;
				PlayerPrefs.SetInt(""+i_key_money,i_lv_money);
				PlayerPrefs.SetFloat(s_my_money,f_my_money);
				i_v_money=u.c_level[i_lv_money-1];
				if(c_menu!=null){c_menu.ShowUpLevelEffect(a);}
			}else{
				buy_money();
			}
		}else if(a==1){if(i_lv_life>=10||i_lv_life<1){return;}
			UpLevel u=Get_Update_id(i_key_life);
			if(u==null){return;}
			int c=u.a_money[i_lv_life];
			if(f_my_money>=c){
				f_my_money-=c;
				i_lv_life++;
				PlayerPrefs.SetInt(""+i_key_life,i_lv_life);
				PlayerPrefs.SetFloat(s_my_money,f_my_money);
				i_v_life=u.c_level[i_lv_life-1];
				if(c_menu!=null){c_menu.ShowUpLevelEffect(a);}
			}else{
				buy_money();
			}
		}else if(a==2){if(i_lv_spe>=4||i_lv_spe<1){return;}
			UpLevel u=Get_Update_id(i_key_spe);
			if(u==null){return;}
			int c=u.a_money[i_lv_spe];
			if(f_my_money>=c){
				f_my_money-=c;
				i_lv_spe++;
				PlayerPrefs.SetInt(""+i_key_spe,i_lv_spe);
				PlayerPrefs.SetFloat(s_my_money,f_my_money);
				i_v_spe=u.c_level[i_lv_spe-1];
				if(c_menu!=null){c_menu.ShowUpLevelEffect(a);}
			}else{
				buy_money();
			}
		}else if(a==3){if(i_lv_hit>=10||i_lv_hit<1){return;}
			UpLevel u=Get_Update_id(i_key_hit);
			if(u==null){return;}
			int c=u.a_money[i_lv_hit];
			if(f_my_money>=c){
				f_my_money-=c;
				i_lv_hit++;
				PlayerPrefs.SetInt(""+i_key_hit,i_lv_hit);
				PlayerPrefs.SetFloat(s_my_money,f_my_money);
				i_v_hit=u.c_level[i_lv_hit-1];
				if(c_menu!=null){c_menu.ShowUpLevelEffect(a);}
			}else{
				buy_money();
			}
		}else if(a==4){if(i_lv_big>=10||i_lv_big<1){return;}
			UpLevel u=Get_Update_id(i_key_big);
			if(u==null){return;}
			int c=u.a_money[i_lv_big];
			if(f_my_money>=c){
				f_my_money-=c;
				i_lv_big++;
				PlayerPrefs.SetInt(""+i_key_big,i_lv_big);
				PlayerPrefs.SetFloat(s_my_money,f_my_money);
				i_v_big=u.c_level[i_lv_big-1];
				if(c_menu!=null){c_menu.ShowUpLevelEffect(a);}
			}else{
				buy_money();
			}
		}
	}
	/// <summary>
	/// Same level limits and price lookup as buyUseMoney, without buying. A result of 0 means max
	/// level, a missing row or an unknown stat.
	/// </summary>
	public static int buyGetMoney(int a){
		if(a==0){if(i_lv_money>=10||i_lv_money<1){return 0;}
			UpLevel u=Get_Update_id(i_key_money);
			if(u==null){return 0;}
			return u.a_money[i_lv_money];
		}else if(a==1){if(i_lv_life>=10||i_lv_life<1){return 0;}
			UpLevel u=Get_Update_id(i_key_life);
			if(u==null){return 0;}
			return u.a_money[i_lv_life];
		}else if(a==2){if(i_lv_spe>=4||i_lv_spe<1){return 0;}
			UpLevel u=Get_Update_id(i_key_spe);
			if(u==null){return 0;}
			return u.a_money[i_lv_spe];
		}else if(a==3){if(i_lv_hit>=10||i_lv_hit<1){return 0;}
			UpLevel u=Get_Update_id(i_key_hit);
			if(u==null){return 0;}
			return u.a_money[i_lv_hit];
		}else if(a==4){if(i_lv_big>=10||i_lv_big<1){return 0;}
			UpLevel u=Get_Update_id(i_key_big);
			if(u==null){return 0;}
			return u.a_money[i_lv_big];
		}
		return 0;
	}
	/// <summary>
	/// Returns c_level[current level], the multiplier the next level would set, with the money stat
	/// scaled by 100. For example, c_level[1] = 1.2 returns 120. Returns 0 under the same
	/// conditions as buyGetMoney.
	/// </summary>
	public static float buyGetValue(int a){
		if(a==0){if(i_lv_money>=10||i_lv_money<1){return 0;}
			UpLevel u=Get_Update_id(i_key_money);
			if(u==null){return 0;}
			return u.c_level[i_lv_money]*100;
		}else if(a==1){if(i_lv_life>=10||i_lv_life<1){return 0;}
			UpLevel u=Get_Update_id(i_key_life);
			if(u==null){return 0;}
			return u.c_level[i_lv_life];
		}else if(a==2){if(i_lv_spe>=4||i_lv_spe<1){return 0;}
			UpLevel u=Get_Update_id(i_key_spe);
			if(u==null){return 0;}
			return u.c_level[i_lv_spe];
		}else if(a==3){if(i_lv_hit>=10||i_lv_hit<1){return 0;}
			UpLevel u=Get_Update_id(i_key_hit);
			if(u==null){return 0;}
			return u.c_level[i_lv_hit];
		}else if(a==4){if(i_lv_big>=10||i_lv_big<1){return 0;}
			UpLevel u=Get_Update_id(i_key_big);
			if(u==null){return 0;}
			return u.c_level[i_lv_big];
		}
		return 0;
	}
	/// <summary>
	/// Opens the buy-money screen only when a menu is present. In-game, nothing happens.
	/// </summary>
	public static void buy_money(){
		if(c_menu!=null){
			c_menu.showBuyMoney();
		}
	}
	//升级----------
	public static void LevelUp(){
		if(i_map_open==i_map_now&&i_map_open<i_map_open_max&&i_map_open>=i_map_open_min){
			i_map_open++;
			i_map_now=i_map_open;
			PlayerPrefs.SetInt("i_map_open",i_map_open);
			b_show_map=true;
		}
	}
	/// <summary>
	/// Turns a missing stored level (0) into level 1 and returns any other value unchanged.
	/// </summary>
	private static int getV(int a){
		if(a==0){
			return 1;
		}else{
			return a;
		}
	}
	/// <summary>
	/// Caps lives at 99. Example: 97 + 5 = 102, stored as 99. At 99 or more it returns before
	/// saving or refreshing the UI. Amounts of 0 or less are ignored.
	/// </summary>
	public static void give_life(int life){
	 	if(life>0){
			if(i_my_life>=99)return;
			i_my_life+=life;
			if(i_my_life>99){
				Debug.Log("aaaaaa");
				i_my_life=99;
			}
			PlayerPrefs.SetInt(s_my_life,i_my_life);
			if(c_game!=null){c_game.showLife(i_my_life);}
			if(c_menu!=null)c_menu.show_life();
		}
	}
	public static void ShowLevelUp (){
		if(c_game!=null){
			c_game.ShowLevelUp();
		}
	}
	public static void set_grab (){
		if(c_game!=null){
			c_game.set_grab();
		}
	}
	public static void set_grab_win (){
		if(c_game!=null){
			c_game.set_grab_win();
		}
	}
	public static void toLevel(){
		if(c_game!=null){
			c_game.toLevel();
		}
	}
	/// <summary>
	/// Unlike give_life there is no early return at 99: the total is still clamped, saved and
	/// redrawn.
	/// </summary>
	public static void buy_life(int life){
		if(life>0){
			i_my_life+=life;
			if(i_my_life>99){
				i_my_life=99;
			}
			PlayerPrefs.SetInt(s_my_life,i_my_life);
			if(c_game!=null){c_game.showLife(i_my_life);}
			if(c_menu!=null)c_menu.show_life();
		}
	}
	/// <summary>
	/// The cap is checked before adding, so one grant can go past 999999. For example, 999000 +
	/// 1500 stores 1000500.
	/// </summary>
	public static void give_money(int money){
		if(money>0){
			if(f_my_money>=999999)return;
			f_my_money+=money;
			PlayerPrefs.SetFloat(s_my_money,f_my_money);
			if(c_game!=null){c_game.showMoney((int)f_my_money);}
			if(c_menu!=null)c_menu.show_money();
		}
	}
	/// <summary>
	/// The amount is scaled by the money upgrade multiplier and has no cap. Only the in-game
	/// display is refreshed.
	/// </summary>
	public static void add_money(int money,int prop){
		if(money>0){
			f_my_money+=money*i_v_money;
			PlayerPrefs.SetFloat(s_my_money,f_my_money);
			if(c_game!=null){c_game.showMoney((int)f_my_money);}
		}
	}
	
	public static void myplane_fly(){
		if(c_game!=null){
			c_game.myplane_fly();
		}
	}
	
	//武器信息----------
	public static UnityEngine.Vector3[,] Get_gun(string s_bullet_per_gun,float f_bullet_width,float f_bullet_angle,string point){
		float f_heigt=40f;
		int i=s_bullet_per_gun.Length;
		int a=point.Length;
		int[] i_point=new int[a];
		for(int b=0;b<a;b++)
		{
				i_point[b]=int.Parse(point.Substring(b,1));
		}
		UnityEngine.Vector3[,] vgun=new UnityEngine.Vector3[i,2];
		for(int b=0;b<i;b++){
			// Offsets are evenly spaced and centred on 0. With 4 bullets and width 90 the step is
			// 22.5, giving -33.75, -11.25, 11.25, 33.75. With 3 bullets and width 90 they are -30,
			// 0, 30. The y value is 40 plus the cosine term, so it stays between 40 and 41.
			float offx=-(i/2)*(f_bullet_width/i)+(i+1)%2*(f_bullet_width/i/2)+b*(f_bullet_width/i);
			vgun[b,0]=new UnityEngine.Vector3(offx,
					f_heigt+1*UnityEngine.Mathf.Cos(UnityEngine.Mathf.Asin(-offx/f_bullet_width))
					,0);

		}
		// Each digit of point gives how many consecutive bullets share one angle group, with
		// groups spread over f_bullet_angle. Example: angle 40 and point "121" give a step of
		// 13.33 and group angles 13.33, 0 and -13.33. Bullet 0 is tilted 13.33, bullets 1 and 2
		// are straight, and bullet 3 is tilted -13.33. Bullets past the digit total keep a zero
		// rotation.
		if(f_bullet_angle!=0){
		int c=0;
		for(int b=0;b<a;b++){
			for(int j=0;j<i_point[b];j++){
					if(c>=i)
						break;
					vgun[c,1]=new UnityEngine.Vector3(0,0,
					a/2*(f_bullet_angle/a)-(a+1)%2*(f_bullet_angle/a/2)-b*(f_bullet_angle/a)
					);
					c++;	
				}
			}
		}else{
			for(int b=0;b<a;b++){
				vgun[b,1]=new UnityEngine.Vector3(0,0,0);
			}
		}
		return vgun;
	}
	public static void bulletWait(Vector3 vv){
		if(c_game==null){return;}
		c_game.bulletWait(vv);
	}
	/// <summary>
	/// Adds f_rumMap to d before passing the call on to the game.
	/// </summary>
	public static void Set_game_enemy_bullet(int a,int b,int c,float d,int e){
		if(c_game==null){return;}
		c_game.Set_enemy_bullet(a,b,c,d+f_rumMap,e);
	}
	public static void Set_boss_bullet(UnityEngine.Vector3 a,int b,int c,float d,int e){
		if(c_game==null){return;}
		c_game.Set_boss_bullet(a,b,c,d+f_rumMap,e);
	}
	
	public static void set_boss(){
		if(c_game==null){return;}
		c_game.set_boss();
	}
	//道具
	public static void add_prop_money(int money,Vector3 vv){
		if(c_game==null){return;}
		c_game.add_prop_money(money,vv);
	}
	/// <summary>
	/// Needs the game object even for the life prop. Prop values other than the three checked have
	/// no effect.
	/// </summary>
	public static void use_prop(int prop,Vector3 vv){
		if(c_game==null){return;}
		if(prop==PROP.uplevel){
			c_game.Gun_level();
		}
		if(prop==PROP.life){
			give_life(1);
		}
		if(prop==PROP.uplevel_max){
			c_game.Gun_level_max();
		}
	}
	public static void enemyOver(Vector3 vv,int money,int prop){
		if(c_game==null){return;}
		c_game.enemyOver(vv,money,prop);
	}
	/// <summary>
	/// Returns null, and logs the id, when the id is not loaded.
	/// </summary>
	public static GunMy  Get_gunmy_id (int k){
		if(d_gunmy.ContainsKey(k)){
			return d_gunmy[k];
		}else{
			UnityEngine.Debug.Log("Get d_gunmy error "+k);
			return null;
		}
	}
	/// <summary>
	/// Reads a text resource, splits it into lines and drops the empty piece after a final newline.
	/// Each non-empty line becomes a GunMy keyed by its a_id. A missing resource makes ToString
	/// throw on null. That error, and any parse error, is logged and ends the load.
	/// </summary>
	public static void load_gunmy (string url){
		try{
			string value = UnityEngine.Resources.Load(url+"").ToString();
			string[] str = value.Split('\n');
			int i=0;
			if(str[str.Length-1].Length>0){
				i=str.Length;
			}else{
				i=str.Length-1;
			}
			for (int j = 0; j < i; j++){
				if (str[j].Length > 0){
					string[] linedata = str[j].Split(',');
					GunMy line = new GunMy(linedata);
					d_gunmy.Add(line.a_id, line);
				}
			}		
		}catch (System.Exception ex){
			UnityEngine.Debug.Log("load map error mapid is "+url);
			UnityEngine.Debug.Log(ex);
		}		
	}
	//----------------------
	
	
	public static GunEnemy  Get_gun_enemy_id (int k){
		if(d_enemy_gun.ContainsKey(k)){
			return d_enemy_gun[k];
		}else{
			UnityEngine.Debug.Log("Get d_enemy_gun error "+k);
			return d_enemy_gun_0;
		}
	}
	public static void load_enemy_gun (string url){
		try{
			string value = UnityEngine.Resources.Load(url+"").ToString();
			string[] str = value.Split('\n');
			int i=0;
			if(str[str.Length-1].Length>0){
				i=str.Length;
			}else{
				i=str.Length-1;
			}
			for (int j = 0; j < i; j++){
				if (str[j].Length > 0){
					string[] linedata = str[j].Split(',');
					GunEnemy line = new GunEnemy(linedata);
					d_enemy_gun.Add(line.a_id, line);
				}
			}		
		}catch (System.Exception ex){
			UnityEngine.Debug.Log("load map error mapid is "+url);
			UnityEngine.Debug.Log(ex);
		}		
	}
	/// <summary>
	/// Returns null for unknown ids. Every caller in this class checks for null and gives up.
	/// </summary>
	public static UpLevel  Get_Update_id (int k){
		if(d_update.ContainsKey(k)){
			return d_update[k];
		}else{
			UnityEngine.Debug.Log("Get d_update error "+k);
			return null;
		}
	}
	public static void load_update (string url){
		try{
			string value = UnityEngine.Resources.Load(url+"").ToString();
			string[] str = value.Split('\n');
			int i=0;
			if(str[str.Length-1].Length>0){
				i=str.Length;
			}else{
				i=str.Length-1;
			}
			for (int j = 0; j < i; j++){
				if (str[j].Length > 0){
					string[] linedata = str[j].Split(',');
					UpLevel line = new UpLevel(linedata);
					d_update.Add(line.a_id, line);
				}
			}		
		}catch (System.Exception ex){
			UnityEngine.Debug.Log("load map error mapid is "+url);
			UnityEngine.Debug.Log(ex);
		}		
	}
	/// <summary>
	/// Resets i_map to 0 and replaces c_map with an array of null slots, one per line. It then
	/// parses each non-empty line as a GunEnemy into d_enemy_gun, so the usual duplicate-id rule
	/// applies.
	/// </summary>
	public static void load_my_gun (int url){
		try{
			string value = UnityEngine.Resources.Load(url+"").ToString();
			string[] str = value.Split('\n');
			if(str[str.Length-1].Length>0){
				i_map_max=str.Length;
			}else{
				i_map_max=str.Length-1;
			}
			i_map=0;
			if(c_map!=null&&c_map.Length>0){
				for(int j=0;j<c_map.Length;j++){
					c_map[j]=null;
				}
			}
			c_map=null;
			c_map=new MapData[i_map_max];
			for(int j=0;j<i_map_max;j++){
				if (str[j].Length > 0){
					string[] linedata = str[j].Split(',');
					GunEnemy line = new GunEnemy(linedata);
					d_enemy_gun.Add(line.a_id, line);
				}
			}		
		}catch (System.Exception ex){
			UnityEngine.Debug.Log("load map error mapid is "+url);
			UnityEngine.Debug.Log(ex);
		}		
	}
	/// <summary>
	/// With ty 0, url is a level index relative to i_map_open_base. Otherwise url is the full
	/// resource id. There is no try here, so a missing resource or a bad field throws to the
	/// caller.
	/// </summary>
	public static void load_map(int url,int ty){
		int urll;
		if(ty==0){
			urll=i_map_open_base+url;
		}else{
			urll=url;
		}
		Debug.Log(urll);
		string value = UnityEngine.Resources.Load(urll+"").ToString();
		string[] str = value.Split('\n');
		if(str[str.Length-1].Length>0){
			i_map_max=str.Length;
		}else{
			i_map_max=str.Length-1;
		}
		i_map=0;
		if(c_map!=null&&c_map.Length>0){
			for(int i=0;i<c_map.Length;i++){
				c_map[i]=null;
			}
		}
		c_map=new MapData[i_map_max];
		int i1=0;
		// Every line is data; no header line is skipped. Each non-empty line needs at least 23
		// comma-separated fields. Scaled fields: c_time and c_attackSpeed are divided by 1000, and
		// c_speed and c_bulletSpeed by 100. For example, "1500" gives c_time 1.5.
		for(int i=0;i<i_map_max;i++){
			if (str[i].Length > 0){
				string[] linedata = str[i].Split(',');
				MapData mapp=new MapData();
				i1=0;
				mapp.c_time=System.Convert.ToSingle(linedata[i1])/1000;i1++;//休息时间
				mapp.b_enemyImage=linedata[i1];i1++;//敌人图片
				mapp.a_money=System.Convert.ToInt32(linedata[i1]);i1++;//金币数目
				mapp.a_prop=System.Convert.ToInt32(linedata[i1]);i1++;//道具类型
				mapp.a_hp=System.Convert.ToInt32(linedata[i1]);i1++;//敌机血量
				mapp.a_enemyai=System.Convert.ToInt32(linedata[i1]);i1++;//敌机AI
				mapp.c_speed=System.Convert.ToSingle(linedata[i1])/100;i1++;//敌机速度
				mapp.c_angle=System.Convert.ToSingle(linedata[i1]);i1++;//敌机角度
				mapp.c_w=System.Convert.ToSingle(linedata[i1]);i1++;//大范围宽度
				mapp.c_h=System.Convert.ToSingle(linedata[i1]);i1++;//大范围距离
				mapp.a_isAttack=System.Convert.ToInt32(linedata[i1]);i1++;//是否攻击
				mapp.a_who=System.Convert.ToInt32(linedata[i1]);i1++;//谁
				mapp.c_delay=System.Convert.ToSingle(linedata[i1]);i1++;//延迟毫秒
				mapp.a_enemyGun=System.Convert.ToInt32(linedata[i1]);i1++;//毫秒
				mapp.a_bullet=System.Convert.ToInt32(linedata[i1]);i1++;//子弹排列
				mapp.c_bulletSpeed=System.Convert.ToSingle(linedata[i1])/100;i1++;//子弹速度
				mapp.c_attackSpeed=System.Convert.ToSingle(linedata[i1])/1000;i1++;//攻击频率
				mapp.a_times=System.Convert.ToInt32(linedata[i1]);i1++;//数量
				mapp.a_cd=System.Convert.ToInt32(linedata[i1]);i1++;//间隔----ms
				mapp.a_attackTimes=System.Convert.ToInt32(linedata[i1]);i1++;//连发波数
				mapp.a_alive=System.Convert.ToInt32(linedata[i1]);i1++;//活不活着
				mapp.a_end=System.Convert.ToInt32(linedata[i1]);i1++;//结合结束是否有动作
				mapp.a_boss=System.Convert.ToInt32(linedata[i1]);//是不是boss
				c_map[i]=mapp;
			}
		}
	}
	/// <summary>
	/// The first line is the header and sets the column count; the remaining lines fill the rows.
	/// Example: "a,b\n1,2\n3,4\n" gives a 2x2 array. A row with more fields than the header throws,
	/// and the method then returns null. Rows with fewer fields leave nulls.
	/// </summary>
	public static string[,] load_table(string url){

		try{
			string value = UnityEngine.Resources.Load(url).ToString();
			string[] str = value.Split('\n');
			int i,j;
			if(str[str.Length-1].Length>0){
				j=str.Length-1;
			}else{
				j=str.Length-2;
			}
			string[] ss_ss= str[0].Split(',');
			i=ss_ss.Length;
			string[,] ss=new string[j,i];

			for(int a=1;a<j+1;a++){
				string[] linedata = str[a].Split(',');
				if (str[a].Length > 0){
					for(int a1=0;a1<linedata.Length;a1++){
							ss[a-1,a1]=linedata[a1];
					}
				}
			}
			return ss;
		}catch (System.Exception ex){
				UnityEngine.Debug.Log(ex);
				return null;
		}
	}
	//加载文件
	public static void  load_table(string url,TableData tab){
		try{
			string value = UnityEngine.Resources.Load(url).ToString();
			string[] str = value.Split('\n');
			string[] ss= str[0].Split(',');
			for(int j=1;j<str.Length;j++){
				string[] linedata = str[j].Split(',');
				if (str[j].Length > 0){
					Lineb line = new Lineb();
					for(int k=0;k<linedata.Length;k++){
						line.AddKeyValue(ss[k],linedata[k]);
					}
					tab.AddLine(linedata[0],line);
				}
			}
		}catch (System.Exception ex){
			UnityEngine.Debug.Log("load table error name is "+url);
			UnityEngine.Debug.Log(ex);
		}
	} 
	/// <summary>
	/// Draws the number from us[0] with the most significant digit first, hiding the unused
	/// sprites. Example: 42 shows "playn_4", "playn_2". Values of 100 or more leave the sprites
	/// unchanged.
	/// </summary>
	public static void show_shop_life(UISprite[] us,int life){
		if(life<10){
			for(int i=1;i<us.Length;i++){
				us[i].enabled=false;
			}
			us[0].enabled=true;
			us[0].spriteName=s_shop_money+life;
		}else if(life<100){
			for(int i=2;i<us.Length;i++){
				us[i].enabled=false;
			}
			us[0].enabled=true;
			us[1].enabled=true;
			us[0].spriteName=s_shop_money+life/10;
			us[1].spriteName=s_shop_money+life%10;
		}
	}
	/// <summary>
	/// The float amount is truncated before drawing.
	/// </summary>
	public static void show_shop_money(UISprite[] us,float money){
		show_shop_money(us,(int)money);
	}
	/// <summary>
	/// Draws up to six digits, most significant first, from us[0]. Branches from 10000 up write
	/// us[5], so the array needs six sprites for them. Example: 4075 shows 4, 0, 7, 5 and hides
	/// us[4] and us[5]. From 1000000 up it shows 999999.
	/// </summary>
	public static void show_shop_money(UISprite[] us,int money){
		if(money<10){
			for(int i=1;i<us.Length;i++){
				us[i].enabled=false;
			}
			us[0].enabled=true;
			us[0].spriteName=s_shop_money+money;
		}else if(money<100){
			for(int i=2;i<us.Length;i++){
				us[i].enabled=false;
			}
			us[0].enabled=true;
			us[1].enabled=true;
			us[0].spriteName=s_shop_money+money/10;
			us[1].spriteName=s_shop_money+(money)%10;
		}else if(money<1000){
			for(int i=3;i<us.Length;i++){
				us[i].enabled=false;
			}
			us[0].enabled=true;
			us[1].enabled=true;
			us[2].enabled=true;
			us[0].spriteName=s_shop_money+money/100;
			us[1].spriteName=s_shop_money+(money%100)/10;
			us[2].spriteName=s_shop_money+(money%10);
		}else if(money<10000){
			for(int i=4;i<us.Length;i++){
				us[i].enabled=false;
			}
			us[0].enabled=true;
			us[1].enabled=true;
			us[2].enabled=true;
			us[3].enabled=true;
			us[0].spriteName=s_shop_money+money/1000;
			us[1].spriteName=s_shop_money+(money%1000)/100;
			us[2].spriteName=s_shop_money+(money%100)/10;
			us[3].spriteName=s_shop_money+(money%10);
		}else if(money<100000){
			us[5].enabled=false;
			us[0].enabled=true;
			us[1].enabled=true;
			us[2].enabled=true;
			us[3].enabled=true;
			us[4].enabled=true;
			us[0].spriteName=s_shop_money+money/10000;
			us[1].spriteName=s_shop_money+(money%10000)/1000;
			us[2].spriteName=s_shop_money+(money%1000)/100;
			us[3].spriteName=s_shop_money+(money%100)/10;
			us[4].spriteName=s_shop_money+(money%10);
		}else if(money<1000000){
			for(int i=0;i<us.Length;i++){
				us[i].enabled=true;
			}
			us[0].spriteName=s_shop_money+money/100000;
			us[1].spriteName=s_shop_money+(money%100000)/10000;
			us[2].spriteName=s_shop_money+(money%10000)/1000;
			us[3].spriteName=s_shop_money+(money%1000)/100;
			us[4].spriteName=s_shop_money+(money%100)/10;
			us[5].spriteName=s_shop_money+(money%10);
		}else{
			money=999999;
			for(int i=0;i<us.Length;i++){
				us[i].enabled=true;
			}
			us[0].spriteName=s_shop_money+9;
			us[1].spriteName=s_shop_money+9;
			us[2].spriteName=s_shop_money+9;
			us[3].spriteName=s_shop_money+9;
			us[4].spriteName=s_shop_money+9;
			us[5].spriteName=s_shop_money+9;
		}
	}
	/// <summary>
	/// Zero hides the first three sprites. One digit uses the "up_" prefix, while two or three
	/// digits index NUMBERNAME.s_up_nb. From 1000 up the sprites are left unchanged. us[1] is made
	/// pixel-perfect in every case, so at least two sprites are needed.
	/// </summary>
	public static void show_uplevel_money(UISprite[] us,float moneyf){
		int money=(int)moneyf;
		if(money==0){
			us[0].enabled=false;
			us[1].enabled=false;
			us[2].enabled=false;
		}else if(money<10){
			for(int i=1;i<us.Length;i++){
				us[i].enabled=false;
			}
			us[0].enabled=true;
			us[0].spriteName=s_up_number1+(money);
		}else if(money<100){
			for(int i=2;i<us.Length;i++){
				us[i].enabled=false;
			}
			us[0].enabled=true;
			us[1].enabled=true;
			us[0].spriteName=NUMBERNAME.s_up_nb[money/10];
			us[1].spriteName=NUMBERNAME.s_up_nb[(money%10)];
		}else if(money<1000){
			for(int i=3;i<us.Length;i++){
				us[i].enabled=false;
			}
			us[0].enabled=true;
			us[1].enabled=true;
			us[2].enabled=true;
			us[0].spriteName=NUMBERNAME.s_up_nb[money/100];
			us[1].spriteName=NUMBERNAME.s_up_nb[(money%100)/10];
			us[2].spriteName=NUMBERNAME.s_up_nb[(money%10)];
		}
		us[1].MakePixelPerfect();
	}
	/// <summary>
	/// Splits the value into its integer part and its first decimal digit around a separator sprite
	/// in us[1]. For example, 2.5 draws 2, the separator, then 5. The separator is resized to 8x8
	/// and shifted 4 left of its position. Values of 0 or less hide all three.
	/// </summary>
	public static void show_uplevel_value(UISprite[] us,float moneyf){
		int money=(int)(moneyf);
		int money_dicimin=(int)(((moneyf-money)*10));
		us[0].spriteName=NUMBERNAME.s_up_nb[money];
		us[2].spriteName=NUMBERNAME.s_up_nb[(money_dicimin)];
		us[1].spriteName="up_level";
		us[1].SetRect(us[1].transform.localPosition.x-4,us[1].transform.localPosition.y,8,8);
		if(moneyf>0){
			us[0].enabled=true;
			us[1].enabled=true;
			us[2].enabled=true;
		}else{
			us[0].enabled=false;
			us[1].enabled=false;
			us[2].enabled=false;
		}
	}

	//-----------------------
	public static void Set_game_state(GAMESTATE a){
		game_state=a;
	}
	public static GAMESTATE Get_game_state(){
		return game_state;
	}
	/// <summary>
	/// Menu buttons go to Menujs, found under "UI Root" on first use and then kept. GAMELEVEL
	/// unlocks the next level and loads scene 1. GAMELOSE reloads scene 1 for number 0 and starts
	/// item 0's purchase for number 1. PAY_BIBI opens the money store. Any other button is only
	/// stored.
	/// </summary>
	public static void press(BUT bt,int nb){
		but_bt=bt;
		i_nb=nb;
		if(but_bt==BUT.CHOSE||but_bt==BUT.CHOSEPLANE||but_bt==BUT.SHOP||but_bt==BUT.SHOPBACK||but_bt==BUT.UP||but_bt==BUT.UPBACK||but_bt==BUT.UPMONEY||but_bt==BUT.UPSHOP
		   ||but_bt ==BUT.UPLEVEL ||but_bt ==BUT.CHOSELEVEL ||but_bt ==BUT.CHOSEBACK ||but_bt ==BUT.CHOSESTART ||but_bt ==BUT.CHOSEOPENNEWLEVEL
		   ||but_bt==BUT.CHOSEPROMPT||but_bt==BUT.CHOSEPLANEL||but_bt==BUT.CHOSEPLANER){
			if(c_menu==null){
				GameObject obj=GameObject.Find("UI Root");
				if(obj!=null){
					c_menu=obj.GetComponent<Menujs>();
				}
				if(c_menu==null){
					UnityEngine.Debug.Log("erro get Menujs");
					return;
				}
				c_menu.press(but_bt,i_nb);	
			}else{
				c_menu.press(but_bt,i_nb);					
			}
		}else if(but_bt==BUT.GAMELEVEL){
			LevelUp();
			Application.LoadLevel(1);
		}else if(but_bt==BUT.GAMELOSE){
			if(i_nb==0){
				Application.LoadLevel(1);
			}else if(i_nb ==1){
				PayItem.BuyItem0();
			}
		}else if(but_bt ==BUT.PAY_BIBI){
			buy_money();
		}
		
	}
	//---------------------------
	public static void CallBackEffect(int b){
			if(b==0){
				c_game.reLoseEffect();
			}
	}
	/// <summary>
	/// With a of 0 and a game present, it resets the lose effect and shows message type 0 for item
	/// 0. Any other a shows type 1.
	/// </summary>
	public static void CallBackPress(int a){
		if(a==0){
			if(c_game!=null){
				c_game.reLoseEffect();
				MessageShow(0,0);
			}
				
		}else{
			MessageShow(1,0);
		}
	}
	public static void reLose(){
		if(c_game!=null){
			c_game.reLose();
		}
	}
	/// <summary>
	/// In each BuyItemN callback, a of 0 shows message type 0 for item N and grants the goods. Any
	/// other a shows type 1 and grants nothing. Item 1 gives 5 lives.
	/// </summary>
	public static void BuyItem1CallBack(int a){
		if(a==0){
			MessageShow(0,1);
			buy_life(5);	
		}else{
			MessageShow(1,1);
		}			
	}
	/// <summary>
	/// Gives 10 lives and 80000 money. give_money's cap check can let the total pass 999999.
	/// </summary>
	public static void BuyItem2CallBack(int a){
		if(a==0){
			MessageShow(0,2);
			buy_life(10);
			give_money(80000);
		}else{
			MessageShow(1,2);
		}
	}
	public static void BuyItem3CallBack(int a){
		if(a==0){
			MessageShow(0,3);
			buy_life(20);
			give_money(150000);
		}else{
			MessageShow(1,3);
		}
	}
	public static void BuyItem4CallBack(int a){
		if(a==0){
			MessageShow(0,4);
			give_money(10000);
		}else{
			MessageShow(1,4);
		}
	}
	/// <summary>
	/// Refills stamina to max and saves it without changing s_power. Later regen therefore clamps
	/// at max.
	/// </summary>
	public static void BuyItem5CallBack(int a){
		if(a==0){
			MessageShow(0,5);
			i_power=i_power_max;
			PlayerPrefs.SetInt("i_power",i_power);
			if(c_menu!=null){c_menu.show_power();}
		}else{
			MessageShow(1,5);
		}
	}
	/// <summary>
	/// Items 6 to 9 open planes 1 to 4, saved under keys "1030011" to "1030014".
	/// </summary>
	public static void BuyItem6CallBack(int a){
		if(a==0){
			MessageShow(0,6);
			openPlane(1);
		}else{
			MessageShow(1,6);
		}
	}
	public static void BuyItem7CallBack(int a){
		if(a==0){
			MessageShow(0,7);
			openPlane(2);
		}else{
			MessageShow(1,7);
		}
	}
	public static void BuyItem8CallBack(int a){
		if(a==0){
			MessageShow(0,8);
			openPlane(3);
		}else{
			MessageShow(1,8);
		}
	}
	public static void BuyItem9CallBack(int a){
		if(a==0){
			MessageShow(0,9);
			openPlane(4);
		}else{
			MessageShow(1,9);
		}
	}
	//-------------
	public static void Close (int a){
		
		if(a==0){
			PlayerPrefs.Save();
		}
	}
	/// <summary>
	/// The flag is kept only in memory here. Init reads i_sound back from the s_sound key.
	/// </summary>
	public static void SoundOpenCallBack(int flag){
		i_sound=flag;
		if(i_sound==1){//关闭
			if(c_menu!=null)c_menu.changeSoundClose();
		}else{//打开
			if(c_menu!=null)c_menu.initSoundOpen();
		}
	}
	public static void SoundCloseCallBack(){
		if(c_menu!=null)c_menu.changeSoundClose();
	}
	public static void PauseCallBack(){
		if(c_game!=null)c_game.Pause();//继续游戏
	}
	/// <summary>
	/// Every Sound* helper does nothing when Init found no GameContraller object.
	/// </summary>
	public static void SoundMyFire ( ){
		if(c_gameContral!=null){
			c_gameContral.MyFire();
		}
	}
	public static void SoundMyLife ( ){
		if(c_gameContral!=null){
			c_gameContral.MyLife();
		}
	}
	public static void SoundEnemyFire ( ){
		if(c_gameContral!=null){
			c_gameContral.EnemyFire();
		}
	}
	public static void SoundEnemyBomb ( ){
		if(c_gameContral!=null){
			c_gameContral.EnemyBomb();
		}
	}
	public static void SoundBGSound ( ){
		if(c_gameContral!=null){
			c_gameContral.BGSound();
		}
	}
	public static void SoundButtonOkSound ( ){
		if(c_gameContral!=null){
			c_gameContral.ButtonOkSound();
		}
	}
	public static void SoundButtonChoseSound ( ){
		if(c_gameContral!=null){
			c_gameContral.ButtonChoseSound();
		}
	}
	public static void SoundButtonBackSound ( ){
		if(c_gameContral!=null){
			c_gameContral.ButtonBackSound();
		}
	}
	public static void SoundButtonLevelupSound ( ){
		if(c_gameContral!=null){
			c_gameContral.ButtonLevelupSound();
		}
	}
	public static void SoundClose ( ){
		if(c_gameContral!=null){
			c_gameContral.SoundClose();
		}
	}
	public static void SoundOpen (){
		if(c_gameContral!=null){
			c_gameContral.SoundOpen();
		}
	}
	public static void SoundSay (int a){
		if(c_gameContral!=null){c_gameContral.SoundSay(a);}
	}
	//=消息框 1：costMoney 的枚举

	public static void MessageShow(int a,int b){
		if(c_message_show!=null){
		  c_message_show.showMessage(a,b);
		}
	}	
}
