/*
 * Redraws the shared money total with a dollar prefix every frame.
 */
using UnityEngine;

public class Controller_Money : MonoBehaviour
{
	void Update()
	{
		guiText.text = "$ " + Controller.money;
	}
}
