/*
 * Makes the cns_chose sprite pulse: alpha rises at 1 per second up to 1, then falls at 2 per
 * second down to 0.1, and repeats.
 */
using UnityEngine;

public class LevelChose : MonoBehaviour {
    public UISprite cns_chose;
    bool b;
    void Update()
    {
        if (b)
        {
            cns_chose.alpha += Time.deltaTime;
            if (cns_chose.alpha >= 1)
            {
                b = false;
            }

        }
        else
        {
            cns_chose.alpha -= Time.deltaTime*2;
            if (cns_chose.alpha <=0.1f   )
            {
                b = true;
            }
        }
    }

}
