// Stand-in for the vehicle asset's BikeControl and BikeAnimation, which MyCarControl names.
using UnityEngine;

public class BikeControl : MonoBehaviour {}

public class BikeAnimation : MonoBehaviour {
	public void CrashMethod () {}
}
