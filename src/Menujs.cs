 /*
  * Runs the main menu scene. Panels are shown and hidden by moving their transforms between the
  * origin and an off-screen parking spot, v_ready. Start registers the instance in GameDatajs,
  * applies the saved sound setting, parks every panel, and then opens the daily reward, the level
  * map or the main menu. Button presses arrive through press and the public To* methods, which
  * hide one panel and show the next. FixedUpdate drives the timers: the power-timer refresh, the
  * live weapon preview on the plane select screen, the map scroll clamp, the power-use animation
  * that ends by loading scene 2, and the daily reward animation. The preview draws its sprites
  * from a pool of Bullet objects that Get_bullet grows and reuses by index.
  */
 using UnityEngine;

/// <summary>
/// Every panel keeps two methods: a plain-named one moves it into view, and a matching *Change
/// method parks it at v_ready. Screen switches call the hide method of the current panel before the
/// show method of the next.
/// </summary>
public class Menujs : MonoBehaviour {

	/// <summary>
	/// Daily reward panel; its slide-in sheet t_everyday_have starts 960 units above v_use.
	/// </summary>
	public Transform t_everyday;
	public Transform t_everyday_have;
	/// <summary>
	/// Daily reward animation step used by FixedUpdate. 0 is idle, 1 slides the sheet in, 2 waits
	/// for PressEveryDay, 3 shrinks it, 4 grows it back, 5 holds for f_everyday_step_max seconds,
	/// and 6 slides it out and ends the sequence.
	/// </summary>
	private int i_everyday_state = 0;
	private float f_everyday_step = 0.0f;
	private float f_everyday_step_max = 1.0f;
	/// <summary>
	/// Seven entries, one per day slot, indexed by GameDatajs.i_everyday.
	/// </summary>
	public UISprite[] cns_everydayl=new UISprite[7];
	public UISprite[] cns_everydayr=new UISprite[7];
	public UISprite[] cns_everydayhave=new UISprite[7];

	public UISprite cns_soundopen;
	public UISprite cns_soundclose;

	public Transform t_menu;
	public Transform t_menuld;
	public Transform t_menult;
	/// <summary>
	/// Offsets for the two corner menu pieces that menu places beside t_menu.
	/// </summary>
	private Vector3 v_menuld=new Vector3(5.0f,5.0f,0.0f);
	private Vector3 v_menult=new Vector3(5.0f,-5.0f,0.0f);
	private Vector3 v_menu = Vector3.zero;

	public Transform t_chosec;
	public Transform t_choset;
    public Transform t_chosepower;
	/// <summary>
	/// Screen position of the title bars of the plane select, shop, upgrade and level map screens.
	/// </summary>
	private Vector3 v_choset = new Vector3 (0.0f, -30.0f, 0.0f);
	/// <summary>
	/// chose_plane switches each button's normal sprite by rewriting the last character of its name
	/// to 1 (selected) or 0.
	/// </summary>
	public UIButton[] cnb_chose_planes=new UIButton[6];
	public UISprite cns_chose_plane1;
	public UISprite cns_chose_plane_have;
	/// <summary>
	/// Preview fire timers and their intervals. update_gun overwrites every *_max interval from
	/// GunData when the plane or level changes.
	/// </summary>
	private float f_gun = 0.0f;
	private float f_gun_max = 0.1f;
	private float f_gun_ab = 0.0f;
	private float f_gun_ab_max = 0.25f;
	private float f_gun_b_max = 0.25f;
	private float f_gun_c = 0.0f;
	private float f_gun_c_max = 0.5f;
	public Transform t_man;
	/// <summary>
	/// Volley sizes for the four preview gun groups; update_gun replaces them with the lengths of
	/// the loaded arrays.
	/// </summary>
	private int i_bullet_per_gun = 4;
	private int i_bullet_per_gun_ab = 4;
	private int i_bullet_per_gun_b = 4;
	private int i_bullet_per_gun_c = 4;
	/// <summary>
	/// Per-gun direction vectors, rotation vectors and sprite indexes for the main group; the a, b
	/// and c groups below follow the same layout, except that group c has a single sprite index.
	/// </summary>
	private Vector3[] v_gun_v;
	private Vector3[] v_gun_r;
	private int[] i_gun_i;
	private Vector3[] v_gun_a_v;
	private Vector3[] v_gun_a_r;
	private int[] i_gun_a_i;
	private Vector3[] v_gun_b_v;
	private Vector3[] v_gun_b_r;
	private int[] i_gun_b_i;
	private Vector3[] v_gun_c_v;
	private Vector3[] v_gun_c_r;
	private int i_gun_c_i;
	private float f_bullet_speed = 0.9f;
	private float f_bullet_speed_ab = 1.2f;
	private float f_bullet_speed_b = 1.2f;
	private float f_bullet_speed_c = 0.5f;

	/// <summary>
	/// Optional volley patterns: each entry is how many consecutive guns fire in one volley. The
	/// *_id fields point at the current pattern entry, and the int fields hold the offset of the
	/// first gun for that volley.
	/// </summary>
	private int[] in_gun_limit_d;
	private int[] in_gun_limit_a;
	private int[] in_gun_limit_b;
	private int[] in_gun_limit_c;
	private int i_gun_limit_d_id = 0;
	private int i_gun_limit_a_id = 0;
	private int i_gun_limit_b_id = 0;
	private int i_gun_limit_c_id = 0;
	private int i_gun_limit_d = 0;
	private int i_gun_limit_a = 0;
	private int i_gun_limit_b = 0;
	private int i_gun_limit_c = 0;

	private float f_gun_rotate_d = 0.0f;
	private float f_gun_rotate_a = 0.0f;
	private float f_gun_rotate_b = 0.0f;
	private float f_gun_rotate_c = 0.0f;

	public UIAtlas cns_UIAtlas;
	/// <summary>
	/// True while the level-4 beam is on screen; fire_bullet_big runs its setup only once while
	/// this is set.
	/// </summary>
	private bool b_show_big = false;
	private GameObject[] g_bullet;
	private UISprite[] cns_bullet;
	private Bullet[] c_bullet;
	/// <summary>
	/// Pool index of the beam bullet, or -1 when there is none.
	/// </summary>
	private int i_findbullet = -1;

	/// <summary>
	/// The preview level i_gunmy_level steps through 0..4 every f_gunmy_max seconds; level 4 fires
	/// the beam instead of normal bullets.
	/// </summary>
	private float f_gunmy=0.0f;
	private float f_gunmy_max=2.0f;
	public UISprite cns_gunmy_level;
	private int i_gunmy_level=0;

	/// <summary>
	/// The preview fires only while this is true; chose sets it and choseChange clears it.
	/// </summary>
	private bool b_chosegun=false;
	public UISprite[] cns_power=new UISprite[4];
	public UISprite cns_power0;
	public UISprite cns_power1;
	/// <summary>
	/// Seconds accumulated since the power timer sprites were last refreshed.
	/// </summary>
	private  float f_recover_power=0;
	private string[] s_recover_power;
	public Transform t_usepower;
	/// <summary>
	/// Power-use animation step. 0 is idle, 1 moves the icon to v_power_aim1, 2..11 grow it, 12..21
	/// shrink it, and 22 moves it to v_power_aim and loads the next scene.
	/// </summary>
	public int i_power_type=0;
	public Transform t_have_name;
	public Transform t_have_name1;
	public Transform t_have_name0;

	private Vector3 v_power_aim=new Vector3(247.0f,-217.0f,0.0f);
	private Vector3 v_power_aim1=new Vector3(20.0f,-55.0f,0.0f);

	public UpEffect c_upeffect;

	public UnityEngine.Transform t_shopc;
	public UnityEngine.Transform t_shopt;
	public UISprite[] cns_word=new UISprite[3];
	public UnityEngine.Transform t_up_shop_t;
	public UISprite[] cns_mymoney=new UISprite[6];
    public UISprite[] cns_mylife = new UISprite[2];
	public UnityEngine.Transform t_upc;
	public UnityEngine.Transform t_upt;
	public UISprite[] cns_upmoney=new UISprite[6];
	
	public UISprite cns_uplevel_name;
	public UISprite cns_uplevel_name_;
    public UISprite[] cns_uplevel_name_nb;
	public UISprite[] cns_uplevel_money=new UISprite[10];
	public UISprite[] cns_uplevel_life=new UISprite[10];
	public UISprite[] cns_uplevel_spe=new UISprite[4];
	public UISprite[] cns_uplevel_hit=new UISprite[10];
	public UISprite[] cns_uplevel_big=new UISprite[10];

	public UISprite cns_upname_money;
	public UISprite cns_upname_life;
	public UISprite cns_upname_spe;
	public UISprite cns_upname_hit;
	public UISprite cns_upname_big;


	public UIButton[] cnb_upbutton=new UIButton[5];
	public UpEffect[] c_upleveleffect=new UpEffect[5];
	/// <summary>
	/// Selected upgrade item; upDescription treats 0 as money, 1 as life, 2 as sp, 3 as hit and 4
	/// as weap.
	/// </summary>
	public int i_up_item=0;
	public UnityEngine.Transform t_buy_money;


