/*
 * Tints scene components with one shared color that any caller can change at runtime. Each live
 * instance adds itself to a static list in Start and removes itself in OnDestroy. The static
 * SetColor overloads store the new color and push it to every registered instance. An instance
 * colors the objects in ObjectsToTarget, or its own GameObject when that list is empty, choosing a
 * setter for each component from a table keyed by type. An instance that starts after a SetColor
 * call still gets the stored color in Start.
 */
using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

public class NexusEventColorizer : MonoBehaviour, ILoggable
{
	/// <summary>
	/// Shared signature for the per-type setters, which lets one table hold all of them.
	/// </summary>
	private delegate void SetColorForComponentDelegate(Component component, Color color);

	[SerializeField]
	public List<GameObject> ObjectsToTarget;

	/// <summary>
	/// Starts white, so instances that start before any SetColor call are tinted white.
	/// </summary>
	private static Color _currentNexusEventColor = Color.white;

	/// <summary>
	/// Instances that have run Start and are not yet destroyed; SetColor walks this list.
	/// </summary>
	private static List<NexusEventColorizer> _colorizers = new List<NexusEventColorizer>();

	private Dictionary<Type, SetColorForComponentDelegate> _componentDelegates;
	
	/// <summary>
	/// Built lazily and per instance, since each delegate is bound to this instance's methods.
	/// </summary>
	private Dictionary<Type, SetColorForComponentDelegate> ComponentDelegates
	{
		get
		{
			if (_componentDelegates == null)
			{
				_componentDelegates = new Dictionary<Type, SetColorForComponentDelegate>();
				_componentDelegates.Add(typeof(iGUIElement), ColorizeIGUIElement);
				_componentDelegates.Add(typeof(ParticleSystem), ColorizeParticleSystem);
				// Only MeshRenderer and its subclasses match this key, although the setter casts
				// to Renderer.
				_componentDelegates.Add(typeof(MeshRenderer), ColorizeMesh);
			}

			return _componentDelegates;
		}
	}

	public static Color CurrentColor
	{
		get
		{
			return _currentNexusEventColor;
		}
	}

	private void Start()
	{
		_colorizers.Add(this);
		ColorizeWithGlobalColor();
	}

	private void OnDestroy()
	{
		_colorizers.Remove(this);
	}

	/// <summary>
	/// A null event is ignored and leaves the stored color unchanged.
	/// </summary>
	public static void SetColor(NexusMapEventDO ev)
	{
		if (ev == null)
		{
			return;
		}

		SetColor(ev.CategoryColor);
	}

	/// <summary>
	/// Goes from map to map.NexusEvent to its CategoryColor; a null map or a null event changes
	/// nothing.
	/// </summary>
	public static void SetColor(NexusMapDO map)
	{
		if (map == null)
		{
			return;
		}

		SetColor(map.NexusEvent);
	}

	/// <summary>
	/// For example, SetColor(red) stores red, then recolors each registered instance; a later Start
	/// also applies red.
	/// </summary>
	private static void SetColor(Color color)
	{
		_currentNexusEventColor = color;

		foreach (NexusEventColorizer colorizer in _colorizers)
		{
			colorizer.ColorizeWithGlobalColor();
		}
	}

	private SetColorForComponentDelegate FindColorizeDelegateForComponent(Component component)
	{
		if (component == null)
		{
			return null;
		}

		foreach(Type type in ComponentDelegates.Keys)
		{
			// IsAssignableFrom lets subclasses match, so any component derived from iGUIElement
			// uses the iGUIElement setter. The first matching key in the table's enumeration order
			// wins.
			if (type.IsAssignableFrom(component.GetType()))
			{
				return ComponentDelegates[type];
			}
		}

		return null;
	}

	private List<Component> GetColorizableComponents()
	{
		// Copies the list, so adding this GameObject as a fallback never changes the serialized
		// ObjectsToTarget.
		List<GameObject> objectsToColorize = new List<GameObject>(ObjectsToTarget);
		
		// if nothing is explicitly specified, use this object
		if (objectsToColorize.Count == 0)
		{
			objectsToColorize.Add(this.gameObject);
		}
		
		List<Component> components = new List<Component>();

		foreach(GameObject obj in objectsToColorize)
		{
			List<Component> allComponents = FindValidColorizableComponentsOnObject(obj);
			foreach(Component component in allComponents)
			{
				if (FindColorizeDelegateForComponent(component) != null)
				{
					components.Add(component);
				}
			}
		}

		return components;
	}

	private List<Component> FindValidColorizableComponents()
	{
		return FindValidColorizableComponentsOnObject(this.gameObject);
	}

	private List<Component> FindValidColorizableComponentsOnObject(GameObject obj)
	{
		List<Component> matchedComponents = new List<Component>();
		// Looks only at components on this object itself, not on its children.
		Component[] components = obj.GetComponents<Component>();
		foreach(Component component in components)
		{
			if (FindColorizeDelegateForComponent(component) != null)
			{
				matchedComponents.Add(component);
			}
		}
		return matchedComponents;
	}

	public void ColorizeWithGlobalColor()
	{
		Colorize(_currentNexusEventColor);
	}

	private void Colorize(Color color)
	{
		// The component list is rebuilt on every call, so changes to targets or components take
		// effect on the next recolor.
		foreach(Component component in GetColorizableComponents())
		{
			SetColorForComponentDelegate colorizeDelegate = FindColorizeDelegateForComponent(component);
			if (colorizeDelegate != null)
			{
				colorizeDelegate(component, color);
			}
		}
	}

	private void ColorizeIGUIElement(Component component, Color color)
	{
		iGUIElement guiElement = component as iGUIElement;
		guiElement.setBackgroundColor(color);
	}

	private void ColorizeParticleSystem(Component component, Color color)
	{
		ParticleSystem particleSystem = component as ParticleSystem;
		// startColor affects newly emitted particles; particles already alive keep their color.
		particleSystem.startColor = color;
	}

	private void ColorizeMesh(Component component, Color color)
	{
		Renderer meshRenderer = component as Renderer;
		// Reading material gives this renderer its own material instance. Checking both properties
		// lets shaders with either one, both or neither work, and neither means no change.
		if (meshRenderer != null && meshRenderer.material != null)
		{
			if (meshRenderer.material.HasProperty("_Color"))
			{
				meshRenderer.material.color = color;
			}

			if (meshRenderer.material.HasProperty("_TintColor"))
			{
				meshRenderer.material.SetColor("_TintColor", color);
			}
		}
	}

	public List<Component> GetValidColorizeTargets()
	{
		return GetColorizableComponents();
	}

	/// <summary>
	/// Lists target objects on which no component has a setter.
	/// </summary>
	public List<GameObject> GetInvalidColorizeTargets()
	{
		List<GameObject> invalidTargets = new List<GameObject>();
		List<GameObject> objectsToColorize = new List<GameObject>(ObjectsToTarget);
		
		// if nothing is explicitly specified, use this object
		if (objectsToColorize.Count == 0)
		{
			objectsToColorize.Add(this.gameObject);
		}
		
		foreach(GameObject obj in objectsToColorize)
		{
			List<Component> components = FindValidColorizableComponentsOnObject(obj);
			if (components.Count == 0)
			{
				invalidTargets.Add(obj);
			}
		}

		return invalidTargets;
	}

	public List<string> GetValidColorizeTargetTypes()
	{
		List<string> types = new List<string>();
		foreach(Type type in ComponentDelegates.Keys)
		{
			types.Add(type.ToString());
		}
		return types;
	}
}
