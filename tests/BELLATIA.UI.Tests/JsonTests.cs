/*
 * Tests for the JSON tokenizer and value classes. They cover parsing every kind of value, reading
 * it back through the typed getters, and getting null on malformed text. They also check the
 * tab-indented toString layout, the compact serialize output with escaping, and that numbers
 * ignore the thread culture's decimal separator.
 */
using System.Globalization;
using System.Text;
using System.Threading;
using Xunit;

namespace BELLATIA.UI.Tests
{
	public class JsonTests
	{
		[Fact]
		public void ParseReadsEveryKindOfValue()
		{
			// One object holds a value of each kind, with spaces around tokens and an escaped
			// quote inside a string.
			JSONObject obj = JSONTokenizer.parseObject(
				" { \"s\" : \"a\\\"b\", \"i\":-12, \"l\":3000000000, \"d\":1.5e2, \"t\":true, \"f\":false, \"z\":null, \"a\":[1, \"two\", {}], \"o\":{\"k\":[]} } ");
			Assert.Equal("a\"b", obj.getActualString("s"));
			Assert.Equal(-12, obj.getNumber("i").getInt());
			// -12 fits an int, so it is typed TYPE_INT; 3000000000 exceeds Int32.MaxValue
			// (2147483647), so it is typed TYPE_LONG.
			Assert.Equal(JSONNumber.TYPE_INT, obj.getNumber("i").getDataType());
			Assert.Equal(3000000000L, obj.getNumber("l").getLong());
			Assert.Equal(JSONNumber.TYPE_LONG, obj.getNumber("l").getDataType());
			Assert.Equal(150.0, obj.getNumber("d").getDouble());
			Assert.True(obj.getBoolean("t").getValue());
			Assert.False(obj.getBoolean("f").getValue());
			Assert.NotNull(obj.getNull("z"));
			JSONArray array = obj.getArray("a");
			Assert.Equal(3, array.getSize());
			Assert.Equal("two", array.getString(1).getString());
			// Typed getters return null when the value holds another kind, and getActualString
			// gives "" for a missing key.
			Assert.Null(array.getString(0));
			Assert.Equal(0, array.getObject(2).getSize());
			Assert.Equal(0, obj.getObject("o").getArray("k").getSize());
			Assert.Null(obj.getString("i"));
			Assert.Equal("", obj.getActualString("missing"));

			JSONArray top = JSONTokenizer.parseArray("[ 0 , -0.25 ]");
			Assert.Equal(-0.25, top.getNumber(1).getDouble());
		}

		/// <summary>
		/// The cases, in order: a missing value, a missing colon, a trailing comma, an unclosed
		/// object, an unquoted key, no digit after the point, a capitalised literal, an unclosed
		/// array and an unclosed string.
		/// </summary>
		[Theory]
		[InlineData("{\"a\":}")]
		[InlineData("{\"a\" 1}")]
		[InlineData("{\"a\":1,}")]
		[InlineData("{\"a\":1")]
		[InlineData("{a:1}")]
		[InlineData("{\"a\":1.}")]
		[InlineData("{\"a\":True}")]
		[InlineData("[1,2")]
		[InlineData("{\"a\":\"open}")]
		public void ParseGivesNullOnASyntaxError(string text)
		{
			Assert.Null(text.StartsWith("[") ? (JSONValue)JSONTokenizer.parseArray(text) : JSONTokenizer.parseObject(text));
		}

		[Fact]
		public void ToStringIndentsOneTabALevel()
		{
			JSONObject obj = JSONTokenizer.parseObject("{\"a\":[1,true],\"b\":null}");
			// Each name sits on its own line with its value on the next line at the same depth.
			// Members are separated by a blank line, and array items go one tab deeper.
			Assert.Equal("{\n\t\"a\" :\n\t[\n\t\t1,\n\t\ttrue\n\t],\n\n\t\"b\" :\n\tnull\n}", obj.toString(0));
		}

		[Fact]
		public void SerializeWritesCompactJsonOfEveryValue()
		{
			JSONObject obj = new JSONObject();
			obj.addMember("s", new JSONString("say \"hi\" \\ bye"));
			obj.addMember("i", new JSONNumber(7));
			obj.addMember("l", new JSONNumber(3000000000L));
			obj.addMember("f", new JSONNumber(0.5f));
			obj.addMember("d", new JSONNumber(2.25));
			JSONArray array = new JSONArray();
			array.append(new JSONBoolean(true));
			array.append(new JSONBoolean(false));
			array.append(new JSONNull());
			array.append(new JSONObject());
			obj.addMember("a", array);
			StringBuilder sb = new StringBuilder("x=");
			obj.serialize(sb);
			// serialize appends to the builder, so the "x=" prefix stays. Output has no spaces;
			// the long has no suffix and the float is written as 0.5.
			Assert.Equal("x={\"s\":\"say \\\"hi\\\" \\\\ bye\",\"i\":7,\"l\":3000000000,\"f\":0.5,\"d\":2.25,\"a\":[true,false,null,{}]}", sb.ToString());
			// Strips the two-character prefix and parses the text again, to show the escapes
			// round-trip.
			Assert.Equal("say \"hi\" \\ bye", JSONTokenizer.parseObject(sb.ToString(2, sb.Length - 2)).getActualString("s"));
		}

		[Fact]
		public void NumbersAreReadAndWrittenWithAPointWhereTheCultureUsesAComma()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// de-DE writes decimals with a comma. Parsing and writing must still use a point, and
			// 1.5e2 comes back out as 150.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				JSONArray array = JSONTokenizer.parseArray("[1.5e2,-0.25]");
				Assert.Equal(150.0, array.getNumber(0).getDouble());
				Assert.Equal(-0.25, array.getNumber(1).getDouble());
				StringBuilder sb = new StringBuilder();
				array.append(new JSONNumber(0.5f));
				array.serialize(sb);
				Assert.Equal("[150,-0.25,0.5]", sb.ToString());
			}
			finally
			{
				// Restores the culture so later tests on this thread are unaffected.
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