	public UnityEngine.Transform t_cl_c;
	public UnityEngine.Transform t_cl_t;
	public UnityEngine.Transform t_cl_b;
	public UnityEngine.Transform t_choselevel_chose;
	public UIButton[] cnb_choselevel=new UIButton[12];
	public UISprite[] cns_choselevel0=new UISprite[12];
	public UISprite[] cns_choselevel1=new UISprite[3];
	public UISprite[] cns_choselevel_lock=new UISprite[11];
	public UnityEngine.Transform[] t_choselevel=new UnityEngine.Transform[12];
	public UIPanel cnp_map;
	/// <summary>
	/// Map panel Y position for each value of GameDatajs.i_map_open. FixedUpdate will not let the
	/// map scroll below this value, and choseLevel jumps to it.
	/// </summary>
	private float[] f_mapp=new float[]{-4.0f,-4.0f,-4.0f,-225.0f,-506.0f,-616.0f,-887.0f,-1194.0f,-1517.0f,-1660.0f,-1776.0f,-1925.0f};
	/// <summary>
	/// Clip offsets paired with f_mapp by index. Each pair sums to about 516 (for example -225 and
	/// 741), so the clipped window stays in place on screen while the content moves.
	/// </summary>
	private float[] f_mappo=new float[]{520.0f,520.0f,520.0f,741.0f,1022.0f,1132.0f,1403.0f,1710.0f,2033.0f,2175.0f,2292.0f,2441.0f};
	public Cloud[] c_cloud=new Cloud[12];
	public Transform[] t_cloud=new Transform[12];

	public UIAtlas cnu_shader;
	public Texture tex_shader;

	public UnityEngine.Transform t_give;
	public UISprite[] cns_give=new UISprite[6];
	public UISprite[] cns_givelife=new UISprite[2];

	public UnityEngine.Transform t_prompt;

	/// <summary>
	/// Parking spot 1500 units to the right, outside the view; v_use, the origin, is where a panel
	/// sits when it is shown.
	/// </summary>
	private Vector3 v_ready=new Vector3(1500.0f,0.0f,0.0f);
	private Vector3 v_use=new Vector3(0.0f,0.0f,0.0f);

    /// <summary>
    /// Order matters. The panels are parked before one is chosen for display, and the gun data is
    /// loaded before the bullet pool exists, because update_gun only reads the pool through
    /// fire_bullet_big_close, which does nothing while b_show_big is false.
    /// </summary>
    private void Start()
    {
        // Publishes this instance so that code outside the menu can call back into it through
        // GameDatajs.c_menu.
        GameDatajs.c_menu = this;

        // Binds the texture to the shared atlas material before any sprite from that atlas is
        // drawn.
        cnu_shader.spriteMaterial.mainTexture=tex_shader;

        // i_sound 0 means sound on and 1 means sound off. Any other stored value is rewritten to 0
        // in PlayerPrefs and treated as on.
        if (GameDatajs.i_sound == 0)
            initSoundOpen();
        else if (GameDatajs.i_sound == 1)
            changeSoundClose();
        else
        {
            PlayerPrefs.SetInt("mysound", 0);
            initSoundOpen();
        }

        // Parks the plane select, shop, upgrade and level map panels so that only the screen
        // chosen below ends up visible.
        choseChange();
        shopChange();
        uplevelChange();
        choseLevelChange();
        t_give.localPosition = v_ready;
        t_prompt.localPosition = v_ready;

        // When today's reward is unclaimed, the menu stays hidden behind the daily reward panel.
        // Otherwise that panel is parked and the screen depends on game_mode: level mode reopens
        // the level map, and any other mode shows the main menu.
        if (!GameDatajs.b_everyday)
        {
            menuChange();
            everyday();
        }
        else
        {
            everydayChange();

            if (GameDatajs.game_mode == GAMEMODE.level)
            {
                menuChange();
                choseLevel();
            }
            else
            {
                choseChange();
                menu();
            }
        }

        // Highlights the upgrade button for i_up_item; press(BUT.UP) moves this highlight later.
        cnb_upbutton[i_up_item].normalSprite = "up_levelbed1";

        // The pool arrays are sized from GameDatajs.i_bullet_max. Get_bullet scans them up to that
        // count, and init_bullet fills the first 30 slots.
        g_bullet = new GameObject[GameDatajs.i_bullet_max];
        cns_bullet = new UISprite[GameDatajs.i_bullet_max];
        c_bullet = new Bullet[GameDatajs.i_bullet_max];

        GameDatajs.game_state = GAMESTATE.showPlane;

        // set_gun has to run first: it fetches c_gunmy and creates c_gundata, which level_gun and
        // update_gun then read.
        set_gun();
        level_gun();
        update_gun();

        init_bullet();

        // Draws the power timer at once instead of waiting for the first one-second refresh in
        // FixedUpdate.
        uppowertime();
    }

    /// <summary>
    /// Claims today's reward once. It shows today's check mark, records the claim through
    /// GameDatajs.everyDay, and jumps the animation to step 3 (shrink). Steps 3 to 6 then run, and
    /// step 6 calls PressEveryDayEnd.
    /// </summary>
    public void PressEveryDay()
    {
        // Once the reward is claimed, further presses are ignored.
        if (GameDatajs.b_everyday)
            return;

        cns_everydayhave[GameDatajs.i_everyday].enabled = true;
        GameDatajs.everyDay();
        GameDatajs.SoundButtonOkSound();
        i_everyday_state = 3;
    }

    /// <summary>
    /// Reached when step 6 of the daily animation finishes. It parks the reward panel, shows the
    /// main menu and returns the animation to idle.
    /// </summary>
    public void PressEveryDayEnd()
    {
        everydayChange();
        menu();

        i_everyday_state = 0;
    }

    /// <summary>
    /// Fills the seven day slots. The slot equal to i_everyday gets the "yes" background and every
    /// other slot the "no" one. Earlier days are checked, later days unchecked, and today's check
    /// follows b_everyday. Example: i_everyday 2 checks days 0 and 1, highlights day 2 and leaves
    /// days 2 to 6 unchecked.
    /// </summary>
    void everyday()
    {
        for (int i = 0; i < 7; i++)
        {
            if (i == GameDatajs.i_everyday)
            {
                cns_everydayl[i].spriteName = "day_yes_bed";
                cns_everydayr[i].spriteName = "day_yes_bed";
            }
            else
            {
                cns_everydayl[i].spriteName = "day_no_bed";
                cns_everydayr[i].spriteName = "day_no_bed";
            }

            if (i < GameDatajs.i_everyday)
                cns_everydayhave[i].enabled = true;
            else if (i > GameDatajs.i_everyday)
                cns_everydayhave[i].enabled = false;
            else
                cns_everydayhave[i].enabled = GameDatajs.b_everyday;
        }

        t_everyday.localPosition = v_use;
        // Starts the sheet 960 units above its resting spot. Step 1 moves it down at 2000 units
        // per second, so the slide-in takes about 0.48 s.
        t_everyday_have.localPosition = v_use + new Vector3(0, 960, 0);
        i_everyday_state = 1;
    }

    void everydayChange()
    {
        t_everyday.localPosition = v_ready;
    }

    /// <summary>
    /// Only level mode does anything here, by going through ToGame; the free mode branch is empty.
    /// </summary>
    public void toState(GAMEMODE a)
    {
        if(a==GAMEMODE.level)
        {
            ToGame();
            Debug.Log(1111);
        }
        else if(a==GAMEMODE.free)
        {

        }
    }

    /// <summary>
    /// Enters level mode. It hides the main menu and opens the level map, which also selects the
    /// highest unlocked map.
    /// </summary>
    public void ToGame()
    {
        GameDatajs.game_mode = GAMEMODE.level;
        menuChange();
        choseLevel();
        GameDatajs.SoundButtonOkSound();
    }

    /// <summary>
    /// Enters free mode and goes straight from the main menu to plane select, without a click
    /// sound.
    /// </summary>
    public void ToChallenge()
    {
        GameDatajs.game_mode = GAMEMODE.free;
        menuChange();
        chose();
    }

    /// <summary>
    /// Opens the upgrade screen with its money, life and level bars refreshed.
    /// </summary>
    public void ToUpdate()
    {
        menuChange();
        uplevel();
        GameDatajs.SoundButtonOkSound();
    }

    /// <summary>
    /// Opens the shop with money and lives refreshed.
    /// </summary>
    public void ToShoping()
    {
        menuChange();
        shop();
        GameDatajs.SoundButtonOkSound();
    }



    /// <summary>
    /// Plays only the click sound; no panel is moved.
    /// </summary>
    public void ToHelp()
    {
        GameDatajs.SoundButtonOkSound();
    }

    /// <summary>
    /// Both handlers pass the request on to PayItem and change nothing in the menu.
    /// </summary>
    public void ToClose()
    {
        PayItem.Close();
    }

    public void ToMoreGame()
    {
        PayItem.MoreGame();
    }








    /// <summary>
    /// Turns sound on: it swaps the toggle sprites, sets i_sound to 0, saves it as "mysound" and
    /// starts the background sound. The null checks let this run even when a toggle sprite is not
    /// assigned.
    /// </summary>
    public void initSoundOpen()
    {
        if (cns_soundopen != null)
        {
            cns_soundopen.enabled = true;
        }
        if (cns_soundclose != null)
        {
            cns_soundclose.enabled = false;
        }

        GameDatajs.i_sound = 0;

        GameDatajs.SoundOpen();

        PlayerPrefs.SetInt("mysound", GameDatajs.i_sound);

        GameDatajs.SoundBGSound();
    }







    /// <summary>
    /// Plays the click sound, then enables sound through initSoundOpen.
    /// </summary>
    public void changeSoundOpen()
    {
        GameDatajs.SoundButtonOkSound();
        initSoundOpen();
    }

    /// <summary>
    /// Turns sound off and saves i_sound 1 before muting through GameDatajs.SoundClose; no click
    /// sound is played.
    /// </summary>
    public void changeSoundClose()
    {
        if (cns_soundopen != null)
        {
            cns_soundopen.enabled = false;
        }
        if (cns_soundclose != null)
        {
            cns_soundclose.enabled = true;
        }

        GameDatajs.i_sound = 1;
        PlayerPrefs.SetInt("mysound", GameDatajs.i_sound);

        GameDatajs.SoundClose();
    }




