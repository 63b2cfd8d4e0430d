/*
 * Orbits the main camera around the world origin, and lets a UI button turn the orbit on and off,
 * showing a check label while it runs.
 */
using UnityEngine;
using UnityEngine.UI;
public class Cat_Lite_Demo : MonoBehaviour
{

    public Text camRotateCheck;
    private bool camRotate = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (camRotate == true)
        {
            // At 40 degrees per second about the vertical axis, a full circle takes 9 seconds.
            Camera.main.transform.RotateAround(Vector3.zero, Vector3.up, 40 * Time.deltaTime);
        }
    }

    public void CamRotate()
    {
        if (camRotate == true)
        {
            camRotate = false;
            camRotateCheck.gameObject.SetActive(false);
        }
        else
        {
            camRotate = true;
            camRotateCheck.gameObject.SetActive(true);
        }
    }
}
