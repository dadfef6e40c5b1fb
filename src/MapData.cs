using UnityEngine;

/// <summary>
/// One row of a map table, as GameDatajs.load_map reads it; use marks a row already spawned.
/// </summary>
public class MapData
{
	public float c_time;//休息时间
	public string b_enemyImage;//敌人图片
	public int a_money;//金币数目
	public int a_prop;//道具类型
	public int a_hp;//敌机血量
	public int a_enemyai;//敌机AI
	public float c_speed;//敌机速度
	public float c_angle;//敌机角度
	public float c_w;//大范围宽度
	public float c_h;//大范围距离
	public int a_isAttack;//是否攻击
	public int a_who;//谁
	public float c_delay;//延迟毫秒
	public int a_enemyGun;//枪
	public int a_bullet;//子弹排列
	public float c_bulletSpeed;//子弹速度
	public float c_attackSpeed;//攻击频率
	public int a_times;//数量
	public int a_cd;//间隔
	public int a_attackTimes;//连发波数
	public int a_alive;//活不活着
	public int a_end;//结合结束是否有动作
	public int a_boss;//是不是boss
	public bool use;
}