	/// <summary>
	/// Parks the main menu and both of its corner pieces.
	/// </summary>
	void menuChange()
	{
		t_menu.localPosition = v_ready;
		t_menuld.localPosition = v_ready;
		t_menult.localPosition = v_ready;
	}

	/// <summary>
	/// Shows the main menu with its corner pieces at their fixed offsets.
	/// </summary>
	void menu()
	{
		t_menu.localPosition = v_use;
		t_menuld.localPosition = v_menuld;
		t_menult.localPosition = v_menult;

        // For channel types 1, 5 and 6 from PayObject, the top-left piece is parked again right
        // after being placed.
        if (PayObject.GetCurChannelType() == 1 || PayObject.GetCurChannelType() == 5 || PayObject.GetCurChannelType() == 6)
            t_menult.localPosition = v_ready;
	}

    /// <summary>
    /// Handles every menu button, keyed by the BUT value and the button index nb. The CHOSEPLANEL
    /// and CHOSEPLANER checks at the end start a separate if, so they are tested after the else-if
    /// chain on every call, but they match only those two values.
    /// </summary>
    public void press(BUT bt,int nb)
    {
        if (bt == BUT.CHOSE)
        {
            // Selecting a plane directly also reloads its guns and restarts the preview at level
            // 0, with the level label showing "1".
            GameDatajs.i_myplane = nb;
            chose_plane(GameDatajs.i_myplane);
            set_gun();
            i_gunmy_level = 0;
            level_gun();
            update_gun();
            cns_gunmy_level.spriteName = (i_gunmy_level + 1) + "";
        }
        else if (bt == BUT.CHOSEPLANE)
        {
            // Button 0 is start. An owned plane spends one power and starts the power-use
            // animation (step 1); if UsePower fails, the power purchase is opened. An unowned
            // plane 1 to 4 opens its own purchase, and plane 0 has no purchase in this branch.
            if (nb == 0)
            {
                if (GameDatajs.i_plane_open[GameDatajs.i_myplane] == 1)
                {
                    if (GameDatajs.UsePower())
                    {
                        GameDatajs.SoundButtonOkSound();
                        // Resets the icon to the origin at scale 1 so that the grow and shrink
                        // steps in FixedUpdate start from a known size.
                        t_usepower.localPosition = Vector3.zero;
                        t_usepower.localScale = Vector3.one;
                        i_power_type = 1;
                        show_power();
                    }
                    else
                    {
                        PayItem.BuyItem5();
                    }
                }
                else
                {
                    if (GameDatajs.i_myplane == 1)
                    {
                        PayItem.BuyItem6();
                    }
                    else if (GameDatajs.i_myplane == 2)
                    {
                        PayItem.BuyItem7();
                    }

                    if (GameDatajs.i_myplane == 3)
                    {
                        PayItem.BuyItem8();
                    }

                    if (GameDatajs.i_myplane == 4)
                    {
                        PayItem.BuyItem9();
                    }
                }
            }
            else if (nb == 1)
            {
                if (GameDatajs.game_mode == GAMEMODE.level)
                {
                    GameDatajs.SoundButtonBackSound();
                    choseChange();
                    choseLevel();
                }
                else if (GameDatajs.game_mode == GAMEMODE.free)
                {
                    GameDatajs.SoundButtonBackSound();
                    choseChange();
                    menu();
                }
            }
        }
        else if (bt == BUT.SHOP)
        {
            // Shop buttons 0 to 3 each open their own PayItem purchase, then the money display is
            // redrawn.
            if (nb == 0)
            {
                PayItem.BuyItem2();
            }
            else if (nb == 1)
            {
                PayItem.BuyItem3();
            }
            else if (nb == 2)
            {
                PayItem.BuyItem4();
            }
            else if (nb == 3)
            {
                PayItem.BuyItem1();
            }
            GameDatajs.SoundButtonOkSound();
            GameDatajs.show_shop_money(cns_mymoney, GameDatajs.f_my_money);
        }
        else if (bt == BUT.SHOPBACK)
        {
            GameDatajs.SoundButtonBackSound();
            shopChange();
            menu();
        }
        else if (bt == BUT.UPBACK)
        {
            GameDatajs.SoundButtonBackSound();
            uplevelChange();
            menu();
        }
        else if (bt == BUT.UPSHOP)
        {
            GameDatajs.SoundButtonLevelupSound();
            uplevelChange();
            shop();
        }
        else if (bt == BUT.UP)
        {
            // Bounds check against the list of upgrade names, so an index with no description is
            // only logged.
            if (nb >= 0 && nb < GameDatajs.s_uplevel.Length)
            {
                GameDatajs.SoundButtonChoseSound();
                i_up_item = nb;
                // Clears the highlight on every upgrade button before highlighting the chosen one,
                // so exactly one stays marked.
                for (int a = 0; a < cnb_upbutton.Length; a++)
                {
                    cnb_upbutton[a].normalSprite = "up_levelbed";
                }
                cnb_upbutton[i_up_item].normalSprite = "up_levelbed1";

                // Shows the price of the next level of the chosen item.
                GameDatajs.show_shop_money(cns_upmoney, GameDatajs.buyGetMoney(i_up_item));

                upDescription();
            }
            else
            {
                Debug.Log("error uplevel press " + bt + " " + nb);
            }
        }
        else if (bt == BUT.UPMONEY)
        {
            // Button 0 buys money and redraws money; button 1 buys lives and redraws lives.
            if (nb == 0)
            {
                PayItem.BuyItem4();
                GameDatajs.SoundButtonOkSound();
                GameDatajs.show_shop_money(cns_mymoney, GameDatajs.f_my_money);

                Debug.Log("sdk send message 11");
            }
            else if (nb == 1)
            {
                PayItem.BuyItem1();
                GameDatajs.SoundButtonOkSound();
                show_life();

                Debug.Log("sdk send message 11");
            }
        }
        else if (bt == BUT.UPLEVEL)
        {
            // Applies the upgrade through buyUseMoney, then redraws money, all five level bars and
            // the new price, because the purchase can change any of them.
            GameDatajs.SoundButtonLevelupSound();
            GameDatajs.buyUseMoney(i_up_item);
            GameDatajs.show_shop_money(cns_mymoney, GameDatajs.f_my_money);
            upMoneyLv(cns_uplevel_money, GameDatajs.i_lv_money, cns_upname_money);
            upMoneyLv(cns_uplevel_life, GameDatajs.i_lv_life, cns_upname_life);
            upMoneyLv(cns_uplevel_spe, GameDatajs.i_lv_spe, cns_upname_spe);
            upMoneyLv(cns_uplevel_hit, GameDatajs.i_lv_hit, cns_upname_hit);
            upMoneyLv(cns_uplevel_big, GameDatajs.i_lv_big, cns_upname_big);

            GameDatajs.show_shop_money(cns_upmoney, GameDatajs.buyGetMoney(i_up_item));

            upDescription();
        }
        else if (bt == BUT.CHOSESTART)
        {
            choseLevelChange();
            chose();
        }
        else if (bt == BUT.CHOSEBACK)
        {
            GameDatajs.SoundButtonBackSound();
            choseLevelChange();
            menu();
        }
        else if (bt == BUT.CHOSELEVEL)
        {
            GameDatajs.SoundButtonChoseSound();
            pressChoseLevel(nb);
        }
        else if (bt == BUT.PAY_BIBI)
        {
            GameDatajs.SoundButtonChoseSound();
        }
        else if (bt == BUT.CHOSEOPENNEWLEVEL)
        {
            // Closes the map reward popup. Unlock counts 3, 6 and 9 also open the prompt popup,
            // then the map is revealed and the cloud of the current map is flagged to show.
            t_give.localPosition = v_ready;

            if (GameDatajs.i_map_open == 3 || GameDatajs.i_map_open == 6 || GameDatajs.i_map_open == 9)
                t_prompt.localPosition = v_use;

            showMap();
            c_cloud[GameDatajs.i_map_open].i_show = 1;
        }
        else if (bt == BUT.CHOSEPROMPT)
        {
            // Closes both popups and jumps from the level map to the upgrade screen.
            t_give.localPosition = v_ready;
            t_prompt.localPosition = v_ready;

            choseLevelChange();
            menuChange();
            uplevel();
        }
        if (bt == BUT.CHOSEPLANEL)
        {
            // Steps left through five planes with wrap-around: (0 + 4) % 5 gives 4, and (3 + 4) %
            // 5 gives 2.
            GameDatajs.i_myplane = (GameDatajs.i_myplane + 4) % 5;
            chose_plane(GameDatajs.i_myplane);
            set_gun();
            i_gunmy_level = 0;
            level_gun();
            update_gun();
            cns_gunmy_level.spriteName = (i_gunmy_level + 1) + "";
        }
        else if (bt == BUT.CHOSEPLANER)
        {
            // Steps right with wrap-around: (4 + 1) % 5 gives 0.
            GameDatajs.i_myplane = (GameDatajs.i_myplane + 1) % 5;
            chose_plane(GameDatajs.i_myplane);
            set_gun();
            i_gunmy_level = 0;
            level_gun();
            update_gun();
            cns_gunmy_level.spriteName = (i_gunmy_level + 1) + "";
        }
    }

    /// <summary>
    /// Plays upgrade effect a; a must index one of the five entries of c_upleveleffect.
    /// </summary>
    public void ShowUpLevelEffect(int a)
    {
        c_upleveleffect[a].Show();
    }

    public void show_money()
    {
        GameDatajs.show_shop_money(cns_mymoney, GameDatajs.f_my_money);
    }

    public void show_life()
    {
        GameDatajs.show_shop_life(cns_mylife, GameDatajs.i_my_life);
    }

