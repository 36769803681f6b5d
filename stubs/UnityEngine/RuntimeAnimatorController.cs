// Engine stand-in: Unity's RuntimeAnimatorController, the state machine an Animator follows, read from
// a JSON resource (Resources/<path>.controller.json) in place of the editor's controller asset:
//   {
//     "parameters": [ { "name": "Speed", "type": "Float", "default": 0 },     Float, Int, Bool or Trigger
//                     { "name": "Attack", "type": "Bool" } ],
//     "states": [ { "name": "Idle", "length": 1 }, { "name": "Attack", "length": 0.8 } ],   length in seconds
//     "defaultState": "Idle",                                                  (default: the first state)
//     "transitions": [
//       { "from": "Idle", "to": "Attack", "conditions": [ { "parameter": "Attack", "mode": "If" } ] },
//       { "from": "Attack", "to": "Idle", "exitTime": 1 },                     after that much normalized time
//       { "from": "Any State", "to": "Idle", "conditions": [ { "parameter": "Speed", "mode": "Less", "threshold": 0.1 } ] }
//     ]
//   }
// Condition modes as in the engine: If, IfNot (bool, trigger), Greater, Less, Equals, NotEqual (float, int).
// The states are those of the base layer ("Base Layer.<name>").
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		internal class State
		{
			public string name;
			public float length = 1f;
		}

		internal class Condition
		{
			public int parameter;
			public string mode;
			public float threshold;
		}

		internal class Transition
		{
			public string from;
			public string to;
			public float? exitTime;
			public List<Condition> conditions = new List<Condition>();
		}

		internal const string AnyState = "Any State";

		internal readonly Dictionary<int, object> defaults = new Dictionary<int, object>();
		internal readonly HashSet<int> triggers = new HashSet<int>();
		internal readonly Dictionary<string, State> states = new Dictionary<string, State>();
		internal readonly List<Transition> transitions = new List<Transition>();
		internal string defaultState;

		internal static RuntimeAnimatorController Load(string file, string name)
		{
			var controller = new RuntimeAnimatorController { name = name };
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
			{
				JsonElement root = doc.RootElement;
				if (root.TryGetProperty("parameters", out JsonElement parameters))
					foreach (JsonElement p in parameters.EnumerateArray())
					{
						int id = Animator.StringToHash(p.GetProperty("name").GetString());
						string type = p.TryGetProperty("type", out JsonElement t) ? t.GetString() : "Float";
						bool hasDefault = p.TryGetProperty("default", out JsonElement d);
						if (type == "Trigger") controller.triggers.Add(id);
						if (type == "Bool" || type == "Trigger") controller.defaults[id] = hasDefault && d.GetBoolean();
						else if (type == "Int") controller.defaults[id] = hasDefault ? d.GetInt32() : 0;
						else controller.defaults[id] = hasDefault ? d.GetSingle() : 0f;
					}
				foreach (JsonElement s in root.GetProperty("states").EnumerateArray())
				{
					var state = new State { name = s.GetProperty("name").GetString() };
					if (s.TryGetProperty("length", out JsonElement length)) state.length = length.GetSingle();
					controller.states[state.name] = state;
					if (controller.defaultState == null) controller.defaultState = state.name;
				}
				if (root.TryGetProperty("defaultState", out JsonElement defaultState)) controller.defaultState = defaultState.GetString();
				if (root.TryGetProperty("transitions", out JsonElement transitions))
					foreach (JsonElement tr in transitions.EnumerateArray())
					{
						var transition = new Transition { from = tr.GetProperty("from").GetString(), to = tr.GetProperty("to").GetString() };
						if (tr.TryGetProperty("exitTime", out JsonElement exitTime)) transition.exitTime = exitTime.GetSingle();
						if (tr.TryGetProperty("conditions", out JsonElement conditions))
							foreach (JsonElement c in conditions.EnumerateArray())
								transition.conditions.Add(new Condition
								{
									parameter = Animator.StringToHash(c.GetProperty("parameter").GetString()),
									mode = c.GetProperty("mode").GetString(),
									threshold = c.TryGetProperty("threshold", out JsonElement threshold) ? threshold.GetSingle() : 0f,
								});
						controller.transitions.Add(transition);
					}
			}
			return controller;
		}
	}
}
