using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Item names listed here get the take icon on hover. They are compared with the hovered object's
/// name.
/// </summary>
public class TakeIconVisibleContainer : MonoBehaviour
{
    // liste von Gameobjecten bei denen die takeIcon wirken 
    public List<string> TakeIconVisibleList = new List<string>();
}
