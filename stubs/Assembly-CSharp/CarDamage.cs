// Stands in for the vehicle-physics package's damage component. In the package DoBounce() restores
// the car's dented mesh; there is no mesh here, so this is a plain stand-in that does nothing visible.
using UnityEngine;

public class CarDamage : MonoBehaviour
{
	public void DoBounce()
	{
	}
}
