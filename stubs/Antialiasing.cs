// Stand-in for the engine's image effect UnityStandardAssets.ImageEffects.Antialiasing: a plain
// component whose only member is enabled.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Antialiasing : MonoBehaviour { }
}
