/*
 * Destroys its own GameObject 0.075 seconds after Start, using a coroutine begun there.
 */
using System;
using System.Collections;
using UnityEngine;

public class Scopeselfdestruct : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine(this.selfdestroy());
	}

	private void Update()
	{
	}

	private IEnumerator selfdestroy()
	{
		yield return new WaitForSeconds(0.075f);
		Destroy(gameObject);
	}
}
