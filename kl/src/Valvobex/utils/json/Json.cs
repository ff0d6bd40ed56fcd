/*
 * Stores a JSON object as an insertion-ordered key list plus a dictionary, and converts it to and
 * from text with a hand-written decoder, encoder and pretty-printer. decode hands text to
 * _Decoder.parse, which walks it by index, cuts nested blocks out with findArray, finds string
 * ends with findYinhao and recurses, filling Json values with strings, longs, doubles, bools,
 * nulls, ArrayLists and child Json objects. Any syntax error throws, and decode turns that into
 * null. A root array lives under ARRAY_KEY with _isArray set; beautify honours that flag, while
 * the encoder always writes an object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using System.Globalization;

namespace Valvobex.utils.json
{
	public class Json
	{
		/// <summary>
		/// Key under which a root-level array's ArrayList is stored; getArrLen and beautify read it
		/// when _isArray is set.
		/// </summary>
		public const string ARRAY_KEY = "___ARRAY___";
		private static _Encoder _encoder = new _Encoder();
		private static _Decoder _decoder = new _Decoder();

		/// <summary>
		/// Every exception, whether from error() or from indexing past the end of truncated, empty
		/// or null text, is printed to the console and becomes a null result, so callers must check
		/// for null.
		/// </summary>
		public static Json decode(string str, bool removeInvalidChar = false)
		{
			try
			{
				return _decoder.parse(str, removeInvalidChar);
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine(e.Message);
			}

			return null;
		}

		public static string encode(Json json)
		{
			return _encoder.parse(json);
		}


		/// <summary>
		/// _keys fixes the order used by the encoder and pretty-printer and _hash holds the values;
		/// every method that adds or removes a key updates both together.
		/// </summary>
		private System.Collections.ArrayList _keys;
		private System.Collections.Generic.IDictionary<object, object> _hash;
		internal bool _isArray = false;
		public Json()
		{
			_keys = new System.Collections.ArrayList();
			_hash = new System.Collections.Generic.Dictionary<object, object>();
		}

		/// <summary>
		/// Declared with new rather than override, so it runs only through a Json-typed reference;
		/// a call through object does not reach it.
		/// </summary>
		public new string ToString()
		{
			return _encoder.parse(this);
		}

		public bool has(string key)
		{
			return _hash.ContainsKey(key);
		}

		public int getArrLen()
		{
			if (this._isArray)
			{
				System.Collections.ArrayList arr = getArray(ARRAY_KEY);
				if (arr != null)
				{
					return arr.Count;
				}
			}
			return 0;
		}


		/// <summary>
		/// Unlike put, this always adds, so the key must not exist yet; Dictionary.Add throws on a
		/// duplicate.
		/// </summary>
		public void putNull(string key)
		{
			_keys.Add(key);
			_hash.Add(key, null);
		}

		public object get(string key)
		{
			if (_hash.ContainsKey(key))
			{
				return _hash[key];
			}
			return null;
		}

		public Json getJson(string key)
		{
			object o = get(key);
			if (o != null && o is Json)
			{
				return o as Json;
			}
			return null;
		}

		/// <summary>
		/// A null value yields "" because null + "" is empty; other values use their ToString, so a
		/// decoded long 7 gives "7".
		/// </summary>
		public string getString(string key)
		{
			if (_hash.ContainsKey(key))
			{
				return _hash[key] + "";
			}
			return "";
		}

		/// <summary>
		/// The stored value must be a boxed bool; any other value makes the unboxing cast throw.
		/// </summary>
		public bool getBoolean(string key)
		{
			return _hash.ContainsKey(key) && (bool)_hash[key];
		}


		/// <summary>
		/// The decoder stores integers as long, so those return directly; anything else goes
		/// through its text, so the string "42" gives 42, and unparsable text or a missing key
		/// gives 0.
		/// </summary>
		public long getLong(string key)
		{
			if (_hash.ContainsKey(key))
			{
				object v = _hash[key];
				if (v is long)
				{
					return (long)v;
				}
				else
				{
					long res = 0;
					string s;
					s = v != null ? v.ToString() : null;
					if (s == null)
					{
						s = "";
					}

					if (long.TryParse(s, out res))
					{
						return res;
					}
				}
			}

			return 0;
		}

		/// <summary>
		/// Decoded integers are boxed long, never int, so they take the text path: long 42 becomes
		/// "42" and parses to 42, while a value outside the int range fails TryParse and returns 0.
		/// </summary>
		public int getInt(string key)
		{
			if (_hash.ContainsKey(key))
			{
				object v = _hash[key];
				if (v is int)
				{
					return (int)v;
				}
				else
				{
					int res = 0;
					string s;
					s = v != null ? v.ToString() : null;
					if (s == null)
					{
						s = "";
					}

					if (int.TryParse(s, out res))
					{
						return res;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// A decoded "3" is a long, so it reaches TryParse as "3" and returns 3.0; missing keys and
		/// unparsable text give 0.0.
		/// </summary>
		public double getDouble(string key)
		{
			if (_hash.ContainsKey(key))
			{
				object v = _hash[key];
				if (v is double)
				{
					return (double)v;
				}
				else
				{
					double res = 0.0;
					string s;
					s = v != null ? v.ToString() : null;
					if (s == null)
					{
						s = "";
					}

					if (double.TryParse(s, out res))
					{
						return res;
					}
				}
			}
			return 0.0;
		}

		/// <summary>
		/// A missing key and a stored null both return null; a value of any other type makes the
		/// cast throw.
		/// </summary>
		public System.Collections.ArrayList getArray(string key)
		{
			if (!_hash.ContainsKey(key))
			{
				return null;
			}
			return (System.Collections.ArrayList)_hash[key];
		}


		/// <summary>
		/// Replacing an existing key keeps its original position in _keys; only a new key is
		/// appended. The other put overloads follow the same rule.
		/// </summary>
		public void put(string key, int value)
		{
			if (_hash.ContainsKey(key))
			{
				_hash[key] = value;
			}
			else
			{
				_keys.Add(key);
				_hash.Add(key, value);
			}
		}

		public void put(string key, long value)
		{
			if (_hash.ContainsKey(key))
			{
				_hash[key] = value;
			}
			else
			{
				_keys.Add(key);
				_hash.Add(key, value);
			}
		}

		public void put(string key, float value)
		{
			if (_hash.ContainsKey(key))
			{
				_hash[key] = value;
			}
			else
			{
				_keys.Add(key);
				_hash.Add(key, value);
			}
		}

		public void put(string key, double value)
		{
			if (_hash.ContainsKey(key))
			{
				_hash[key] = value;
			}
			else
			{
				_keys.Add(key);
				_hash.Add(key, value);
			}
		}

		public void put(string key, bool value)
		{
			if (_hash.ContainsKey(key))
			{
				_hash[key] = value;
			}
			else
			{
				_keys.Add(key);
				_hash.Add(key, value);
			}
		}

		public void put(string key, string value)
		{
			if (_hash.ContainsKey(key))
			{
				_hash[key] = value;
			}
			else
			{
				_keys.Add(key);
				_hash.Add(key, value);
			}
		}

		/// <summary>
		/// The char is stored as a one-character string, so it is encoded quoted and read back with
		/// getString.
		/// </summary>
		public void put(string key, char value)
		{
			if (_hash.ContainsKey(key))
			{
				_hash[key] = "" + value;
			}
			else
			{
				_keys.Add(key);
				_hash.Add(key, "" + value);
			}
		}

		public void put(string key, System.Collections.ArrayList value)
		{
			if (_hash.ContainsKey(key))
			{
				_hash[key] = value;
			}
			else
			{
				_keys.Add(key);
				_hash.Add(key, value);
			}
		}

		public void put(string key, Json value)
		{
			if (_hash.ContainsKey(key))
			{
				_hash[key] = value;
			}
			else
			{
				_keys.Add(key);
				_hash.Add(key, value);
			}
		}

		public void delete(string key)
		{
			_keys.Remove(key);
			_hash.Remove(key);
		}

		public void clear()
		{
			_keys.Clear();
			_hash.Clear();
		}

		/// <summary>
		/// Returns the list the object itself uses, so changing it puts _keys out of step with
		/// _hash.
		/// </summary>
		public System.Collections.ArrayList getAllKeys()
		{
			return _keys;
		}

		public object usTmp = null;

		public StringBuilder beautify(bool isHtml = false)
		{
			return _Beautify.beautify(this, isHtml);
		}
	}

	/// <summary>
	/// Recursive pretty-printer: prev is the indent of the line holding the opening bracket and
	/// each level adds one step, so at the top the members sit four spaces in and the closing
	/// bracket sits at column zero. Strings are wrapped in quotes as stored; other values use
	/// ToString, so bools print as True and False and a null appends nothing.
	/// </summary>
	class _Beautify
	{
		public static StringBuilder beautify(Json json, bool isHtml = false)
		{
			StringBuilder sb = new StringBuilder();
			if (json._isArray)
			{
				parseArr(json.getArray(Json.ARRAY_KEY), sb, "", isHtml);
			}
			else
			{
				parseObj(json, sb, "", isHtml);
			}
			return sb;
		}

		public static StringBuilder parseArr(ArrayList arr, StringBuilder sb, string prev, bool isHtml = false)
		{
			if (arr.Count == 0)
			{
				return sb.Append("[]"); // 数组没有一个元素，直接返回
			}
			string sRn = "\n";
			if (isHtml)
			{
				// HTML mode swaps line breaks for <p> and spaces for &nbsp; so the layout survives
				// rendering.
				sRn = "<p>";
			}
			sb.Append("[" + sRn);
			string kk = prev + (isHtml ? "&nbsp;&nbsp;&nbsp;&nbsp;" : "    ");
			int i, l = arr.Count;
			object o;
			for (i = 0; i < l; i++)
			{ // 遍历数组的每个元素
				o = arr[i];
				if (i > 0)
				{
					sb.Append("," + sRn); // 元素用逗号分割
				}
				// The indent goes on before recursing, so a nested bracket opens on the element's
				// own line and its contents get one more level.
				sb.Append(kk);
				if (o is Json)
				{ // 元素是 Json 对象
					parseObj((Json)o, sb, kk, isHtml);
				}
				else if (o is ArrayList)
				{ // 元素是数组对象，递归解析
					parseArr((ArrayList)o, sb, kk, isHtml);
				}
				else if (o is string)
				{ // 元素是字符串，补全引号
					sb.Append('"').Append(o).Append('"');
				}
				else
				{ // 元素是简单对象
					sb.Append(o);
				}
			}
			sb.Append(sRn + prev + "]");

			return sb;
		}

		public static StringBuilder parseObj(Json json, StringBuilder sb, string prev, bool isHtml = false)
		{
			ArrayList keys = json.getAllKeys();
			if (keys.Count == 0)
			{
				return sb.Append("{}");
			}
			string sRn = "\n";
			if (isHtml)
			{
				sRn = "<p>";
			}
			sb.Append("{" + sRn);
			string kk = prev + (isHtml ? "&nbsp;&nbsp;&nbsp;&nbsp;" : "    ");
			object o;
			// Set after the first key, so every later key is preceded by a comma and line break.
			bool comma = false;
			foreach (string key in keys)
			{
				if (comma)
				{
					sb.Append("," + sRn);
				}
				comma = true;
				sb.Append(kk).Append('"').Append(key).Append("\":");
				o = json.get(key);
				if (o is Json)
				{
					parseObj((Json)o, sb, kk, isHtml);
				}
				else if (o is ArrayList)
				{
					parseArr((ArrayList)o, sb, kk, isHtml);
				}
				else if (o is string)
				{
					sb.Append('"').Append(o).Append('"');
				}
				else
				{
					sb.Append(o);
				}
			}
			sb.Append(sRn + prev + "}");
			return sb;
		}
	}

	/**
	 * 类型为字符串，或者带引号的关键词 "true" 和 "false"，才带引号！
	 * 也即 'true' 和 'false' 也认为是 Boolean
	 * 范例：
	 * {"version":"v1.01","game":{"gameName":"M9q3","gameMemo":"M9q3_20190205_Int64_Gid_v1.00.swf"}}
	 * {"games":[{"version":"v1.01","game":{"gameName":"M9q3","gameMemo":"M9q3_20190205_Int64_Gid_v1.00.swf"}},{"version":"v1.01","game":{"gameName":"M9q3","gameMemo":"M9q3_20190205_Int64_Gid_v1.00.swf"}},{"version":"v1.01","game":{"gameName":"M9q3","gameMemo":"M9q3_20190205_Int64_Gid_v1.00.swf"}}]}
	 * */
	class _Decoder
	{
		public _Decoder()
		{ }

		/**
		 * 在没有严格匹配关括关号的情况下，移去非法字符，比如冒号、逗号、空白等。
		 * 如果是严格匹配关括关号，是不需要这个函数的。
		 */
		private static string removeInvalidChar(string s)
		{
			// Copies s while dropping spaces, CR, LF, tab and backspace outside string literals,
			// giving the compact form parse needs; for example { "a b" : 1 } becomes {"a b":1}. An
			// unclosed quote returns null, which makes parse fail and decode return null.
			StringBuilder sb = new StringBuilder();

			char c;
			int i, yh;
			int sL = s.Length;
			for (i = 0; i < sL; i++)
			{
				c = s[i];
				if (c == '"')
				{ // 是双引号，跳过其中部分内容
					yh = findYinhao(s, i);
					if (yh != -1)
					{
						// Copies the opening quote and the literal's content verbatim; the closing
						// quote is then added by the filter below, because c still holds the quote
						// character.
						for (; i < yh; ++i)
						{
							sb.Append(s[i]); // "
						}
						i = yh;
					}
					else
					{
						return null; // 为闭合的引号
					}
				}

				if (c != ' ' && c != '\r' && c != '\n' && c != '\t' && c != 8)
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/**
		 *
		 * @param s
		 * @param t 从第几个字符开始，第一个字符为 0
		 * @return 引号的索引（第几个字符）
		 */
		private static int findYinhao(string s, int t)
		{
			// Searches forward from t+1 for a quote not escaped by a backslash by counting the
			// backslashes right before each candidate; an odd count means escaped, so the search
			// continues. In "x\"y" starting at 0, the quote at 3 follows one backslash and is
			// skipped, and 5 is returned; -1 means none remains.
			int n;
			do
			{
				t = s.IndexOf('"', t + 1);
				if (t == -1)
				{
					return -1;
				}

				n = 0;
				for (int i = t; i > 1; --i)
				{
					if (s[i - 1] != '\\')
					{
						break;
					}
					++n;
				}
			}
			while ((n & 1) != 0);

			return t;
		}

		// -----------------------------------------------

		private string substr(string s, int b, int e)
		{
			return s.Substring(b, e - b);
		}

		private string ds(string s)
		{
			// One pass from the left, so "\\n" stays a backslash and an n; \uXXXX gives its
			// character, and any other escaped character, such as \" or \/, stands for itself.
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; ++i)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					switch (c)
					{
						case 'r': c = '\r'; break;
						case 'n': c = '\n'; break;
						case 't': c = '\t'; break;
						case 'b': c = '\b'; break;
						case 'f': c = '\f'; break;
						case 'u': c = (char)Convert.ToInt32(s.Substring(i + 1, 4), 16); i += 4; break;
					}
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		// -----------------------------------------------

		/**
		 * 转换为 JSON 对象
		 * @param str 表示 JSON 的字符串
		 */
		public Json parse(string str, bool needRemoveInvalidChar = false)
		{
			// Expects compact text with no whitespace between tokens, as the encoder or
			// removeInvalidChar produce; an object's outer whitespace is trimmed, but a root array
			// is recognized only when '[' is the very first character. j marks the opening quote
			// of the current key and p2 ends on the last character of each value, so str[p2 + 1]
			// must be ',' or '}'.
			char c = '\0';
			int j = 0, p1 = 0, p2;
			object val;

			if (needRemoveInvalidChar)
			{
				str = removeInvalidChar(str);
			}
			string sBlock;
			int strLen;

			Json hash = new Json();
			c = str[0];
			if (c == '[')
			{ // 根节点是数组
				hash._isArray = true;
				hash.put(Json.ARRAY_KEY, parseArray(str));
				return hash;
			}
			else
			{
				str = str.Trim();
				strLen = str.Length;
				c = str[0];
				if (c != '{')
				{
					error();
				}
				else
				{
					c = str[1];
					if (c == '}')
					{ // 空 JSON 对象
						return hash;
					}
					j = 1;
					while (true)
					{
						c = str[j];
						if (c == '"')
						{
							p2 = findYinhao(str, j);
							if (p2 != -1)
							{
								string key = substr(str, j + 1, p2);
								// The value starts two characters past the key's closing quote,
								// right after the colon.
								if (str[p2 + 1] != ':')
								{ // 没有冒号
									error();
								}

								c = str[p2 + 2];
								if (c == '"')
								{ // " 值是字符串
									// p1 keeps the key's closing quote, so the value's quote is at
									// p1 + 2 and its text starts at p1 + 3. For {"a":"b"} the key
									// ends at 3, the value quote is at 5, its closing quote at 7,
									// and the value is "b".
									p1 = p2;

									p2 = findYinhao(str, p1 + 2);
									if (p2 != -1)
									{
										val = ds(substr(str, p1 + 3, p2));
										hash.put(key, (string)val);
									}
									else
									{ // 找不到闭合的引号
										error();
									}
								}
								else if (c == '{')
								{ // 值是对象
									// findArray returns the whole balanced block from this brace,
									// and p2 moves onto its closing brace.
									sBlock = findArray(str, p2 + 2, true);
									if (sBlock != null)
									{
										val = parse(sBlock, false);
										hash.put(key, (Json)val);
										p2 = p2 + 2 + sBlock.Length - 1;
									}
									else
									{
										error();
									}
								}
								else if (c == '[')
								{ // 值是数组
									sBlock = findArray(str, p2 + 2, false);
									if (sBlock != null)
									{
										val = parseArray(sBlock);
										hash.put(key, (ArrayList)val);
										p2 = p2 + 2 + sBlock.Length - 1;
									}
									else
									{
										error();
									}
								}
								else if (c == 'n')
								{ // 值是空对象 null
									hash.putNull(key);
									// Any value starting with 'n' is taken as the four-letter
									// null, leaving p2 on its last letter.
									p2 = p2 + 2 + 4 - 1;
								}
								else
								{ // 值是简单对象
									p1 = p2;
									// A number or boolean runs to the next comma, or to the
									// closing brace when no comma follows. For {"a":12,"b":true}
									// the comma at 7 gives "12", stored as long 12.
									p2 = str.IndexOf(',', p1 + 2); // 找到逗号
									if (p2 == -1)
									{
										p2 = str.IndexOf('}', p1 + 2);
									}
									if (p2 != -1)
									{
										sBlock = substr(str, p1 + 2, p2);
										val = parseSimpleValue(sBlock);
										if (val == null)
										{
											error();
										}

										// parseSimpleValue returns the type code first: 0 long, 1
										// double, 2 bool.
										int rTp = (int)((ArrayList)val)[0];
										val = ((ArrayList)val)[1];
										if (rTp == 0)
										{
											hash.put(key, (long)val);
										}
										else if (rTp == 1)
										{
											hash.put(key, (double)val);
										}
										else if (rTp == 2)
										{
											hash.put(key, (bool)val);
										}
									}
									else
									{
										error();
									}
									// If the value ended at the closing brace the object is
									// finished; otherwise p2 steps back so the check below sees
									// the comma.
									if (str[p2] == '}')
									{
										break; // 到达最后一个闭合的 } 了
									}
									--p2;
								}
							}
							else
							{
								error();
							}
							c = str[p2 + 1];
							if (c == ',')
							{
								// The next key's opening quote sits right after the comma; a
								// trailing comma with nothing after it is an error.
								j = p2 + 2;
								if (j >= strLen)
								{
									error();
								}
							}
							else if (c == '}')
							{
								break;
							}
							else
							{
								error();
							}
						}
						else
						{
							error();
						}
					}
				}
			}

			return hash;
		}

		/**
		 * 剥离第 index 个字符所识别出的数组或对象
		 * @param isObject 是否为对象；否则为数组
		 */
		private string findArray(string str, int index, bool isObject)
		{
			// Starting at the opening bracket at index, counts only the chosen bracket pair,
			// skipping string literals so brackets inside strings do not count, and returns the
			// text from opening to matching closing bracket inclusive, or null if it never
			// balances. For {"a":[1,[2]]} and index 5 it returns [1,[2]].
			int strLen = str.Length;
			int matchCount = 1;
			char ch;
			int i = index;
			int j;

			char key1 = '[', key2 = ']';
			if (isObject)
			{
				key1 = '{';
				key2 = '}';
			}

			++index;
			while (index < strLen)
			{
				ch = str[index];
				if (ch == '"')
				{ // 是双引号，跳过其中部分内容
					j = findYinhao(str, index);
					if (j != -1)
					{
						index = j;
						++index;
						continue;
					}
					else
					{
						error(); // 为闭合的引号
					}
				}

				if (ch == key1)
				{
					++matchCount;
				}
				else if (ch == key2)
				{
					--matchCount;
				}

				if (matchCount < 1)
				{
					return substr(str, i, index + 1);
				}
				++index;
			}
			return null;
		}

		/**
		 * 转为数组
		 * @param str "[" 与 "]" 包围的字符串，已执行Trim
		 */
		private ArrayList parseArray(string str)
		{
			// p1 marks the first character of each element and p2 ends on its last, so str[p2 + 1]
			// decides whether another element follows.
			ArrayList arr = new ArrayList();
			char c;
			int p1 = 0, p2 = 0;
			string sBlock;
			int strLen = str.Length;

			c = str[0];
			if (c != '[')
			{
				error();
			}

			c = str[1];
			if (c == ']')
			{ // 空数组
				return arr;
			}

			p1 = 1;
			while (true)
			{
				c = str[p1];
				object val;
				if (c == '"')
				{
					p2 = findYinhao(str, p1);
					if (p2 != -1)
					{
						val = ds(substr(str, p1 + 1, p2));
						arr.Add(val);
					}
					else
					{ // 找不到闭合的引号
						error();
					}
				}
				else if (c == '{')
				{
					sBlock = findArray(str, p1, true);
					if (sBlock != null)
					{
						val = parse(sBlock, false);
						arr.Add(val);
						p2 = p1 + sBlock.Length - 1;
					}
					else
					{
						error();
					}
				}
				else if (c == '[')
				{
					sBlock = findArray(str, p1, false);
					if (sBlock != null)
					{
						val = parseArray(sBlock);
						arr.Add(val);
						p2 = p1 + sBlock.Length - 1;
					}
					else
					{
						error();
					}
				}
				else if (c == ',' || c == ']' || c == 'n')
				{
					// A comma or ']' at an element's start is an empty slot stored as null, with
					// p2 set to p1 - 1 so the check below sees that same character; 'n' is taken
					// as the literal null. For [1,,2] the result is 1, null, 2.
					arr.Add(null);
					p2 = c == 'n' ? p1 + 3 : p1 - 1;
				}
				else
				{
					// A number or boolean ends at the next comma, or at ']' when no comma remains.
					p2 = str.IndexOf(',', p1 + 1); // 找到逗号
					if (p2 == -1)
					{
						p2 = str.IndexOf(']', p1 + 1);
					}
					if (p2 != -1)
					{
						sBlock = substr(str, p1, p2);
						val = parseSimpleValue(sBlock);
						if (val == null)
						{
							error();
						}
						// The type code is dropped, so elements keep the boxed long, double or
						// bool.
						val = ((ArrayList)val)[1];
						arr.Add(val);
					}
					else
					{
						error();
					}
					if (str[p2] == ']')
					{
						break; // 到达最后一个闭合的 ] 了
					}
					--p2;
				}
				// 检查是否为最后一个元素
				c = str[p2 + 1];
				if (c == ',')
				{
					p1 = p2 + 2;
					if (p1 >= strLen)
					{
						error();
					}
				}
				else if (c == ']')
				{
					break;
				}
				else
				{
					error();
				}
			}

			return arr;
		}

		/**
		 * <pre>
		 * 解析简单对象。
		 * 返回对象数组中含多个值，且第一个保存的是数据类型。第二个类型才是数据。
		 * 数据类型对应如下：
		 * 0：long
		 * 1：double
		 * 2：Boolean
		 * </pre>
		 * @param str
		 */
		private ArrayList parseSimpleValue(string str)
		{
			// Text containing a dot is parsed as double, true and false match case-insensitively,
			// text with an exponent is a double too, and everything else goes to long.Parse; text
			// that fits none, such as an unquoted word, throws FormatException, which decode
			// catches. Numbers are read with '.' as the decimal point whatever the culture.
			ArrayList arr = new ArrayList();
			if (str.IndexOf('.') != -1)
			{
				arr.Add(1);
				arr.Add(double.Parse(str, CultureInfo.InvariantCulture));
			}
			else if (str.Equals("true", StringComparison.OrdinalIgnoreCase))
			{
				arr.Add(2);
				arr.Add(true);
			}
			else if (str.Equals("false", StringComparison.OrdinalIgnoreCase))
			{
				arr.Add(2);
				arr.Add(false);
			}
			else if (str.IndexOfAny(new char[] { 'e', 'E' }) != -1)
			{
				arr.Add(1);
				arr.Add(double.Parse(str, CultureInfo.InvariantCulture));
			}
			else
			{
				arr.Add(0);
				arr.Add(long.Parse(str));
			}

			if (arr.Count > 0)
			{
				return arr;
			}
			return null;
		}

		private void error()
		{
			// Every syntax failure ends here as a plain Exception, which decode catches.
			throw new System.Exception("json字符串有 错误");
		}
	}

	/**
	 * 借鉴 as3corelib 的优秀设计，自写 JSON 序列化类。
	 */
	class _Encoder
	{
		public _Encoder() { }

		public string parse(Json json)
		{
			// Walks keys in insertion order; s.Length > 1 holds once anything follows the brace,
			// so a comma precedes every pair but the first. Braces are always written, so a
			// decoded root array encodes as {"___ARRAY___":[...]}.
			string s = "{";
			ArrayList keys = json.getAllKeys();
			int i, l = keys.Count;
			for (i = 0; i < l; i++)
			{
				string key = (string)keys[i];
				object o = json.get(key);
				if (s.Length > 1)
				{
					s += ',';
				}

				s += parseKeyValue(key, o);
			}

			s += '}';
			return s;
		}

		private string parseKeyValue(object k, object v)
		{
			// Dispatches on the runtime type name by substring: Int32 and Int64 match "Int",
			// ArrayList matches "Array", and Json matches its own name; a type matching none
			// yields an empty string.
			string typeName = v == null ? "null" : v.GetType().Name;
			string s = "";

			if (typeName.IndexOf("Int") != -1 || typeName.IndexOf("Boolean") != -1 || typeName.IndexOf("Long") != -1 || typeName.IndexOf("Single") != -1 || typeName.IndexOf("Double") != -1)
			{
				s += simpleValue(k, v);

			}
			else if (typeName.IndexOf("String") != -1 || typeName.IndexOf("Char") != -1)
			{
				s += parseStr(k, v);

			}
			else if (typeName.IndexOf("Json") != -1)
			{
				s += "\"" + k + "\":" + parse((Json)v);

			}
			else if (typeName.IndexOf("Array") != -1)
			{
				s += "\"" + k + "\":" + parseArr((ArrayList)v);
			}
			else if (typeName.Equals("null"))
			{
				s += "\"" + k + "\":null";
			}
			return s;
		}

		private string parseArr(ArrayList arr)
		{
			// Elements use the same type dispatch without keys, and anything unmatched, including
			// null, is written as null.
			int i;
			int l = arr.Count;
			string s = '[' + "";

			for (i = 0; i < l; ++i)
			{
				object o = arr[i];
				if (s.Length > 1)
				{
					s += ',';
				}

				string typeName = o == null ? "null" : o.GetType().Name;
				if (typeName.IndexOf("Int") != -1 || typeName.IndexOf("Boolean") != -1 || typeName.IndexOf("Long") != -1 || typeName.IndexOf("Single") != -1 || typeName.IndexOf("Double") != -1)
				{
					s += Convert.ToString(o, CultureInfo.InvariantCulture).ToLower();

				}
				else if (typeName.IndexOf("String") != -1 || typeName.IndexOf("Char") != -1)
				{
					s += "\"" + ps(o) + "\"";

				}
				else if (typeName.IndexOf("Json") != -1)
				{
					s += parse((Json)o);

				}
				else if (typeName.IndexOf("Array") != -1)
				{
					s += parseArr((ArrayList)o);

				}
				else
				{
					s += "null";
				}
			}

			s += ']';
			return s;
		}

		/**
		 * 生成 "imp":{... 类型的简单值数据
		 * @param key  字段名
		 * @param value 简单字段值
		 */
		private string simpleValue(object key, object value)
		{
			// The value's text is lowercased so a bool prints as true or false rather than True or
			// False, and numbers are written with '.' as the decimal point whatever the culture.
			return "\"" + key + "\":" + Convert.ToString(value, CultureInfo.InvariantCulture).ToLower();
		}

		private string ps(object value)
		{
			// Backslashes are doubled first so the backslashes added by later steps are not
			// doubled again; then quotes, CR, LF and tab are escaped, so a"b becomes a\"b.
			return convert(convert(convert(convert(convert(value + "", "\\", "\\\\"), "\"", "\\\""), "\r", "\\r"), "\n", "\\n"), "\t", "\\t");
		}

		/**
		 * 字符串替换。
		 * @param	v String
		 * @param	sc String
		 * @param	t String
		 * @return String
		 */
		public static string convert(string v, string sc, string t)
		{
			// Splits v on sc with StringUtils.splits and joins the pieces back with t between
			// them.
			string[] arr = StringUtils.splits(v, sc);
			v = "";
			int i;
			for (i = 0; i < arr.Length; ++i)
			{
				if (i > 0)
				{
					v += t;
				}
				v += arr[i];
			}
			return v;
		}

		private string parseStr(object key, object value)
		{
			return "\"" + key + "\":\"" + ps(value) + "\"";
		}
	}
}
