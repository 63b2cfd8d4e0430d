using UnityEngine;

public class InGameBGM : MonoBehaviour
{
    public AudioSource ingamebgm;

    // Start is called before the first frame update
    void Start()
    {
        ingamebgm.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
