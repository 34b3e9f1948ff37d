// Stand-ins for the outside packages: the joystick (CnControls), the spline mover (SWS), the tween library (DG.Tweening) and the FPS player parts; they keep or print what they are told.
using System;
using UnityEngine;

namespace CnControls
{
	public class SimpleJoystick : MonoBehaviour
	{
		public bool joystickUp;
	}
}

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public void StartMove ()
		{
			Console.WriteLine ("walk " + name + " along its path");
		}
	}
}

namespace DG.Tweening
{
}

public class FPSPlayer : MonoBehaviour
{
	public bool enemyCrossHair;

	public void ChangeCrossHair (bool enemy)
	{
		if (enemy != enemyCrossHair)
			Console.WriteLine ("crosshair " + (enemy ? "enemy" : "normal"));
		enemyCrossHair = enemy;
	}
}

public class PlayerWeapons : MonoBehaviour
{
	public int firstWeapon;
}

public class InputControl : MonoBehaviour
{
	public int weaponNo;
	public bool fireHold;
}

public class AI : MonoBehaviour
{
	public bool startShooting;
}

public class CharacterDamage : MonoBehaviour
{
	public float hitPoints = 250;
}

public class LevelLoadFade : MonoBehaviour
{
	public void FadeAndLoadLevel2 (Color fadeColor, float fadeLength, bool fadeIn)
	{
		Console.WriteLine ("fade " + (fadeIn ? "in " : "out ") + fadeLength + " s");
	}
}
