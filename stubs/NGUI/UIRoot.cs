// Stand-in for NGUI's UIRoot: marks the root of the UI tree (the Engine keeps its transform as uiRoot).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
}
