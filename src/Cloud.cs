/*
 * Drifts six cloud transforms sideways every frame while i_show is above zero, alternating left
 * and right along their local axes.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {

    public Transform t_cloud0;
    public Transform t_cloud1;
    public Transform t_cloud2;
    public Transform t_cloud3;
    public Transform t_cloud4;
    public Transform t_cloud5;

    public int i_show;
	

    void Update()
    {
        if (i_show > 0)
        {
            // Dividing deltaTime sets each speed: /0.8 is 1.25 units per second, /2.0 is 0.5 and
            // /1.5 about 0.67.
            t_cloud0.Translate(Vector3.left * Time.deltaTime/0.8f);
            t_cloud1.Translate(Vector3.right * Time.deltaTime / 2.0f);
            t_cloud2.Translate(Vector3.left * Time.deltaTime / 1.5f);
            t_cloud3.Translate(Vector3.right * Time.deltaTime / 0.8f);
            t_cloud4.Translate(Vector3.left * Time.deltaTime / 2.0f);
            t_cloud5.Translate(Vector3.right * Time.deltaTime / 1.5f);
        }
    }

}