    /// <summary>
    /// Copies the four timer digit sprites from GameDatajs.GetPowerTime, which must return at least
    /// four names, then redraws the power count.
    /// </summary>
    void uppowertime()
    {
        s_recover_power = GameDatajs.GetPowerTime();

        cns_power[0].spriteName = s_recover_power[0];
        cns_power[1].spriteName = s_recover_power[1];
        cns_power[2].spriteName = s_recover_power[2];
        cns_power[3].spriteName = s_recover_power[3];
        show_power();
    }

	/// <summary>
	/// Time.deltaTime inside FixedUpdate gives the fixed step length, so every timer and speed
	/// below advances per physics step.
	/// </summary>
	void FixedUpdate()
	{
        f_recover_power += Time.deltaTime;

        // Subtracting one second instead of zeroing keeps the remainder, so refreshes stay one
        // second apart on average.
        if (f_recover_power > 1.0f)
        {
            f_recover_power--;
            uppowertime();
        }

		if(b_chosegun)
		{
			fire();
		}

        // Clamps the map scroll: the map cannot move below the Y position stored for the current
        // unlock count, and the clip offset is reset with it.
        if (cnp_map.transform.localPosition.y < f_mapp[GameDatajs.i_map_open])
        {
            cnp_map.transform.localPosition = new Vector3(0, f_mapp[GameDatajs.i_map_open], 0);
            cnp_map.clipOffset = new Vector2(0, f_mappo[GameDatajs.i_map_open]);
        }

        // Power-use animation. Step 1 moves at 200 units per second to v_power_aim1. MoveTowards
        // returns the target exactly once it is in reach, so the equality test ends the step.
        if (i_power_type > 0)
        {
            if (i_power_type == 1)
            {
                t_usepower.localPosition = Vector3.MoveTowards(t_usepower.localPosition, v_power_aim1, 200.0f * Time.deltaTime);

                if (t_usepower.localPosition == v_power_aim1)
                    i_power_type = 2;
            }
            else if (i_power_type <= 11)
            {
                // Ten steps, from 2 to 11, each scale by 1.1, which gives about 2.59 times the
                // size.
                i_power_type++;
                t_usepower.localScale *= 1.1f;
            }
            else if (i_power_type <= 21)
            {
                i_power_type++;
                // Ten steps, from 12 to 21, each scale by about 1/1.1, which returns the icon to
                // roughly its starting size.
                t_usepower.localScale *= 0.9090909f;
            }
            else if (i_power_type == 22)
            {
                t_usepower.localPosition = Vector3.MoveTowards(t_usepower.localPosition, v_power_aim, 1000.0f * Time.deltaTime);

                if (t_usepower.localPosition == v_power_aim)
                {
                    i_power_type = 0;
                    t_usepower.localPosition = v_ready;
                    // Step 22 ends by parking the icon and loading scene index 2.
                    Application.LoadLevel(2);
                }
            }
        }

        if(i_everyday_state!=0)
        {
            if(i_everyday_state==1)
            {
                // Step 1 slides the daily sheet to v_use at 2000 units per second; step 2 does
                // nothing and waits for PressEveryDay.
                t_everyday_have.localPosition=Vector3.MoveTowards(t_everyday_have.localPosition,v_use,2000.0f*Time.deltaTime);

                if(t_everyday_have.localPosition==v_use)
                i_everyday_state++;
            }
            else if(i_everyday_state==2)
            {
                
            }
            else if(i_everyday_state==3)
            {
                // Step 3 scales by 0.9 per step until X falls below 0.8: 1, 0.9, 0.81, 0.729,
                // which is three steps.
                t_everyday_have.localScale*=0.9f;

                if(t_everyday_have.localScale.x<0.8f)
                    i_everyday_state++;
            }
            else if(i_everyday_state==4)
            {
                // Step 4 grows from about 0.729 by 1.05 per step. After eight steps it passes 1.05
                // (about 1.077), and the scale is then snapped to exactly 1.
                t_everyday_have.localScale*=1.05f;

                if(t_everyday_have.localScale.x>1.05f)
                {
                    t_everyday_have.localScale=Vector3.one;
                    i_everyday_state++;
                }
            }
            else if(i_everyday_state==5)
            {
                // Step 5 holds until the timer passes f_everyday_step_max, one second.
                f_everyday_step+=Time.deltaTime;

                if(f_everyday_step>f_everyday_step_max)
                {
                    i_everyday_state++;
                }
            }
            else if(i_everyday_state==6)
            {
                // Step 6 slides the sheet back up 960 units and hands over to PressEveryDayEnd,
                // which returns the state to 0.
                t_everyday_have.localPosition=Vector3.MoveTowards(t_everyday_have.localPosition,v_use+new Vector3(0,960,0),2000.0f*Time.deltaTime);

                if(t_everyday_have.localPosition==v_use+new Vector3(0,960,0))
                {
                    PressEveryDayEnd();
                }
            }
        }
	}

	/// <summary>
	/// Loads the current gun with Get_gunmy_id(i_myplane_id) and creates a new GunData, which
	/// update_gun reads.
	/// </summary>
	void set_gun()
	{
        GameDatajs.c_gunmy = GameDatajs.Get_gunmy_id(GameDatajs.i_myplane_id);
        GameDatajs.c_gundata = new GunData();
	}
	
	/// <summary>
	/// Applies the preview level to the current gun; it does nothing if set_gun found no gun.
	/// </summary>
	void level_gun()
	{
        if (GameDatajs.c_gunmy == null)
            return;

        GameDatajs.c_gunmy.SetLevel(i_gunmy_level);
	}

	/// <summary>
	/// Reloads all four preview gun groups (d, a, b, c) for the current plane and preview level,
	/// and resets each volley pattern to its first entry and offset 0.
	/// </summary>
	void update_gun()
	{         
         if (GameDatajs.c_gunmy == null)
            return;

		// Below level 4 any beam left from level 4 is returned to the pool before the new data is
		// loaded.
		if(i_gunmy_level<4)
		{
			fire_bullet_big_close();
		}
		
		int level=i_gunmy_level;

		v_gun_v=GameDatajs.c_gundata.Get_gun_v(GameDatajs.i_myplane,level);
		v_gun_r=GameDatajs.c_gundata.Get_gun_r(GameDatajs.i_myplane,level);
		i_gun_i=GameDatajs.c_gundata.Get_gun_i(GameDatajs.i_myplane,level);
		f_gun_max=GameDatajs.c_gundata.Get_gun_space(GameDatajs.i_myplane,level);
		f_bullet_speed=GameDatajs.c_gundata.Get_gun_speed(GameDatajs.i_myplane,level);
		in_gun_limit_d=GameDatajs.c_gundata.Get_gun_limit_d(GameDatajs.i_myplane,level);
		f_gun_rotate_d=GameDatajs.c_gundata.Get_gun_rotate_d(GameDatajs.i_myplane,level);

		// The volley size follows the sprite index array. Each group's direction, rotation and
		// sprite index arrays are indexed together, so they need the same length.
		i_bullet_per_gun=i_gun_i.Length;

		v_gun_a_v=GameDatajs.c_gundata.Get_gun_a_v(GameDatajs.i_myplane,level);
		v_gun_a_r=GameDatajs.c_gundata.Get_gun_a_r(GameDatajs.i_myplane,level);
		i_gun_a_i=GameDatajs.c_gundata.Get_gun_a_i(GameDatajs.i_myplane,level);
		f_gun_ab_max=GameDatajs.c_gundata.Get_gun_space_a(GameDatajs.i_myplane,level);
		f_bullet_speed_ab=GameDatajs.c_gundata.Get_gun_speed_a(GameDatajs.i_myplane,level);
		in_gun_limit_a=GameDatajs.c_gundata.Get_gun_limit_a(GameDatajs.i_myplane,level);
		f_gun_rotate_a=GameDatajs.c_gundata.Get_gun_rotate_a(GameDatajs.i_myplane,level);

		i_bullet_per_gun_ab=i_gun_a_i.Length;

		v_gun_b_v=GameDatajs.c_gundata.Get_gun_b_v(GameDatajs.i_myplane,level);
		v_gun_b_r=GameDatajs.c_gundata.Get_gun_b_r(GameDatajs.i_myplane,level);
		i_gun_b_i=GameDatajs.c_gundata.Get_gun_b_i(GameDatajs.i_myplane,level);
		f_gun_b_max=GameDatajs.c_gundata.Get_gun_space_b(GameDatajs.i_myplane,level);
		f_bullet_speed_b=GameDatajs.c_gundata.Get_gun_speed_b(GameDatajs.i_myplane,level);
		in_gun_limit_b=GameDatajs.c_gundata.Get_gun_limit_b(GameDatajs.i_myplane,level);
		f_gun_rotate_b=GameDatajs.c_gundata.Get_gun_rotate_b(GameDatajs.i_myplane,level);

		i_bullet_per_gun_b=i_gun_b_i.Length;

		v_gun_c_v=GameDatajs.c_gundata.Get_gun_c_v(GameDatajs.i_myplane,level);
		v_gun_c_r=GameDatajs.c_gundata.Get_gun_c_r(GameDatajs.i_myplane,level);
		i_gun_c_i=GameDatajs.c_gundata.Get_gun_c_i(GameDatajs.i_myplane,level);
		f_gun_c_max=GameDatajs.c_gundata.Get_gun_space_c(GameDatajs.i_myplane,level);
		f_bullet_speed_c=GameDatajs.c_gundata.Get_gun_speed_c(GameDatajs.i_myplane,level);
		in_gun_limit_c=GameDatajs.c_gundata.Get_gun_limit_c(GameDatajs.i_myplane,level);
		f_gun_rotate_c=GameDatajs.c_gundata.Get_gun_rotate_c(GameDatajs.i_myplane,level);

		// Group c has a single sprite index, so its volley size comes from the direction array
		// instead.
		i_bullet_per_gun_c=v_gun_c_v.Length;

		i_gun_limit_d_id=0;
		i_gun_limit_a_id=0;
		i_gun_limit_b_id=0;
		i_gun_limit_c_id=0;

		i_gun_limit_d=0;
		i_gun_limit_a=0;
		i_gun_limit_b=0;
		i_gun_limit_c=0;
        // Plays the upgrade effect each time the preview changes level or plane.
        c_upeffect.Show();
	}

