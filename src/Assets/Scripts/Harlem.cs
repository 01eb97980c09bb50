using UnityEngine;
using System.Collections.Generic;

public class Harlem : MonoBehaviour
{
    List<Animation> anims = new List<Animation>();
	// Use this for initialization
    void Start()
    {

    }
    public GameObject HarlemGO;
    private GameObject harlemInstance;
    private int i;
    public int LoopsCount = 4;

    public static Harlem Instance { get; private set; }
	void Awake () {
        Instance = this;
	}
	
    
    public void Prepare()
    {
        i = 0;
        harlemInstance = (GameObject)Instantiate(HarlemGO);
        anims = new List<Animation>(harlemInstance.GetComponentsInChildren<Animation>());
        anims.ForEach(p => p.CrossFade("idle"));
    }
    public void StartHarlem()
    {
        if (i < LoopsCount)
            i++;
        else if (i == LoopsCount)
        {
            anims.ForEach(p => p.CrossFade("harlem"));
            i = 100;
        }
    }
    public void Finish()
    {
        Destroy(harlemInstance);
    }
}
