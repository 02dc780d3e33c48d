/*
 * Registers the device for push notifications through NativeGCM and records the registration.
 * Awake passes the class-wide _instanceFound flag by reference to NativeGCMAgent.RetainGameObject
 * and creates the NativeGCM instance. Start initializes that instance with the push ID and link
 * from vg_interstitial, then requests registration. OnEnable and OnDisable add and remove the same
 * nine handlers on NativeGCMAgent's static events. When registration succeeds, the new ID is sent
 * to the server at vg_interstitial.houseadslink; every other handler only logs, and only while
 * _debug is true.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class NativeGCMListener : MonoBehaviour
{
    /// <summary>
    /// Nothing in this class sets it to false, so every event is logged.
    /// </summary>
    private bool _debug = true;

    /// <summary>
    /// Static, so it is shared by every instance of this listener.
    /// </summary>
    private static bool _instanceFound = false;
    
    void Awake() 
    {
		NativeGCMAgent.RetainGameObject( ref _instanceFound, gameObject );
		NativeGCM.Instance();
    }
 
	// called by Unity engine
    void Start() 
    {
		// Init takes an array; here it holds the single push ID.
		string[] ids = new string[] { vg_interstitial.GAndroidPushNotId};
        Debug.Log("startup "+ids[0]);
		NativeGCM.Instance().Init(ids, true, vg_interstitial.houseadslink);
		NativeGCM.Instance().RegisterDevice();
    }
 
	// called by Unity engine
    void OnEnable() 
    {
		NativeGCMAgent.OnDeviceRegistered += OnDeviceRegistered;
		NativeGCMAgent.OnFailedToRegisterDevice += OnFailedToRegisterDevice;
		NativeGCMAgent.OnDeviceUnregistered += OnDeviceUnregistered;
		NativeGCMAgent.OnFailedToUnregisterDevice += OnFailedToUnregisterDevice;
		NativeGCMAgent.OnMessageSentToCloud += OnMessageSentToCloud;
		NativeGCMAgent.OnFailedToSendMessageToCloud += OnFailedToSendMessageToCloud;
		NativeGCMAgent.OnDeviceRegistrationIdPosted += OnDeviceRegistrationIdPosted;
		NativeGCMAgent.OnFailedToPostDeviceRegistrationId += OnFailedToPostDeviceRegistrationId;
		NativeGCMAgent.OnNotificationReceived += OnNotificationReceived;
    }
    
	// called by Unity engine
	void OnDisable () 
	{   
		// Must remove exactly what OnEnable added, or the static events would keep calling a
		// disabled or destroyed listener.
		NativeGCMAgent.OnDeviceRegistered -= OnDeviceRegistered;
		NativeGCMAgent.OnFailedToRegisterDevice -= OnFailedToRegisterDevice;
		NativeGCMAgent.OnDeviceUnregistered -= OnDeviceUnregistered;
		NativeGCMAgent.OnFailedToUnregisterDevice -= OnFailedToUnregisterDevice;
		NativeGCMAgent.OnMessageSentToCloud -= OnMessageSentToCloud;
		NativeGCMAgent.OnFailedToSendMessageToCloud -= OnFailedToSendMessageToCloud;
		NativeGCMAgent.OnDeviceRegistrationIdPosted -= OnDeviceRegistrationIdPosted;
		NativeGCMAgent.OnFailedToPostDeviceRegistrationId -= OnFailedToPostDeviceRegistrationId;
		NativeGCMAgent.OnNotificationReceived -= OnNotificationReceived;
	}

	private void OnDeviceRegistered( string registrationId ) 
	{	
		// Runs as a coroutine so the request does not block this callback.
		StartCoroutine(savecodenow(registrationId));
		if(_debug)
		Debug.Log( GetType().ToString() + "::OnDeviceRegistered fired. registrationId -> " + registrationId );
	}
	
		IEnumerator savecodenow(string code)
	{
		// A WWW with no form data sends a GET with the registration ID, bundle ID and device
		// identifier in the query string; the yield only waits for it to finish and the reply is
		// not read.
		WWW www = new WWW(vg_interstitial.houseadslink+"/androidpush.php?savedevicecode="+code+"&bid="+vg_interstitial.GBundleId+"&deviceid="+SystemInfo.deviceUniqueIdentifier);
		yield return www;
	}
	private void OnFailedToRegisterDevice( string err ) 
	{
		if(_debug)
		Debug.Log( GetType().ToString() + "::OnFailedToRegisterDevice fired. Error -> " + err );
	}
	
	
	private void OnDeviceUnregistered() 
	{
		if(_debug)
		Debug.Log( GetType().ToString() + "::OnDeviceUnregistered fired." );
	}
	
	
	private void OnFailedToUnregisterDevice( string err ) 
	{
		if(_debug)
		Debug.Log( GetType().ToString() + "::OnFailedToUnregisterDevice fired. Error -> " + err );
	}
	
	
	private void OnMessageSentToCloud( string msgId )
	{
		if(_debug)
		Debug.Log( GetType().ToString() + "::OnMessageSentToCloud fired. msgId -> " + msgId );
	}
	
	
	private void OnFailedToSendMessageToCloud( string msgId, string err ) 
	{
		if(_debug)
		Debug.Log( GetType().ToString() + "::OnFailedToSendMessageToCloud fired. msgId -> " + msgId + ", Error -> " + err );
	}
	
	
	private void OnDeviceRegistrationIdPosted( string registrationId, string response ) 
	{
		if(_debug)
		Debug.Log( GetType().ToString() + "::OnDeviceRegistrationIdPosted fired. registrationId -> " + registrationId + ", response -> " + response );
	}
	
	
	private void OnFailedToPostDeviceRegistrationId( string registrationId, string err ) 
	{
		if(_debug)
		Debug.Log( GetType().ToString() + "::OnFailedToPostDeviceRegistrationId fired. registrationId -> " + registrationId + ", Error -> " + err );
	}
	
	
	private void OnNotificationReceived( Dictionary<string,string> notification ) 
	{
		if(_debug)
		{
			Debug.Log( GetType().ToString() + "::OnNotificationReceived fired. notification.fields -> " + notification.Count );
		
			// list all fields in the notification dictionary
			List<string> keys = new List<string>( notification.Keys );
			// Keys are copied to a list so they can be walked by index; null keys and null values
			// are skipped.
			for( int i = 0; i < keys.Count; i++ )
			{
				string key = keys[i];
				if( key != null )
				{
					string value = notification[key];
					if( value != null )
						Debug.Log( "notification[\""+key+"\"] -> " + value );
				}
			}
		}
		
	}
	
}
