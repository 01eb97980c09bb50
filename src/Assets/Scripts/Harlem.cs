/*
 * Spawns a copy of HarlemGO whose child Animations idle, and counts calls to StartHarlem. Once
 * LoopsCount calls have been counted, the next call crossfades every child to "harlem". Prepare
 * must run first; Finish destroys the copy.
 */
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
    private int loopsPlayed;
    public int LoopsCount = 4;

    public static Harlem Instance { get; private set; }
	void Awake () {
        Instance = this;
	}
	
    
    public void Prepare()
    {
        loopsPlayed = 0;
        harlemInstance = (GameObject)Instantiate(HarlemGO);
        anims = new List<Animation>(harlemInstance.GetComponentsInChildren<Animation>());
        anims.ForEach(p => p.CrossFade("idle"));
    }
    public void StartHarlem()
    {
        if (loopsPlayed < LoopsCount)
            loopsPlayed++;
        else if (loopsPlayed == LoopsCount)
        {
            anims.ForEach(p => p.CrossFade("harlem"));
            // With the default LoopsCount of 4, the value 100 matches neither branch, so the
            // crossfade fires only on the fifth call.
            loopsPlayed = 100;
        }
    }
    public void Finish()
    {
        Destroy(harlemInstance);
    }
}
