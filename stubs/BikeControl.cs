// Stand-in for the vehicle asset's BikeControl and BikeAnimation, which MyCarControl names;
// the driving itself is the host's part (the example's car command).
using UnityEngine;

public class BikeControl : MonoBehaviour {}

public class BikeAnimation : MonoBehaviour {
	public void CrashMethod () {}
}
