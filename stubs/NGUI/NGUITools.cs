// Stand-in for NGUI (the UI toolkit): NGUITools (object and depth helpers), Localization (the
// "Localization" text resource, CSV as NGUI reads it) and RealTime.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

static public class NGUITools
{
	/// <summary>A new empty object under parent, at its origin, on its layer.</summary>
	static public GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null) Attach(parent, go);
		return go;
	}

	/// <summary>A copy of prefab under parent, at its origin, on its layer.</summary>
	static public GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null) Attach(parent, go);
		return go;
	}

	/// <summary>A new child object holding a T, named after T without its "UI" prefix.</summary>
	static public T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = AddChild(parent);
		string name = typeof(T).Name;
		go.name = name.StartsWith("UI") ? name.Substring(2) : name;
		return go.AddComponent<T>();
	}

	/// <summary>A new 100x100 child widget drawn above every widget already under go.</summary>
	static public T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = CalculateNextDepth(go);
		T widget = AddChild<T>(go);
		widget.width = 100;
		widget.height = 100;
		widget.depth = depth;
		return widget;
	}

	/// <summary>One more than the highest widget depth under go (inactive ones too), 0 when none.</summary>
	static int CalculateNextDepth(GameObject go)
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
			if (w.depth > depth) depth = w.depth;
		return depth + 1;
	}

	/// <summary>Adds adjustment to the depth of every panel under go when go has a panel (returns 1),
	/// else to every widget under go when a panel is above it (returns 2); 0 when nothing changed.</summary>
	static public int AdjustDepth(GameObject go, int adjustment)
	{
		if (go == null) return 0;
		if (go.GetComponent<UIPanel>() != null)
		{
			foreach (UIPanel p in go.GetComponentsInChildren<UIPanel>(true)) p.depth = p.depth + adjustment;
			return 1;
		}
		if (FindInParents<UIPanel>(go) == null) return 0;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) w.depth = w.depth + adjustment;
		return 2;
	}

	/// <summary>Raises go's panels (or widgets) 1000 depths, above the rest.</summary>
	static public void BringForward(GameObject go)
	{
		AdjustDepth(go, 1000);
	}

	/// <summary>The first T on go or above it.</summary>
	static public T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	/// <summary>True when mb is enabled and its object active in the hierarchy.</summary>
	static public bool GetActive(Behaviour mb)
	{
		return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	static public void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	/// <summary>The game's own: puts child under parent keeping its local position, rotation and
	/// scale, on the parent's layer.</summary>
	static public void SetChild(GameObject parent, GameObject child)
	{
		child.transform.SetParent(parent.transform, false);
		child.layer = parent.layer;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		Transform t = go.transform;
		t.SetParent(parent.transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}
}

/// <summary>Texts by key from the "Localization" text resource: a CSV whose first line is
/// KEY,Language... and whose rows are key,value; the first language is used.</summary>
static public class Localization
{
	static Dictionary<string, string> mDictionary;

	/// <summary>The text for key, or key itself when there is none.</summary>
	static public string Get(string key)
	{
		if (mDictionary == null) Load();
		string val;
		return key != null && mDictionary.TryGetValue(key, out val) ? val : key;
	}

	static void Load()
	{
		mDictionary = new Dictionary<string, string>();
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (asset == null) return;
		List<List<string>> rows = ReadCSV(asset.text);
		for (int i = 1; i < rows.Count; i++)
		{
			List<string> row = rows[i];
			if (row.Count < 2 || row[0].Length == 0) continue;
			mDictionary[row[0]] = row[1];
		}
	}

	/// <summary>Rows of fields: a quoted field may hold commas, line breaks and "" for a quote;
	/// \n written out in a field is a line break, as in NGUI's reader.</summary>
	static List<List<string>> ReadCSV(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		int i = text.Length > 0 && text[0] == '\uFEFF' ? 1 : 0;
		for (; i < text.Length; i++)
		{
			char c = text[i];
			if (quoted)
			{
				if (c != '"') field.Append(c);
				else if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
				else quoted = false;
			}
			else if (c == '"') quoted = true;
			else if (c == ',') { row.Add(field.ToString().Replace("\\n", "\n")); field.Length = 0; }
			else if (c == '\n' || c == '\r')
			{
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
				EndRow(rows, row, field);
				row = new List<string>();
			}
			else field.Append(c);
		}
		EndRow(rows, row, field);
		return rows;
	}

	static void EndRow(List<List<string>> rows, List<string> row, StringBuilder field)
	{
		row.Add(field.ToString().Replace("\\n", "\n"));
		field.Length = 0;
		if (row.Count > 1 || row[0].Length > 0) rows.Add(row);
	}
}

public class RealTime : MonoBehaviour
{
	/// <summary>Seconds since start-up, unaffected by time scale.</summary>
	static public float time { get { return Time.realtimeSinceStartup; } }
}
