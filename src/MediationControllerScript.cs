/*
 * Keeps a static reference to the live instance and, the first time any instance wakes, builds a
 * Java-side plugin object through AndroidJavaObject. The object is held in a static field, so
 * later scene loads reuse it.
 */
using System;
using UnityEngine;

[Serializable]
public class MediationControllerScript : MonoBehaviour
{
	private float sw;

	private float sh;

	[NonSerialized]
	private static MediationControllerScript s_Controller;

	[NonSerialized]
	public static AndroidJavaObject MediationPlugin;

	public void Awake()
	{
		s_Controller = this;
		if (MediationPlugin == null)
		{
			// The three strings go to the Java class's constructor as its arguments.
			MediationPlugin = new AndroidJavaObject("com.telnevo.plugins.mediation", "YOUR_MEDIATION_APP_ID", "BANNER", "ALWAYS");
		}
	}
}
