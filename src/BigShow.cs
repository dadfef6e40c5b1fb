/*
 * Pulses two sprites together, with cns_big1 always copying cns_big's alpha.
 */
using UnityEngine;

public class BigShow : MonoBehaviour
{
   private float f_big;
   private float f_bigtime = 0.1f;
   public UISprite cns_big;
   public UISprite cns_big1;
   void Update () {
        // Each frame alpha rises by 0.1 until it caps at 1, then falls until it drops under 0.1.
        // The step is per frame and not scaled by Time.deltaTime.
        if (f_bigtime > 0) {
            cns_big.alpha += f_bigtime;
            if (cns_big.alpha > 1) {
                cns_big.alpha = 1;
                f_bigtime = -f_bigtime;
            }
            cns_big1.alpha = cns_big.alpha;
        }
        else {
            cns_big.alpha += f_bigtime;
            if (cns_big.alpha < 0.1){
                f_bigtime = -f_bigtime;
            }
            cns_big1.alpha = cns_big.alpha;
        }
   }
}
