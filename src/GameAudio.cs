using UnityEngine;

public class GameAudio : AbstractAudio
{
    public AudioClip bgSound;

    public AudioClip bad1;
    public AudioClip bad2;
    public AudioClip bad3;
    public AudioClip click;
    public AudioClip change;
    public AudioClip gate;
    public AudioClip collect2;
    public AudioClip collect1;
    public AudioClip best;
    public AudioClip buy;
    public AudioClip heroAppear;
    public AudioClip videoReward;
    public AudioClip giftReward;
    public AudioClip newCharacter;
    /// <summary>
    /// Holds the first GameAudio to run Awake; any later copy destroys its own game object, so
    /// Instance keeps pointing at that first one.
    /// </summary>
    private static GameAudio instance = null;
    public static GameAudio Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        //check if instance already exists
        if (instance != null && instance != this)
        {
            //if instance already exists destroy the game object
            Destroy(this.gameObject);
            // Returning here stops a duplicate from starting the background loop again or being
            // kept across scene loads.
            return;
        }
        else
        {
            instance = this;
        }
        playBG();
        // The object survives scene loads, so copies placed in later scenes hit the check above
        // and remove themselves.
        DontDestroyOnLoad(this.gameObject);
    }

    protected override void onStart()
    {
        base.onStart();
    }

    public void playBG()
    {
        SoundManager.PlayLoopSound(bgSound);
    }


	// Update is called once per frame
	void Update () {
	}
}
