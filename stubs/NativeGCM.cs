// Stand-in for the push plug-in, a device service: a plain device that gives a new registration id
// (or fails with no sender id), and Push: a notification arrives and the player taps it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NativeGCM {
	static NativeGCM instance;
	string[] sender_ids;
	public static NativeGCM Instance() { return instance ??= new NativeGCM(); }
	public void Init(string[] senderIds, bool showNotifications, string link) { sender_ids = senderIds; }
	public void RegisterDevice() {
		if (sender_ids == null || sender_ids.All(string.IsNullOrEmpty)) NativeGCMAgent.OnFailedToRegisterDevice?.Invoke("no sender id");
		else NativeGCMAgent.OnDeviceRegistered?.Invoke(Guid.NewGuid().ToString("N"));
	}
	public void Push(Dictionary<string, string> notification) {
		NativeGCMAgent.OnNotificationReceived?.Invoke(notification);
		NativeNotificationAgent.OnNotificationClicked?.Invoke(notification);
	}
}

public static class NativeGCMAgent {
	public static Action<string> OnDeviceRegistered, OnFailedToRegisterDevice, OnFailedToUnregisterDevice, OnMessageSentToCloud;
	public static Action OnDeviceUnregistered;
	public static Action<string, string> OnFailedToSendMessageToCloud, OnDeviceRegistrationIdPosted, OnFailedToPostDeviceRegistrationId;
	public static Action<Dictionary<string, string>> OnNotificationReceived;
	// the first listener is kept through scene loads; a later one is destroyed
	public static void RetainGameObject(ref bool instanceFound, GameObject go) {
		if (instanceFound) { UnityEngine.Object.Destroy(go); return; }
		instanceFound = true;
		UnityEngine.Object.DontDestroyOnLoad(go);
	}
}

public static class NativeNotificationAgent {
	public static Action<Dictionary<string, string>> OnNotificationClicked;
	public static void RetainGameObject(ref bool instanceFound, GameObject go) { NativeGCMAgent.RetainGameObject(ref instanceFound, go); }
}
