using UnityEngine;

/// <summary>
/// The program's start, held by the first scene: it makes the injector from BootModule and enters
/// the first state. A reboot loads the first scene again, so each start makes a new injector.
/// </summary>
public class Main : MonoBehaviour
{
	private void Start()
	{
		new Injector(new BootModule());
		StateController.Instance.EnterState<BootupState>();
	}
}