    /// <summary>
    /// Shows whether the current plane is owned. Owned planes get the "have" sprite and hide both
    /// digit sprites. For unowned planes 1 to 4 the label moves right and digits from s_play_nuber
    /// are shown: one digit for planes 1 to 3 and two for plane 4. An unowned plane 0 changes only
    /// the main sprite.
    /// </summary>
    public void showHave()
    {
        if (GameDatajs.i_plane_open[GameDatajs.i_myplane] == 1)
        {
            cns_chose_plane_have.spriteName = "chosePlane_have";
            t_have_name.localPosition = new Vector3(0, -66, 0);
            t_have_name1.GetComponent<UISprite>().enabled = false;
            t_have_name0.GetComponent<UISprite>().enabled = false;
        }
        else
        {
            cns_chose_plane_have.spriteName = "chosePlane_havent";
            if (GameDatajs.i_myplane == 1)
            {
                t_have_name.localPosition = new Vector3(20, -66, 0);
                t_have_name1.GetComponent<UISprite>().enabled = false;
                t_have_name0.GetComponent<UISprite>().enabled = true;
                t_have_name0.GetComponent<UISprite>().spriteName = GameDatajs.s_play_nuber[5];
            }
            else if (GameDatajs.i_myplane == 2)
            {
                t_have_name.localPosition = new Vector3(20, -66, 0);
                t_have_name1.GetComponent<UISprite>().enabled = false;
                t_have_name0.GetComponent<UISprite>().enabled = true;
                t_have_name0.GetComponent<UISprite>().spriteName = GameDatajs.s_play_nuber[5];
            }
            else if (GameDatajs.i_myplane == 3)
            {
                t_have_name.localPosition = new Vector3(20, -66, 0);
                t_have_name1.GetComponent<UISprite>().enabled = false;
                t_have_name0.GetComponent<UISprite>().enabled = true;
                t_have_name0.GetComponent<UISprite>().spriteName = GameDatajs.s_play_nuber[3];
            }
            else if (GameDatajs.i_myplane == 4)
            {
                t_have_name.localPosition = new Vector3(20, -66, 0);
                t_have_name1.GetComponent<UISprite>().enabled = true;
                t_have_name0.GetComponent<UISprite>().enabled = true;
                t_have_name1.GetComponent<UISprite>().spriteName = GameDatajs.s_play_nuber[1];
                t_have_name0.GetComponent<UISprite>().spriteName = GameDatajs.s_play_nuber[0];
            }
        }
    }

	/// <summary>
	/// The voice line plays before the range check, so it plays even for an index that is then
	/// rejected. Valid indexes run from 0 to cnb_chose_planes.Length - 1.
	/// </summary>
	void chose_plane(int nb)
	{
        GameDatajs.SoundSay(nb);

        if (nb<0 || nb >= cnb_chose_planes.Length)
        {
            Debug.Log("error chose_plane nb is = " + nb);
            return;
        }

        showHave();

		for(int i=0;i<cnb_chose_planes.Length;i++)
		{
			if(i==nb)
			{
				if(cnb_chose_planes[i]!=null)
				{
					// Replaces the last character of the sprite name: for example, a name ending
					// in "0" becomes the same name ending in "1". Names must be non-empty, and
					// only the selected slot is null-checked.
					cnb_chose_planes[i].normalSprite=cnb_chose_planes[i].normalSprite.Substring(0,cnb_chose_planes[i].normalSprite.Length-1)+"1";
				}
				else
				{
					Debug.Log("error cns_chose_plane i = "+nb);
					return;
				}
			}
			else
			{
				cnb_chose_planes[i].normalSprite=cnb_chose_planes[i].normalSprite.Substring(0,cnb_chose_planes[i].normalSprite.Length-1)+"0";
			}
		}

		show_plane ();

        // Each plane has its own set of one to three caption sprites with hand-placed positions;
        // slots it does not use are disabled.
        if (nb == 0)
        {
            cns_word[0].enabled = true;
            cns_word[0].spriteName = "a1";
            cns_word[0].MakePixelPerfect();
            cns_word[0].transform.localPosition = new Vector3(-109, -24, 0);

            cns_word[1].enabled = true;
            cns_word[1].spriteName = "a2";
            cns_word[1].MakePixelPerfect();
            cns_word[1].transform.localPosition = new Vector3(-1, -24, 0);

            cns_word[2].enabled = true;
            cns_word[2].spriteName = "a3";
            cns_word[2].MakePixelPerfect();
            cns_word[2].transform.localPosition = new Vector3(105, -24, 0);
        }
        else if (nb == 1)
        {
            cns_word[0].enabled = true;
            cns_word[0].spriteName = "b1";
            cns_word[0].MakePixelPerfect();
            cns_word[0].transform.localPosition = new Vector3(-45, -13, 0);

            cns_word[1].enabled = true;
            cns_word[1].spriteName = "b2";
            cns_word[1].MakePixelPerfect();
            cns_word[1].transform.localPosition = new Vector3(63, -13, 0);

            cns_word[2].enabled = false;
        }
        else if (nb == 2)
        {
            cns_word[0].enabled = true;
            cns_word[0].spriteName = "c";
            cns_word[0].MakePixelPerfect();
            cns_word[0].transform.localPosition = new Vector3(0, -24, 0);

            cns_word[1].enabled = false;
            cns_word[2].enabled = false;
        }
        else if (nb == 3)
        {
            cns_word[0].enabled = true;
            cns_word[0].spriteName = "d1";
            cns_word[0].MakePixelPerfect();
            cns_word[0].transform.localPosition = new Vector3(-70, -13, 0);

            cns_word[1].enabled = true;
            cns_word[1].spriteName = "d2";
            cns_word[1].MakePixelPerfect();
            cns_word[1].transform.localPosition = new Vector3(63, -6, 0);

            cns_word[2].enabled = false;
        }
        else if (nb == 4)
        {
            cns_word[0].enabled = true;
            cns_word[0].spriteName = "e1";
            cns_word[0].MakePixelPerfect();
            cns_word[0].transform.localPosition = new Vector3(-115, -24, 0);
            cns_word[1].enabled = true;
            cns_word[1].spriteName = "e2";
            cns_word[1].MakePixelPerfect();
            cns_word[1].transform.localPosition = new Vector3(16, 0, 0);

            cns_word[2].enabled = true;
            cns_word[2].spriteName = "e3";
            cns_word[2].MakePixelPerfect();
            cns_word[2].transform.localPosition = new Vector3(126, 0, 0);
        }
	}

	/// <summary>
	/// Shows the plane sprite named by GameDatajs.s_myplane_name and restarts the preview level
	/// timer, so the new plane shows its current level for a full f_gunmy_max.
	/// </summary>
	void show_plane()
	{
        cns_chose_plane1.spriteName = GameDatajs.s_myplane_name;
        cns_chose_plane1.MakePixelPerfect();

		f_gunmy=0.0f;
	}




	/// <summary>
	/// Hides plane select and stops the preview, so bullets are spawned only while that screen is
	/// up.
	/// </summary>
	void choseChange()
	{
		t_chosec.localPosition=v_ready;
		t_choset.localPosition=v_ready;
		t_up_shop_t.localPosition = v_ready;
		t_chosepower.localPosition = v_ready;
		b_chosegun=false;
	}

	/// <summary>
	/// Refreshes the power count, selects the current plane, shows the screen and parks the
	/// power-use icon until start is pressed.
	/// </summary>
	void chose()
	{
        GameDatajs.ShowPower();
        show_power();
		chose_plane (GameDatajs.i_myplane);
		t_chosec.localPosition=v_use;
		t_choset.localPosition = v_choset;
        t_chosepower.localPosition = v_use;
		t_up_shop_t.localPosition = v_ready;
		t_usepower.localPosition = v_ready;
		b_chosegun=true;
	}

    /// <summary>
    /// Values of 10 or more display exactly like 10: cns_power0 is shown and the units digit is
    /// forced to "playn_0". Lower values hide cns_power0 and show the value as one digit.
    /// </summary>
    public void show_power()
    {
        if (GameDatajs.i_power >= 10)
        {
            cns_power0.enabled = true;
            cns_power1.spriteName = "playn_" + 0;
        }
        else
        {
            cns_power0.enabled = false;
            cns_power1.spriteName = "playn_" + GameDatajs.i_power;
        }
    }

	/// <summary>
	/// Each group has its own timer. Groups a and b share f_gun_ab and fire in the same step. The
	/// timers are zeroed rather than reduced, so leftover time is dropped and each interval rounds
	/// up to whole fixed steps.
	/// </summary>
	void fire()
	{
		f_gun+=Time.deltaTime;

		if(f_gun>f_gun_max)
		{
			f_gun=0.0f;
			fire_bullet();
		}

		f_gun_ab+=Time.deltaTime;
		
		if(f_gun_ab>f_gun_ab_max)
		{
			f_gun_ab=0.0f;
			fire_bullet_a();
			fire_bullet_b();
		}

		f_gun_c+=Time.deltaTime;
		
		if(f_gun_c>f_gun_c_max)
		{
			f_gun_c=0.0f;
			fire_bullet_c();
		}

		// Every f_gunmy_max seconds the preview level advances 0, 1, 2, 3, 4 and wraps back to 0;
		// the guns and the level label are reloaded each time.
		f_gunmy+=Time.deltaTime;

		if(f_gunmy>f_gunmy_max)
		{
            f_gunmy = 0.0f;
			i_gunmy_level++;
			
			if(i_gunmy_level>=5)
				i_gunmy_level=0;
			
			level_gun();
			update_gun();

			cns_gunmy_level.spriteName=(i_gunmy_level+1)+"";
		}
	}

