// Stands in for the touch stick of the CNControls asset: its position is set by the player (example/).
using UnityEngine;

public class CNAbstractController : MonoBehaviour
{
	public float horizontal;
	public float vertical;

	public float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : vertical; }
}
