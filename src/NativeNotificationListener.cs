/*
 * Reacts to a tapped native notification. Action "opengame" opens the store page for the package
 * ID in actioninfo, "openurl" opens actioninfo as a link, and other actions are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class NativeNotificationListener : MonoBehaviour
{

	public bool debug = true;
    private static bool _instanceFound = false;
    
    void Awake() 
    {
		NativeNotificationAgent.RetainGameObject( ref _instanceFound, gameObject );
    }
 
	void OnEnable() 
	{
			NativeNotificationAgent.OnNotificationClicked += OnNotificationClicked;
	}
	
	void OnDisable() 
	{
			NativeNotificationAgent.OnNotificationClicked -= OnNotificationClicked;
	}
		
		
	private void OnNotificationClicked( Dictionary<string,string> notification )
	{
		// Dictionary indexing throws KeyNotFoundException if "action" is absent.
		if(notification["action"]== "opengame")
		{Application.OpenURL("market://details?id="+notification["actioninfo"]);}else
		if (notification["action"]== "openurl")
		{Application.OpenURL(notification["actioninfo"]);}
	}
		
}