	/// <summary>
	/// Level-4 beam. Every pool bullet is closed first, then the pool is searched up to
	/// i_bullet_max times for a free slot, and the method returns without a beam if none is found.
	/// </summary>
	void fire_bullet_big()
	{
		if(b_show_big)
			return;

		for(int i=0;i<c_bullet.Length;i++)
		{
			if(c_bullet[i]!=null)
			{
				c_bullet[i].close(0);
			}
		}
		
		i_findbullet=-1;
		
		int a=0;
		
		while(i_findbullet<0)
		{
			i_findbullet=Get_bullet();
			
			a++;
			
			if(a>=GameDatajs.i_bullet_max)
			return;
		}
		
		// The beam uses the first main gun's sprite, direction and rotation, stretched to 1000
		// high.
		cns_bullet[i_findbullet].spriteName=GameDatajs.Get_myplane_name(GameDatajs.i_myplane,i_gun_i[0]);
		cns_bullet[i_findbullet].MakePixelPerfect();
		cns_bullet[i_findbullet].height=1000;
		// A bottom pivot makes the tall sprite extend upward from the origin instead of being
		// centred on it.
		cns_bullet[i_findbullet].pivot=UIWidget.Pivot.Bottom;
		cns_bullet[i_findbullet].transform.localPosition = Vector3.zero;
		// The last argument to set_bullet is 1 for the beam, 0 for main shots, 2 for the a and b
		// groups and 3 for group c.
		c_bullet[i_findbullet].set_bullet(v_gun_v[0],v_gun_r[0],f_bullet_speed,cns_bullet[i_findbullet].width,cns_bullet[i_findbullet].height,f_gun_rotate_d,1);
		b_show_big=true;
	}

	/// <summary>
	/// Returns the beam bullet to waiting, restores its native size, centre pivot and origin
	/// position, and clears the beam flags. If the flag is set but no index is held, the flags are
	/// left as they are.
	/// </summary>
	void fire_bullet_big_close()
	{
		if(b_show_big)
		{
			if(i_findbullet>=0)
			{
				c_bullet[i_findbullet].wait();
				cns_bullet[i_findbullet].MakePixelPerfect();
				cns_bullet[i_findbullet].pivot=UIWidget.Pivot.Center;
				cns_bullet[i_findbullet].transform.localPosition = Vector3.zero;
				i_findbullet=-1;
				b_show_big=false;
			}
			else
			return;
		}
	}

	/// <summary>
	/// At level 4 only the beam fires. With no limit set, every main gun fires once in order.
	/// Otherwise i_gun_limit_d bullets fire from randomly picked guns. Both loops stop at the first
	/// pool miss, so a full pool cuts the volley short.
	/// </summary>
	void fire_bullet()
	{
		int[] id_a=new int[i_bullet_per_gun];
		
		if(i_gunmy_level==4)
		{
			fire_bullet_big();
		}
		else if(i_gun_limit_d==0)
		{
            for (int i = 0; i < id_a.Length; i++)
            {
                id_a[i] = Get_bullet();

                if (i >= 0 && id_a[i] >= 0)
                {
                    cns_bullet[id_a[i]].spriteName = GameDatajs.Get_myplane_name(GameDatajs.i_myplane, i_gun_i[i]);
                         
                    cns_bullet[id_a[i]].MakePixelPerfect();
                    c_bullet[id_a[i]].set_bullet(v_gun_v[i], v_gun_r[i], f_bullet_speed,
                        cns_bullet[id_a[i]].width, cns_bullet[id_a[i]].height, f_gun_rotate_d, 0);
                }
                else
                    return;
            }
		}
		else
		{
			for(int i=0;i<i_gun_limit_d;i++)
			{
				int id=Get_bullet();
				
				if(id>=0)
				{
                    
                    int i_use=UnityEngine.Random.Range(0,i_bullet_per_gun);

                    cns_bullet[id].spriteName=GameDatajs.Get_myplane_name(GameDatajs.i_myplane,i_gun_i[i_use]);
					
					cns_bullet[id].MakePixelPerfect();
					c_bullet[id].set_bullet(v_gun_v[i_use],v_gun_r[i_use],f_bullet_speed,
                                                 cns_bullet[id].width,cns_bullet[id].height,f_gun_rotate_d,0);
				}
				else
				return;
			}
		}
	}
	
	/// <summary>
	/// With no pattern, all a-group guns fire. With a pattern, this volley fires in_gun_limit_a[id]
	/// consecutive guns starting at offset i_gun_limit_a, then moves to the next entry and wraps to
	/// the start after the last one. Example: pattern {2,3} over five guns fires guns 0-1, then
	/// 2-4, then 0-1 again.
	/// </summary>
	void fire_bullet_a()
	{
		int[] id_a=new int[i_bullet_per_gun_ab];
		
		if(in_gun_limit_a==null)
		{
            for (int i = 0; i < id_a.Length; i++)
            {
                id_a[i] = Get_bullet();

                if (i >= 0 && id_a[i] >= 0)
                {
                    cns_bullet[id_a[i]].spriteName = GameDatajs.Get_myplane_name(GameDatajs.i_myplane, i_gun_a_i[i]);
                    cns_bullet[id_a[i]].MakePixelPerfect();
                    cns_bullet[id_a[i]].pivot = UIWidget.Pivot.Center;
                    cns_bullet[id_a[i]].transform.localPosition = Vector3.zero;
                    c_bullet[id_a[i]].set_bullet(v_gun_a_v[i], v_gun_a_r[i], f_bullet_speed_ab,
                        cns_bullet[id_a[i]].width, cns_bullet[id_a[i]].height, f_gun_rotate_a, 2);
                }
                else
                    return;
            }
		}
		else
		{
			for(int i=0;i<in_gun_limit_a[i_gun_limit_a_id];i++)
			{
				// The volley writes into id_a at offset plus i, so the pattern entries must add up
				// to no more than the number of guns in the group.
				id_a[i_gun_limit_a+i]=Get_bullet();
				
				if(i>=0&&id_a[i_gun_limit_a+i]>=0)
				{
					cns_bullet[id_a[i_gun_limit_a+i]].spriteName=GameDatajs.Get_myplane_name(GameDatajs.i_myplane,i_gun_a_i[i_gun_limit_a+i]);
					
					cns_bullet[id_a[i_gun_limit_a+i]].MakePixelPerfect();
					cns_bullet[id_a[i_gun_limit_a+i]].pivot=UIWidget.Pivot.Center;
					cns_bullet[id_a[i_gun_limit_a+i]].transform.localPosition = Vector3.zero;
					c_bullet[id_a[i_gun_limit_a+i]].set_bullet(v_gun_a_v[i_gun_limit_a+i],v_gun_a_r[i_gun_limit_a+i],f_bullet_speed_ab,cns_bullet[id_a[i_gun_limit_a+i]].width,cns_bullet[id_a[i_gun_limit_a+i]].height,f_gun_rotate_a,2);
				}
				else
				return;
			}
			
			i_gun_limit_a+=in_gun_limit_a[i_gun_limit_a_id];
			i_gun_limit_a_id++;
			
			if(i_gun_limit_a_id>=in_gun_limit_a.Length)
			{
				i_gun_limit_a_id=0;
				i_gun_limit_a=0;
			}
		}
	}
	
	/// <summary>
	/// Same volley logic as fire_bullet_a, applied to the b group with its own pattern cursor.
	/// </summary>
	void fire_bullet_b()
	{
		int[] id_a=new int[i_bullet_per_gun_b];
		
		if(in_gun_limit_b==null)
		{
            for (int i = 0; i < id_a.Length; i++)
            {
                id_a[i] = Get_bullet();

                if (i >= 0 && id_a[i] >= 0)
                {
                    cns_bullet[id_a[i]].spriteName = GameDatajs.Get_myplane_name(GameDatajs.i_myplane, i_gun_b_i[i]);
                    cns_bullet[id_a[i]].MakePixelPerfect();
                    cns_bullet[id_a[i]].pivot = UIWidget.Pivot.Center;
                    cns_bullet[id_a[i]].transform.localPosition = Vector3.zero;
                    c_bullet[id_a[i]].set_bullet(v_gun_b_v[i], v_gun_b_r[i], f_bullet_speed_b,
                        cns_bullet[id_a[i]].width, cns_bullet[id_a[i]].height, f_gun_rotate_b, 2);
                }
                else
                    return;
            }
		}
		else
		{
			for(int i=0;i<in_gun_limit_b[i_gun_limit_b_id];i++)
			{
				id_a[i_gun_limit_b+i]=Get_bullet();
				
				if(i>=0&&id_a[i_gun_limit_b+i]>=0)
				{
					cns_bullet[id_a[i_gun_limit_b+i]].spriteName=GameDatajs.Get_myplane_name(GameDatajs.i_myplane,i_gun_b_i[i_gun_limit_b+i]);
					
					cns_bullet[id_a[i_gun_limit_b+i]].MakePixelPerfect();
					cns_bullet[id_a[i_gun_limit_b+i]].pivot=UIWidget.Pivot.Center;
					cns_bullet[id_a[i_gun_limit_b+i]].transform.localPosition = Vector3.zero;
					c_bullet[id_a[i_gun_limit_b+i]].set_bullet(v_gun_b_v[i_gun_limit_b+i],v_gun_b_r[i_gun_limit_b+i],f_bullet_speed_b,cns_bullet[id_a[i_gun_limit_b+i]].width,cns_bullet[id_a[i_gun_limit_b+i]].height,f_gun_rotate_b,2);
				}
				else
				return;
			}
			
			i_gun_limit_b+=in_gun_limit_b[i_gun_limit_b_id];
			i_gun_limit_b_id++;
			
			if(i_gun_limit_b_id>=in_gun_limit_b.Length)
			{
				i_gun_limit_b_id=0;
				i_gun_limit_b=0;
			}
		}
	}

