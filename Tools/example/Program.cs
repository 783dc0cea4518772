/*
 * Reads the script path from the first argument and hands that file to FileConverter.ConvertFile,
 * then exposes Library's LuaFunction methods to a Lua state, prints each descriptor and executes
 * the file.
 */
using System;
using Tools.Helpers.Format;
using Tools.Helpers.Format.TableComputing;
using Tools.Lua;
using Tools.Lua.Attributes;

namespace Tools.Example
{
    /// <summary>
    /// Converts the Lua script given as argument to ASCII, registers the functions of Library, prints
    /// their descriptions, then runs the script
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // No argument means args[0] throws IndexOutOfRangeException; conversion precedes
            // DoFile, so the script runs as converted.
            FileConverter.ConvertFile(args[0]);

            using (LuaInterface.Lua lua = new LuaInterface.Lua())
            {
                foreach (LuaFunctionDescriptor descriptor in LuaFunctionDescriptor.RegisterLuaFunctions(new Library(), lua).Values)
                {
                    Console.WriteLine(descriptor.FunctionFullData);
                }

                // Runs after registration, so the script can call join and price.
                lua.DoFile(args[0]);
            }
        }
    }

    public class Library
    {
        [Formattable("0.00")]
        public double Price { get; set; }

        [LuaFunction("join", "Joins two values with a comma", "first value", "second value")]
        public string Join(object a, object b)
        {
            return new[] { a, b }.TableConcat();
        }

        [LuaFunction("price", "Shows a price with two decimals", "price to show")]
        public string ShowPrice(double value)
        {
            // Stored first because the next line reads Price back by property name instead of
            // receiving the value.
            Price = value;

            return FormattableAccess.GetPropertyValue(this, "Price");
        }
    }
}
