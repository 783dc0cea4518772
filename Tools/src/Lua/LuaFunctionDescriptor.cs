using System;
using System.Collections.Generic;
using System.Reflection;

using Tools.Lua.Attributes;
using LuaInterface;

namespace Tools.Lua
{
    public sealed class LuaFunctionDescriptor
    {
        private string _FunctionName = null;

        private string _FunctionInfo = null;

        private List<string> _FunctionParameters = null;

        private List<string> _FunctionParametersInfo = null;

        private string _FunctionFullInfo = null;

        /// <summary>
        /// Initialize a new instance of LuaFunctionDescriptor
        /// </summary>
        /// <param name="functionName">Name of the original function</param>
        /// <param name="functionInfo">Description of the original function</param>
        /// <param name="parameters">Parameters of the original function</param>
        /// <param name="parametersInfo">Description of the parameters of the original function</param>
        public LuaFunctionDescriptor(string functionName, string functionInfo, IEnumerable<string> parameters, IEnumerable<string> parametersInfo)
        {
            _FunctionName = functionName;
            _FunctionInfo = functionInfo;
            _FunctionParameters = new List<string>(parameters);
            _FunctionParametersInfo = new List<string>(parametersInfo);

            // Compute method info with parameters and description (for external usage)
            string header = string.Format("{0}(%params%) - {1}", functionName, functionInfo);
            // The parameter block starts with a blank line after the header. FunctionHeader cuts
            // at the first Environment.NewLine, so this separator is what ends the header.
            string parametersDescription = string.Format("{0}{0}", Environment.NewLine);
            string parametersString = string.Empty;
            bool isFirst = true;

            // parametersInfo is indexed by the same position as the names. It must hold at least
            // as many items as parameters, or this throws ArgumentOutOfRangeException.
            for (int i = 0; i < _FunctionParameters.Count; i++)
            {
                if (!isFirst) parametersString += ", ";

                parametersString = string.Format("{0}{1}", parametersString, _FunctionParameters[i]);

                // Each parameter line is a tab, the name, two tabs, the description, then a
                // NewLine.
                parametersDescription = string.Format("{0}\t{1}\t\t{2}{3}", parametersDescription, _FunctionParameters[i], _FunctionParametersInfo[i], Environment.NewLine);

                isFirst = false;
            }

            // Remove the last Environment.NewLine: the one after the last parameter line, or the
            // second one after the header when the method has no parameters
            parametersDescription = parametersDescription.Substring(0, parametersDescription.Length - Environment.NewLine.Length);

            // Replace runs on the whole header, so "%params%" inside the function name or
            // description is replaced as well.
            _FunctionFullInfo = string.Format("{0}{1}", header.Replace("%params%", parametersString), parametersDescription);
        }

        /// <summary>
        /// Initialize a new instance of LuaFunctionDescriptor
        /// </summary>
        /// <param name="functionName">Name of the original function</param>
        /// <param name="functionInfo">Description of the original function</param>
        /// <param name="parameters">Dictionary containing the description of the parameters of the original function with parameter names as keys</param>
        public LuaFunctionDescriptor(string functionName, string functionInfo, IDictionary<string, string> parameters) : this(functionName, functionInfo, parameters.Keys, parameters.Values) { }