	/// <summary>
	/// Fires every c-group gun in one volley; all of them share the single sprite index i_gun_c_i.
	/// </summary>
	void fire_bullet_c()
	{
		int[] id_a=new int[i_bullet_per_gun_c];
		
		for(int i=0;i<id_a.Length;i++)
		{
			id_a[i]=Get_bullet();
			
			if(i>=0&&id_a[i]>=0)
			{
                cns_bullet[id_a[i]].spriteName = GameDatajs.Get_myplane_name(GameDatajs.i_myplane,i_gun_c_i);
				
				cns_bullet[id_a[i]].MakePixelPerfect();
				c_bullet[id_a[i]].set_bullet(v_gun_c_v[i],v_gun_c_r[i],f_bullet_speed_c,cns_bullet[id_a[i]].width,cns_bullet[id_a[i]].height,f_gun_rotate_c,3);
			}
			else
				return;
		}
	}

	/// <summary>
	/// Returns the lowest pool index that is free and marks it in use, or -1 when every slot is
	/// busy. An empty slot is built on demand: a parent object holding a Bullet under t_man, parked
	/// at v_ready, with a child carrying the sprite, a box collider and a rigidbody.
	/// </summary>
	int Get_bullet()
	{
		for(int i=0;i<GameDatajs.i_bullet_max;i++)
		{
			if(g_bullet[i]==null)
			{
				GameObject obj = new GameObject("bullet0");
                obj.layer = GameDatajs.mybullet;
				g_bullet[i]=new GameObject("bullets");
                g_bullet[i].layer = GameDatajs.mybullet;
				g_bullet[i].AddComponent<Bullet>();
				g_bullet[i].transform.parent=t_man.transform;
				g_bullet[i].transform.localPosition = v_ready;
				g_bullet[i].transform.localScale=new Vector3(1,1,1);
				
				obj.transform.parent=g_bullet[i].transform;
				obj.transform.localPosition = new Vector3(0,0,0);
				obj.transform.localScale=new Vector3(1,1,1);
				
				obj.AddComponent<UISprite>();
				obj.AddComponent<BoxCollider>();
				obj.AddComponent<Rigidbody>();
				// Gravity is turned off so the rigidbody does not pull the sprite down.
				obj.rigidbody.useGravity=false;
				
				cns_bullet[i]=obj.GetComponent<UISprite>();
				cns_bullet[i].atlas=cns_UIAtlas;
				cns_bullet[i].spriteName="bomb10";
				cns_bullet[i].MakePixelPerfect();
				// Depth 13 sets the drawing order of bullet sprites against other widgets.
				cns_bullet[i].depth=13;
				
				g_bullet[i].transform.localScale=g_bullet[i].transform.localScale*1.0f;
				c_bullet[i]=g_bullet[i].GetComponent<Bullet>();
                c_bullet[i].g_bullet = obj;
				// The new slot is marked used before being returned, so a second call in the same
				// volley cannot pick it again.
				c_bullet[i].set_use();
                c_bullet[i].init_bullet(BulletOf.me, MYLAYER.enemybullet, i);
				
				return i;
			}
			else
			{
				// An existing slot is reused only when its Bullet reports that it is no longer in
				// use.
				if(c_bullet[i].useing==false)
				{
					c_bullet[i].set_use();
					return i;
				}
			}
		}
		
		return -1;
	}

	/// <summary>
	/// Builds pool slots 0 to 29 up front, with the same structure and calls as Get_bullet. It
	/// writes those indexes directly, so i_bullet_max must be at least 30.
	/// </summary>
	void init_bullet()
	{
		for(int i=0;i<30;i++)
		{
			GameObject obj = new GameObject("bullet0");
            obj.layer = GameDatajs.mybullet;
			g_bullet[i]=new GameObject("bullets");
            g_bullet[i].layer = GameDatajs.mybullet;
			g_bullet[i].AddComponent<Bullet>();
			g_bullet[i].transform.parent=t_man.transform;
			g_bullet[i].transform.localPosition = v_ready;
			g_bullet[i].transform.localScale=new Vector3(1,1,1);
			
			obj.transform.parent=g_bullet[i].transform;
			obj.transform.localPosition = new Vector3(0,0,0);
			obj.transform.localScale=new Vector3(1,1,1);
			
			obj.AddComponent<UISprite>();
			obj.AddComponent<BoxCollider>();
			obj.AddComponent<Rigidbody>();
			obj.rigidbody.useGravity=false;
			
			cns_bullet[i]=obj.GetComponent<UISprite>();
			cns_bullet[i].atlas=cns_UIAtlas;
			cns_bullet[i].spriteName="bomb10";
			cns_bullet[i].MakePixelPerfect();
			cns_bullet[i].depth=13;
			
			g_bullet[i].transform.localScale=g_bullet[i].transform.localScale*1.0f;
			c_bullet[i]=g_bullet[i].GetComponent<Bullet>();
            c_bullet[i].g_bullet = obj;
			c_bullet[i].set_use();
            c_bullet[i].init_bullet(BulletOf.me, MYLAYER.enemybullet, i);
		}
	}

    /// <summary>
    /// Hides the shop together with the money and life bar that it shares with the upgrade screen.
    /// </summary>
    void shopChange()
    {
        t_shopc.localPosition = v_ready;
        t_shopt.localPosition = v_ready;
        t_up_shop_t.localPosition = v_ready;
    }

    /// <summary>
    /// Redraws money and lives before showing the shop and the shared money and life bar.
    /// </summary>
    void shop()
    {

        GameDatajs.show_shop_money(cns_mymoney, GameDatajs.f_my_money);
        t_shopc.localPosition = v_use;
        t_shopt.localPosition = v_choset;
        t_up_shop_t.localPosition = v_use;
        show_life();
    }

    /// <summary>
    /// Hides the upgrade screen, the shared bar and the buy-money popup.
    /// </summary>
    void uplevelChange()
    {
        t_upc.localPosition = v_ready;
        t_upt.localPosition = v_ready;
        t_up_shop_t.localPosition = v_ready;
        t_buy_money.localPosition = v_ready;
    }

    /// <summary>
    /// Shows the upgrade screen with the buy-money popup closed, redraws all five level bars, and
    /// shows the price and description of i_up_item.
    /// </summary>
    void uplevel()
    {
        GameDatajs.show_shop_money(cns_mymoney, GameDatajs.f_my_money);
        t_upc.localPosition = v_use;
        t_upt.localPosition = v_choset;
        t_up_shop_t.localPosition = v_use;
        t_buy_money.localPosition = v_ready;
        show_life();
        upMoneyLv(cns_uplevel_money, GameDatajs.i_lv_money, cns_upname_money);
        upMoneyLv(cns_uplevel_life, GameDatajs.i_lv_life, cns_upname_life);
        upMoneyLv(cns_uplevel_spe, GameDatajs.i_lv_spe, cns_upname_spe);
        upMoneyLv(cns_uplevel_hit, GameDatajs.i_lv_hit, cns_upname_hit);
        upMoneyLv(cns_uplevel_big, GameDatajs.i_lv_big, cns_upname_big);

        GameDatajs.show_shop_money(cns_upmoney, GameDatajs.buyGetMoney(i_up_item));

        upDescription();
    }

    /// <summary>
    /// Fills a level bar. For a from 1 to us.Length - 1, the first a segments get "up_level", the
    /// rest get "up_level1", and the label shows a. Any other a, including 0, fills every segment
    /// and shows "up_max". Example: 10 segments and a = 3 gives three filled, seven empty and the
    /// label "3".
    /// </summary>
    void upMoneyLv(UISprite[] us, int a, UISprite ul)
    {
        if (a > 0 && a < us.Length)
        {
            for (int i = 0; i < a; i++)
            {
                us[i].spriteName = "up_level";
            }

            for (int i = a; i < us.Length; i++)
            {
                us[i].spriteName = "up_level1";
            }

            ul.spriteName = "" + a;
        }
        else
        {
            for (int i = 0; i < us.Length; i++)
            {
                us[i].spriteName = "up_level";
            }
            ul.spriteName = "up_max";
        }

        // The label is set to its native size first and then scaled to 0.75.
        ul.MakePixelPerfect();
        ul.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
    }

