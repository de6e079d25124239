// Stand-in for the Messenger event bus: listeners by event name, broadcast, permanent messages and cleanup, and MessengerHelper.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one combined delegate per event name in eventTable. AddListener and RemoveListener check
/// the signature against the listeners already there before combining or removing, and an event
/// whose last listener is removed is dropped from the table. Broadcast invokes the combined
/// delegate with its argument, or throws when the stored type differs. Cleanup drops every event
/// not marked permanent.
/// </summary>
public static class Messenger
{
	public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
	// Events that Cleanup keeps.
	public static List<string> permanentMessages = new List<string>();

	public class BroadcastException : Exception { public BroadcastException(string msg) : base(msg) { } }
	public class ListenerException : Exception { public ListenerException(string msg) : base(msg) { } }

	public static void MarkAsPermanent(string eventType) { permanentMessages.Add(eventType); }

	public static void Cleanup()
	{
		List<string> gone = new List<string>();
		foreach (string eventType in eventTable.Keys)
			if (!permanentMessages.Contains(eventType))
				gone.Add(eventType);
		foreach (string eventType in gone)
			eventTable.Remove(eventType);
	}

	public static void PrintEventTable()
	{
		foreach (KeyValuePair<string, Delegate> pair in eventTable)
			Debug.Log("Messenger " + pair.Key + " -> " + pair.Value);
	}

	// All listeners of one event share one signature.
	public static void OnListenerAdding(string eventType, Delegate listenerBeingAdded)
	{
		if (!eventTable.TryGetValue(eventType, out Delegate d))
			eventTable.Add(eventType, null);
		else if (d != null && d.GetType() != listenerBeingAdded.GetType())
			throw new ListenerException("Listener of type " + listenerBeingAdded.GetType().Name + " for \"" + eventType + "\", whose listeners are " + d.GetType().Name);
	}

	// Removing from an event nobody listens to does nothing; removing with another signature is an error.
	public static void OnListenerRemoving(string eventType, Delegate listenerBeingRemoved)
	{
		if (eventTable.TryGetValue(eventType, out Delegate d) && d != null && d.GetType() != listenerBeingRemoved.GetType())
			throw new ListenerException("Removing a listener of type " + listenerBeingRemoved.GetType().Name + " from \"" + eventType + "\", whose listeners are " + d.GetType().Name);
	}

	public static void OnListenerRemoved(string eventType)
	{
		if (eventTable.TryGetValue(eventType, out Delegate d) && d == null)
			eventTable.Remove(eventType);
	}

	// Broadcasting an event nobody listens to is not an error.
	public static void OnBroadcasting(string eventType) { }

	public static BroadcastException CreateBroadcastSignatureException(string eventType)
	{
		return new BroadcastException("Broadcasting \"" + eventType + "\" with a signature its listeners do not have");
	}

	static void Add(string eventType, Delegate handler)
	{
		OnListenerAdding(eventType, handler);
		eventTable[eventType] = Delegate.Combine(eventTable[eventType], handler);
	}

	static void Remove(string eventType, Delegate handler)
	{
		OnListenerRemoving(eventType, handler);
		if (eventTable.TryGetValue(eventType, out Delegate d))
		{
			eventTable[eventType] = Delegate.Remove(d, handler);
			OnListenerRemoved(eventType);
		}
	}

	static T Listeners<T>(string eventType) where T : Delegate
	{
		OnBroadcasting(eventType);
		if (!eventTable.TryGetValue(eventType, out Delegate d) || d == null)
			return null;
		return d as T ?? throw CreateBroadcastSignatureException(eventType);
	}

	public static void AddListener(string eventType, Callback handler) { Add(eventType, handler); }
	public static void AddListener<T>(string eventType, Callback<T> handler) { Add(eventType, handler); }
	public static void RemoveListener(string eventType, Callback handler) { Remove(eventType, handler); }
	public static void RemoveListener<T>(string eventType, Callback<T> handler) { Remove(eventType, handler); }
	public static void Broadcast(string eventType) { Listeners<Callback>(eventType)?.Invoke(); }
	public static void Broadcast<T>(string eventType, T arg1) { Listeners<Callback<T>>(eventType)?.Invoke(arg1); }
}

public class MessengerHelper : MonoBehaviour
{
	public void OnDisable() { Messenger.Cleanup(); }

	// On quit the permanent listeners go too, so nothing is left holding on to Lua functions.
	public void OnApplicationQuit() { Messenger.eventTable.Clear(); }
}
