using UnityEngine;

/// <summary>
/// Moves units across the battlefield, a step each frame.
/// </summary>
public class UnitMover
{
	private static UnitMover _instance;

	public static UnitMover GetInstance()
	{
		return _instance ?? (_instance = new UnitMover());
	}

	/// <summary>
	/// Moves the unit a frame's step of speed units per second toward location, facing along the
	/// line from origin to location (a unit moving back to its origin keeps facing as it is).
	/// Returns true once the unit stands at location.
	/// </summary>
	public bool MoveToLocation(GameObject unit, Vector3 location, float speed, Vector3 origin)
	{
		Transform unitTransform = unit.transform;
		unitTransform.position = Vector3.MoveTowards(unitTransform.position, location, speed * Time.deltaTime);

		Vector3 heading = location - origin;
		heading.y = 0f;
		if (heading != Vector3.zero)
		{
			unitTransform.rotation = Quaternion.LookRotation(heading);
		}

		return unitTransform.position == location;
	}
}