    /// <summary>
    /// Describes the selected upgrade from buyGetValue. A value of 0 hides the name and suffix
    /// sprites. Money and hit use the "up_s" suffix, sp uses "up_spe2" and weap uses "up_big2",
    /// while life never shows a suffix.
    /// </summary>
    void upDescription()
    {
        cns_uplevel_name.spriteName = GameDatajs.s_uplevel[i_up_item];
        cns_uplevel_name.MakePixelPerfect();

        float value = GameDatajs.buyGetValue(i_up_item);

        if (i_up_item == 0)//money
        {
            if (value == 0)
            {
                cns_uplevel_name_.enabled = false;
                cns_uplevel_name.enabled = false;
            }
            else
            {
                cns_uplevel_name_.spriteName = "up_s";
                cns_uplevel_name_.MakePixelPerfect();
                cns_uplevel_name_.enabled = true;
                cns_uplevel_name.enabled = true;
            }

            GameDatajs.show_uplevel_money(cns_uplevel_name_nb, value);
        }
        else if (i_up_item == 1)//life
        {
            if (value == 0)
            {
                cns_uplevel_name_.enabled = false;
                cns_uplevel_name.enabled = false;
            }
            else
            {
                cns_uplevel_name.enabled = true;
            }
            cns_uplevel_name_.enabled = false;



            GameDatajs.show_uplevel_money(cns_uplevel_name_nb, value);
        }
        else if (i_up_item == 2)//sp
        {
            if (value == 0)
            {
                cns_uplevel_name_.enabled = false;
                cns_uplevel_name.enabled = false;
            }
            else
            {
                cns_uplevel_name_.spriteName = "up_spe2";
                cns_uplevel_name_.MakePixelPerfect();
                cns_uplevel_name_.enabled = true;
                cns_uplevel_name.enabled = true;
            }

            GameDatajs.show_uplevel_money(cns_uplevel_name_nb, value);
        }
        else if (i_up_item == 3)//hit
        {
            if (value == 0)
            {
                cns_uplevel_name_.enabled = false;
                cns_uplevel_name.enabled = false;
            }
            else
            {
                cns_uplevel_name_.spriteName = "up_s";
                cns_uplevel_name_.MakePixelPerfect();
                cns_uplevel_name_.enabled = true;
                cns_uplevel_name.enabled = true;
            }

            // Hit shows (value - 10) * 10; for example, a value of 12 is drawn as 20.
            GameDatajs.show_uplevel_money(cns_uplevel_name_nb, (value - 10) * 10);
        }
        else if (i_up_item == 4)//weap
        {
            if (value == 0)
            {
                cns_uplevel_name_.enabled = false;
                cns_uplevel_name.enabled = false;
            }
            else
            {
                cns_uplevel_name_.spriteName = "up_big2";
                cns_uplevel_name_.MakePixelPerfect();
                cns_uplevel_name_.enabled = true;
                cns_uplevel_name.enabled = true;
            }
            // Weap is the only item drawn with show_uplevel_value instead of the money formatter.
            GameDatajs.show_uplevel_value(cns_uplevel_name_nb, value);

        }
    }

    /// <summary>
    /// Opens the buy-money popup at the origin; uplevelChange and uplevel park it again.
    /// </summary>
    public void showBuyMoney()
    {
        t_buy_money.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Hides the level map, its bottom bar, the power display and the power-use icon.
    /// </summary>
    void choseLevelChange()
    {
        t_cl_c.localPosition=v_ready;
        t_cl_t.localPosition=v_ready;
        t_cl_b.localPosition=v_ready;
        t_chosepower.localPosition = v_ready;
        t_usepower.localPosition = v_ready;
    }

    /// <summary>
    /// Opens the level map. It enables the unlocked level buttons, refreshes power, selects the
    /// highest unlocked map and scrolls the map to that map's stored position.
    /// </summary>
    void choseLevel()
    {
        setMap();

        GameDatajs.ShowPower();
        show_power();

        pressChoseLevel(GameDatajs.i_map_open);

        t_cl_c.localPosition=v_use;
        t_cl_t.localPosition=v_choset;
        t_cl_b.localPosition = v_use;
        t_chosepower.localPosition = v_use;
        t_usepower.localPosition = v_ready;
        cnp_map.transform.localPosition=new Vector3(0,f_mapp[GameDatajs.i_map_open],0);
        cnp_map.clipOffset=new Vector2(0,f_mappo[GameDatajs.i_map_open]);

        // b_show_map is cleared as soon as it is read, so the unlock reveal and reward run once
        // per unlock.
        if (GameDatajs.b_show_map)
        {
            GameDatajs.b_show_map = false;

            showMap();

            // With no maps beyond the first, only cloud 0 is flagged. Each later unlock count n
            // gives 100 * n money, plus lives of 1 for maps 1-3, 2 for 4-6, 3 for 7-9 and 4 for
            // 10-11, and shows the reward popup.
            if (GameDatajs.i_map_open <= 0)
            {
                c_cloud[GameDatajs.i_map_open].i_show = 1;
            }
            else if (GameDatajs.i_map_open == 1)
            {
                GameDatajs.show_shop_money(cns_give, 100);
                GameDatajs.give_money(100);
                GameDatajs.show_shop_life(cns_givelife, 1);
                GameDatajs.give_life(1);
                t_give.localPosition = v_use;
                t_prompt.localPosition = v_ready; 
            }
            else if (GameDatajs.i_map_open == 2)
            {
                GameDatajs.show_shop_money(cns_give, 200);
                GameDatajs.give_money(200);
                GameDatajs.show_shop_life(cns_givelife, 1);
                GameDatajs.give_life(1);
                t_give.localPosition = v_use;
                t_prompt.localPosition = v_ready;
            }
            else if (GameDatajs.i_map_open == 3)
            {
                GameDatajs.show_shop_money(cns_give, 300);
                GameDatajs.give_money(300);
                GameDatajs.show_shop_life(cns_givelife, 1);
                GameDatajs.give_life(1);
                t_give.localPosition = v_use;
                t_prompt.localPosition = v_ready;
            }
            else if (GameDatajs.i_map_open == 4)
            {
                GameDatajs.show_shop_money(cns_give, 400);
                GameDatajs.give_money(400);
                GameDatajs.show_shop_life(cns_givelife, 2);
                GameDatajs.give_life(2);
                t_give.localPosition = v_use;
                t_prompt.localPosition = v_ready;
            }
            else if (GameDatajs.i_map_open == 5)
            {
                GameDatajs.show_shop_money(cns_give, 500);
                GameDatajs.give_money(500);
                GameDatajs.show_shop_life(cns_givelife, 2);
                GameDatajs.give_life(2);
                t_give.localPosition = v_use;
                t_prompt.localPosition = v_ready;
            }
            else if (GameDatajs.i_map_open == 6)
            {
                GameDatajs.show_shop_money(cns_give, 600);
                GameDatajs.give_money(600);
                GameDatajs.show_shop_life(cns_givelife, 2);
                GameDatajs.give_life(2);
                t_give.localPosition = v_use;
                t_prompt.localPosition = v_ready;
            }
            else if (GameDatajs.i_map_open == 7)
            {
                GameDatajs.show_shop_money(cns_give, 700);
                GameDatajs.give_money(700);
                GameDatajs.show_shop_life(cns_givelife, 3);
                GameDatajs.give_life(3);
                t_give.localPosition = v_use;
                t_prompt.localPosition = v_ready;
            }
            else if (GameDatajs.i_map_open == 8)
            {
                GameDatajs.show_shop_money(cns_give, 800);
                GameDatajs.give_money(800);
                GameDatajs.show_shop_life(cns_givelife, 3);
                GameDatajs.give_life(3);
                t_give.localPosition = v_use;
                t_prompt.localPosition = v_ready;
            }
            else if (GameDatajs.i_map_open == 9)
            {
                GameDatajs.show_shop_money(cns_give, 900);
                GameDatajs.give_money(900);
                GameDatajs.show_shop_life(cns_givelife, 3);
                GameDatajs.give_life(3);
                t_give.localPosition = v_use;
                t_prompt.localPosition = v_ready;
            }
            else if (GameDatajs.i_map_open == 10)
            {
                GameDatajs.show_shop_money(cns_give, 1000);
                GameDatajs.give_money(1000);
                GameDatajs.show_shop_life(cns_givelife, 4);
                GameDatajs.give_life(4);
                t_give.localPosition = v_use;
                t_prompt.localPosition = v_ready;
            }
            else if (GameDatajs.i_map_open == 11)
            {
                GameDatajs.show_shop_money(cns_give, 1100);
                GameDatajs.give_money(1100);
                GameDatajs.show_shop_life(cns_givelife, 4);
                GameDatajs.give_life(4);
                t_give.localPosition = v_use;
                t_prompt.localPosition = v_ready;
            }
        }
        else
        {
            // With no new unlock, the clouds over every unlocked map, including the current one,
            // are parked at once.
            for (int a = 0; a <= GameDatajs.i_map_open; a++)
            {
                t_cloud[a].localPosition = v_ready;
            }
        }
    }

    /// <summary>
    /// Reveals the map. With only map 0 open, its cloud is flagged to show. Otherwise the clouds
    /// before the current map are parked, and callers flag the current map's cloud separately.
    /// </summary>
    public void showMap()
    {
        if (GameDatajs.i_map_open == 0)
        {
            c_cloud[GameDatajs.i_map_open].i_show = 1;
        }
        else
        {
            for (int a = 0; a <= GameDatajs.i_map_open - 1; a++)
            {
                t_cloud[a].localPosition = v_ready;
            }
        }
    }

    /// <summary>
    /// The first level button is always enabled, and button i is enabled when i &lt;= i_map_open.
    /// </summary>
    public void setMap()
    {
        cns_choselevel0[0].enabled = true;

        for (int i = 1; i < cns_choselevel0.Length; i++)
        {
            if (i <= GameDatajs.i_map_open)
                cns_choselevel0[i].enabled = true;
            else
                cns_choselevel0[i].enabled = false;
        }

        // Second-row markers are enabled for i <= i_map_open - 9; for example, i_map_open 10
        // enables markers 0 and 1, and values below 9 enable none.
        for (int i = 0; i < cns_choselevel1.Length; i++)
        {
            if (i <= GameDatajs.i_map_open - 9)
                cns_choselevel1[i].enabled = true;
            else
                cns_choselevel1[i].enabled = false;
        }
    }

    /// <summary>
    /// Locked levels (nb above i_map_open) are ignored. Otherwise the level is stored as i_map_now
    /// and the selection frame moves onto that level's marker.
    /// </summary>
    void pressChoseLevel(int nb)
    {
        if (nb > GameDatajs.i_map_open)
            return;

        GameDatajs.i_map_now = nb;
        t_choselevel_chose.localPosition = t_choselevel[nb].localPosition;
    }

}
