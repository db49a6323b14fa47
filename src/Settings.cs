/*
 * Copies the volume slider value into Values.Volume every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		Values.Volume = this.volumeslider.value;
	}

	public Slider volumeslider;
}
