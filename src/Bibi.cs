/*
 * Animates the cns_bibi sprite through a repeating four-frame cycle, advancing one frame each time
 * 0.21 seconds of frame time accumulate.
 */
using UnityEngine;

public class Bibi : MonoBehaviour
{
   public UISprite cns_bibi;
   private float f_time_max = 0.21f;
   public float f_time;
   public int i_step;
   void Update() {
        f_time += Time.deltaTime;
        // Time keeps accumulating while cns_bibi is null, so run fires on the first frame after it
        // is assigned.
        if (f_time >= f_time_max && cns_bibi != null) {
            run();
        }
   }
   void run() {
        if (i_step == 0) {
            cns_bibi.spriteName = "menu_bibi1";
            cns_bibi.MakePixelPerfect ();
            i_step += 1;}
        else if (i_step == 1) {
            cns_bibi.spriteName = "menu_bibi0";
            cns_bibi.MakePixelPerfect ();
            i_step += 1;}
        else if (i_step == 2) {
            cns_bibi.spriteName = "menu_bibi1";
            cns_bibi.MakePixelPerfect ();
            i_step += 1;}
        else if (i_step == 3) {
            cns_bibi.spriteName = "menu_bibi2";
            cns_bibi.MakePixelPerfect ();
            i_step = 0;}
        // Resetting here restarts the 0.21-second wait for the next frame.
        f_time = 0;
   }
}
