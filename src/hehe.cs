/*
 * Wait.press pushes its target to local x 1500. At start, hehe builds a four-by-four grid of
 * sixteen labelled buttons: it takes scene objects named Label one at a time, wires each click to
 * a matching handler that logs its index, and spaces them 120 units apart around the parent's
 * origin.
 */
using UnityEngine;

public class Wait : MonoBehaviour {

    public Transform t_aim;

    public void press() {
        t_aim.localPosition = new Vector3(1500, 0, 0);
    }
}
public class hehe : MonoBehaviour {

    public GameObject[] g_sp = new GameObject[16];
    public UILabel[] cnl_sp = new UILabel[16];
    public UIButton[] cnb_sp = new UIButton[16];

    // Use this for initialization
    void Start () {
        for (int i = 0; i < g_sp.Length; i++)
        {
            // Each found object is renamed next, so this Find cannot return it again; sixteen
            // distinct active Label objects must exist.
            g_sp[i] = GameObject.Find("Label");
            g_sp[i].name ="sp"+ i;
            cnl_sp[i] = g_sp[i].GetComponent<UILabel>();
            cnb_sp[i] = g_sp[i].GetComponent<UIButton>();
            EventDelegate ev = new EventDelegate();
            ev.target = this;
            ev.methodName = "aaa" + i;
            cnb_sp[i].onClick.Add(ev);
            cnl_sp[i].text = "8888";
            // Column i%4 and row i/4 give x from -240 to 120 and y from 240 to -120; for i=5,
            // x=-120 and y=120.
            g_sp[i].transform.localPosition = new Vector3((i % 4) * 120-240, (-(i / 4) * 120)+240, 0);
       }
    }

    public void aaa0()
    {
        Debug.Log("0");
    }
    public void aaa1()
    {
        Debug.Log("1");
    }
    public void aaa2()
    {
        Debug.Log("2");
    }
    public void aaa3()
    {
        Debug.Log("3");
    }
    public void aaa4()
    {
        Debug.Log("4");
    }
    public void aaa5()
    {
        Debug.Log("5");
    }
    public void aaa6()
    {
        Debug.Log("6");
    }
    public void aaa7()
    {
        Debug.Log("7");
    }
    public void aaa8()
    {
        Debug.Log("8");
    }
    public void aaa9()
    {
        Debug.Log("9");
    }
    public void aaa10()
    {
        Debug.Log("10");
    }
    public void aaa11()
    {
        Debug.Log("11");
    }
    public void aaa12()
    {
        Debug.Log("12");
    }
    public void aaa13()
    {
        Debug.Log("13");
    }
    public void aaa14()
    {
        Debug.Log("14");
    }
    public void aaa15()
    {
        Debug.Log("15");
    }
}
