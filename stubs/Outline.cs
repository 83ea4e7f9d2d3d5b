// Stand-in for the Quick Outline effect: no renderer is rebuilt, so it is only its enabled flag.
using UnityEngine;

public class Outline : MonoBehaviour
{
}
