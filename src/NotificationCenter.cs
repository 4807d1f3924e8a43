using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Un único centro de notificaciones: cada observador recibe el mensaje con el nombre de la
/// notificación, en el orden en que se añadió. Los observadores destruidos se saltan y se quitan.
/// </summary>
public class NotificationCenter
{
	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> observadores = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter()
	{
		if (defaultCenter == null)
		{
			defaultCenter = new NotificationCenter();
		}
		return defaultCenter;
	}

	public void AddObserver(Component observer, string name)
	{
		if (!observadores.ContainsKey(name))
		{
			observadores[name] = new List<Component>();
		}
		observadores[name].Add(observer);
	}

	public void PostNotification(Component sender, string name)
	{
		PostNotification(sender, name, null);
	}

	public void PostNotification(Component sender, string name, object data)
	{
		if (!observadores.ContainsKey(name))
		{
			return;
		}
		Notification notificacion = new Notification(sender, name, data);
		observadores[name].RemoveAll(observer => observer == null);
		foreach (Component observer in observadores[name].ToArray())
		{
			if (observer != null)
			{
				observer.gameObject.SendMessage(name, notificacion, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}

public class Notification
{
	public Component sender;
	public string name;
	public object data;

	public Notification(Component sender, string name, object data)
	{
		this.sender = sender;
		this.name = name;
		this.data = data;
	}
}