        /// <summary>
        /// Register all Lua functions declared in a target object by decorating them with the LuaFunctionAttribute in a LuaVirtualMachine
        /// and create all the corresponding LuaFunctionDescriptor instances in a Dictionary
        /// </summary>
        /// <param name="target">Object containing Lua functions declared with the LuaFunctionAttribute</param>
        /// <param name="luaVirtualMachine">Lua Virtual Machine in which the functions will be registered</param>
        /// <returns>Returns the a dictionary containing the descriptions of the registered Lua functions</returns>
        public static Dictionary<string, LuaFunctionDescriptor> RegisterLuaFunctions(object target, LuaInterface.Lua luaVirtualMachine)
        {
            Dictionary<string, LuaFunctionDescriptor> luaFunctionDescriptors = new Dictionary<string, LuaFunctionDescriptor>();

            if (target == null)
            {
                throw new ArgumentNullException("Target object cannot be null");
            }

            if (luaVirtualMachine == null)
            {
                throw new ArgumentNullException("Lua object cannot be null");
            }

            Type t = target.GetType();

            // Only public methods are examined, static and instance, including inherited ones.
            MethodInfo[] methods = t.GetMethods();

            foreach (MethodInfo info in methods)
            {
                // Inherited attributes are included, so an override of a marked base method is
                // picked up too.
                Attribute[] attributes = Attribute.GetCustomAttributes(info);

                foreach (Attribute a in attributes)
                {
                    // The type must match exactly, so attributes derived from LuaFunctionAttribute
                    // are ignored.
                    if (a.GetType() == typeof(LuaFunctionAttribute))
                    {
                        LuaFunctionAttribute luaFunctionAttr = (LuaFunctionAttribute)a;

                        Dictionary<string, string> parameters = new Dictionary<string, string>();

                        string commandName = luaFunctionAttr.FunctionName;
                        string commandInfo = luaFunctionAttr.FunctionInfo;
                        string[] parametersInfo = luaFunctionAttr.FunctionParameters;

                        ParameterInfo[] methodParameters = info.GetParameters();

                        // break leaves this method's attribute loop. The method is then skipped,
                        // but the scan continues with the next method.
                        if (parametersInfo != null && methodParameters.Length != parametersInfo.Length) break;

                        for (int j = 0; j < methodParameters.Length; j++)
                        {
                            parameters.Add(methodParameters[j].Name, parametersInfo != null ? parametersInfo[j] : string.Empty);
                        }

                        LuaFunctionDescriptor luaFuncDesc = new LuaFunctionDescriptor(commandName, commandInfo, parameters);

                        // Methods that share a Lua name keep separate descriptors. Every later one
                        // gets the key "<name> overload <guid>", which cannot be looked up by the
                        // plain name.
                        if (luaFunctionDescriptors.ContainsKey(commandName))
                        {
                            // If a LuaFunctionDescriptor has already be added with the same name, add the new one with a key computed by appending the a GUID to the function name
                            luaFunctionDescriptors.Add(string.Format("{0} overload {1}", commandName, Guid.NewGuid()), luaFuncDesc);
                        }
                        else
                        {
                            luaFunctionDescriptors.Add(commandName, luaFuncDesc);
                        }

                        // Registered under the attribute's name, not the C# method name. Every
                        // method sharing that name is registered with the same name.
                        luaVirtualMachine.RegisterFunction(commandName, target, info);
                    }
                }
            }

            return luaFunctionDescriptors;
        }

        /// <summary>
        /// Name of the function
        /// </summary>
        public string FunctionName
        {
            get { return _FunctionName; }
        }

        /// <summary>
        /// Description of the function
        /// </summary>
        public string FunctionInfo
        {
            get { return _FunctionInfo; }
        }

        /// <summary>
        /// Parameters of the function
        /// </summary>
        public IEnumerable<string> FunctionParameters
        {
            get { return _FunctionParameters; }
        }

        /// <summary>
        /// Descriptions of the parameters of the function
        /// </summary>
        public IEnumerable<string> FunctionParametersInfo
        {
            get { return _FunctionParametersInfo; }
        }

        /// <summary>
        /// Header of the function description: function signature with parameters listed with their types, function info (if exist)
        /// For example: FunctionName(string paramName, int paramTwo) - FunctionInfo
        /// </summary>
        public string FunctionHeader
        {
            get
            {
                // Cuts at the first Environment.NewLine, including one inside the function name or
                // description.
                if (_FunctionFullInfo.IndexOf(Environment.NewLine) == -1)
                {
                    return _FunctionFullInfo;
                }
                else
                {
                    return _FunctionFullInfo.Substring(0, _FunctionFullInfo.IndexOf(Environment.NewLine));
                }
            }
        }

        /// <summary>
        /// Complete function description = Function header and function parameters with their info (if exist)
        /// </summary>
        public string FunctionFullData
        {
            get { return _FunctionFullInfo; }
        }
    }
}
