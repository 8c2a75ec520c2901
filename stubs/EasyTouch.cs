// Stand-in for EasyTouch (HedgehogTeam.EasyTouch): the host raises On_TouchDown when an object is
// tapped, with that object as pickedObject.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public class Gesture
	{
		public GameObject pickedObject;
	}

	public class EasyTouch
	{
		public delegate void TouchDownHandler(Gesture gesture);
		public static event TouchDownHandler On_TouchDown;
		public static void TouchDown(GameObject picked) { On_TouchDown?.Invoke(new Gesture { pickedObject = picked }); }
	}
}
