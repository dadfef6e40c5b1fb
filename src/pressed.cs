/*
 * Forwards a press to GameDatajs.press with this button's kind and index.
 */
using UnityEngine;

public class pressed : MonoBehaviour {

    public BUT b_t;
    public int i_b;

    public void press()
    {
        GameDatajs.press(b_t, i_b );
    }
}
