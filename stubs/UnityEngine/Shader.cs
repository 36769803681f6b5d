// Engine stand-in: Unity's Shader, a named holder.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		/// <summary>The shader of that name; the same object each time.</summary>
		public static Shader Find(string name)
		{
			Shader shader;
			if (!s_Shaders.TryGetValue(name, out shader))
			{
				shader = new Shader { name = name };
				s_Shaders[name] = shader;
			}
			return shader;
		}
	}
}
