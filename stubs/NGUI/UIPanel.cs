// Stand-in for the NGUI panel widget: a behaviour that is shown while enabled.
using UnityEngine;

public class UIPanel : MonoBehaviour { }
