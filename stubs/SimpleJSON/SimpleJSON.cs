// Stand-in for SimpleJSON: a JSON object whose members are set by name and whose text is the JSON.
using System.Collections.Generic;
using System.Text;

namespace SimpleJSON
{
	public class JSONNode
	{
		public virtual JSONNode this[string key] { get { return null; } set { } }
		public static implicit operator JSONNode(string s) { return new JSONData(s); }
		public virtual string Value { get { return string.Empty; } }
	}

	/// <summary>
	/// Value stays empty here; SimpleJSON's JSONData returns its text.
	/// </summary>
	public class JSONData : JSONNode
	{
		readonly string _value;
		public JSONData(string value) { _value = value; }
		public override string ToString() { return quote(_value); }

		internal static string quote(string s)
		{
			StringBuilder b = new StringBuilder("\"");
			foreach (char c in s)
			{
				if (c == '"' || c == '\\') b.Append('\\').Append(c);
				else if (c == '\n') b.Append("\\n");
				else if (c == '\r') b.Append("\\r");
				else if (c == '\t') b.Append("\\t");
				else if (c < ' ') b.Append("\\u").Append(((int)c).ToString("x4"));
				else b.Append(c);
			}
			return b.Append('"').ToString();
		}
	}

	public class JSONClass : JSONNode
	{
		readonly List<KeyValuePair<string, JSONNode>> _members = new List<KeyValuePair<string, JSONNode>>();

		public override JSONNode this[string key]
		{
			get
			{
				// A missing key gives null here, where SimpleJSON returns a lazy node equal to
				// null.
				foreach (var m in _members)
					if (m.Key == key)
						return m.Value;
				return null;
			}
			set
			{
				int i = _members.FindIndex(m => m.Key == key);
				var member = new KeyValuePair<string, JSONNode>(key, value);
				if (i >= 0) _members[i] = member;
				else _members.Add(member);
			}
		}

		public override string ToString()
		{
			StringBuilder b = new StringBuilder("{");
			for (int i = 0; i < _members.Count; i++)
				b.Append(i > 0 ? ", " : "").Append(JSONData.quote(_members[i].Key)).Append(':').Append(_members[i].Value);
			return b.Append('}').ToString();
		}
	}
}
