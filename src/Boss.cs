using UnityEngine;

/// <summary>
/// A map's boss. Its parts (BossPart) take the hits and fire from their gun mounts; when every
/// part is over the boss is beaten. Boss i uses layout i % 3 (sprites s_boss0, s_boss1 or
/// s_boss2) and takes hit points, coins and guns from the map row being spawned.
/// </summary>
public class Boss : MonoBehaviour {

	/// <summary>
	/// Eight slots. A layout with fewer sprites leaves the extra parts hidden and switched off.
	/// </summary>
	public BossPart[] c_bossPart = new BossPart[8];

	public int hp;
	//0 等待  1 进场  2 战斗
	int i_state = 0;
	int i_money;
	int i_gun;
	int i_who;
	float f_bullet_speed;
	float f_attack = 0f;
	float f_attack_max = 1f;

	Vector3 v_place = new Vector3(0f, 250f, 0f);
	float f_speed = 100f;

	public void wait(){
		i_state = 0;
		transform.localPosition = GameDatajs.v_wait;
		for (int b = 0; b < c_bossPart.Length; b++) {
			part_off(c_bossPart[b]);
		}
	}

	void part_off(BossPart p){
		p.alive = false;
		p.b_canbehit = false;
		// With the collider off, a parked or entering part cannot be hit.
		p.collider.enabled = false;
	}

	public void set_boss(int i){
		// Boss 4 uses layout 1, that is s_boss1.
		int layout = i % 3;
		string[] s_part = GameDatajs.s_boss0;
		if (layout == 1) {
			s_part = GameDatajs.s_boss1;
		} else if (layout == 2) {
			s_part = GameDatajs.s_boss2;
		}
		MapData md = GameDatajs.c_game.c_map_data;
		i_money = md.a_money;
		i_gun = md.a_enemyGun;
		i_who = md.a_who;
		f_bullet_speed = md.c_bulletSpeed;
		f_attack_max = md.c_attackSpeed;
		// The total is the part count times a_hp. Five parts at 200 give 1000.
		hp = 0;
		for (int b = 0; b < c_bossPart.Length; b++) {
			BossPart p = c_bossPart[b];
			UISprite s = p.GetComponent<UISprite>();
			part_off(p);
			//这个布局不用的部件留在一边
			s.enabled = b < s_part.Length;
			if (!s.enabled) {
				continue;
			}
			p.name = "boss" + i;
			s.spriteName = s_part[b];
			s.MakePixelPerfect();
			s.ResizeCollider();
			p.v3_gun = BossPartGun.Get_gun(layout, b);
			p.hp = md.a_hp;
			p.hp_max = md.a_hp;
			p.set_bossPart(b);
			p.use_bossPart();
			hp += md.a_hp;
		}
	}

	public void set_boss_state(int a){
		if (a == 1) {
			//从屏幕上方进场
			transform.localPosition = new Vector3(v_place.x, GameDatajs.i_sh / 2 + 200, 0f);
			f_attack = 0f;
			i_state = 1;
		} else {
			wait();
		}
	}

	void FixedUpdate(){
		if (GameDatajs.game_state != GAMESTATE.gamerun) {
			return;
		}
		if (i_state == 1) {
			// MoveTowards lands exactly on v_place, so the equality test below is reached. Travel
			// is 100 units a second.
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, v_place, f_speed * Time.deltaTime);
			if (transform.localPosition == v_place) {
				i_state = 2;
				for (int b = 0; b < c_bossPart.Length; b++) {
					// Parts become hittable only after the entry ends.
					if (c_bossPart[b].alive) {
						c_bossPart[b].b_canbehit = true;
						c_bossPart[b].collider.enabled = true;
					}
				}
			}
		} else if (i_state == 2) {
			f_attack += Time.deltaTime;
			// f_attack_max comes from the map row's c_attackSpeed, so a volley fires at that
			// interval in seconds.
			if (f_attack >= f_attack_max) {
				f_attack = 0f;
				fire();
			}
		}
	}

	void fire(){
		for (int b = 0; b < c_bossPart.Length; b++) {
			BossPart p = c_bossPart[b];
			if (!p.alive || p.v3_gun == null) {
				continue;
			}
			for (int g = 0; g < p.v3_gun.Length; g++) {
				// The shot starts at the boss position plus the part position plus the gun's x and
				// y. The gun's z is passed on as an int.
				Vector3 v = transform.localPosition + p.transform.localPosition + new Vector3(p.v3_gun[g].x, p.v3_gun[g].y, 0f);
				GameDatajs.Set_boss_bullet(v, i_gun, (int)p.v3_gun[g].z, f_bullet_speed, i_who);
			}
		}
	}

	public void beHurt(int a){
		hp -= a;
	}

	public void BossPart_over(int b){
		// Every part pays its reward where it stands. Only the last part to go ends the boss.
		GameDatajs.enemyOver(transform.localPosition + c_bossPart[b].transform.localPosition, i_money, 0);
		for (int i = 0; i < c_bossPart.Length; i++) {
			if (c_bossPart[i].alive) {
				return;
			}
		}
		//全部打掉
		i_state = 0;
		if (GameDatajs.game_mode == GAMEMODE.level) {
			GameDatajs.toLevel();
			GameDatajs.set_grab();
		} else {
			set_boss_state(0);
		}
	}
}
