using UnityEngine;

/// <summary>
/// Turns a mode panel's intro animation off once it has played: when timer runs out, the Animator on
/// this object and then this component are disabled. LevelSelection.backToModepaenl turns both on
/// again with the timer at 2.
/// </summary>
public class AnimationOff : MonoBehaviour
{
    public float timer;

    void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            GetComponent<Animator>().enabled = false;
            enabled = false;
        }
    }
}
