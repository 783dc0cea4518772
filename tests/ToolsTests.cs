/*
 * Exercises the Tools helpers: TableConcat, formatting through Formattable attributes, Lua
 * function description and registration, and rewriting a script as ASCII. Item and Functions are
 * fixtures whose attributes drive these checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Tools.Helpers.Format;
using Tools.Helpers.Format.TableComputing;
using Tools.Lua;
using Tools.Lua.Attributes;
using Xunit;

namespace Tests
{
    public class ToolsTests
    {
        public class Item
        {
            /// <summary>
            /// The pattern 0.00 makes 2.5 read as 2.50 in the invariant culture.
            /// </summary>
            [Formattable("0.00")]
            public double Price { get; set; }

            /// <summary>
            /// Plain has no Formattable attribute, so reading it must throw
            /// InvalidOperationException.
            /// </summary>
            public int Plain { get; set; }

            [Formattable]
            public string Name { get; set; }
        }

        public class Functions
        {
            [LuaFunction("add", "Adds two numbers", "first", "second")]
            public int Add(int a, int b)
            {
                return a + b;
            }

            /// <summary>
            /// Plus reuses the Lua name add, so both must be kept in the result, one under a key
            /// starting with "add overload ".
            /// </summary>
            [LuaFunction("add", "Adds two numbers again", "first", "second")]
            public int Plus(int a, int b)
            {
                return a + b;
            }

            /// <summary>
            /// The attribute names two parameters for a one-parameter method, and the test expects
            /// it neither registered in Lua nor counted in the result.
            /// </summary>
            [LuaFunction("half", "Described with one parameter too many", "value", "extra")]
            public int Half(int value)
            {
                return value / 2;
            }
        }

        [Fact]
        public void TableConcatJoinsItemsWithCommas()
        {
            // A null item becomes an empty field between commas, for generic and non-generic
            // sequences alike.
            Assert.Equal("1,,3", new int?[] { 1, null, 3 }.TableConcat());
            Assert.Equal("a,,c", ((IEnumerable)new ArrayList { "a", null, "c" }).TableConcat());
        }

        [Fact]
        public void GetPropertyValueFormatsAttributedProperties()
        {
            Item item = new Item { Price = 2.5 };
            // A clone of the invariant culture with ';' as decimal separator shows that the
            // overload without a culture uses the current one. The finally block restores the
            // original culture.
            CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            CultureInfo current = CultureInfo.CurrentCulture;
            culture.NumberFormat.NumberDecimalSeparator = ";";

            Assert.Equal("2.50", FormattableAccess.GetPropertyValue(item, "Price", CultureInfo.InvariantCulture));
            try
            {
                CultureInfo.CurrentCulture = culture;
                Assert.Equal("2;50", FormattableAccess.GetPropertyValue(item, "Price"));
            }
            finally
            {
                CultureInfo.CurrentCulture = current;
            }
            // Name was never set, so its null value must come back as an empty string.
            Assert.Equal("", FormattableAccess.GetPropertyValue(item, "Name"));
            Assert.Throws<InvalidOperationException>(() => FormattableAccess.GetPropertyValue(item, "Plain"));
            Assert.Throws<ArgumentOutOfRangeException>(() => FormattableAccess.GetPropertyValue(item, "Missing"));
        }

        [Fact]
        public void DescriptorShowsHeaderThenEachParameter()
        {
            string newLine = Environment.NewLine;
            LuaFunctionDescriptor add = new LuaFunctionDescriptor("add", "Adds two numbers",
                new Dictionary<string, string> { { "a", "first" }, { "b", "second" } });
            LuaFunctionDescriptor quit = new LuaFunctionDescriptor("quit", "Stops", new string[0], new string[0]);

            Assert.Equal("add(a, b) - Adds two numbers", add.FunctionHeader);
            // The full text is the header, a blank line, then one line per parameter as tab, name,
            // two tabs and description.
            Assert.Equal("add(a, b) - Adds two numbers" + newLine + newLine + "\ta\t\tfirst" + newLine + "\tb\t\tsecond", add.FunctionFullData);
            Assert.Equal("quit() - Stops", quit.FunctionHeader);
            // With no parameters, only a newline follows the header.
            Assert.Equal("quit() - Stops" + newLine, quit.FunctionFullData);
        }

        [Fact]
        public void RegisterLuaFunctionsMakesThemCallableFromLua()
        {
            using (LuaInterface.Lua lua = new LuaInterface.Lua())
            {
                Dictionary<string, LuaFunctionDescriptor> described = LuaFunctionDescriptor.RegisterLuaFunctions(new Functions(), lua);

                // The test expects the Lua number back as a long, hence 5L.
                Assert.Equal(5L, lua.DoString("return add(2, 3)")[0]);
                Assert.Equal(2, described.Count);
                Assert.StartsWith("add(a, b) - Adds two numbers", described["add"].FunctionHeader);
                Assert.Contains(described.Keys, key => key.StartsWith("add overload "));
                Assert.Null(lua["half"]);
                Assert.Throws<ArgumentNullException>(() => LuaFunctionDescriptor.RegisterLuaFunctions(null, lua));
                Assert.Throws<ArgumentNullException>(() => LuaFunctionDescriptor.RegisterLuaFunctions(new Functions(), null));
            }
        }

        [Fact]
        public void ConvertFileRewritesTheScriptAsAscii()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            string path = Path.Combine(folder, "script.lua");
            // The file is written as UTF-8 without a byte order mark, so é is its only non-ASCII
            // character.
            File.WriteAllText(path, "print('caf\u00e9')", new UTF8Encoding(false));

            FileConverter.ConvertFile(path);

            // The é becomes a question mark, and a newline is added at the end.
            Assert.Equal("print('caf?')" + Environment.NewLine, File.ReadAllText(path));
            // No backup or temporary file may be left beside the script.
            Assert.Single(Directory.GetFiles(folder));
            Directory.Delete(folder, true);
        }
    }
}
