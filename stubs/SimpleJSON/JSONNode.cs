// Stand-in for the missing rest of SimpleJSON: a small real JSON parser whose nodes offer what RainFall reads (the indexer by key and Value).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly Dictionary<string, JSONNode> members = new Dictionary<string, JSONNode>();
		string value = string.Empty;

		/// <summary>The member of an object by key; null when it has none.</summary>
		public JSONNode this[string key]
		{
			// A missing key gives null here, where SimpleJSON's object indexer gives a placeholder
			// node instead of null.
			get { JSONNode n; return members.TryGetValue(key, out n) ? n : null; }
		}

		/// <summary>The text of a string, number, true or false; empty for null, objects and arrays.</summary>
		public string Value { get { return value; } }

		public static JSONNode Parse(string aJSON)
		{
			int i = 0;
			JSONNode node = ParseValue(aJSON, ref i);
			SkipSpace(aJSON, ref i);
			if (i != aJSON.Length) throw new FormatException("JSON: unexpected text at " + i);
			return node;
		}

		static void SkipSpace(string s, ref int i)
		{
			while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
		}

		static void Expect(string s, ref int i, char c)
		{
			SkipSpace(s, ref i);
			if (i >= s.Length || s[i] != c) throw new FormatException("JSON: expected '" + c + "' at " + i);
			i++;
		}

		static JSONNode ParseValue(string s, ref int i)
		{
			SkipSpace(s, ref i);
			if (i >= s.Length) throw new FormatException("JSON: unexpected end");
			JSONNode node = new JSONNode();
			char c = s[i];
			if (c == '{')
			{
				i++;
				SkipSpace(s, ref i);
				if (i < s.Length && s[i] == '}') { i++; return node; }
				while (true)
				{
					SkipSpace(s, ref i);
					if (i >= s.Length || s[i] != '"') throw new FormatException("JSON: expected a key at " + i);
					string key = ParseString(s, ref i);
					Expect(s, ref i, ':');
					node.members[key] = ParseValue(s, ref i);
					SkipSpace(s, ref i);
					if (i < s.Length && s[i] == ',') { i++; continue; }
					Expect(s, ref i, '}');
					return node;
				}
			}
			if (c == '[')
			{
				i++;
				SkipSpace(s, ref i);
				if (i < s.Length && s[i] == ']') { i++; return node; }
				while (true)
				{
					// Array elements are parsed only to move past them and are then dropped, so an
					// array node has no members and an empty Value, where SimpleJSON keeps the
					// elements and indexes them by number.
					ParseValue(s, ref i);
					SkipSpace(s, ref i);
					if (i < s.Length && s[i] == ',') { i++; continue; }
					Expect(s, ref i, ']');
					return node;
				}
			}
			if (c == '"')
			{
				node.value = ParseString(s, ref i);
				return node;
			}
			foreach (string word in new[] { "true", "false", "null" })
			{
				if (string.CompareOrdinal(s, i, word, 0, word.Length) == 0)
				{
					i += word.Length;
					// A JSON null gives an empty Value here, where SimpleJSON's null node reports
					// the text "null".
					node.value = word == "null" ? string.Empty : word;
					return node;
				}
			}
			int start = i;
			while (i < s.Length && "+-0123456789.eE".IndexOf(s[i]) >= 0) i++;
			double number;
			if (!double.TryParse(s.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				throw new FormatException("JSON: unexpected '" + c + "' at " + start);
			node.value = s.Substring(start, i - start);
			return node;
		}

		static string ParseString(string s, ref int i)
		{
			StringBuilder sb = new StringBuilder();
			i++;
			while (i < s.Length && s[i] != '"')
			{
				char c = s[i++];
				if (c != '\\') { sb.Append(c); continue; }
				if (i >= s.Length) break;
				char e = s[i++];
				switch (e)
				{
					case 'n': sb.Append('\n'); break;
					case 't': sb.Append('\t'); break;
					case 'r': sb.Append('\r'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'u': sb.Append((char)Convert.ToInt32(s.Substring(i, 4), 16)); i += 4; break;
					default: sb.Append(e); break;
				}
			}
			if (i >= s.Length) throw new FormatException("JSON: unterminated string");
			i++;
			return sb.ToString();
		}
	}
}
