using UnityEngine;

/// <summary>
/// Manager of the gameplay scene, which is not part of this project. The menu reads only next: when
/// the game sets it, the menu opens straight on the modes panel.
/// </summary>
public class GameManagerScript : MonoBehaviour
{
    public static bool next;
}
