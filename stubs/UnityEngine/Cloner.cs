// Stand-in for the Unity engine's Instantiate: clones a whole hierarchy; each component is a copy of
// the original's fields, and a reference to an object inside the cloned hierarchy points to its clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = Runtime.GameObjectOf(original);
			if (source == null)
			{
				Object copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
				for (Type ct = original.GetType(); ct != typeof(object); ct = ct.BaseType)
					foreach (FieldInfo f in ct.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, f.GetValue(original));
				copy.instanceId = new Object().instanceId;
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			GameObject root = CopyObject(source, null, map, made);
			root.name = source.name + "(Clone)";

			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
			{
				Component from = pair.Key as Component;
				if (from == null || from is Transform) continue;
				CopyFields(from, pair.Value, from.GetType(), map);
			}

			Transform t = root.transform;
			Vector3 worldPos = source.transform.position;
			Quaternion worldRot = source.transform.rotation;
			if (parent != null) t.SetParent(parent, worldPositionStays);
			if (position.HasValue) t.position = position.Value;
			else if (parent == null) t.position = worldPos;
			if (rotation.HasValue) t.rotation = rotation.Value;
			else if (parent == null) t.rotation = worldRot;

			foreach (GameObject go in made) go.wasActive = false;
			Runtime.Activate(root);
			return (Object)map[original];
		}

		static GameObject CopyObject(GameObject source, Transform parent, Dictionary<object, object> map, List<GameObject> made)
		{
			GameObject go = new GameObject(source.name);
			made.Add(go);
			go.wasActive = false;
			go.activeSelfState = source.activeSelfState;
			go.layer = source.layer;
			go.tag = source.tag;
			map[source] = go;
			map[source.transform] = go.transform;
			Transform st = source.transform;
			go.transform.localPosition = st.localPosition;
			go.transform.localRotation = st.localRotation;
			go.transform.localScale = st.localScale;
			if (parent != null)
			{
				go.transform.parentTransform = parent;
				parent.children.Add(go.transform);
			}
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
				map[c] = copy;
				go.components.Add(copy);
			}
			foreach (Transform child in st.children)
				CopyObject(child.gameObject, go.transform, map, made);
			return go;
		}

		static readonly string[] lifeCycleFields = { "awoken", "started", "enabledCalled", "destroyed", "owner", "instanceId" };

		static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t.Assembly == typeof(Object).Assembly && Array.IndexOf(lifeCycleFields, f.Name) >= 0) continue;
					// Every instance field is copied here, private and unserialized ones too.
					// Unity carries over only serialized fields and leaves the rest as the new
					// component's own initializers set them.
					f.SetValue(to, CloneValue(f.GetValue(from), map));
				}
			}
			Component c = (Component)to;
			c.owner = (GameObject)map[((Component)from).gameObject];
			c.instanceId = new Object().instanceId;
		}

		/// <summary>Objects of the hierarchy map to their clones, other engine objects stay shared,
		/// collections and serializable classes are copied, delegates are not carried over.</summary>
		static object CloneValue(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object mapped;
			if (map.TryGetValue(value, out mapped)) return mapped;
			Type type = value.GetType();
			if (value is Object) return value;
			if (value is Delegate) return null;
			if (type.IsPrimitive || type.IsEnum || value is string) return value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map), i);
				return copy;
			}
			if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(Dictionary<,>)))
			{
				object copy = Activator.CreateInstance(type);
				if (value is IDictionary)
				{
					foreach (DictionaryEntry e in (IDictionary)value)
						((IDictionary)copy)[CloneValue(e.Key, map)] = CloneValue(e.Value, map);
				}
				else
				{
					foreach (object e in (IList)value)
						((IList)copy).Add(CloneValue(e, map));
				}
				return copy;
			}
			if (type.IsValueType || type.IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = RuntimeHelpers.GetUninitializedObject(type);
				if (!type.IsValueType) map[value] = copy;
				for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, CloneValue(f.GetValue(value), map));
				return copy;
			}
			// An object of a class without [Serializable] is shared with the original here. Unity
			// does not serialize such a field, so its clone does not get the original's object.
			return value;
		}

	}
}
